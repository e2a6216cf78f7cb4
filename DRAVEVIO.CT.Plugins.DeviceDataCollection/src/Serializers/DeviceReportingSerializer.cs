/*
 * Writes device reporting entries as one indented XML document rooted at PECsCompleteData, with
 * one controller element per entry. Serialize wraps each entry in an Entry subclass and hands a
 * Root to XmlSerializer. Because each wrapper implements IXmlSerializable, XmlSerializer writes
 * only the root element and leaves its contents to the WriteXml methods. Reading back throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers
{
    public class DeviceReportingSerializer
    {
        public void Serialize(System.IO.Stream destination, IEnumerable<DeviceReportingEntry> entries)
        {
            // Disposing the writer flushes it, and because CloseOutput keeps its default, the
            // caller's stream stays open.
            using (var writer = XmlWriter.Create(destination, new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                ConformanceLevel = ConformanceLevel.Auto
            }))
            {
                // This materializes the entries once, so both filters read the same snapshot and
                // the source is enumerated a single time.
                var all = entries.ToArray();

                var withData =
                    from entry in all
                    where entry.HasData
                    select new WithData(entry);

                var withoutData =
                    from entry in all
                    where !entry.HasData
                    select new WithoutData(entry);

                // Entries with data come first, then those without, and each group keeps its input
                // order, so an input of [A without data, B with data] writes B, then A. The
                // queries are lazy, so the wrappers are built only while Root.WriteXml runs inside
                // this using block.
                var root = new Root(withData.Concat<Entry>(withoutData));

                XmlSerializer serializer = new XmlSerializer(typeof(Root));
                serializer.Serialize(writer, root);
            }
        }

        public abstract class BaseSerializable : IXmlSerializable
        {
            System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
            {
                return null;
            }

            void IXmlSerializable.ReadXml(XmlReader reader)
            {
                throw new NotSupportedException();
            }

            public abstract void WriteXml(XmlWriter writer);
        }

        [XmlRoot("PECsCompleteData")]
        public class Root : BaseSerializable
        {
            private readonly IEnumerable<Entry> _entries;

            /// <summary>
            /// XmlSerializer needs this public parameterless constructor, but only the other
            /// constructor supplies entries for WriteXml to enumerate.
            /// </summary>
            public Root()
            {
            }

            public Root(IEnumerable<Entry> entries)
            {
                if (entries == null)
                {
                    throw new ArgumentNullException("entries");
                }

                _entries = entries;
            }

            public override void WriteXml(XmlWriter writer)
            {
                foreach (Entry entry in this._entries)
                {
                    entry.WriteXml(writer);
                }
            }
        }

        public abstract class Entry : BaseSerializable
        {
            private readonly DeviceReportingEntry _deviceReportingEntry;

            protected DeviceReportingEntry DeviceReportingEntry
            {
                get { return _deviceReportingEntry; }
            }

            public string IpAddress
            {
                get { return this.DeviceReportingEntry.IpAddress; }
            }

            protected Entry(DeviceReportingEntry deviceReportingEntry)
            {
                if (deviceReportingEntry == null)
                {
                    throw new ArgumentNullException("deviceReportingEntry");
                }

                _deviceReportingEntry = deviceReportingEntry;
            }

            /// <summary>
            /// Wraps the subclass output in a controller element whose ip attribute is the entry's
            /// IpAddress, so every entry is identified the same way.
            /// </summary>
            public override void WriteXml(XmlWriter writer)
            {
                writer.WriteStartElement("controller");
                writer.WriteAttributeString("ip", this.DeviceReportingEntry.IpAddress);
                this.WriteXmlInternal(writer);
                writer.WriteEndElement();
            }

            protected abstract void WriteXmlInternal(XmlWriter writer);
        }

        public class WithData : Entry
        {
            public WithData(DeviceReportingEntry entry)
                : base(entry)
            {
            }

            protected override void WriteXmlInternal(XmlWriter writer)
            {
                // DataContractSerializer, not XmlSerializer, writes this nested element, so
                // CompleteData's data contract decides its names and namespace.
                var serializer = new DataContractSerializer(typeof(global::RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting.CompleteData));
                serializer.WriteObject(writer, this.DeviceReportingEntry.Data);
            }
        }

        public class WithoutData : Entry
        {
            public WithoutData(DeviceReportingEntry entry)
                : base(entry)
            {
            }

            protected override void WriteXmlInternal(XmlWriter writer)
            {
                // A device without data gets this fixed text instead of child elements.
                writer.WriteString("ERROR:NoResponse");
            }
        }
    }
}
