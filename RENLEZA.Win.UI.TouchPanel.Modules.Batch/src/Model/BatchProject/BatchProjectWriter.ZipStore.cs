/*
 * Writes the transient recorder configurations of devices into a ZipStore as XML entries.
 * SaveBatchProject walks the device managers and skips any device without an ITrecManager service
 * or without recorders. For each remaining device it calls AddTRecEntryToStore, which finds or
 * creates one entry group per recorder path. SaveTrecToEntryGroup then serializes the recorder
 * through WriteConfigurtion, WriteProperty and WriteSignalConfigs and stores the result in that
 * group. The static constructor builds the shared empty-root document once, and Utf8StringWriter
 * makes every produced XML declaration name UTF-8.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Util.Logs.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject
{
    public partial class BatchProjectWriter
    {
        #region Static Fields

        /// <summary>
        /// Bytes of an XML document holding only an empty root element; the static constructor
        /// builds them once, and each entry group created by AddTRecEntryToStore starts with them.
        /// </summary>
        private static readonly byte[] _rootInitialInfo;

        #endregion Static Fields

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="BatchProjectWriter"/> class.
        /// </summary>
        static BatchProjectWriter()
        {
            var xmlWriterSettings = new XmlWriterSettings() { Indent = true };
            string content;
            // StringWriter reports UTF-16 by default, and XmlWriter copies the writer's encoding
            // into the declaration, so Utf8StringWriter keeps the declaration in line with the
            // UTF-8 bytes produced below.
            using (var stringWriter = new Utf8StringWriter())
            using (var writer = XmlWriter.Create(stringWriter, xmlWriterSettings))
            {              
                writer.WriteStartDocument();
                writer.WriteStartElement(BatchProjectDefinitions.ROOT_TAG);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                // Flushing pushes buffered output into the string writer before ToString reads it,
                // because the writer is only disposed after the read.
                writer.Flush();
                content = stringWriter.ToString();
            }
            // Encoding.UTF8.GetBytes emits no byte order mark, so the stored bytes begin directly
            // with the XML declaration.
            _rootInitialInfo = Encoding.UTF8.GetBytes(content);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Saves the batch project to Zip store instance.
        /// </summary>
        /// <param name="deviceManagers">The device managers.</param>
        /// <param name="zipStore">The ZIP store.</param>
        /// <exception cref="System.ArgumentNullException">deviceManagers or zipStore is null</exception>
        public void SaveBatchProject(IEnumerable<IDeviceManager> deviceManagers, ZipStore zipStore)
        {
            // Both arguments are checked before any device is enumerated, so a null argument
            // leaves the store untouched.
            if (deviceManagers == null)
            {
                throw new ArgumentNullException("deviceManagers");
            }
            if (zipStore == null)
            {
                throw new ArgumentNullException("zipStore");
            }

            // Devices are handled independently; an empty sequence, or devices that have no
            // recorders, add nothing to the store.
            foreach (IDeviceManager deviceManager in deviceManagers)
            {
                var serviceProvider = deviceManager.ServiceProvider;
                // Devices that do not offer an ITrecManager service are skipped without any entry.
                if (!serviceProvider.ProvidesService<ITrecManager>())
                {
                    continue;
                }

                var trecServiceManager = serviceProvider.GetDeviceService<ITrecManager>();
                try
                {
                    TransientRecorderCollection recorderCollection = trecServiceManager.GetRecorders();
                    // No group is created for a device whose recorder collection is empty.
                    if (recorderCollection.Count == 0)
                    {
                        continue;
                    }
                    string trecPath = CreateEntryName(deviceManager.DeviceManagerId, deviceManager.ServiceProvider);
                    AddTRecEntryToStore(trecPath, zipStore, recorderCollection);
                }
                finally
                {
                    // the TREC manager is the device's own service: it is released with the device
                }
            }
        }

        /// <summary>
        /// Returns deviceId unchanged, so every recorder path of a device starts with its device
        /// manager id.
        /// </summary>
        private static string CreateEntryName(string deviceId, IDeviceServiceProvider serviceProvider)
        {
            return deviceId;
        }

        /// <summary>
        /// Adds the TREC entry to store.
        /// </summary>
        /// <param name="trecPath">The trec path relative to TRec manager node.</param>
        /// <param name="zipStore">The ZIP store.</param>
        /// <param name="deviceRecorders">The device recorders.</param>
        /// <exception cref="System.ArgumentNullException">trecPath or zipStore or deviceRecorders is null</exception>
        /// <exception cref="System.ArgumentException">The trecPath is empty</exception>
        private void AddTRecEntryToStore(string trecPath, ZipStore zipStore, IEnumerable<ITransientRecorder> deviceRecorders)
        {
            if (trecPath == null)
            {
                throw new ArgumentNullException("trecPath");
            }
            // An empty node path is rejected with ArgumentException, separately from the null
            // case.
            if (trecPath.Length == 0)
            {
                throw new ArgumentException(Properties.Resources.ArgumentIsNotValid, "trecPath");
            }
            if (zipStore == null)
            {
                throw new ArgumentNullException("zipStore");
            }
            if (deviceRecorders == null)
            {
                throw new ArgumentNullException("deviceRecorders");
            }

            foreach (ITransientRecorder transientRecorder in deviceRecorders)
            {
                // BatchTransRecConfig built from the recorder supplies every value that is written
                // and the recorder id used in the path.
                var trecConfiguration = new BatchTransRecConfig(transientRecorder);
                // For example, node path "Dev1" and RecorderId 3 give "Dev1", then
                // TREC_PATH_SEPARATOR, then "3".
                string trecFilePath = FormTrecPath(trecPath, trecConfiguration);
                // Groups are matched by their NODE_NAME_ATTRIBUTE meta value, and the first match
                // wins, so saving the same recorder again reuses its group instead of adding
                // another.
                ZipStoreEntryGroup entryGroup = zipStore.GetEntriesByMetaValue(
                    BatchProjectDefinitions.NODE_NAME_ATTRIBUTE, trecFilePath).FirstOrDefault();
                if (entryGroup == null)
                {
                    // A new group is named and tagged with the recorder path and seeded with the
                    // empty-root document bytes.
                    entryGroup = zipStore.AddGroup(trecFilePath, new EntryMetaInfo(BatchProjectDefinitions.NODE_NAME_ATTRIBUTE, trecFilePath),
                                                   _rootInitialInfo);
                }

                SaveTrecToEntryGroup(trecConfiguration, entryGroup);
            }
        }

        /// <summary>
        /// Forms the trec path.
        /// </summary>
        /// <param name="trecNodePath">The trec node path.</param>
        /// <param name="trecConfiguration">The trec configuration.</param>
        /// <returns>the trec path</returns>
        /// <exception cref="System.ArgumentNullException">trecNodePath or trecConfiguration is null</exception>
        private static string FormTrecPath(string trecNodePath, BatchTransRecConfig trecConfiguration)
        {
            if (trecNodePath == null)
            {
                throw new ArgumentNullException("trecNodePath");
            }
            if (trecConfiguration == null)
            {
                throw new ArgumentNullException("trecConfiguration");
            }

            // The builder starts with the node path so the separator and recorder id are appended
            // after it.
            StringBuilder trecFilePathBuilder = new StringBuilder(trecNodePath);
            trecFilePathBuilder.Append(BatchProjectDefinitions.TREC_PATH_SEPARATOR).Append(trecConfiguration.RecorderId);
            return trecFilePathBuilder.ToString();
        }

        /// <summary>
        /// Saves the TREC to entry group.
        /// </summary>
        /// <param name="trecConfiguration">The trec configuration.</param>
        /// <param name="entryGroup">The entry group.</param>
        /// <exception cref="System.ArgumentNullException">trecConfiguration or entryGroup is null</exception>
        private static void SaveTrecToEntryGroup(BatchTransRecConfig trecConfiguration, ZipStoreEntryGroup entryGroup)
        {
            // AddPostfix is the duplicate option that AddOrReplaceEntry receives for this
            // recorder's entry.
            DuplicateActionOption duplicateAction = DuplicateActionOption.AddPostfix;
            if (trecConfiguration == null)
            {
                throw new ArgumentNullException("trecConfiguration");
            }
            if (entryGroup == null)
            {
                throw new ArgumentNullException("entryGroup");
            }

            // Utf8StringWriter makes the XML declaration name UTF-8, matching the bytes produced
            // from this text later.
            var contentWriter = new Utf8StringWriter();
            // Default settings are used here, so unlike the root document this output is not
            // indented; disposing the writer at the end of the using block flushes it before
            // contentWriter is read.
            using (var writer = XmlWriter.Create(contentWriter))
            {
                WriteConfigurtion(writer, trecConfiguration);
            }

            byte[] content = Encoding.UTF8.GetBytes(contentWriter.ToString());
            // The entry is tagged with the recorder name under the same meta key that groups use
            // for their paths.
            var metaInfos = new[] { new EntryMetaInfo(BatchProjectDefinitions.NODE_NAME_ATTRIBUTE, trecConfiguration.Name) };
            // The entry is named by the recorder name inside the group chosen by recorder path.
            entryGroup.AddOrReplaceEntry(trecConfiguration.Name, new ZipStoreEntryDescription(content, metaInfos, true), duplicateAction);
        }

        /// <summary>
        /// Writes the configurtion.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="trecConfiguration">The trec configuration.</param>
        private static void WriteConfigurtion(XmlWriter writer, BatchTransRecConfig trecConfiguration)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (trecConfiguration == null)
            {
                throw new ArgumentNullException("trecConfiguration");
            }
            
            // The resulting shape is root, then a configuration element holding one child element
            // per property, followed by the signal elements.
            writer.WriteStartDocument();
            writer.WriteStartElement(BatchProjectDefinitions.ROOT_TAG);
            writer.WriteStartElement(BatchProjectDefinitions.TREC_CONFIGURATION_TAG);

            WriteProperty(BatchProjectDefinitions.TREC_NAME_TAG, trecConfiguration.Name, writer);
            WriteProperty(BatchProjectDefinitions.TREC_ID_TAG, trecConfiguration.RecorderId.ToString(), writer);
            WriteProperty(BatchProjectDefinitions.DEVICE_ID_TAG, trecConfiguration.DeviceId, writer);
            WriteProperty(BatchProjectDefinitions.SAMPLING_INTERVAL_TAG, trecConfiguration.SamplingInterval.ToString(), writer);
            WriteProperty(BatchProjectDefinitions.PRE_TRIGGER_SIZE_TAG, trecConfiguration.PreTriggerItemCount.ToString(), writer);
            WriteProperty(BatchProjectDefinitions.LOG_SIZE_TAG, trecConfiguration.LogSize.ToString(), writer);

            // The optional values are written only when present, so an absent element stands for a
            // missing value.
            if (trecConfiguration.CancelSignal.HasValue)
            {
                WriteProperty(BatchProjectDefinitions.CANCEL_SIGNAL_TAG, trecConfiguration.CancelSignal.Value.ToString(), writer);
            }
            if (trecConfiguration.TriggerSignal.HasValue)
            {
                WriteProperty(BatchProjectDefinitions.TRIGGER_SIGNAL_TAG, trecConfiguration.TriggerSignal.Value.ToString(), writer);
            }

            if (trecConfiguration.ItemsCountToRecord.HasValue)
            {
               WriteProperty(BatchProjectDefinitions.ITEMS_COUNT_TO_RECORD_TAG, trecConfiguration.ItemsCountToRecord.Value.ToString(), writer);                
            }
            WriteProperty(BatchProjectDefinitions.RECORD_MODE_TAG, trecConfiguration.RecordMode.ToString(), writer);
            // WriteSignalConfigs is an iterator, so it writes nothing until enumerated; ToArray
            // forces every signal to be written here, before the closing elements.
            WriteSignalConfigs(writer, trecConfiguration.SignalConfigs).ToArray();

            // The configuration element is closed first and the root element second, the reverse
            // of the order in which they were opened.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Writes one element of the form tag, text, closing tag; WriteString escapes characters
        /// such as ampersand and less-than in the value.
        /// </summary>
        private static void WriteProperty(string tagName, string valueContent, XmlWriter writer)
        {
            writer.WriteStartElement(tagName);
            writer.WriteString(valueContent);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the signal configs.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="signals">The signals.</param>
        /// <exception cref="System.ArgumentNullException">writer is null</exception>
        private static IEnumerable<bool> WriteSignalConfigs(XmlWriter writer, IEnumerable<SimpleSignalConfig> signals)
        {
            // Because this is an iterator, the check runs only when enumeration starts, not when
            // the method is called.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Each signal becomes a SIGNAL_TAG element with the channel as an attribute and the
            // address id as a child element; an empty sequence writes nothing.
            foreach (SimpleSignalConfig signal in signals)
            {
                writer.WriteStartElement(BatchProjectDefinitions.SIGNAL_TAG);
                writer.WriteAttributeString(BatchProjectDefinitions.CHANNEL_ID_ATTRIBUTE,
                                            signal.Channel.ToString());
                writer.WriteStartElement(BatchProjectDefinitions.ADDRESS_ID_TAG);
                // WriteValue writes the typed id in XML Schema format, independent of the current
                // culture.
                writer.WriteValue(signal.Id);
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Yielding once per signal lets the caller drive the writes by enumerating the
                // sequence.
                yield return true;
            }         
        }

        /// <summary>
        /// StringWriter whose Encoding property reports UTF-8, so XmlWriter output written into it
        /// declares UTF-8.
        /// </summary>
        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }

        #endregion Methods
    }
}
