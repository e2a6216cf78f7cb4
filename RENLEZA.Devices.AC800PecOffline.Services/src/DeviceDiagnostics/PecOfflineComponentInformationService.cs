using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ComponentInformation;

namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A plug-in providing component information
    /// </summary>
    public class PecOfflineComponentInformationService : ComponentInformationProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "Software Versions";
        private const string DefaultOfflineFilename = "Software Versions.bin";

        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Initializes a new instance of the PecOfflineComponentInformationService oject. 
        /// </summary>
        public PecOfflineComponentInformationService() { }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="deviceManager">Manager of this service</param>
        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            ComponentInformationList.Clear();
        }

        /// <summary>
        /// Gets the list of component information.
        /// </summary>
        public override List<ComponentInformationResponse> GetComponentInformation()
        {
            return ComponentInformationList;
        }

        /// <summary>
        /// Gets component information.
        /// </summary>
        public override void GetComponentInformationAsync()
        {
            RaiseComponentInformationAvailableEvent();
        }

        #region IDeserializableDeviceService interface implementation

        /// <summary>
        /// Deserializes from a file and loads the offline data into the component information collection.
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter();
                formatter.Binder = new ComponentInformationBinder();
                ComponentInformationList = (List<ComponentInformationResponse>)formatter.Deserialize(fs);
            }
        }

        /// <summary>
        /// Restricts deserialization to the types reachable from the component information list.
        /// </summary>
        private sealed class ComponentInformationBinder : SerializationBinder
        {
            private readonly HashSet<Type> allowedTypes = new HashSet<Type>();

            public ComponentInformationBinder()
            {
                AddType(typeof(List<ComponentInformationResponse>));
            }

            private void AddType(Type type)
            {
                if (type == null || !allowedTypes.Add(type)) return;
                if (type.HasElementType) AddType(type.GetElementType());
                foreach (var argument in type.GetGenericArguments()) AddType(argument);
                AddType(type.BaseType);
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    AddType(field.FieldType);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !allowedTypes.Contains(type))
                    throw new SerializationException("Unexpected type in component information data: " + typeName);
                return type;
            }
        }
        #endregion

        #region IOfflineDeviceService interface implementation
        /// <summary>
        /// Update the source of the offline data. Returns false if the data could not be loaded.
        /// </summary>
        /// <param name="rootPath">root path of the project</param>
        /// <returns>true if the data was loaded; otherwise, false.</returns>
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
    }
}
