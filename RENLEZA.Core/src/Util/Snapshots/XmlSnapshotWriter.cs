/*
 * Streams a device snapshot as one XML document: a snapshot root holding the serialized device
 * information, optional data-model and event-model sections, and one data section of timestamped
 * data point values. The constructors open the root and write the device information at once, and
 * Close ends the root. The nullable dataSectionStatus field sets the order of calls: the model
 * sections may come before the data section or after it is closed, but never inside it. The first
 * value written opens the data section if it is not open yet. Every public write locks the
 * XmlWriter, so calls from several threads never interleave inside an element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Events;

namespace RENLEZA.Core.Util.Snapshots
{
    /// <summary>
    /// XML Snapshot writer used to write a snapshot to an <see cref="XmlWriter"/>.
    /// </summary>
    public class XmlSnapshotWriter : IXmlSnapshotWriter, ISnapshotWriter, IDisposable
    {
        #region Constants

        /// <summary>
        /// The root element indicating a snapshot.
        /// </summary>
        public const string SnapshotRootElement = "snapshot";

        /// <summary>
        /// The root element containing the data model.
        /// </summary>
        public const string DataModelRootElement = "data-model";

        /// <summary>
        /// The root element containing the event model.
        /// </summary>
        public const string EventModelRootElement = "event-model";

        /// <summary>
        /// The root element for the data point values.
        /// </summary>
        public const string DataRootElement = "data";

        /// <summary>
        /// Element representing a data point value in the data list.
        /// </summary>
        public const string DataPointElement = "data-point";

        /// <summary>
        /// Attribute containing the data point id.
        /// </summary>
        public const string IdAttribute = "id";

        /// <summary>
        /// Attribute containing the timestamp.
        /// </summary>
        public const string TimestampAttribute = "ts";

        /// <summary>
        /// Attribute containing the data point value.
        /// </summary>
        public const string ValueAttribute = "val";

        #endregion

        #region Private fields

        private readonly IDeviceInformation info;
        private readonly IDataPointDescriptionProvider _descriptionProvider;
        private readonly XmlWriter writer;
        /// <summary>
        /// Data section state: null means never opened, true means open, false means closed. It
        /// only moves from null to true to false, so at most one data element can ever be written.
        /// </summary>
        private bool? dataSectionStatus;
        /// <summary>
        /// Invariant number format for data point ids, so the id text does not depend on the
        /// culture of the calling thread.
        /// </summary>
        private readonly NumberFormatInfo numFormat = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);

        #endregion

        #region Properties

        /// <summary>
        /// Set after the root element has been ended and flushed, or once Close has run. Write checks it before
        /// writing a value, and Dispose uses it to skip a second close.
        /// </summary>
        internal bool IsClosed { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSnapshotWriter"/> class.
        /// </summary>
        /// <param name="descriptionProvider">The description provider for data descriptors</param>
        /// <param name="info">The device info.</param>
        /// <param name="output">The stream to write to.</param>
        /// <exception cref="ArgumentNullException"><list type="bullet">
        /// <item><paramref name="info"/> is null.</item>
        /// <item><paramref name="output"/> is null.</item>
        /// </list></exception>
        public XmlSnapshotWriter(IDeviceInformation info, Stream output, IDataPointDescriptionProvider descriptionProvider = null)
        {
            // Both arguments are checked before any XmlWriter is created, so a failed argument
            // check leaves the stream untouched.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            this.info = info;
            this._descriptionProvider = descriptionProvider;

            // CloseOutput makes Close also close the given stream, so this writer takes ownership
            // of the stream. Indent puts each element on its own line.
            var settings = new XmlWriterSettings
                           {
                               Indent = true,
                               CloseOutput = true,
                           };
            this.writer = XmlWriter.Create(output, settings);
            // The root element and the device information are written right away, so every later
            // section is nested inside snapshot and follows the device information.
            this.InitWriter();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSnapshotWriter"/> class.
        /// </summary>
        /// <param name="info">The device info.</param>
        /// <param name="writer">The stream to write to.</param>
        /// <exception cref="ArgumentNullException"><list type="bullet">
        /// <item><paramref name="info"/> is null.</item>
        /// <item><paramref name="writer"/> is null.</item>
        /// </list></exception>
        public XmlSnapshotWriter(IDeviceInformation info, XmlWriter writer)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // The supplied writer is used as it is. Its own settings decide whether Close also
            // closes its underlying output. The description provider stays null with this
            // constructor.
            this.writer = writer;
            this.info = info;
            this.InitWriter();
        }

        /// <summary>
        /// Must run only after writer and info are assigned, as both constructors do. It leaves the
        /// snapshot element open, and only CloseWithOutClosingStream ends it.
        /// </summary>
        private void InitWriter()
        {
            this.writer.WriteStartElement(SnapshotRootElement);
            // The serializer is built from the runtime type of info, because XmlSerializer cannot
            // work from an interface type. The public members of the concrete type are therefore
            // what gets written.
            var deviceInfoSerializer = new XmlSerializer(this.info.GetType());

            // set up all device information
            deviceInfoSerializer.Serialize(this.writer, this.info);
        }

        #endregion

        #region IXmlSnapshotWriter Methods

        /// <summary>
        /// Writes the data section start element.
        /// </summary>
        /// <exception cref="InvalidOperationException"><see cref="M:WriteDataSectionEnd"/> or any write
        /// has been called prior to this method call.</exception>
        public void WriteDataSectionStart()
        {
            // Monitor locks are re-entrant, so Write and Close can call other locked methods on
            // the same thread without deadlocking.
            lock (this.writer)
            {
                // Any earlier open or close makes a second start fail, including the automatic
                // open done by Write. This keeps the snapshot to a single data element.
                if (this.dataSectionStatus.HasValue)
                {
                    throw new InvalidOperationException("The data section has already been opended or closed again.");
                }

                this.writer.WriteStartElement(DataRootElement);

                this.dataSectionStatus = true;
            }
        }

        /// <summary>
        /// Writes the data section end element.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <list type="bullet">
        /// <item><see cref="WriteDataSectionStart"/> has not been called prior to this method call.</item>
        /// <item>Data section end has already been called previously.</item>
        /// </list>
        /// </exception>
        public void WriteDataSectionEnd()
        {
            lock (this.writer)
            {
                // Fails in two cases: nothing was opened yet (null) and the section is already
                // closed (false). Only the open state can be closed.
                if (!this.dataSectionStatus.HasValue || !this.dataSectionStatus.Value)
                {
                    throw new InvalidOperationException("The data section has not been opened or already been closed.");
                }

                this.writer.WriteEndElement();

                this.dataSectionStatus = false;
            }
        }

        /// <summary>
        /// Writes the data model.
        /// This should be done prior to serializing device events.
        /// </summary>
        /// <param name="rootGroups">The root groups to serialize.</param>
        public void WriteDataModel(IDataPointGroup rootGroups)
        {
            // Wraps the single group in a one-element array and supplies an empty metadata
            // provider. The general overload then applies its data section check as usual.
            this.WriteDataModel(new[] { rootGroups }, new EmptySerializableDataPointMetaDataProvider());
        }

        /// <summary>
        /// Writes the data model.
        /// This should be done prior to serializing device events.
        /// </summary>
        /// <param name="rootGroups">The root groups to serialize.</param>
        /// <param name="metaDataProvider">The meta data provider.</param>
        /// <exception cref="ArgumentNullException">
        /// <list type="bullet">
        /// <item><paramref name="rootGroups"/> is null.</item>
        /// </list>
        /// </exception>
        public void WriteDataModel(IEnumerable<IDataPointGroup> rootGroups, ISerializableDataPointMetaDataProvider metaDataProvider)
        {
            if (rootGroups == null)
            {
                throw new ArgumentNullException("rootGroups");
            }

            lock (this.writer)
            {
                // check
                if (this.dataSectionStatus ?? false)
                {
                    throw new InvalidOperationException("Data section is currently being written. Close data section or write model prior to the data section (recommended).");
                }

                this.writer.WriteStartElement(DataModelRootElement);

                // Groups write themselves in enumeration order. An empty sequence still produces
                // an empty data-model element.
                foreach (var group in rootGroups)
                {
                    group.SerializeToXml(this.writer, metaDataProvider);
                }

                this.writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the event model.
        /// This should be done prior to serializing device events.
        /// </summary>
        /// <param name="events">The event descriptions.</param>
        /// <param name="descriptionProvider">The description provider for device events.</param>
        public void WriteEventModel(IEnumerable<IDeviceEventDescriptor> events, IEventDescriptionProvider descriptionProvider)
        {
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }

            lock (this.writer)
            {
                // check
                if (this.dataSectionStatus ?? false)
                {
                    throw new InvalidOperationException("Data section is currently being written. Close data section or write model prior to the data section (recommended).");
                }

                // The serializer is given the element name and writes at the current position, so
                // the event descriptors end up under event-model inside the snapshot root.
                DeviceEventSerializer.WriteDescriptors(events, this.writer, EventModelRootElement, descriptionProvider);
            }
        }

        /// <summary>
        /// Write a set of data point values.
        /// </summary>
        /// <param name="dataPoints">The list</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="dataPoints"/> is null.</exception>
        public void Write(IEnumerable<IDataPoint> dataPoints)
        {
            if (dataPoints == null)
            {
                throw new ArgumentNullException("dataPoints");
            }
            // Each item goes through the single-value overload, which takes the lock once per
            // item. Writes from other threads can therefore fall between items of this sequence. A
            // null item throws partway through, after the earlier items have already been written.
            foreach (var item in dataPoints)
            {
                this.Write(item);
            }
        }

        /// <summary>
        /// Writes a <see cref="IDataPointValue{T}"/> item to the stream.
        /// </summary>
        /// <param name="dataPoint">Data point value to write.</param>
        /// <exception cref="ArgumentNullException"><list type="bullet">
        /// <item><paramref name="dataPoint"/> is null.</item>
        /// </list></exception>
        public void Write(IDataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }

            // Only the current value of the data point is written, together with its descriptor's
            // id.
            this.Write(dataPoint.Descriptor, dataPoint.CurrentValue);
        }

        public void Write(IDataPointDescriptor descriptor, IDataPointValueItem item)
        {
            // The closed check comes before the argument checks and runs outside the lock.
            if (this.IsClosed)
            {
                throw new InvalidOperationException("Writer has already been closed");
            }

            if (descriptor == null)
            {
                throw new ArgumentNullException("descriptor");
            }

            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // precalculate all values
            var id = descriptor.DataPointId.ToString(numFormat);
            var timestamp = DateTimeUtil.SerializeDateTime(item.Timestamp);
            var value = SerializationUtil.ConvertValueItem(item);

            lock (this.writer)
            {
                // automatically create data section.
                if (!this.dataSectionStatus.HasValue)
                {
                    this.WriteDataSectionStart();
                }
                else if (!this.dataSectionStatus.Value)
                {
                    throw new InvalidOperationException("The data section has already been closed.");
                }

                // Each value becomes one empty data-point element carrying three attributes: id,
                // ts and val.
                this.writer.WriteStartElement(DataPointElement);

                this.writer.WriteAttributeString(IdAttribute, id);
                this.writer.WriteAttributeString(TimestampAttribute, timestamp);
                this.writer.WriteAttributeString(ValueAttribute, value);

                this.writer.WriteEndElement();
            }
        }

        #endregion

        #region IXmlSnapshotWriter Methods

        /// <summary>
        /// Close the snapshot.
        /// </summary>
        public virtual void Close()
        {
            // Finishes the document structure, then closes the XmlWriter. A second Close throws
            // InvalidOperationException from the IsClosed check.
            lock (this.writer)
            {
                try
                {
                    this.CloseWithOutClosingStream();
                }
                finally
                {
                    this.IsClosed = true;
                    this.writer.Close();
                }
            }
        }

        private void CloseWithOutClosingStream()
        {
            // check
            if (this.IsClosed)
            {
                throw new InvalidOperationException();
            }

            lock (this.writer)
            {
                // close an open data section first
                if (this.dataSectionStatus ?? false)
                {
                    this.WriteDataSectionEnd();
                }

                // Ends the snapshot element opened in InitWriter. The data-model and event-model
                // sections are self-contained, so this leaves the nesting balanced.
                this.writer.WriteEndElement(); // snapshot root element end
                // Pushes buffered text to the output before IsClosed is set and the writer is
                // closed.
                this.writer.Flush(); // write the rest

                this.IsClosed = true;
            }
        }

        #endregion

        #region IDisposable Methods

        /// <summary>
        /// Passes false, for which Dispose does nothing. No XML is ever written from the finalizer,
        /// so a writer that was never closed or disposed leaves an unfinished snapshot.
        /// </summary>
        ~XmlSnapshotWriter()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases all unmanaged and managed resources and suppresses finalisation.
        /// </summary>
        /// <remarks>All unmanaged resources are released before suppressing finalisation.</remarks>
        public void Dispose()
        {
            // Runs Close if the snapshot is still open, then stops the finalizer from running for
            // this object.
            this.Dispose(true);

            // prevent future calls to the finaliser
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Closes only when called from Dispose and not yet closed. Dispose after Close, or a
            // repeated Dispose, therefore does nothing instead of throwing.
            if (disposing && !this.IsClosed)
            {
                this.Close();
            }
        }

        #endregion
    }
}
