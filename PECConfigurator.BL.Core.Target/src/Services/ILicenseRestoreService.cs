/*
 * Validates a target access object and restores a license through that same object.
 */
using RENLEZA.Core.Platform._Model.Devices.Services;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.Services
{
    public interface ILicenseRestoreService : IService
    {
        bool Validate(IPecTargetAccess pecTargetAccess);
        void RestoreLicense(IPecTargetAccess pecTargetAccess);
    }
}
