/*
 * Converts between the plain structs in LogStructures and the recorder library's log group files
 * and parameter snapshot files, in both directions. To write logs, callers run CreateStructure,
 * fill the header timing fields, signalInfo and values, then call WriteLogs, which timestamps
 * every sample and serializes the group. ReadLogs runs PrepareRead, FillStructureHeader and
 * FillStructureDataPoints in that order, because the data step needs the sample count, trigger
 * time and sampling interval set by the header step. ReadSnapshot must run before WriteSnapshot:
 * it creates the shared snapshotDataProvider and builds paramSignalInfos in the same item order
 * that WriteSnapshot later pairs them by.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.Serialization;
using RENLEZA.Core.Util.Properties;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Histories;
using Evolve.Util.IO.LogRecorder;

namespace TransientLogsReadWrite
{
    /// <summary>
    /// Holds its state in the two public struct fields and the provider field, and every method
    /// reads or overwrites them in place, so one instance carries a log or a snapshot from one call
    /// to the next.
    /// </summary>
    public class LogReadWrite
    {
        /// <summary>
        /// Because LogStructure is a struct, callers must change it through this field, as in
        /// obj.logStructure.logHeader.x = ...; a copy taken into a local variable and edited there
        /// does not reach the field that WriteLogs reads.
        /// </summary>
        public LogStructure logStructure;
        /// <summary>
        /// Filled by ReadSnapshot and read back by WriteSnapshot, which pairs paramSignalInfos[i]
        /// with the i-th snapshot item.
        /// </summary>
        public ParamSignalStructure paramStructure;

        /// <summary>
        /// Stays null until ReadSnapshot assigns it, and WriteSnapshot relies on it for both its
        /// reader and its data point writes.
        /// </summary>
        private SnapshotDataProvider snapshotDataProvider;

        /// <summary>
        /// Call this function when the app want to write logs to the CTLogFile format. Make sure to create the structure and fill the values. Last thing the CTLogFile needes is the path.
        /// </summary>
        /// <param name="numberOfSignals">The number of signals the log will have and same as the number of signals in the logStructure.</param>
        /// <param name="numberOfDataPoints">The number of data points (or samples in the log) the log will have. For all signals the number of data points are the same.</param>
        public void CreateStructure(int numberOfSignals, int numberOfDataPoints)
        {
            // Replaces any previous arrays, so values set before this call are lost.
            logStructure.signalInfo = new SignalInfo[numberOfSignals];
            logStructure.signals = new Signal[numberOfSignals];

            // Signal is a struct, so signals[i] is the array element itself and assigning .values
            // here stores the buffer directly in the array.
            for (int i = 0; i < numberOfSignals; i++)
                logStructure.signals[i].values = new double[numberOfDataPoints];

            // WriteLogs loops over numInputs signals and numSamples values, so these counts must
            // keep matching the array lengths created above.
            logStructure.logHeader.numInputs = numberOfSignals;
            logStructure.logHeader.numSamples = numberOfDataPoints;

            // The header gets placeholder identity text here, while numPretrig, dataSampleTime and
            // triggerTime are left at zero or default and must be set by the caller; with
            // dataSampleTime at 0, every sample would get the same timestamp.
            logStructure.logHeader.groupId = -1;
            logStructure.logHeader.applVersion = "0.0.0.0";
            logStructure.logHeader.blockName = "Recorder 1";
            logStructure.logHeader.applName = "Application Name";
            logStructure.logHeader.deviceId = "127.0.0.1";
            logStructure.logHeader.deviceName = "Device Name";
            logStructure.logHeader.deviceManagerId = "Device Manager";
            logStructure.logHeader.modelName = "AC 800PEC (PEC800)";
        }

        /// <summary>
        /// Writes the CTLogFile to disk. 
        /// </summary>
        /// <param name="filePath">The path to where the CTLogFile should be written.</param>
        /// <param name="description">A text description that may say something about the contents in the logFile.</param>
        /// <returns>true if succesful, else false.</returns>
        public bool WriteLogs(string filePath, string description)
        {
            // Any exception while building or saving the group is caught and reported only as
            // false.
            try
            {
                TrecLogGroupInfo logGroupInfo = new TrecLogGroupInfo();
                logGroupInfo.GroupFile = new System.IO.FileInfo(filePath);

                // Construct a  Group name with help from the deviceInformation
                string groupName = String.Format("{0} _ {1}",
                    this.logStructure.logHeader.deviceName, this.logStructure.logHeader.deviceId);

                // The group takes the header's groupId, which is -1 unless the caller changed it
                // after CreateStructure.
                LogGroup logGroup = new LogGroup(logStructure.logHeader.groupId, groupName);

                // Indexes signalInfo[s] and signals[s] up to numInputs, so both arrays must be at
                // least that long.
                for (int s = 0; s < logStructure.logHeader.numInputs; s++)
                {
                    DataPointDescriptor desc = new DataPointDescriptor(logStructure.signalInfo[s].dataPointId);
                    // The type text goes through ConvertDataTypeFromString, so a string it does
                    // not recognise is saved as Undefined.
                    desc.DataType = ConvertDataTypeFromString(logStructure.signalInfo[s].dataType);
                    desc.Name = logStructure.signalInfo[s].name;
                    desc.QualifiedName = logStructure.signalInfo[s].qualifiedName;
                    desc.Unit = logStructure.signalInfo[s].unit;

                    IDataPoint dataPoint = new DataPoint(desc);
                    DataPointLog dataPointLog = new DataPointLog(dataPoint);

                    dataPointLog.LogIndex = logStructure.signalInfo[s].logIndex;

                    // Calculate where log should start
                    TimeSpan pretrigInterval = new TimeSpan((long)logStructure.logHeader.numPretrig * logStructure.logHeader.dataSampleTime * 10);
                    // dataSampleTime is in microseconds and ×10 converts it to 100 ns ticks. For
                    // example, numPretrig 200 and 50 µs give 200*50*10 = 100000 ticks (10 ms), so
                    // the first sample falls 10 ms before the trigger. The long cast makes the
                    // whole product use 64-bit arithmetic.
                    DateTime startTime = logStructure.logHeader.triggerTime.triggerTime.Subtract(pretrigInterval);
                    DateTime currentTime = startTime;
                    // One sample interval in ticks; 50 µs gives 500 ticks.
                    TimeSpan timeStep = new TimeSpan(logStructure.logHeader.dataSampleTime * 10);

                    // Sample c is stamped startTime + c*timeStep, so sample index numPretrig lands
                    // exactly on the trigger time. Because startTime is recomputed for each
                    // signal, all signals share the same timestamps.
                    for (int c = 0; c < logStructure.logHeader.numSamples; c++)
                    {
                        // Reads values[c] for c up to numSamples, so every signal's buffer needs
                        // at least numSamples entries.
                        DataPointValueItem valueItem = new DataPointValueItem(logStructure.signals[s].values[c], currentTime);
                        dataPointLog.AddItem(valueItem);
                        currentTime = currentTime.Add(timeStep);
                    }

                    logGroup.Add(dataPointLog);
                }

                logGroupInfo.Data = logGroup;
                logGroupInfo.DeviceInfo = new DeviceInformationBase();
                logGroupInfo.Description = description;

                // Device identity is copied from the header fields, and applVersion text is handed
                // to LeadingZeroesLeavingVersion.
                DeviceInformationBase deviceInformationBase = new DeviceInformationBase();
                deviceInformationBase.ApplicationName = logStructure.logHeader.applName;
                deviceInformationBase.DeviceId = logStructure.logHeader.deviceId;
                deviceInformationBase.DeviceManagerId = logStructure.logHeader.deviceManagerId;
                deviceInformationBase.DeviceName = logStructure.logHeader.deviceName;
                deviceInformationBase.ModelName = logStructure.logHeader.modelName;
                deviceInformationBase.ApplicationVersion = new LeadingZeroesLeavingVersion(logStructure.logHeader.applVersion);

                logGroupInfo.DeviceInfo = deviceInformationBase;

                // The group property keys "recorder-name", "trigger-time" and "sampling-interval"
                // are read back under the same names in FillStructureHeader, so both sides must
                // use identical keys.
                CTProperty groupProperty = logGroupInfo.GroupProperties["recorder-name"];
                groupProperty.Value = logStructure.logHeader.blockName;

                // The trigger time is stored as invariant-locale text with seven fractional-second
                // digits, which keeps the full 100 ns tick resolution for
                // DateTimeUtil.ReadDateTime on the read side.
                string shortDatePattern = DateTimeUtil.GetShortDatePattern(TargetLocale.Invariant);
                string shortTimePattern = @"HH:mm:ss.fffffff";
                string pattern = string.Format("{0} {1}", shortDatePattern, shortTimePattern);
                string triggerTimeString = DateTimeUtil.FormatTimestamp(logStructure.logHeader.triggerTime.triggerTime, pattern, TargetLocale.Invariant);

                groupProperty = logGroupInfo.GroupProperties["trigger-time"];
                groupProperty.Value = triggerTimeString;

                groupProperty = logGroupInfo.GroupProperties["sampling-interval"];
                // Stored as a boxed Int32, which FillStructureHeader unboxes with an (int) cast,
                // so the stored value has to stay an int.
                groupProperty.Value = logStructure.logHeader.dataSampleTime;

                LogSerializer logSerializer = new LogSerializer();
                // Writes to the path set earlier in logGroupInfo.GroupFile.
                logSerializer.SaveLogGroup(logGroupInfo);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the exact, case-sensitive "SoapDt..." names; null or unknown text falls to
        /// default and yields Undefined. It is the inverse of ConvertStringFromDataType for the
        /// fifteen names listed.
        /// </summary>
        private static CTDataType ConvertDataTypeFromString(string dataType)
        {
            switch (dataType)
            {
                case "Undefined":
                    return CTDataType.Undefined;
                case "SoapDtBoolean":
                    return CTDataType.Boolean;
                case "SoapDtInt8":
                    return CTDataType.SByte;
                case "SoapDtUnsignedInt8":
                    return CTDataType.Byte;
                case "SoapDtInt16":
                    return CTDataType.Int16;
                case "SoapDtUnsignedInt16":
                    return CTDataType.UInt16;
                case "SoapDtInt32":
                    return CTDataType.Int32;
                case "SoapDtUnsignedInt32":
                    return CTDataType.UInt32;
                case "SoapDtInt64":
                    return CTDataType.Int64;
                case "SoapDtUnsignedInt64":
                    return CTDataType.UInt64;
                case "SoapDtSingle":
                    return CTDataType.Single;
                case "SoapDtDouble":
                    return CTDataType.Double;
                case "SoapDtString":
                    return CTDataType.String;
                case "SoapDtEnumeration":
                    return CTDataType.Enumeration;
                case "SoapDtDateTime":
                    return CTDataType.DateTime;
                default:
                    return CTDataType.Undefined;
            }
        }

        /// <summary>
        /// Any enum value not listed maps to "Undefined", which converts back to
        /// CTDataType.Undefined.
        /// </summary>
        private static string ConvertStringFromDataType(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.Undefined:
                    return "Undefined";
                case CTDataType.Boolean:
                    return "SoapDtBoolean";
                case CTDataType.SByte:
                    return "SoapDtInt8";
                case  CTDataType.Byte:
                    return "SoapDtUnsignedInt8";
                case CTDataType.Int16:
                    return "SoapDtInt16";
                case  CTDataType.UInt16:
                    return "SoapDtUnsignedInt16";
                case  CTDataType.Int32:
                    return "SoapDtInt32";
                case  CTDataType.UInt32:
                    return "SoapDtUnsignedInt32";
                case  CTDataType.Int64:
                    return "SoapDtInt64";
                case  CTDataType.UInt64:
                    return "SoapDtUnsignedInt64";
                case  CTDataType.Single:
                    return "SoapDtSingle";
                case  CTDataType.Double:
                    return "SoapDtDouble";
                case  CTDataType.String:
                    return "SoapDtString";
                case  CTDataType.Enumeration:
                    return "SoapDtEnumeration";
                case  CTDataType.DateTime:
                    return "SoapDtDateTime";
                default:
                    return "Undefined";
            }
        }

        /// <summary>
        /// Reads the group metadata through a FileInfo and the logs through the path. Only the
        /// first log's item count is used as the sample count for every signal, and an empty group
        /// leaves it at 0.
        /// </summary>
        private static LogGroupInfo PrepareRead(string filePath, out int numberOfLogs, out int numberOfDataPoints, out LogGroup logGroup)
        {
            LogGroupInfo logGroupInfo = new LogGroupInfo();

            System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
            logGroupInfo = LogDeserializer.ReadLogGroupInfo(fi);
            logGroup = LogDeserializer.ReadLogGroup(filePath);
            numberOfLogs = logGroup.Count;
            numberOfDataPoints = 0;

            // Since all the logs in the group are "equal" there's no need to loop the rest
            // Get numberOfDataPoints in the first log by looping through the logcollection
            foreach (IDataPointLog dataLog in logGroup.GetLogs())
            {
                // break stops after the first log, so later logs are never counted.
                numberOfDataPoints = Convert.ToInt32(dataLog.Count);
                break;
            }

            return logGroupInfo;
        }

        /// <summary>
        /// Must run before FillStructureDataPoints, which depends on the numInputs, numSamples,
        /// triggerTime and dataSampleTime set here.
        /// </summary>
        private void FillStructureHeader(int numberOfLogs, int numberOfDataPoints, LogGroupInfo logGroupInfo)
        {
            // Get information from CTLogFile
            string triggerTimeString = logGroupInfo.GroupProperties["trigger-time"].Value as string;
            logStructure.logHeader.applName = logGroupInfo.DeviceInfo.ApplicationName;
            logStructure.logHeader.modelName = logGroupInfo.DeviceInfo.ModelName;
            logStructure.logHeader.applVersion = logGroupInfo.DeviceInfo.ApplicationVersion.ToString();
            logStructure.logHeader.blockName = logGroupInfo.GroupProperties["recorder-name"].Value as string;
            logStructure.logHeader.numInputs = numberOfLogs;
            logStructure.logHeader.numSamples = numberOfDataPoints;

            // An unboxing cast, which throws unless the stored value is exactly an Int32; ReadLogs
            // turns that exception into false.
            logStructure.logHeader.dataSampleTime = (int)logGroupInfo.GroupProperties["sampling-interval"].Value;

            // Parses the text written by WriteLogs; the split date fields below are all derived
            // from this one value.
            DateTime dt = DateTimeUtil.ReadDateTime(triggerTimeString);
            logStructure.logHeader.triggerTime.triggerTime = dt;
            logStructure.logHeader.triggerTime.year = dt.Year;
            logStructure.logHeader.triggerTime.month = dt.Month;
            logStructure.logHeader.triggerTime.day = dt.Day;
            logStructure.logHeader.triggerTime.hour = dt.Hour;
            logStructure.logHeader.triggerTime.minute = dt.Minute;
            logStructure.logHeader.triggerTime.second = dt.Second;
            // Keeps only the fractional second, rounded to the nearest unit. For TotalSeconds
            // 45296.1234567 the fraction 0.1234567 gives fraction 1234567, and microseconds gives
            // 123456.7 + 0.5, which truncates to 123457.
            logStructure.logHeader.triggerTime.fraction = (Int32)((dt.TimeOfDay.TotalSeconds - (Int32)dt.TimeOfDay.TotalSeconds) * 1e7 + 0.5);     // 10-7 of a second
            logStructure.logHeader.triggerTime.microseconds = (Int32)((dt.TimeOfDay.TotalSeconds - (Int32)dt.TimeOfDay.TotalSeconds) * 1e6 + 0.5);      // 10-6 of a second

            // ToUniversalTime treats a Local or Unspecified kind as local time, and subtracting
            // the 1970-01-01 epoch gives Unix seconds; for example 1970-01-01 00:00:01 UTC gives
            // 1.0.
            TimeSpan ts = dt.ToUniversalTime().Subtract(new DateTime(1970, 1, 1));
            logStructure.logHeader.triggerTime.trigTimeDouble = ts.TotalSeconds;
        }

        /// <summary>
        /// Sizes both arrays from the numInputs set by FillStructureHeader, which equals the
        /// group's log count, and fills them in the collection's enumeration order.
        /// </summary>
        private void FillStructureDataPoints(int numberOfDataPoints, LogGroup logGroup)
        {
            int signNo = 0;
            int numberOfSignals = logStructure.logHeader.numInputs;
            logStructure.signalInfo = new SignalInfo[numberOfSignals];
            logStructure.signals = new Signal[numberOfSignals];
            
            LogCollection logCollection = logGroup.GetLogs();

            signNo = 0;
            foreach (IDataPointLog tmpLog in logCollection)
            {
                // Every log must be a StaticFileLog; any other type throws InvalidCastException,
                // which ReadLogs reports as false.
                StaticFileLog l = (StaticFileLog)tmpLog;
                logStructure.signals[signNo].values = new double[numberOfDataPoints];

                // Fill the signalInfo values
                logStructure.signalInfo[signNo].logIndex = l.LogIndex;
                logStructure.signalInfo[signNo].dataPointId = l.LoggedDataPoint.Descriptor.DataPointId;
                logStructure.signalInfo[signNo].dataType = ConvertStringFromDataType(l.LoggedDataPoint.Descriptor.DataType);
                logStructure.signalInfo[signNo].name = l.LoggedDataPoint.Descriptor.Name;
                logStructure.signalInfo[signNo].unit = l.LoggedDataPoint.Descriptor.Unit;

                // Get values in the log as DataPointValueItem but into a list
                List<IDataPointValueItem> valueItemsList = l.GetBufferedItems(l.FirstTimestamp, numberOfDataPoints);

                int setNo = 0;
                foreach (DataPointValueItem tmpItem in valueItemsList)
                {
                    logStructure.signals[signNo].values[setNo] = Convert.ToDouble(tmpItem.Value);
                    setNo++;
                }
                signNo++;
            }

            // Trigger position in log, taken from the start time of the first log
            StaticFileLog firstLog = logCollection.GetByIndex(0) as StaticFileLog;
            // This reverses the start-time calculation in WriteLogs. A trigger 100000 ticks after
            // the first sample at 50 µs gives 100000/10/50 = 200 pretrigger samples. Integer
            // division truncates, and a dataSampleTime of 0 throws DivideByZeroException.
            DateTime factoryTriggerTime = firstLog.FirstTimestamp;
            TimeSpan timeDifference = logStructure.logHeader.triggerTime.triggerTime.Subtract(factoryTriggerTime);
            logStructure.logHeader.numPretrig = (Int32)(timeDifference.Ticks / 10 / logStructure.logHeader.dataSampleTime);
            // The trigger sample itself counts as post-trigger; 1000 samples with 200 pretrigger
            // gives 800.
            logStructure.logHeader.numPosttrig = logStructure.logHeader.numSamples - logStructure.logHeader.numPretrig;
        }

        /// <summary>
        /// Reads a CTLogFile. 
        /// </summary>
        /// <param name="filePath">The path to where the CTLogFile is located.</param>
        /// <returns>true if succesful, else false.</returns>
        public bool ReadLogs(string filePath)
        {
            // All three steps share one try, so a failure in any of them leaves logStructure
            // partly overwritten and returns false.
            try
            {
                int numberOfLogs = 0;
                int numberOfDataPoints = 0;
                LogGroup logGroup;

                // The header and data steps both take their counts from this call.
                LogGroupInfo logGroupInfo = PrepareRead(filePath, out numberOfLogs, out numberOfDataPoints, out logGroup);

                FillStructureHeader(numberOfLogs, numberOfDataPoints, logGroupInfo);

                FillStructureDataPoints(numberOfDataPoints, logGroup);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes all the parameters structure (that must have been created and filled first) to a snapshot file that can
        /// later be loaded as for example a parameter file for easy maintenance.
        /// </summary>
        /// <param name="fileName">The path to the snapshot file (and name of the snapshot file).</param>
        /// <returns>true if succesful, else false.</returns>
        public bool WriteSnapshot(string fileName)
        {
            // Creates missing parent folders; a bare file name has no directory part and skips
            // this step.
            string directoryName = System.IO.Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(directoryName) && !System.IO.Directory.Exists(directoryName))
            {
                System.IO.Directory.CreateDirectory(directoryName);
            }

            // Reuses the reader loaded by ReadSnapshot, so the items it already holds are updated
            // and saved under the new name.
            XmlSnapshotReader reader = snapshotDataProvider.Reader;

            // Items come back in the reader's order, and paramSignalInfos[i] is matched to the
            // i-th item by position, so that array must keep the order and length built by
            // ReadSnapshot.
            List<SnapshotItem> items = new List<SnapshotItem>(reader.GetItems());

            //Fill the Snapshot items with data
            int i = 0;
            List<DPWriteRequest> writeList = new List<DPWriteRequest>();
            foreach (SnapshotItem item in items)
            {
                // Retrieve the item's datapoint
                IDataPoint dataPoint = this.snapshotDataProvider.GetDataPoint(item.DataPointId);

                // NaN becomes the text "NaN", while String, DateTime and Undefined produce an
                // empty string.
                string valueString = ConvertDoubleToValue(dataPoint.Descriptor.DataType, this.paramStructure.paramSignalInfos[i].value);

                // paramStructure holds only doubles, so String and DateTime points keep the data
                // point's current value instead of a converted one.
                object value = (dataPoint.Descriptor.DataType == CTDataType.String || dataPoint.Descriptor.DataType == CTDataType.DateTime)
                    ? dataPoint.CurrentValue.Value
                    : SerializationUtil.ConvertFromString(valueString, dataPoint.Descriptor.DataType);

                // Update the item's corresponding datapoint
                DPWriteRequest writeRequest = new DPWriteRequest(dataPoint.Descriptor, dataPoint.Descriptor.DataPointId, null, value);

                // All writes are gathered first and then sent in one WriteDataPoints call before
                // the file is saved.
                writeList.Add(writeRequest);

                i++;
            }

            // Update the item's corresponding datapoint
            this.snapshotDataProvider.WriteDataPoints(writeList);

            // Save the snapshot file
            reader.Save(fileName);

            // Unlike WriteLogs and ReadLogs there is no try/catch here, so failures surface as
            // exceptions rather than false.
            return true;
        }

        /// <summary>
        /// Reads the parameters from a Snapshot (that has the extension psf) file, fills the paramStructure wth the data and make them accessible. 
        /// </summary>
        /// <param name="fileName">the path to the snapshot file.</param>
        /// <returns>true if succesful, else false.</returns>
        public bool ReadSnapshot(string fileName)
        {
            XmlSnapshotReader xmlSnaxpReader = new XmlSnapshotReader(fileName);

            if (xmlSnaxpReader == null)
                return false;

            // Replaces any earlier provider; WriteSnapshot later reads and writes through this
            // one.
            snapshotDataProvider = new  SnapshotDataProvider(xmlSnaxpReader);

            paramStructure.paramSignalHeader.applicationName = this.snapshotDataProvider.Reader.GetDeviceInformation().ApplicationName;
            paramStructure.paramSignalHeader.applicationVersion = this.snapshotDataProvider.Reader.GetDeviceInformation().ApplicationVersion.ToString();
            paramStructure.paramSignalHeader.deviceId = this.snapshotDataProvider.Reader.GetDeviceInformation().DeviceId;
            paramStructure.paramSignalHeader.deviceManagerId = this.snapshotDataProvider.Reader.GetDeviceInformation().DeviceManagerId;
            paramStructure.paramSignalHeader.deviceName = this.snapshotDataProvider.Reader.GetDeviceInformation().DeviceName;
            paramStructure.paramSignalHeader.modelName = this.snapshotDataProvider.Reader.GetDeviceInformation().ModelName;

            // Get the items with the data (but does not contain the actual current values)
            List<SnapshotItem> items = new List<SnapshotItem>(xmlSnaxpReader.GetItems());

            //Fill the structure
            paramStructure.paramSignalHeader.numParamSignals = items.Count;
            // Sized to the item count and filled in item order, which is the positional pairing
            // WriteSnapshot depends on.
            paramStructure.paramSignalInfos = new ParamSignalInfo[items.Count];

            int i = 0;
            // Prepare for persisting snapshot
            foreach (SnapshotItem item in items)
            {
                // Retrieve the item's datapoint
                IDataPoint dataPoint = this.snapshotDataProvider.GetDataPoint(item.DataPointId);

                paramStructure.paramSignalInfos[i].min = Convert.ToDouble(dataPoint.Descriptor.MinValue);
                paramStructure.paramSignalInfos[i].max = Convert.ToDouble(dataPoint.Descriptor.MaxValue);
                paramStructure.paramSignalInfos[i].name = dataPoint.Descriptor.Name;
                paramStructure.paramSignalInfos[i].qualifiedName = dataPoint.Descriptor.QualifiedName;
                paramStructure.paramSignalInfos[i].dataType = ConvertStringFromDataType(dataPoint.Descriptor.DataType);
                // String, DateTime and Undefined points get 0 here because ConvertValueToDouble
                // does not convert them.
                paramStructure.paramSignalInfos[i].value = ConvertValueToDouble(dataPoint.Descriptor.DataType, dataPoint.CurrentValue.Value);
                paramStructure.paramSignalInfos[i].unit = dataPoint.Descriptor.Unit;

                i++;
            }

            return true;
        }

        /// <summary>
        /// Turns a parameter double back into text for SerializationUtil.ConvertFromString. Boolean
        /// is true for any nonzero value, so 0.5 gives "true". Numeric and enumeration types use
        /// Convert.ToString(double), so 3.0 gives "3". Types without a case return "".
        /// </summary>
        private string ConvertDoubleToValue(CTDataType dt, double value)
        {
            if (double.IsNaN(value))
                return "NaN";

            string valueString = "";

            switch (dt)
            {
                case CTDataType.Undefined:
                    break;
                case CTDataType.Boolean:
                    if (Convert.ToBoolean(value))
                        valueString = "true";
                    else
                        valueString = "false";
                    break;
                case CTDataType.SByte:
                case CTDataType.Byte:
                case CTDataType.Int16:
                case CTDataType.UInt16:
                case CTDataType.Int32:
                case CTDataType.UInt32:
                case CTDataType.Int64:
                case CTDataType.UInt64:
                case CTDataType.Single:
                case CTDataType.Double:
                case CTDataType.Enumeration:
                    valueString = Convert.ToString(value);
                    break;
                case  CTDataType.DateTime:
                    break;
            }

            return valueString;
        }

        private double ConvertValueToDouble(CTDataType dt, object deserializedValue)
        {
            double val = 0;

            switch (dt)
            {
                case CTDataType.Undefined:
                    break;
                case CTDataType.Boolean:
                case CTDataType.SByte:
                case CTDataType.Byte:
                case CTDataType.Int16:
                case CTDataType.UInt16:
                case CTDataType.Int32:
                case CTDataType.UInt32:
                case CTDataType.Int64:
                case CTDataType.UInt64:
                case  CTDataType.Single:
                case  CTDataType.Double:
                case  CTDataType.Enumeration:
                    val = Convert.ToDouble(deserializedValue);
                    break;
                case  CTDataType.String:
                    break;
                case  CTDataType.DateTime:
                    break;
            }

            return val;
        }
    }
}
