using System;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Util.Logs.LogEntries;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Util.Logs.Serialization
{
	/// <summary>
	/// Reads data from an existing on-disk log file
	/// </summary>
	public class StaticFileLog : DataPointLogBase
	{
		private readonly LogEntry _entry;

        public string FileName
        {
            get
            {
                return _entry.FileName;
            }
        }

	    /// <summary>
		/// Returns the timestamp of the first value in the source log file
		/// </summary>
		public override DateTime FirstTimestamp
		{
			get
			{
				return this._entry.FirstTimestamp;
			}
		}

		/// <summary>
		/// Returns the timestamp of the last value in the source log file
		/// </summary>
		public override DateTime LastTimestamp
		{
			get
            {
                return this._entry.LastTimestamp;
			}
		}

		/// <summary>
		/// Returns the number of items in the read log file
		/// </summary>
		public override long Count
		{
			get
			{
				return this._entry.ItemCount;
			}
		}

		/// <summary>
		/// True if file has no elements; false otherwise
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				return this.Count == 0;
			}
		}

		/// <summary>
		/// Creates a new StaticFileLog with LogEntry as source
		/// </summary>
		public StaticFileLog(LogEntry entry)
			:base(new DataPoint(entry.DataPoint), entry.Index)
		{
			_entry = entry;
		}

		/// <summary>
		/// Searches for an item whose timestamp is 
		/// closest to timestamp specified as parameter
		/// </summary>
		public override IDataPointValueItem GetClosestMatch(DateTime timestamp)
		{
			if (IsEmpty)
			{
				return null;
			}

			if (timestamp <= FirstTimestamp)
			{
				timestamp = FirstTimestamp;
			}

            if (timestamp >= LastTimestamp)
			{
				timestamp = LastTimestamp;
			}

			LogBuffer<IDataPointValueItem> array = GetBufferedItems(timestamp, 1);

			if (array.Count != 0)
			{
				return array[0];
			}

			return null;
		}

		/// <summary>
		/// NOT SUPPORTED
		/// </summary>
		/// <param name="item">NOT USED</param>
		public override void AddItem(IDataPointValueItem item)
		{
			throw new InvalidOperationException();
		}

		/// <summary>
		/// NOT SUPPORTED
		/// </summary>
		public override void Clear()
		{
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Exports the item to target file
		/// </summary>
		public override void Export(FileInfo file)
		{
			this._entry.LogFile.CopyTo(file.FullName);
		}

	    /// <summary>
	    /// Export the log file to a stream
	    /// </summary>
	    /// <param name="output">The output stream</param>
	    public override void Export(Stream output)
	    {
	        byte[] content = File.ReadAllBytes(_entry.LogFile.FullName);
            output.Write(content, 0, content.Length);
	    }

	    /// <summary>
		/// Gets a buffer of items closest to timestamp specified as parameter.
		/// It returns a number of maximum buffer size
		/// </summary>
		public override LogBuffer<IDataPointValueItem> GetBufferedItems(DateTime timestamp, int maxBufferSize)
		{
			if (timestamp > this.LastTimestamp)
			{
				return new LogBuffer<IDataPointValueItem>(this.ItemHandler, 0);
			}

			IDataPointValueItem referenceItem = base.GetReferenceItem(timestamp);
		    CTProperty timeDisplacementProperty = _entry.CustomProperties.TryGetByKey("time-shift");

		    if (timeDisplacementProperty == null)
		    {
                return LogFileReader.ReadFileFromReferenceValue(_entry.LogFile, ItemHandler, referenceItem, maxBufferSize, true);
            }
            else
            {
                return LogFileReader.ReadFileFromReferenceValue(_entry.LogFile, ItemHandler, referenceItem, maxBufferSize, true, (TimeSpan) timeDisplacementProperty.Value);
            }
        }
	}
}
