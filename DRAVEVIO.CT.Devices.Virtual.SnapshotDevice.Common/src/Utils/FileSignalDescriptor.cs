using System;
using System.IO;
using System.Text;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    /// <summary>
    /// Describes a formatted storage device that presents values of a signal.
    /// </summary>
    internal class FileSignalDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSignalDescriptor"/> class.
        /// </summary>
        /// <param name="filename">A <see cref="FileInfo"/>.</param>
        /// <param name="formatProvider">An <see cref="IFormatProvider"/>.</param>
        /// <param name="dataEncoding">A byte encoding specifics.</param>
        /// <param name="signalInfo">Signal descriptor specifics.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="filename"/>, <paramref name="formatProvider"/>, <paramref name="dataEncoding"/>
        /// or <paramref name="signalInfo"/> is <see langword="null"/>.
        /// </exception>
        public FileSignalDescriptor(
            FileInfo filename,
            IFormatProvider formatProvider,
            Encoding dataEncoding,
            SignalInfo signalInfo)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            if (formatProvider == null)
            {
                throw new ArgumentNullException("formatProvider");
            }

            if (dataEncoding == null)
            {
                throw new ArgumentNullException("dataEncoding");
            }

            if (signalInfo == null)
            {
                throw new ArgumentNullException("signalInfo");
            }

            SignalInfo = signalInfo;
            StorageFile = filename;
            DataFormat = formatProvider;
            DataEncoding = dataEncoding;
        }

        /// <summary>
        /// Gets a <see cref="SignalInfo"/>.
        /// </summary>
        public SignalInfo SignalInfo { get; private set; }

        /// <summary>
        /// Gets a <see cref="FileInfo"/>.
        /// </summary>
        public FileInfo StorageFile { get; private set; }

        /// <summary>
        /// Gets a <see cref="IFormatProvider"/>.
        /// </summary>
        public IFormatProvider DataFormat { get; private set; }

        /// <summary>
        /// Gets data encoding of the file.
        /// </summary>
        public Encoding DataEncoding { get; private set; }
    }
}
