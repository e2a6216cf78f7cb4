using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Devices.Services.DeviceEvents.Logging.Csv.Properties;

namespace RENLEZA.Devices.Services.DeviceEvents.Logging.Csv
{
    /// <summary>
    /// Supports writing device logs to a csv file
    /// </summary>
    public class CsvLogFileWriter : DisposableBase, IDeviceEventLogFileWriter
    {
        #region Column Index constants
        /// <summary>
        /// Index of column containing the timestamp
        /// </summary>
        public const int TimestampColumnIndex = 2;
        /// <summary>
        /// Index of column containing the event qualified name
        /// </summary>
        public const int EventIdColumnIndex = 4;
        #endregion

        // The source timestamp format can vary, so need to allow for different patterns
        private static readonly string TimestampPattern = GetTimestampPattern();
        private StreamWriter writer;

        #region Implementation of IDeviceEventLogFileWriter
        /// <summary>
        /// Filename
        /// </summary>
        public string LogFile { get; private set; }

        private IDeviceEventService eventProvider;

        /// <summary>
        /// Initialize the log file writer, configuring with the required parameters
        /// </summary>
        /// <param name="eventProvider">Event service providing the backing data for logging</param>
        /// <param name="parentDir">Directory containing the log-file</param>
        public void InitWriter(IDeviceEventService eventProvider, DirectoryInfo parentDir)
        {
            if (!parentDir.Exists) throw new DirectoryNotFoundException(parentDir.FullName);

            this.eventProvider = eventProvider;
            string devId = eventProvider.DeviceInformation.DeviceId;
            LogFile = string.Format(Resources.CsvEventLogFileMask, devId);
            LogFile = FileUtil.RemoveInvalidChars(LogFile, "_");
            LogFile = Path.Combine(parentDir.FullName, LogFile);

            bool newFile = !File.Exists(LogFile);

            var stream = new FileStream(LogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            writer = new StreamWriter(stream);
            if (newFile)
            {
                WriteTitle(writer);
            }
            else
            {
                UpdateLogFile();
            }
        }

        private void UpdateLogFile()
        {
            try
            {
                string[] candidate = GetLastLogEntry();
                if (candidate == null)
                    WriteTitle(writer);
                // add any events that have occurred after the last log-entry
                DateTime candidateTimestamp = DateTime.MinValue;
                try
                {
                    string candidateTimestampStr = candidate[TimestampColumnIndex];
                    candidateTimestamp = DateTimeUtil.ParseTimestamp(candidateTimestampStr, TimestampPattern);
                }
                catch
                {
                    // don't add because can't match 
                }
                string candidateId = candidate != null ? candidate[EventIdColumnIndex] : null;

                DeviceEventCollection pendingEvents = eventProvider.GetLoggedEvents();

                foreach (IDeviceEvent deviceEvent in pendingEvents)
                {
                    var candidateOffset = deviceEvent.Timestamp.Subtract(candidateTimestamp).TotalMilliseconds;
                    // Given the underlying format only has millisecond resolution, we need to at least permit a greater-than resolution check for the higher milliseconds +- possibly compare on IDs as there could be overlap
                    if (candidateOffset > 1.0 || (candidateOffset >= 0 && deviceEvent.EventDescriptor.QualifiedName != candidateId))
                        WriteEvent(deviceEvent);
                }
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
            }
        }

        private string[] GetLastLogEntry()
        {
            using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var reader = new StreamReader(stream);
                string line;
                string candidate = null;
                int lineCount = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    candidate = line;
                    lineCount++;
                }
                reader.Close();

                if (candidate == null)
                    return null;

                if (lineCount > 60000)
                {
                    // back-up existing log, and replace
                    lock (this)
                    {
                        writer.Flush();
                        writer.Close();
                        writer.Dispose();
                        writer = null;
                        // add a filename suffix before the ext

                        string backupLogFile = LogFile.Insert(LogFile.LastIndexOf('.'), "  ");

                        string now = FileUtil.RemoveInvalidChars(DateTime.Now.ToString(), "_");
                        backupLogFile = backupLogFile.Insert(backupLogFile.LastIndexOf('.'), now);

                        bool moved = false;
                        try
                        {
                            File.Move(LogFile, backupLogFile);
                            moved = true;
                        }
                        catch (Exception ex)
                        {
                            CTLog.Instance.Log(ex);
                        }

                        var newStream = new FileStream(LogFile, moved ? FileMode.Create : FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                        writer = new StreamWriter(newStream);
                        if (moved)
                        {
                            WriteTitle(writer);
                            writer.WriteLine(candidate);
                        }
                        writer.Flush();
                    }
                }

                return candidate.Split(';');
            }
        }
        #endregion

        #region Overrides of DisposableBase
        /// <inheritdoc/>
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
            if (!IsDisposed)
            {
                try
                {
                    writer.Close();
                }
                catch { /* ignore */ }
            }
        }
        #endregion

