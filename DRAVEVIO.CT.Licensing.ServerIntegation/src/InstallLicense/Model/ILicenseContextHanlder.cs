using System.IO;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    /// <summary>Reads the licence context of a CodeMeter container and applies licence update files to it.</summary>
    public interface ILicenseContextHanlder
    {
        uint FirmCode { get; }

        void GetContext(Stream stream);

        void UpdateLicense(Stream stream);
    }
}
