/*
 * Loads a data point model from a snapshot XML file. The snapshot reader supplies the root group
 * nodes, and each one is deserialized into a data point group and registered in a new data model
 * store, which is returned as the metadata provider.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util.Snapshots;
using XmlSerializer = System.Xml.Serialization.XmlSerializer;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    /// <summary>
    /// Pairs a snapshot file with a culture; the constructor rejects a null value for either one.
    /// </summary>
    internal class DataModelStorageDescription
    {
        public DataModelStorageDescription(FileInfo snapshotFile, CultureInfo cultureInfo)
        {
            if (snapshotFile == null)
            {
                throw new ArgumentNullException("snapshotFile");
            }

            if (cultureInfo == null)
            {
                throw new ArgumentNullException("cultureInfo");
            }

            SnapshotFile = snapshotFile;
            CultureInfo = cultureInfo;
        }

        public FileInfo SnapshotFile { get; private set; }
        public CultureInfo CultureInfo { get; private set; }
    }

    internal class XmlSnapshotDataModelStorage :
        IDataRetriever<DataModelStorageDescription, IDataPointMetaDataProvider>
    {
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(DataPointGroup));

        public IDataPointMetaDataProvider Retrieve(DataModelStorageDescription dataId)
        {
            var result = new DataModelStore();
            var reader = new XmlSnapshotReader(dataId.SnapshotFile.FullName);
            // Each root group node is deserialized separately, through its own XmlNodeReader, by
            // one shared serializer.
            XmlNodeList rootGroupNodes = reader.GetRootGroupNodes();

            foreach (XmlNode node in rootGroupNodes)
            {
                var nodeReader = new XmlNodeReader(node);
                var rootGroup = (DataPointGroup)_serializer.Deserialize(nodeReader);
                // Groups are registered in document order.
                result.RegisterRootGroup(rootGroup);
            }
            return result;
        }
    }
}