        /// <summary>
        /// Export the provided events to file
        /// </summary>
        /// <param name="events">Events to be exported</param>
        /// <param name="file">Path of file to export to</param>
        /// <param name="append">Append to file if it exists - otherwise it is created</param>
        public void Export(IEnumerable<IDeviceEvent> events, string file, bool append)
        {
            FileMode mode = append ? FileMode.Append : FileMode.Create;

            var stream = new FileStream(file, mode, FileAccess.Write, FileShare.ReadWrite);
            using (var writer = new StreamWriter(stream))
            {
                foreach (IDeviceEvent deviceEvent in events)
                    WriteEvent(deviceEvent, writer);
                writer.Close();
            }
        }

        /// <summary>
        /// Write a line to the stream containing the title-line of the CSV file.
        /// </summary>
        /// <param name="writer">Stream to write the line to</param>
        public static void WriteTitle(TextWriter writer)
        {
            writer.WriteLine(Resources.LogWriterTitleLine);
            writer.Flush();
        }

        /// <summary>
        /// Write a line to the stream containing the title-line to a CSV file holding pending device-events.
        /// </summary>
        /// <param name="writer">Stream to write the line to</param>
        public static void WritePendingTitle(TextWriter writer)
        {
            writer.WriteLine(Resources.LogWriterPendingTitleLine);
            writer.Flush();
        }

        /// <summary>
        /// Write a line to the Device Log-File
        /// </summary>
        /// <param name="deviceEvent">Event to write</param>
        public void WriteEvent(IDeviceEvent deviceEvent)
        {
            lock (this)
            {
                //  peek the last event-entry to prevent duplicate information
                UpdateLogFile(deviceEvent, writer);
            }
        }

        private void UpdateLogFile(IDeviceEvent deviceEvent, TextWriter writer)
        {
            try
            {
                string[] candidate = GetLastLogEntry();
                if (candidate == null)
                {
                    WriteEvent(deviceEvent, writer);
                    return;
                }

                // check if contiguous with previous record
                DateTime candidateTimestamp;
                try
                {
                    string candidateTimestampStr = candidate[TimestampColumnIndex];
                    candidateTimestamp = DateTimeUtil.ParseTimestamp(candidateTimestampStr, TimestampPattern);
                }
                catch
                {   // write the event, as we don't have a good comparison
                    WriteEvent(deviceEvent, writer);
                    return;
                }
                string candidateEventId = candidate[EventIdColumnIndex];
                var timeOffset = deviceEvent.Timestamp.Subtract(candidateTimestamp).TotalMilliseconds;
                // Given the underlying format only has millisecond resolution, we need to at least permit a greater-than resolution check for the higher milliseconds +- possibly compare on IDs as there could be overlap
                if (timeOffset > 1.0 || (timeOffset >= 0 && deviceEvent.EventDescriptor.QualifiedName != candidateEventId)) WriteEvent(deviceEvent, writer);

            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
                bool newFile = !File.Exists(LogFile);

                // file isn't yet ready for updated - continue using default mechanism
                try
                {
                    if (this.writer != null)
                        this.writer.Close();
                }
                catch { /* ignore */ }
                var stream = new FileStream(LogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                this.writer = new StreamWriter(stream);

                if (newFile)
                    WriteTitle(this.writer);
                WriteEvent(deviceEvent, this.writer);
            }
        }

        /// <summary>
        /// Write an Event to target writer
        /// </summary>
        /// <param name="deviceEvent">Event to write</param>
        /// <param name="writer">Target writer</param>
        public static void WriteEvent(IDeviceEvent deviceEvent, TextWriter writer)
        {
            IDeviceEventDescriptor eventDescriptor = deviceEvent.EventDescriptor;
            DateTime timestamp = deviceEvent.Timestamp;
            string formatTimestamp = DateTimeUtil.FormatTimestamp(timestamp, TimestampPattern);
            string[] data = {
			                    eventDescriptor.DeviceInformation.DeviceName,
			                    eventDescriptor.SourceId,
			                    formatTimestamp,
			                    eventDescriptor.EventType.ToString(),
			                    eventDescriptor.QualifiedName,
			                    eventDescriptor.Name,
			                    deviceEvent.Status.ToString()
		                    };
            string s = string.Join(";", data);
            writer.WriteLine(s);
            writer.Flush();
        }

        /// <summary>
        /// Write events to target writer
        /// </summary>
        /// <param name="events">Events to write</param>
        /// <param name="writer">Target writer</param>
        public static void WriteEvents(IEnumerable<IDeviceEvent> events, TextWriter writer)
        {
            foreach (IDeviceEvent deviceEvent in events) WriteEvent(deviceEvent, writer);
        }

        /// <summary>
        /// Gets the Timestamp/DateTime format for the invariant locale.
        /// </summary>
        /// <returns>Timestamp pattern</returns>
        public static string GetTimestampPattern()
        {
            string sdpt = DateTimeUtil.GetShortDatePattern(TargetLocale.Invariant);
            return string.Format("{0} {1}", sdpt, "HH:mm:ss.ffff");
        }
    }
}
