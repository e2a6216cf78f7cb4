namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.DeviceEvents;

    /// <summary>
    /// Reads the logged and pending events of a device and writes them to a file as the event service serializes them
    /// (the logged, then the pending collection), the file the offline device's event service loads.
    /// </summary>
    internal class SaveDeviceEventsTask : SynchronousTask<Tuple<DeviceEventCollection, DeviceEventCollection>>
    {
        public SaveDeviceEventsTask(GetEventsOperation operation, string fileName)
            : base("Device events", operation, new BinaryConsumer(fileName))
        {
        }

        private class BinaryConsumer : IConsumer<Tuple<DeviceEventCollection, DeviceEventCollection>>
        {
            private readonly string _fileName;

            public BinaryConsumer(string fileName)
            {
                _fileName = fileName;
            }

            public void Consume(Tuple<DeviceEventCollection, DeviceEventCollection> result)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
                using (var fileStream = new FileStream(_fileName, FileMode.Create))
                {
                    var serializer = new BinaryFormatter();
                    serializer.Serialize(fileStream, result.Item1);
                    serializer.Serialize(fileStream, result.Item2);
                }
            }
        }
    }
}
