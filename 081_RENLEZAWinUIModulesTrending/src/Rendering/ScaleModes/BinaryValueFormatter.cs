namespace RENLEZA.Win.UI.Modules.Trending.Rendering.ScaleModes
{
    /// <summary>
    /// Bit access for the bit scale. Stands in for 063's RENLEZA.Core.Platform.Util.BinaryValueFormatter
    /// (written in another worktree): remove this file once that one is merged.
    /// </summary>
    internal static class BinaryValueFormatter
    {
        public static int GetBitValue(long value, int bitIndex)
        {
            return (int)((value >> bitIndex) & 1);
        }
    }
}
