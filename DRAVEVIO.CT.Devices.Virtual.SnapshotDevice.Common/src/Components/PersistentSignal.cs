/*
 * Chooses at run time between replayed snapshot data and a constant value, then forwards every
 * signal call to that choice. Initialize or Reload builds the delegate. If a log snapshot
 * directory is configured and the seeker finds a file for this signal, a SnapshotSignal reads that
 * file. Otherwise a ConstantSignal holds the cached value. Initialize or Reload must run before
 * any value or SignalInfo access, because the delegate is null until then.
 */
using System;
using System.IO;
using System.Text;

using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils;

using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
	[Serializable]
	internal class PersistentSignal : ISignal
	{
		private readonly double _cachedValue;
		private readonly ISnapshotDeviceConfiguration _configuration;
		private readonly Encoding _dataEncoding;
		private readonly IFormatProvider _formatProvider;
		private readonly SignalInfo _signalInfo;
		private readonly IDataPointSnapshotSeeker _snapshotSeeker;
		private readonly ITimeConverter _timeConverter;
		private bool _isInitialized;
		/// <summary>
		/// Null until Initialize or Reload runs, and replaced by a new instance on every Reload.
		/// </summary>
		private ISignal _signalDelegate;

		public PersistentSignal(ISnapshotDeviceConfiguration configuration, double cachedValue,
			IFormatProvider formatProvider, Encoding dataEncoding, ITimeConverter timeConverter,
			SignalInfo signalInfo, IDataPointSnapshotSeeker snapshotSeeker)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			if (formatProvider == null)
			{
				throw new ArgumentNullException("formatProvider");
			}

			if (dataEncoding == null)
			{
				throw new ArgumentNullException("dataEncoding");
			}

			if (timeConverter == null)
			{
				throw new ArgumentNullException("timeConverter");
			}

			if (signalInfo == null)
			{
				throw new ArgumentNullException("signalInfo");
			}

			if (snapshotSeeker == null)
			{
				throw new ArgumentNullException("snapshotSeeker");
			}

			_configuration = configuration;
			_cachedValue = cachedValue;
			_formatProvider = formatProvider;
			_timeConverter = timeConverter;
			_dataEncoding = dataEncoding;
			_snapshotSeeker = snapshotSeeker;
			_signalInfo = signalInfo;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && _signalDelegate != null)
			{
				_signalDelegate.Dispose();
			}
		}

		public void Initialize()
		{
			// Repeated calls keep the existing delegate; only Reload forces a new search and a new
			// delegate.
			if (!_isInitialized)
			{
				CreateSignalDelegate();
				_signalDelegate.Initialize();

				_isInitialized = true;
			}
		}

		public void Reload()
		{
			// The search runs again, so Reload can switch between constant and snapshot data as
			// files appear or disappear.
			CreateSignalDelegate();

			_signalDelegate.Initialize();
			// On a SnapshotSignal this reads the file now instead of on first access; on a
			// ConstantSignal it does nothing.
			_signalDelegate.Reload();
		}

		public SignalInfo SignalInfo
		{
			get { return _signalDelegate.SignalInfo; }
		}

		public double GetValue(DateTime timestamp)
		{
			return _signalDelegate.GetValue(timestamp);
		}

		public double SetValue(DateTime timestamp, double value)
		{
			return _signalDelegate.SetValue(timestamp, value);
		}

		public bool StoreSignal()
		{
			// The delegate's result is not checked; this method always returns true.
			_signalDelegate.StoreSignal();

			return true;
		}

		private void CreateSignalDelegate()
		{
			FileInfo snapshotFile = null;

			// A blank or unset directory setting skips the search and falls through to the
			// constant value.
			if (!string.IsNullOrWhiteSpace(_configuration.LogSnapshotDir))
			{
				var log = new DirectoryInfo(_configuration.LogSnapshotDir);

				snapshotFile = _snapshotSeeker.SearchForSnapshot(log, _signalInfo);
			}

			if (snapshotFile == null)
			{
				_signalDelegate = new ConstantSignal(_cachedValue, _signalInfo);
			}
			else
			{
				_signalDelegate = new SnapshotSignal(snapshotFile.FullName,
					_signalInfo, _formatProvider, _dataEncoding, _timeConverter);
			}
		}
	}
}
