/*
 * Plain holders for the controller's disk figures: total, free and used size, with a breakdown of
 * the used part. GetDiscInfo of both clients fills them, and no sum or range is checked.
 */
namespace LansaLin.DA.PecSoap
{
    public class UsedDiscResourceInfo
    {
        public uint ApplSize { get; set; }
        public uint FpgaSize { get; set; }
        public uint DataSize { get; set; }
        public uint SystemSize { get; set; }
    }

    public class DiscResourceInfo
    {
        public uint TotalSize { get; set; }
        public uint FreeSize { get; set; }
        public uint UsedSize { get; set; }
        public UsedDiscResourceInfo UsedDiscInfo { get; set; }
    }
}
