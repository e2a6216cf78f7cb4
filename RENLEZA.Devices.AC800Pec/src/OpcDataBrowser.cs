/*
 * Produces the OPC data point tree for a device, either by reading it back from a cached snapshot
 * file or by browsing the OPC server and then writing that cache. Returns null, after logging a
 * warning, when the device has no OPC connection string, which callers treat as having no OPC
 * data.
 */
using System;
using System.IO;
using System.Xml;

using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;

using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.Opc.OpcClient;

namespace RENLEZA.Devices.AC800Pec
{
    internal class OpcDataBrowser : IGroupBrowser
    {
        private readonly PecManager _manager;

        public OpcDataBrowser(PecManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            _manager = manager;
        }

        public IDataPointGroup Browse()
        {
            string filePath = FileUtil.GetConfigurationFilePath(_manager.CitSnapshotFileName);

            PecConfiguration configuration = _manager.GetConfiguration();

            if (string.IsNullOrEmpty(configuration.OpcDAConnectionString))
            {
                string text = Strings.Status_ExcludedOpcData;
                text = string.Format(text, _manager.DeviceName);
                CTLog.Instance.Log(text, System.Diagnostics.TraceEventType.Warning);
                return null;
            }

            PecGroup parentGroup;
            // The cache is used only when RecreateSnapshot is false and the file exists; only the
            // first 'group' element under the data model element is deserialized, so any later
            // sibling groups are ignored.
            if (configuration.RecreateSnapshot == false && File.Exists(filePath))
            {
                XmlSnapshotReader snapshotReader = new XmlSnapshotReader(filePath);

                var node = snapshotReader.DataModelElement.SelectSingleNode("group");
                XmlNodeReader dataModelReader = new XmlNodeReader(node);
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PecGroup));
                parentGroup = (PecGroup)serializer.Deserialize(dataModelReader);
            }
            else
            {
                parentGroup = new PecGroup(-1) { GroupName = Strings.ControlITLabel, SourceId = "OPC" };
                // An empty OpcRootGroup leaves the root's qualified name unset; the same value and
                // the exclude flag go into the factory that builds descriptors and groups during
                // browsing.
                if (!string.IsNullOrEmpty(configuration.OpcRootGroup))
                {
                    parentGroup.QualifiedName = configuration.OpcRootGroup;
                }

                IDeviceInformation deviceInformation = _manager.GetDeviceInformation();
                bool excludeOpcRootFromIdGeneration = configuration.ExcludeOpcRootFromIdGeneration;

                PlatformFactory factory = new PlatformFactory(configuration.OpcRootGroup, excludeOpcRootFromIdGeneration, deviceInformation);
                DescriptorBuildHandler deviceDataPointDescriptor = factory.CreateCitDescriptor;
                DataPointGroupBuildHandler deviceDataPointGroup = factory.CreateCitGroup;

                // BrowseGroups fills parentGroup in place through the two callbacks.
                _manager.OpcManager.OpcClient.BrowseGroups(parentGroup, deviceDataPointDescriptor, deviceDataPointGroup);

                // The browsed tree is written back with FileMode.Create, replacing the old cache,
                // so the next call reads it from disk unless RecreateSnapshot is true.
                using (XmlSnapshotWriter writer = new XmlSnapshotWriter(deviceInformation, new FileStream(filePath, FileMode.Create), null))
                {
                    writer.WriteDataModel(parentGroup);
                }
            }

            return parentGroup;
        }
    }
}
