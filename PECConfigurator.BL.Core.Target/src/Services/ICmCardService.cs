using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    public interface ICmCardService : IService
    {
        void UpdateLicense(Stream inputStream, string cmCardId);
        void GetContext(Stream outputStream, string cmCardId);
        IEnumerable<string> GetIds();

        /// <summary>Outputs license request file in <paramref name="outputStream"/> for CM Card <paramref name="cardId"/>.</summary>
        void GetFirmwareContext(Stream outputStream, string cardId);
    }
}
