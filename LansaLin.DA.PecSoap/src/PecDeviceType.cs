/*
 * Holds a device's own type string and its list of compatible type strings, as PecSoapClientV2
 * reads them, and decides whether an archive fits the controller. CheckValidity is called on the
 * controller's type with the archive's type as argument. It returns true on the first match. On
 * false it appends a warning or an error line to the ref strings.
 */
namespace LansaLin.DA.PecSoap
{
    public class PecDeviceType
    {
        public string DeviceType1 { get; set; }
        public string[] CompatibleDeviceTypes { get; set; }

        public bool CheckValidity(PecDeviceType archiveDeviceType, ref string warningMsg, ref string errorMsg)
        {
            string[] archCompTypes = archiveDeviceType.CompatibleDeviceTypes;
            string ctrlDevType = DeviceType1;
            string[] ctrlCompTypes = CompatibleDeviceTypes;

            // An empty archive list or an empty controller type gives only a warning, with no
            // error text; archiveDeviceType itself must not be null, since its list is read first.
            if (archCompTypes == null || archCompTypes.Length == 0)
            {
                warningMsg += "Archive device types are empty.\n";
                return false;
            }

            if (string.IsNullOrEmpty(ctrlDevType))
            {
                warningMsg += "Controller device type is empty.\n";
                return false;
            }

            
            // First pass: the controller's own type is compared with each archive type of equal
            // length, and a '?' in the archive type acts as a wildcard for that position. For
            // example, archive AB?D and controller ABCD both become AB?D and match. The comparison
            // is ordinal and case-sensitive.
            foreach (string sa in archCompTypes)
            {
                if (sa.Length == ctrlDevType.Length)
                {                       
                    string ctrlType = ctrlDevType;

                    // Need to replace the dongle bits, from the archive identity with '?' for match...
                    for (int i = 0; i < sa.Length; i++)
                    {
                        if (sa[i] == '?')
                        {
                            ctrlType = ctrlType.Remove(i, 1);
                            ctrlType = ctrlType.Insert(i, "?");
                        }
                    }

                    if (sa.Equals(ctrlType))
                    {                            
                        return true;
                    }
                }
            }
            
            // Second pass, run only if the controller lists compatible types: each pair of equal
            // length is compared with '?' on either side as a wildcard. For example, controller
            // A?C and archive AB? both become A?? and match.
            if (ctrlCompTypes != null)
            {
                foreach (string sc in ctrlCompTypes)
                {
                    foreach (string sa in archCompTypes)
                    {
                        if (sc.Length == sa.Length)
                        {
                            string ctrlCompType = sc;
                            string archCompType = sa;

                            // Need to replace the dongle bits, from the archive identity with '?' for match...
                            for (int i = 0; i < sc.Length; i++)
                            {
                                if (ctrlCompType[i] == '?')
                                {
                                    archCompType = archCompType.Remove(i, 1);
                                    archCompType = archCompType.Insert(i, "?");
                                }
                                else if (archCompType[i] == '?')
                                {
                                    ctrlCompType = ctrlCompType.Remove(i, 1);
                                    ctrlCompType = ctrlCompType.Insert(i, "?");
                                }
                            }                        

                            if (ctrlCompType.Equals(archCompType))
                            {                            
                                return true;
                            }
                        }
                    }
                }
            }

            // Reached only when no pair matched. The message is appended rather than assigned, so
            // callers can collect lines from several checks; a null string counts as empty for +=.
            errorMsg += "Archive is not compatible with controller.\n";
            return false;
        }
   }
}
