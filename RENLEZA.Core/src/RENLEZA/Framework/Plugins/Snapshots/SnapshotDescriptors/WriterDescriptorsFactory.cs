using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Snapshots;

namespace RENLEZA.Framework.Plugins.Snapshots.SnapshotDescriptors
{
    /// <summary>
    /// Creates the descriptors of the snapshot file formats: the snapshot file (with device information and data
    /// model, readable again) and comma separated values.
    /// </summary>
    public static class WriterDescriptorsFactory
    {
        public const string SnapshotExtension = "snapshot";
        public const string CsvExtension = "csv";

        public static IEnumerable<ISnapshotWriterDescriptor> CreateSnapshotWriterDescriptors(IDeviceInformation info, IDataPointGroup virtualRoot,
                                                                                              IDataPointMetaDataProvider dataStore)
        {
            return new List<ISnapshotWriterDescriptor>
                   {
                       new WriterDescriptor(SnapshotExtension, "Snapshot", output =>
                       {
                           var writer = new XmlSnapshotWriter(info, output);
                           writer.WriteDataModel(virtualRoot.ChildGroups, dataStore);
                           return writer;
                       }),
                       CreateCsvWriterDescriptor()
                   };
        }

        public static ISnapshotWriterDescriptor CreateCsvWriterDescriptor()
        {
            return new WriterDescriptor(CsvExtension, "Comma separated values", output => new CsvSnapshotWriter(output));
        }

        private class WriterDescriptor : ISnapshotWriterDescriptor
        {
            private readonly Func<Stream, ISnapshotWriter> _create;

            public WriterDescriptor(string extension, string extensionDescription, Func<Stream, ISnapshotWriter> create)
            {
                Extension = extension;
                ExtensionDescription = extensionDescription;
                _create = create;
            }

            public string Extension { get; private set; }

            public string ExtensionDescription { get; private set; }

            public ISnapshotWriter CreateWriter(Stream output)
            {
                return _create(output);
            }
        }
    }
}
