/*
 * Defines the contract for a device load provider and a base class that holds its latest
 * DeviceLoadSnapshot. Subclasses supply the asynchronous measurement, sampling and
 * snapshot-reading operations. Assigning a snapshot through the protected property notifies
 * DeviceLoadAvailable subscribers with it. InitService has to run first, because it sets the
 * device manager that DeviceId reads and installs an empty snapshot, which raises the event once.
 * The current snapshot can be saved with BinaryFormatter or written as semicolon-separated CSV.
 */
using System;
using System.IO;
using System.Linq;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.DeviceLoad.Properties;
using RENLEZA.Framework.Plugins.Devices;
using System.Runtime.Serialization.Formatters.Binary;

namespace RENLEZA.Devices.Services.DeviceLoad
{
	public interface IDeviceLoadProvider : IDeviceService, RENLEZA.Core.Platform._Model.Devices.Services.IService, IDisposable, IToSingleFileSerializer
	{
		event EventHandler<DeviceLoadEventArgs> DeviceLoadAvailable;
		void TriggerLoadMeasurementAsync();

		void WriteSamplingDurationAsync(int duration);

		void WriteSamplingIntervalAsync(int interval);

        void ReadSnapshotAsync();
    }

	public class DeviceLoadEventArgs : EventArgs
	{
		private readonly DeviceLoadSnapshot _entries;

		public DeviceLoadSnapshot Entries
		{
			get { return _entries; }
		}

		public DeviceLoadEventArgs(DeviceLoadSnapshot entries)
		{
			_entries = entries;
		}
	}

	public abstract class DeviceLoadProviderBase : AlwaysAvailableService, IDeviceLoadProvider
	{
		public abstract bool IsAutoRestarted { get; }

		public abstract void WriteSamplingDurationAsync(int duration);

		public abstract void WriteSamplingIntervalAsync(int interval);

		public abstract void TriggerLoadMeasurementAsync();

	    public abstract void ReadSnapshotAsync();

		public string DeviceId
		{
			get { return DeviceManager.DeviceId; }
		}

		public new IDeviceManager DeviceManager { get; private set; }

		protected string OfflineServiceTitle
		{
			get { return Resources.Title; }
		}

		protected DeviceLoadSnapshot DeviceLoadSnapshot
		{
			get { return _deviceLoadSnapshot; }
			// Every assignment, including the one in InitService, raises DeviceLoadAvailable
			// synchronously on the assigning thread.
			set
			{
				_deviceLoadSnapshot = value;
				RaiseDeviceLoadAvailableEvent();
			}
		}

		public virtual void InitService(IDeviceManager deviceManager)
		{
			DeviceManager = deviceManager;
			DeviceLoadSnapshot = new DeviceLoadSnapshot();
		}

		public event EventHandler<DeviceLoadEventArgs> DeviceLoadAvailable;

		protected void RaiseDeviceLoadAvailableEvent()
		{
			// With no subscribers the delegate is null, and invoking it would throw.
			if (DeviceLoadAvailable != null)
			{
				DeviceLoadAvailable(this, new DeviceLoadEventArgs(DeviceLoadSnapshot));
			}
		}


		private DeviceLoadSnapshot _deviceLoadSnapshot;
		#region Implementation of IToSingleFileSerializer

		/// <summary>
		/// The base version reads nothing and leaves the current snapshot as it is.
		/// </summary>
		public virtual void Deserialize(string fileName)
		{
			
		}

		public virtual void Serialize(string fileName)
		{
            // FileMode.Create replaces any existing file of that name.
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                var binaryFormatter = new BinaryFormatter();

                binaryFormatter.Serialize(fileStream, DeviceLoadSnapshot);
            }
		}

		#endregion

		/// <summary>
		/// Writes the resource header line, one line per load item, and then an empty closing line.
		/// </summary>
		public void WriteCsvData(string fileName)
		{
			using (var writer = File.CreateText(fileName))
			{
				WriteTitle(writer);
				WriteEntries(DeviceLoadSnapshot, writer);

				// Add a final CR/LF to the file
				writer.WriteLine();

				writer.Flush();
				writer.Close();
			}
		}

		private static void WriteTitle(TextWriter writer)
		{
			writer.WriteLine(Resources.CsvWriterTitleLine);
			writer.Flush();
		}

		private static void WriteEntries(DeviceLoadSnapshot snapshot, TextWriter writer)
		{
			foreach (LoadItem entry in snapshot.LoadItems)
			{
				WriteEntry(entry, writer);
			}
		}

		private static void WriteEntry(LoadItem entry, TextWriter writer)
		{
			// ItemLoad is written as a percentage, so 0.25 becomes "25%". The other numbers use
			// the current culture's default formatting.
			string[] strings =
				{
					entry.Name, entry.ItemLoad*100 + "%", entry.MinExecutionTime.ToString(),
					entry.MaxExecutionTime.ToString(), entry.AverageExecutionTime.ToString(),
					entry.RunningTime.ToString(), entry.Priority.ToString()
				};
			writer.WriteLine(string.Join(";", strings));
			writer.Flush();
		}

		public static string GetTimestampPattern()
		{
			string datePattern = DateTimeUtil.GetShortDatePattern(TargetLocale.Invariant);
			// Combines the invariant short date pattern with a 24-hour time accurate to a
			// ten-thousandth of a second.
			return string.Format("{0} {1}", datePattern, "HH:mm:ss.ffff");
		}
	}
}
