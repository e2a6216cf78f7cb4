using System;
using System.IO;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using RENLEZA.Core.Util.Snapshots;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    /// <summary>
    /// Retrieves <see cref="SnapshotItem"/> from a storage device.
    /// </summary>
    internal class SnapshotStorage : IDataRetriever<FileInfo, ISnapshotReader>
    {
        /// <summary>
        /// Retrieves a resource from a source specified by <paramref name="dataId"/>.
        /// </summary>
        /// <returns>A <see cref="ISnapshotReader"/> representing a snapshot.</returns>
        /// <param name="dataId">A holder of pointer to the source of the resource.</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataId"/> is <see langword="null"/>.</exception>
        public ISnapshotReader Retrieve(FileInfo dataId)
        {
            if (dataId == null)
            {
                throw new ArgumentNullException("dataId");
            }

            var reader = new XmlSnapshotReader(dataId.FullName);
            return new SnapshotReader(reader);
        }

        private class SnapshotReader : ISnapshotReader
        {
            private readonly XmlSnapshotReader _reader;

            public SnapshotReader(XmlSnapshotReader reader)
            {
                if (reader == null)
                {
                    throw new ArgumentNullException("reader");
                }

                _reader = reader;
            }

            public SnapshotItem GetItem(int dataPointId)
            {
                return _reader.GetItem(dataPointId);
            }
        }
    }
}
