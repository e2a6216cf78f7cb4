/*
 * Creates an upload operation for the selected archive target.
 */
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    public interface IUploadService : IService
    {
        IOperation Upload(IZipPecTarget selectedArchive);
    }
}
