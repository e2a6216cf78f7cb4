using System;
using RENLEZA.Core.Common;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.FastTrending.Properties;
using RENLEZA.Framework.Plugins.Devices;


namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Base class for device services that support fast trending.
	/// </summary>
	public abstract class FastTrendingManagerBase : AlwaysAvailableService, IFastTrendingRecorderManager, RENLEZA.Core.Common.DSManager.ILoggingModule
	{
		private readonly FastTrendingRecorderCollection _recorders = new FastTrendingRecorderCollection();
		private IDeviceManager _deviceManager;

		private const string DefaultDataLogFolder = "Fast Trending";

		/// <summary>
		/// Collection of available FastTrending recorders for this device.
		/// </summary>
		protected FastTrendingRecorderCollection Recorders
		{
			get { return _recorders; }
		}

		/// <summary>
		/// Returns the id of the corresponding device of this service.
		/// </summary>
		public virtual string DeviceId
		{
			get { return _deviceManager.DeviceId; }
		}

		/// <summary>
		/// Indicates whether fast trending is auto restarted when a configuration request is applied.
		/// </summary>
		public bool IsAutoRestarted
		{
			get { return true; }
		}

		/// <summary>
		/// Occurs after one or more configuration properties have changed in a recorder.
		/// </summary>
		public event EventHandler<FastTrendingConfigurationEventArgs> RecorderConfigurationChanged;

		/// <summary>
		/// Raises the RecorderConfigurationChanged event.
		/// </summary>
		/// <param name="args">Event arguments.</param>
		protected void RaiseConfigurationChangeEvent(FastTrendingConfigurationEventArgs args)
		{
			var handler = RecorderConfigurationChanged;
			if (handler != null)
			{
				handler.Invoke(this, args);
			}
		}

		/// <summary>
		/// Abstract method that returns an IDataPointGroup containing recordable items.
		/// This is only for recording purposes, for making it easier to select recordable items from user interface.
		/// </summary>
		/// <returns>An IDataPointGroup of recordable items.</returns>
		public abstract IDataPointGroup GetRecordableItems();

		/// <summary>
		/// Sets the specified configuration to the inner recorder it refers to.
		/// </summary>
		/// <param name="configuration">Configuration that contains changes.</param>
		/// <param name="callback">Callback that is called after setting the configuration to the inner recorder.</param>
		public abstract void SetConfiguration(IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback);

		/// <summary>
		/// Initializes service with the very basics.
		/// </summary>
		/// <param name="deviceManager">DeviceManager for the device that this service belongs to.</param>
		public virtual void InitService(IDeviceManager deviceManager)
		{
			_deviceManager = deviceManager;
		}

		/// <summary>
		/// Returns a copy of the list of recorders, without altering the actual list.
		/// </summary>
		/// <returns>The list of recorders.</returns>
		public virtual FastTrendingRecorderCollection GetRecorders()
		{
			return new FastTrendingRecorderCollection(_recorders);
		}

		/// <summary>
		/// Raises an exception where the specified recorder Id is invalid.
		/// </summary>
		/// <param name="recorderId">Recorder Id to validate.</param>
		protected virtual void ValidateRecorderId(int recorderId)
		{
			if (!Recorders.Contains(recorderId))
			{
				throw new ArgumentException(string.Format(Resources.Error_InvalidRecorderId, DeviceId, recorderId));
			}
		}

		/// <summary>
		/// Returns the desired log subdirectory name.
		/// </summary>
		/// <returns>Log subdirectory in the main logging directory</returns>
		public string GetLogDirectory()
		{
			return DefaultDataLogFolder;
		}
	}
}
