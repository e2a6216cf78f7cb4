using System;

namespace TransientLogsReadWrite
{
    public struct ParamSignalInfo
    {
        public string name;             // the name of the signal.
        public string unit;             // provided by descriptor.Unit
        public string qualifiedName;    // the datapoint name.
        public string dataType;         // see CTDataType
        public double min;              // provided by descriptor.MinValue
        public double max;              // provided by descriptor.MaxValue
        public double value;            // provided by convert current value (double)
    }

    public struct ParamSignalStructure
    {
        public ParamSignalHeader paramSignalHeader;
        public ParamSignalInfo[] paramSignalInfos;
    }

    public struct ParamSignalHeader
    {
        public string applicationName;      // provided by .Reader.GetDeviceInformation().ApplicationName.
        public string applicationVersion;   // provided by .Reader.GetDeviceInformation().ApplicationVersion. 
        public string deviceId;             // provided by .Reader.GetDeviceInformation().DeviceId;
        public string deviceManagerId;      // provided by .Reader.GetDeviceInformation().DeviceManagerId 
        public string deviceName;           // provided by .Reader.GetDeviceInformation().DeviceName 
        public string modelName;            // provided by .Reader.GetDeviceInformation().ModelName. 
        public int numParamSignals;         // from Reader.GetItems.
        public string platformVersion;      // is not read or used so leave as is.
        public string soapVersion;          // is not read or used so leave as is.
        public string controllerType;       // is not read or used so leave as is.
    }

    public struct LogStructure
    {
        public LogHeader logHeader;
        public SignalInfo[] signalInfo;
        public Signal[] signals;
    }

    public struct Signal
    {
        public double[] values;
    }

    public struct SignalInfo
    {
        public String name;
        public String qualifiedName;    // The datapoint name.
        public String unit;
        public Int32 logIndex;
        public Int32 dataPointId;
        public String dataType;         // As string, see CTDataType
    }

    public struct LogHeader
    {
        public String blockName;        // Recorder name e.g "Recorder 1"
        public String applName;         // Application name provided by deviceInformation.
        public String applVersion;
        public String dataTypeName;
        public Int32 numInputs;         // The number of logged signals = the number of Logs
        public Int32 numSamples;        // The number of samples = the number of values
        public Int32 numPretrig;        // The number of samples before the trigger
        public Int32 numPosttrig;       // The number of samples from the trigger on
        public Int32 dataTypeSize;
        public Int32 dataSampleTime;    // The sampling interval of the log in microseconds. Multiplied by 10 to get 100 nano second ticks.
        public TriggerTime triggerTime; // When the trigger/recording took place.
        public String deviceId;         // Provided by deviceInformation
        public String deviceManagerId;  // Provided by deviceInformation 
        public String deviceName;       // Provided by deviceInformation 
        public Int32 groupId;           // Defaulted to -1
        public String groupName;
        public String modelName;        // Provided by deviceInformation 
    }

    public struct TriggerTime
    {
        public Int32 day;
        public Int32 month;
        public Int32 year;
        public Int32 hour;
        public Int32 minute;
        public Int32 second;
        public Int32 fraction;          // 10-7 of a second  (Int)((d.TimeOfDay.TotalSeconds - (Int)d.TimeOfDay.TotalSeconds) * 1e7 + 0.5)
        public Int32 microseconds;      // 10-6 of a second  (int)((d.TimeOfDay.TotalSeconds - (int)d.TimeOfDay.TotalSeconds) * 1e6 + 0.5))
        public double trigTimeDouble;   // Seconds since 01-jan 1970 
        public DateTime triggerTime;    // DateTime of the recording trigger.
    }
}
