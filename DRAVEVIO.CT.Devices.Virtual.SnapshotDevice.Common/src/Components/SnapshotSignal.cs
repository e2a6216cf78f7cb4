/*
 * Replays values from a snapshot file and maps any timestamp onto one of them, so the recording
 * repeats without end. On first access, or on an explicit Reload, the values are read through
 * SignalStorage into an in-memory list. SetValue edits that list in place, and StoreSignal writes
 * the whole list back through the same storage and file descriptor. FindIndex reduces the
 * converted timestamp first by the recorded time span, then by the number of values.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils;

using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
	[Serializable]
	internal class SnapshotSignal : ISignal
	{
		private readonly Encoding _dataEncoding;
		private readonly string _dataFilename;
		private readonly FileSignalDescriptor _fileSignalDescriptor;
		private readonly IFormatProvider _formatProvider;
		private readonly SignalInfo _signalInfo;
		private readonly ITimeConverter _timeConverter;
		private readonly IDataStorage<FileSignalDescriptor, IEnumerable<DataPointValue>> _signalStorage
			= new SignalStorage();
		/// <summary>
		/// Set only when loaded data is non-empty and zero until then; while it is zero, FindIndex
		/// skips the span reduction.
		/// </summary>
		private long _dataRangeTicks;
		private bool _isLoaded;
		private List<DataPointValue> _values;

		public SnapshotSignal(string filename, SignalInfo signalInfo, IFormatProvider formatProvider,
			Encoding dataEncoding, ITimeConverter timeConverter)
		{
			if (filename == null)
			{
				throw new ArgumentNullException("filename");
			}

			if (signalInfo == null)
			{
				throw new ArgumentNullException("signalInfo");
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

			_dataFilename = filename;
			_signalInfo = signalInfo;
			_formatProvider = formatProvider;
			_dataEncoding = dataEncoding;
			_timeConverter = timeConverter;

			_fileSignalDescriptor = new FileSignalDescriptor(new FileInfo(_dataFilename),
				_formatProvider, _dataEncoding, _signalInfo);
		}

		public void Initialize()
		{
		}

		public void Reload()
		{
			// A fresh list replaces any earlier data, so edits made since the last StoreSignal are
			// discarded.
			_values = new List<DataPointValue>();

			ReadFromSnapshot();

			_isLoaded = true;
		}

		public SignalInfo SignalInfo
		{
			get { return _signalInfo; }
		}

		public double GetValue(DateTime timestamp)
		{
			LazyLoad();

			DataPointValue value = FindData(timestamp);

			return value.Value;
		}

		public double SetValue(DateTime timestamp, double value)
		{
			LazyLoad();

			// With no recorded values the write is dropped, but the value is still returned.
			if (_values.Count > 0)
			{
				int index = FindIndex(timestamp);
				// DataPointValue is a struct, so the element is copied, changed and written back;
				// assigning to _values[index].Value directly does not compile for a List indexer.
				DataPointValue storedValue = _values[index];
				storedValue.Value = value;
				_values[index] = storedValue;
			}

			return value;
		}

		public bool StoreSignal()
		{
			LazyLoad();

			WriteToSnapshot();

			return true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool dispose)
		{
			if (dispose)
			{
				_values = null;
			}
		}

		private void ReadFromSnapshot()
		{
			_values.AddRange(_signalStorage.Retrieve(_fileSignalDescriptor));

			if (_values.Count > 0)
			{
				// The span is measured between the first and last entries in the order storage
				// returned them.
				_dataRangeTicks = (_values[_values.Count - 1].Timestamp - _values[0].Timestamp).Ticks;
			}
		}

		private void WriteToSnapshot()
		{
			_signalStorage.Store(_fileSignalDescriptor, _values);
		}

		private DataPointValue FindData(DateTime timestamp)
		{
			if (_values.Count == 0)
			{
				// With no data, reads fall back to the signal's default value, stamped with the
				// requested time.
				return new DataPointValue(_signalInfo.DefaultValue, timestamp);
			}

			return _values[FindIndex(timestamp)];
		}

		private int FindIndex(DateTime timestamp)
		{
			long ticks = _timeConverter.ToPecSpecificTicks(timestamp);
			// Example: 10 values spanning 1000 ticks and converted ticks of 12345 give 12345 %
			// 1000 = 345, then 345 % 10 = index 5.
			if (_dataRangeTicks > 0)
			{
				ticks = ticks % _dataRangeTicks;
			}
			ticks = ticks % _values.Count;

			return (int)ticks;
		}

		private void LazyLoad()
		{
			if (!_isLoaded)
			{
				Reload();
			}
		}

		/// <summary>
		/// Value is settable so SetValue can change a copy; Timestamp is fixed when the point is
		/// created.
		/// </summary>
		internal struct DataPointValue
		{
			public DataPointValue(double value, DateTime timestamp) : this()
			{
				Value = value;
				Timestamp = timestamp;
			}

			public double Value { get; set; }

			public DateTime Timestamp { get; private set; }
		}
	}
}
