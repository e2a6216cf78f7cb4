using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Snapshots
{
    /// <summary>
    /// Tells that the parameters snapshot of offline runtime data has been loaded.
    /// </summary>
    public delegate void ParametersSnapshotLoadedHandler(object sender, SnapshotDataProvider snapshotProvider);

    /// <summary>
    /// Device service of an offline device that loads the parameters snapshot of exported runtime data.
    /// </summary>
    public interface IOfflineParametersService : IDeviceService
    {
        event ParametersSnapshotLoadedHandler ParametersSnapshotLoadedEvent;

        /// <summary>
        /// The parameters snapshot last loaded, for a view that follows the service after it was loaded; null before.
        /// </summary>
        SnapshotDataProvider ParametersSnapshot { get; }
    }

    /// <summary>
    /// Names of the offline parameters snapshot.
    /// </summary>
    public static class ParameterSnapshotFilenames
    {
        public const string OfflineServiceTitle = "Parameters";
    }
}
