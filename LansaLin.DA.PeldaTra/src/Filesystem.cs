/*
 * Names the file system kinds a target can report, including Unknown.
 */
namespace LansaLin.DA.PeldaTra
{
    public enum Filesystem
    {
        Unknown,
        DosFs,
        RelianceFs
    }
}
