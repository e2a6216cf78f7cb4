namespace PECConfigurator.BL.Core.Target
{
    public class CompareData
    {
        /* These properties are grouped according to their order */

        // 1. Information about the item compared
        public string ItemToCompare { get; set; }

        // 2. The value of the item in the selected archive
        public string ArchiveValue { get; set; }

        // 3. The value of the item in the selected target
        public string TargetValue { get; set; }

        // 4. A comment to give specific information about the compare
        public string Comment { get; set; }

        // 5. True if the archive values of the compare are equal
        public bool EqualArchive { get; set; }
    }
}
