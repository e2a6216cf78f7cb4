namespace RENLEZA.Util.Valtatra
{
    /// <summary>
    /// Layout of the data file written by <see cref="ValtatraSerializer"/>.
    /// </summary>
    public enum DataFileType
    {
        Ascii,
        Binary
    }
}
