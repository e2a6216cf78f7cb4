namespace PECConfigurator.BL.Core.Target
{
    public interface IZipPecTarget : IPecTarget
    {
        /// <summary> Tests zip integrity AND... bcs of .NET :( it also DECOMPRESSS THE WHOLE ARCHIVE! </summary>
        bool CheckIntegrity();
    }
}
