using System.Collections.Generic;
using LansaLin.DA.IpConfiguration;

namespace LansaLin.DA.PecSoap
{
    /// <summary>
    /// The controller's SOAP services as the access layer uses them; AbstractPecSoapClient and its
    /// versioned clients implement it, PecSoapClientFactory picks one.
    /// </summary>
    public interface IPecSoapClient
    {
        string GetControllerType();
        void Reboot();
        IpConfig GetIpConfig();
        void CreateDirectory(string dir);
        DiscResourceInfo GetDiscInfo();
        void StopApplication();
        void UpdateAndRebootIo(int linkMask);
        PecDeviceLinkStatusEntry[] CheckUpdateStatus();
        PecDeviceType GetDeviceType();
        PecDeviceType GetDeviceTypeOfIo(int iLinkNumber);
        void ProgramFpga(string fileName);
        IEnumerable<string> GetDongles();
        IEnumerable<LicenseInfo> GetInstalledLicenses();
        void RemoveFloatingLicenseServer(string serverAddress);
        void AddFloatingLicenseServer(string serverAddress);
        IEnumerable<string> GetFloatingLicenseServers();
    }
}
