using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.Services.SlowTrending
{
	/// <summary>
	///     Called when log groups were loaded
	/// </summary>
	/// <param name="sender">Sender of the event</param>
	/// <param name="logGroups">list of loaded log groups, null if loading failed</param>
	public delegate void SlowTrendingLogFilesLoadedHandler(object sender, IList<LogGroupInfo> logGroups);

	public interface IOfflineSlowTrendingService : IOfflineDeviceService
	{
		#region Events

		/// <summary>
		///     Event signalling that the service has loaded its log files
		/// </summary>
		event SlowTrendingLogFilesLoadedHandler LogFilesLoadedEvent;

		#endregion
	}
}
