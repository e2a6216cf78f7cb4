namespace RENLEZA.Framework.Plugins.Snapshots {
  using System.Collections.Generic;
  using RENLEZA.Core.Platform; using RENLEZA.Core.Util.Snapshots; using RENLEZA.Core.Devices.DataAccess;
  class SnapshotDataProvider { public SnapshotDataProvider(XmlSnapshotReader r){} public XmlSnapshotReader Reader => null; public IDataPoint GetDataPoint(int id) => null; public void WriteDataPoints(IList<DPWriteRequest> l){} }
}
