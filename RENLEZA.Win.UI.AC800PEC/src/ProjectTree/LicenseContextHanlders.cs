using System.IO;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.Core.Target.Services.Licensing;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    /// <summary>The licence wizard's context of the controller's firmware container.</summary>
    internal class ControllerFirmwareLicenseContextHanlder : ILicenseContextHanlder
    {
        private readonly IControllerLicensingService _service;
        public ControllerFirmwareLicenseContextHanlder(IControllerLicensingService service) { _service = service; }
        public uint FirmCode { get { return WibuFirmCodes.Firmware; } }
        public void GetContext(Stream stream) { _service.GetFirmwareContext(stream); }
        public void UpdateLicense(Stream stream) { _service.UpdateLicense(stream); }
    }

    /// <summary>The licence wizard's context of the controller's features container.</summary>
    internal class ControllerFeaturesLicenseContextHanlder : ILicenseContextHanlder
    {
        private readonly IControllerLicensingService _service;
        public ControllerFeaturesLicenseContextHanlder(IControllerLicensingService service) { _service = service; }
        public uint FirmCode { get { return WibuFirmCodes.Features; } }
        public void GetContext(Stream stream) { _service.GetContext(stream); }
        public void UpdateLicense(Stream stream) { _service.UpdateLicense(stream); }
    }

    /// <summary>The licence wizard's context of a CM card's firmware container.</summary>
    internal class CmCardFirmwareLicenseContextHanlder : ILicenseContextHanlder
    {
        private readonly ICmCardService _service;
        private readonly string _cmCard;
        public CmCardFirmwareLicenseContextHanlder(ICmCardService service, string cmCard) { _service = service; _cmCard = cmCard; }
        public uint FirmCode { get { return WibuFirmCodes.Firmware; } }
        public void GetContext(Stream stream) { _service.GetFirmwareContext(stream, _cmCard); }
        public void UpdateLicense(Stream stream) { _service.UpdateLicense(stream, _cmCard); }
    }

    /// <summary>The licence wizard's context of a CM card's features container.</summary>
    internal class CmCardFeaturesLicenseContextHanlder : ILicenseContextHanlder
    {
        private readonly ICmCardService _service;
        private readonly string _cmCard;
        public CmCardFeaturesLicenseContextHanlder(ICmCardService service, string cmCard) { _service = service; _cmCard = cmCard; }
        public uint FirmCode { get { return WibuFirmCodes.Features; } }
        public void GetContext(Stream stream) { _service.GetContext(stream, _cmCard); }
        public void UpdateLicense(Stream stream) { _service.UpdateLicense(stream, _cmCard); }
    }
}
