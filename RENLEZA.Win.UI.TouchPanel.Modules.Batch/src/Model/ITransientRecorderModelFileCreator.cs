using System.IO;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    public interface ITransientRecorderModelFileCreator
    {
        bool CanCreate(IDeviceManager deviceManager, Stream target);

        void Create(IDeviceManager deviceManager, Stream target);
    }
}
