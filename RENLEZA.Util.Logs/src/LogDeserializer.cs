/*
 * Loads log group metadata from an XML group file, turns it into a LogGroup of file-backed logs,
 * and writes groups out through a Valtatra serializer. ReadLogGroupInfo parses device information,
 * group attributes, custom properties, every log entry and optional virtual groups, then adds the
 * text of a remarks.txt next to the group file. ReadLogs wraps each entry in a StaticFileLog and
 * stores the finished group back in the info's Data. BrowseForFiles walks a folder tree to a given
 * depth and keeps only the files that parse. ValtatraSerializerTmp reads its series through
 * groupInfo.Data, which ReadLogs fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Util.Logs.Serialization;

namespace RENLEZA.Util.Logs
{
    /// <summary>
    /// Deserializes log groups
    /// </summary>
    public static class LogDeserializer
    {
        /// <summary>
        /// Reads a log group from an XML file
        /// </summary>
        /// <param name="groupFile">The location of the file</param>
        /// <returns>The deserialized log group</returns>
        /// <exception cref="System.IO.FileNotFoundException"></exception>
        [Obsolete("PecTool")]
        public static LogGroup ReadLogGroup(string groupFile)
        {
            // The existence check runs before any parsing, so a missing file gives a
            // FileNotFoundException carrying the full path.
            FileInfo groupInfoFile = new FileInfo(groupFile);
            if (!groupInfoFile.Exists)
                throw new FileNotFoundException(groupInfoFile.FullName);

            // Metadata is parsed first; the logs are then built from its entries and attached to
            // it by ReadLogs.
            LogGroupInfo groupInfo = LogDeserializer.ReadLogGroupInfo(groupInfoFile);

            return LogDeserializer.ReadLogs(groupInfo);
        }

        /// <summary>
        /// Reads the logs specified by a log group metadata descriptor
        /// and returns them as a LogGroup
        /// </summary>
        /// <param name="groupInfo">The group metadata descriptor</param>
        /// <returns>The read log group</returns>
        public static LogGroup ReadLogs(LogGroupInfo groupInfo)
        {
            LogGroup logGroup = new LogGroup(groupInfo.GroupId, groupInfo.Name);
            IDataPointLog log;

            foreach (LogEntry entry in groupInfo.LogEntries)
            {
                // A StaticFileLog holds only the entry and reads its file on demand, so no log
                // data is loaded here.
                log = new StaticFileLog(entry);
                logGroup.Add(log);
            }

            // Linking the built group back to its metadata lets later code reach the data by entry
            // index, as ValtatraSerializerTmp does with groupInfo.Data[entry.Index].
            groupInfo.Data = logGroup;

            return logGroup;
        }

        /// <summary>
        /// Reads the log group metadata from a file
        /// </summary>
        public static LogGroupInfo ReadLogGroupInfo(FileInfo groupFile)
        {
            LogGroupInfo groupInfo = new LogGroupInfo
                {
                    GroupFile = groupFile
                };


            XmlDocument doc = new XmlDocument();
            // CloseInput makes disposing the reader release the file as well, so the group file is
            // not held open after loading.
            var settings = new XmlReaderSettings
                {
                    CloseInput = true
                };
            using (var reader = XmlReader.Create(groupFile.FullName, settings))
            {
                doc.Load(reader);
                reader.Close();
            }

            // read device info

            string xPathQuery = "//device-information";
            // The leading // picks the first device-information element anywhere in the document;
            // it is deserialized as DeviceInformationBase and exposed as IDeviceInformation.
            XmlNode node = doc.SelectSingleNode(xPathQuery);
            XmlNodeReader nodeReader = new XmlNodeReader(node);
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(DeviceInformationBase));
            groupInfo.DeviceInfo = (IDeviceInformation)serializer.Deserialize(nodeReader);

            // read log group info
            xPathQuery = "//log-group";
            // GetAttribute returns an empty string for a missing attribute, so a log-group element
            // without a numeric id makes int.Parse throw.
            XmlElement groupNode = (XmlElement)doc.SelectSingleNode(xPathQuery);
            groupInfo.GroupId = int.Parse(groupNode.GetAttribute("id"));
            groupInfo.Name = groupNode.GetAttribute("name");
            string _created = groupNode.GetAttribute("created");
            groupInfo.DateStored = DateTimeUtil.ReadDateTime(_created);

            ReadCustomProperties(doc, groupInfo);

            // Because the XPath starts with //, it matches log elements anywhere in the document,
            // in document order, not only those beneath groupNode.
            XmlNodeList logList = groupNode.SelectNodes("//log");
            foreach (XmlElement logElement in logList)
            {
                // Each entry's file name is resolved against the folder that holds the group file.
                groupInfo.LogEntries.Add(LogDeserializer.ReadLogEntry(logElement, groupFile.Directory));
            }

            // Virtual groups are optional and are built from the entries already read, so this
            // step has to follow the loop above.
            XmlNode scalingGroupNode = doc.SelectSingleNode("//virtual-groups");
            if (scalingGroupNode != null)
            {
                groupInfo.VirtualGroups = VirtualGroupSerializer.ReadVirtualGroups(scalingGroupNode, groupInfo.LogEntries);
            }
            // A remarks.txt beside the group file becomes the description; without it Description
            // keeps whatever value LogGroupInfo starts with.
            string remarksFile = Path.Combine(groupFile.DirectoryName, "remarks.txt");
            if (File.Exists(remarksFile))
            {
                groupInfo.Description = File.ReadAllText(remarksFile);
            }
            return groupInfo;
        }

        private static void ReadCustomProperties(XmlDocument doc, LogGroupInfo info)
        {
            // Builds "descendant::group-properties/property", selecting the property children of
            // every group-properties element in the document; each is appended to GroupProperties
            // in document order.
            string query = string.Format("descendant::{0}/{1}", "group-properties", "property");
            XmlNodeList properties = doc.SelectNodes(query);
            foreach (XmlNode rpNode in properties)
            {
                CTProperty property = CTPropertySerializer.ReadProperty(rpNode);
                info.GroupProperties.Add(property);
            }
        }

        #region Helper methods
       
        /// <summary>
        /// Reads a log entry
        /// </summary>
        private static LogEntry ReadLogEntry(XmlElement node, DirectoryInfo parentFolder)
        {
            // Attributes index and items are required and must parse as int and long; enabled is
            // optional, and when present Convert.ToBoolean accepts "true" or "false" in any case
            // and throws FormatException on other text.
            LogEntry logEntry = new LogEntry();

            string index = node.GetAttribute("index");
            logEntry.Index = int.Parse(index);

            string enabled = node.GetAttribute("enabled");
            if (!string.IsNullOrEmpty(enabled))
            {
                logEntry.Enabled = Convert.ToBoolean(enabled);    
            }

            string items = node.GetAttribute("items");
            logEntry.ItemCount = long.Parse(items);

            string fileName = node.GetAttribute("file-name");
            // The name is combined with the group folder and normalized by GetFullPath so ".."
            // segments are resolved before the containment check; for example folder C:\g with
            // file-name "..\x.log" becomes C:\x.log, which fails the check below.
            fileName = Path.GetFullPath(Path.Combine(parentFolder.FullName, fileName));
            if (!IsInsideFolder(fileName, parentFolder))
            {
                // Rejecting the entry here stops a group file from pointing its logs at files
                // outside its own folder.
                throw new InvalidDataException("Log file is not located inside the group folder: " + fileName);
            }
            logEntry.LogFile = new FileInfo(fileName);

            string firstTimestamp = node.GetAttribute("first-timestamp");
            logEntry.FirstTimestamp = DateTimeUtil.ReadDateTime(firstTimestamp);

            string lastTimestamp = node.GetAttribute("last-timestamp");
            logEntry.LastTimestamp = DateTimeUtil.ReadDateTime(lastTimestamp);

            // Custom entry properties are optional; ReadNodeProperties leaves them untouched when
            // the element is absent.
            ReadNodeProperties(node, logEntry);

            System.Xml.Serialization.XmlSerializer ser = DataPointSerializer.DescriptorSerializer;
            // The data-point child element is deserialized with the shared descriptor serializer
            // from DataPointSerializer.
            XmlNode dataPointNode = node.SelectSingleNode("data-point");
            XmlNodeReader nodeReader = new XmlNodeReader(dataPointNode);
            logEntry.DataPoint = (IDataPointDescriptor) ser.Deserialize(nodeReader);

            return logEntry;
        }

        /// <summary>
        /// Normalizes the folder path to end in exactly one separator, so "C:\g" matches
        /// "C:\g\a.log" but not "C:\gx\a.log"; the comparison ignores case, and the folder path
        /// itself does not count as inside.
        /// </summary>
        private static bool IsInsideFolder(string path, DirectoryInfo folder)
        {
            string basePath = Path.GetFullPath(folder.FullName)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void ReadNodeProperties(XmlNode node, LogEntry entry)
        {
            // Looks only for a direct child named entry-properties; when there is none the entry
            // keeps its custom properties as they are.
            node = node.SelectSingleNode("entry-properties");
            if (node == null)
            {
                return;
            }

            CTPropertySerializer.ReadProperties(entry.CustomProperties, node, true);
        }

        #endregion

        #region Browsing

        /// <summary>
        /// Browses for tle log files
        /// </summary>
        /// <param name="rootFolder">The folder to start browsing at</param>
        /// <param name="browseDepth">The level of recursion when browsing</param>
        /// <returns>A list of log group information</returns>
        public static IList<LogGroupInfo> BrowseForLogs(DirectoryInfo rootFolder, int browseDepth)
        {
            return BrowseForFiles(rootFolder, browseDepth, ".logs");
        }

        /// <summary>
        /// Browses for configuration logs files
        /// </summary>
        /// <param name="rootFolder">The folder to start browsing at</param>
        /// <param name="browseDepth">The level of recursion when browsing</param>
        /// <returns>A list of log group information</returns>
        public static IList<LogGroupInfo> BrowseForConfigurations(DirectoryInfo rootFolder, int browseDepth)
        {
            return BrowseForFiles(rootFolder, browseDepth, ".conf");
        }

        /// <summary>
        /// Depth 0 searches only rootFolder, depth 1 also its direct subfolders, and so on; with
        /// depth 2 and a tree root/a/b/c, files in root, a and b are read but not those in c.
        /// </summary>
        private static IList<LogGroupInfo> BrowseForFiles(DirectoryInfo rootFolder, int browseDepth, string fileExtension)
        {
            if (rootFolder == null)
                throw new ArgumentNullException("rootFolder");

            if (browseDepth < 0)
                throw new ArgumentOutOfRangeException("browseDepth");

            List<LogGroupInfo> list = new List<LogGroupInfo>();
            var logFiles = rootFolder.GetFiles("*" + fileExtension);

            foreach (FileInfo info in logFiles)
            {
                // Any exception while reading a file is swallowed, so unreadable or malformed
                // group files are left out of the result instead of stopping the scan.
                try
                {
                    list.Add(ReadLogGroupInfo(info));
                }
                catch
                {
                }
            }

            // Results list the root folder's files first, then each subfolder's results in the
            // order GetDirectories returns them, depth first.
            if (browseDepth > 0)
            {
                DirectoryInfo[] folders = rootFolder.GetDirectories();

                foreach (DirectoryInfo directory in folders)
                {
                    list.AddRange(BrowseForFiles(directory, browseDepth - 1, fileExtension));
                }
            }

            return list;
        }

        #endregion
    }

    /// <summary>
    /// Serializes a loaded log group into a Valtatra data file of the given type, written as
    /// fileNameWithoutExtension inside targetFolder.
    /// </summary>
    public class ValtatraSerializerTmp : SerializerBase
    {
        private readonly global::RENLEZA.Util.Valtatra.DataFileType _outputType;
        private readonly string _targetFolder;
        private readonly string _fileNameWithoutExtension;
        public ValtatraSerializerTmp(global::RENLEZA.Util.Valtatra.DataFileType outputType, 
            string targetFolder, string fileNameWithoutExtension)
        {
            if (targetFolder == null)
                throw new ArgumentNullException("targetFolder");

            if (fileNameWithoutExtension == null)
                throw new ArgumentNullException("fileNameWithoutExtension");
            
            _outputType = outputType;
            _targetFolder = targetFolder;
            _fileNameWithoutExtension = fileNameWithoutExtension;
        }
        /// <summary>
        /// Fills the serializer configuration from the group's device name and properties, adds one
        /// series per log entry, and writes the file only after every series is added.
        /// </summary>
        private void SaveValtatra(LogGroupInfo groupInfo)
        {

            global::RENLEZA.Util.Valtatra.ValtatraSerializer ser = new global::RENLEZA.Util.Valtatra.ValtatraSerializer(_outputType);
            global::RENLEZA.Util.Valtatra.ValtatraConfiguration config = ser.Configuration;
            config.RecordingDeviceId = groupInfo.DeviceInfo.DeviceName;
            // trigger-time is optional and parsed with DateTime.Parse under the current culture;
            // sampling-interval is read without a fallback and converted to an int.
            string tt = groupInfo.GroupProperties.TryGetValueByKey<string>("trigger-time", null);
            if (tt != null)
            {
                config.TriggerTime = DateTime.Parse(tt);
            }
            config.Sampling = Convert.ToInt32(groupInfo.GroupProperties["sampling-interval"].Value);
            foreach (LogEntry entry in groupInfo.LogEntries)
            {
                // Clamps the item count to the int range the buffer call takes; for example an
                // ItemCount of 5,000,000,000 becomes int.MaxValue, while 1,200 stays 1,200.
                int count = int.MaxValue;
                if (entry.ItemCount < int.MaxValue)
                {
                    count = (int) entry.ItemCount;
                }

                // Each series is read from the group's first timestamp, looking the log up in
                // groupInfo.Data by the entry's index.
                var dataArray = groupInfo.Data[entry.Index].GetBufferedItems(groupInfo.GetFirstTimestamp(), count);
                string name = entry.DataPoint.Name;
                string unit = entry.DataPoint.Unit;
                // The series starts at its earliest read timestamp, or at the group's first
                // timestamp when nothing was read.
                DateTime firstTimestamp = dataArray.Select(d => d.Timestamp).DefaultIfEmpty(groupInfo.GetFirstTimestamp()).Min();

                ser.AddSeries(name, unit, dataArray.Select(d => d.Value).ToArray(), firstTimestamp);
            }
            ser.Write(_targetFolder, _fileNameWithoutExtension);
        }

        /// <summary>
        /// SerializerBase calls this hook; the work is delegated to SaveValtatra.
        /// </summary>
        protected override void SerializeSafely(LogGroupInfo groupInfo)
        {
            SaveValtatra(groupInfo);
        }
    }
}
