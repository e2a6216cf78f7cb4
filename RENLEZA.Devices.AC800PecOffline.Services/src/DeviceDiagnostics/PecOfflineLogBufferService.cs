using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ReadLog;


namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A service to provide log buffers for devices. 
    /// </summary>
    public class PecOfflineLogBufferService : ReadLogProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "Log Terminal";
        private const string DefaultOfflineFilename = "Log Terminal.bin";

        /// <summary>
        /// Requests the target log buffer asynchronously. The results will be reported through the event.
        /// </summary>
        public override void ReadLogBufferAsync()
        {
            RaiseLogBufferAvailableEvent();
        }

        /// <summary>
        /// Gets the device's title.
        /// </summary>
        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Gets a value indicating whether the device is auto restarted.
        /// </summary>
        /// <returns>true if the device is auto restarted; otherwise, false.</returns>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        #region IDeserializableDeviceService interface implementation

        /// <summary>
        /// Deserializes from a file and loads the offline data into the observable collectionss
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter { Binder = new LogBufferBinder() };
                LogBufferResponse = (LogBufferResponse)formatter.Deserialize(fs);
            }
        }
        #endregion

        #region IOfflineDeviceService interface implementation
        /// <summary>
        /// Update the source of the offline data. Returns false if the data could not be loaded.
        /// </summary>
        /// <param name="rootPath">root path of the project</param>
        /// <returns>Whether the service was updated successfully</returns>
        public bool LoadRuntimeData(string rootPath)
        {
            var exportFolder = Path.Combine(rootPath, DefaultExportFolder);
            var fileName = Path.Combine(exportFolder, DefaultOfflineFilename);

            try
            {
                Deserialize(fileName);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Limits the types that may be created while reading an offline log file.
        /// </summary>
        private sealed class LogBufferBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in log buffer file: " + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowed))
                    return false;
                var ns = type.Namespace ?? string.Empty;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(DateTimeOffset) || type == typeof(Guid)
                    || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    || ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel"
                    || ns.StartsWith("RENLEZA.", StringComparison.Ordinal);
            }
        }
    }
}
