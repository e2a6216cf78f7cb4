/*
 * Saves a signal's data points to a text file and reads them back, one point per line, as a value
 * and a timestamp separated by a semicolon. The descriptor supplies the file, encoding and format
 * provider for both directions, and its signal data type decides how values are parsed on read.
 * Store writes everything eagerly, while Retrieve is an iterator that reads lazily.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;
using static DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components.SnapshotSignal;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal class SignalStorage : IDataStorage<FileSignalDescriptor, IEnumerable<DataPointValue>>
    {
        /// <summary>
        /// Write buffer size, in characters, passed to the StreamWriter.
        /// </summary>
        private const int DefaultBufferSize = 1024;
        /// <summary>
        /// Field separator within each line; ParseLine splits on the same character, so both
        /// directions must agree on it.
        /// </summary>
        private const char DataDelimiter = ';';

        /// <summary>
        /// Stores values on a physical storage device.
        /// </summary>
        /// <param name="dataId">A descriptor of the storage.</param>
        /// <param name="data">Data to store.</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataId"/> is <see langword="null"/>.</exception>
        public void Store(FileSignalDescriptor dataId, IEnumerable<DataPointValue> data)
        {
            if (dataId == null)
            {
                throw new ArgumentNullException("dataId");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            IFormatProvider formatProvider = dataId.DataFormat;
            // Uses the "R" round-trip format so that the parser gets the same double back on read.
            Func<double, string> dataConverter = d => d.ToString("R", formatProvider);
            // Writes the timestamp as UTC ticks, and Retrieve rebuilds it with DateTimeKind.Utc;
            // for example, value 2.5 at tick count 100 becomes the line "2.5;100" under an
            // invariant format provider.
            Func<DateTime, string> dateConverter = time => time.ToUniversalTime().Ticks.ToString(formatProvider);

            // Passing false as the append flag overwrites any existing file instead of adding to
            // it.
            using (var writer = new StreamWriter(dataId.StorageFile.FullName, false, dataId.DataEncoding, DefaultBufferSize))
            {
                foreach (DataPointValue value in data)
                {
                    writer.WriteLine(dataConverter(value.Value) + DataDelimiter + dateConverter(value.Timestamp));
                }
            }
        }

        /// <summary>
        /// Retrieves values from a physical storage device.
        /// </summary>
        /// <param name="storageDescriptor">A descriptor of the storage.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> of retrieved <see cref="DataPointValue"/>s.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="storageDescriptor"/> is <see langword="null"/>.</exception>
        public IEnumerable<DataPointValue> Retrieve(FileSignalDescriptor storageDescriptor)
        {
            // Because this method uses yield, this check runs only when enumeration starts, not
            // when Retrieve is called.
            if (storageDescriptor == null)
            {
                throw new ArgumentNullException("storageDescriptor");
            }

            // The converter is built once per enumeration and chosen from the signal's data type,
            // so integer types reject fractional text.
            IDataConverter<string, double> dataConverter =
                new StringDoubleConverter(storageDescriptor.SignalInfo.DataType, storageDescriptor.DataFormat);
            Func<string, DateTime> dateConverter =
                s => new DateTime(long.Parse(s, storageDescriptor.DataFormat), DateTimeKind.Utc);

            // File.ReadLines streams the file, so it stays open until enumeration finishes or the
            // enumerator is disposed.
            foreach (string rawData in
                File.ReadLines(storageDescriptor.StorageFile.FullName, storageDescriptor.DataEncoding))
            {
                yield return ParseLine(rawData, dataConverter, dateConverter);
            }
        }

        public void Delete(FileSignalDescriptor dataDescription)
        {
            /* nul-op. */
        }

        private DataPointValue ParseLine(string line,
            IDataConverter<string, double> dataConverter,
            Func<string, DateTime> dateConverter)
        {
            // A line without a semicolon leaves only one element, so indexing element 1 throws
            // IndexOutOfRangeException; any fields after the second are ignored.
            string[] rawValues = line.Split(new[] { DataDelimiter });
            string rawData = rawValues[0];
            string rawDate = rawValues[1];
            DateTime timestamp = dateConverter(rawDate);
            return new DataPointValue(dataConverter.Convert(rawData), timestamp);
        }
    }
}
