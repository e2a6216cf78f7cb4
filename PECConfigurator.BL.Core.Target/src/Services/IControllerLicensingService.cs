/*
 * Licensing service for a controller: it returns license information and feature lists, applies a
 * license update read from a stream, and writes context and firmware context to output streams.
 */
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform._Model.Devices.Services;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using LansaLin.DA.PecSoap;

namespace PECConfigurator.BL.Core.Target.Services
{
    public interface IControllerLicensingService : IService
    {
        IEnumerable<LicenseInfo> GetLicenseInfo ();
        IEnumerable<FeatureList> GetFeaturesList();
        void UpdateLicense(Stream inputStream);
        void GetContext(Stream outputStream);
        void GetFirmwareContext(Stream outputStream);
    }
}
