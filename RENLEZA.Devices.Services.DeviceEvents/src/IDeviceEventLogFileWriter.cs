namespace RENLEZA.Devices.Services.DeviceEvents
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using RENLEZA.Core.Platform.DeviceEvents;

    /// <summary>
    /// Common interface for device event log file writers.
    /// </summary>
    public interface IDeviceEventLogFileWriter : IDisposable
    {
        /// <summary>
        /// Initializes the writer.
        /// </summary>
        /// <param name="eventProvider">The event provider.</param>
        /// <param name="parentDir">The parent directory where the log file will be written.</param>
        /// <exception cref="ArgumentNullException"> 
        /// The <paramref name="eventProvider"/> or <paramref name="parentDir"/> is <see langword="null" />.
        /// </exception>
        void InitWriter(IDeviceEventService eventProvider, DirectoryInfo parentDir);

        /// <summary>
        /// Writes a notification to the log.
        /// </summary>
        /// <param name="deviceEvent">The notification.</param>
        void WriteEvent(IDeviceEvent deviceEvent);

        /// <summary>
        /// Exports the notifications to the specified file.
        /// </summary>
        /// <param name="events">The device events.</param>
        /// <param name="file"> The file.</param>
        /// <param name="append">Indicates whether to append the notifications to the file or overwrite it.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="file" /> cannot be <see langword="null" />.</exception>
        void Export(IEnumerable<IDeviceEvent> events, string file, bool append);
    }
}
