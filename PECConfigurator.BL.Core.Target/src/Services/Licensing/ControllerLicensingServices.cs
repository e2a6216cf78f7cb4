using System.Collections.Generic;
using System.IO;
using System.Linq;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using LansaLin.DA.PecSoap;

namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    /// <summary>Licences of the controller itself (Wibu context on the controller's flash).</summary>
    internal class ControllerLicensingService : ContextService, IControllerLicensingService
    {
        /// <summary>Context of the controller's own licence container.</summary>
        private const string ControllerContext = "0";

        public ControllerLicensingService() : base(target => new LicensingMechanismAndSoapValidator(target))
        {
        }

        public IEnumerable<LicenseInfo> GetLicenseInfo()
        {
            return FtpPecTarget.SoapClient.GetInstalledLicenses();
        }

        public IEnumerable<FeatureList> GetFeaturesList()
        {
            if (PecTarget.Configuration == null) PecTarget.ReadConfig();
            return PecTarget.Configuration.FeatureListsConfiguration.Descriptors.Select(descriptor => descriptor.List).ToList();
        }

        public void UpdateLicense(Stream inputStream)
        {
            UpdateLicenseInternal(inputStream, ControllerContext);
        }

        public void GetContext(Stream outputStream)
        {
            GetFeaturesContextInternal(outputStream, ControllerContext);
        }

        public void GetFirmwareContext(Stream outputStream)
        {
            GetFirmwareContextInternal(outputStream, ControllerContext);
        }
    }

    /// <summary>Licences on the CM cards (dongles) plugged into the controller.</summary>
    internal class CmCardService : ContextService, ICmCardService
    {
        public CmCardService() : base(target => new LicensingMechanismAndSoapValidator(target))
        {
        }

        public IEnumerable<string> GetIds()
        {
            return FtpPecTarget.SoapClient.GetDongles();
        }

        public void UpdateLicense(Stream inputStream, string cmCardId)
        {
            UpdateLicenseInternal(inputStream, cmCardId);
        }

        public void GetContext(Stream outputStream, string cmCardId)
        {
            GetFeaturesContextInternal(outputStream, cmCardId);
        }

        public void GetFirmwareContext(Stream outputStream, string cardId)
        {
            GetFirmwareContextInternal(outputStream, cardId);
        }
    }

    /// <summary>Floating licence servers registered on the controller.</summary>
    internal class ControllerFlsService : LicensingService, IFloatingLicenseServersService
    {
        public ControllerFlsService() : base(target => new LicensingMechanismAndSoapValidator(target))
        {
        }

        public IEnumerable<string> GetAddresses()
        {
            return FtpPecTarget.SoapClient.GetFloatingLicenseServers();
        }

        public void Unregister(string floatingLicenseServerAddress)
        {
            FtpPecTarget.SoapClient.RemoveFloatingLicenseServer(floatingLicenseServerAddress);
        }

        public void Register(string floatingLicenseServerAddress)
        {
            FtpPecTarget.SoapClient.AddFloatingLicenseServer(floatingLicenseServerAddress);
        }
    }
}
