using RENLEZA.Core.Platform;
using System;
using System.Collections.Generic;

namespace RENLEZA.Core.Util.Snapshots
{
  public interface IXmlSnapshotWriter : ISnapshotWriter, IDisposable
  {
    /// <summary>
    /// Writes a the data model groups and data point descriptors of a device to the underlying snapshot file.
    /// </summary>
    /// <param name="rootGroups"></param>
    void WriteDataModel(IEnumerable<IDataPointGroup> rootGroups, ISerializableDataPointMetaDataProvider metaDataProvider);
  }
}
