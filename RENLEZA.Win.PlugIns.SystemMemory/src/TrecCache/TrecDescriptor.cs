/*
 * Identifies one trend recording by device, recorder and trigger time, and uses fixed data
 * contract names in the cache file. CompareTo orders by DeviceId, then RecorderId, then
 * TriggerTime, so a SortedSet treats descriptors that match in all three as one entry. A null
 * comparand sorts before any descriptor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RENLEZA.Devices.Services.TransientRecorder;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    [DataContract(Name = "TrecDescriptor")]
    public class TrecDescriptor : IComparable<TrecDescriptor>
    {
        [DataMember(Name = "DeviceId")]
        public string DeviceId { get; set; }
        [DataMember(Name = "RecorderId")]
        public int RecorderId { get; set; }
        [DataMember(Name = "TriggerTime")]
        public DateTime TriggerTime { get; set; }

        public TrecDescriptor(ITrecLogInformation logInformation)
        {
            DeviceId = logInformation.DeviceId;
            RecorderId = logInformation.RecorderId;
            TriggerTime = logInformation.TriggerTime;
        }

        public int CompareTo(TrecDescriptor other)
        {
            if (ReferenceEquals(null, other)) return 1;
            if (ReferenceEquals(this, other)) return 0;

            int deviceIdComparison = Comparer<string>.Default.Compare(DeviceId, other.DeviceId);
            if (deviceIdComparison != 0) return deviceIdComparison;

            int recorderIdComparison = Comparer<int>.Default.Compare(RecorderId, other.RecorderId);
            if (recorderIdComparison != 0) return recorderIdComparison;

            return Comparer<DateTime>.Default.Compare(TriggerTime, other.TriggerTime);
        }
    }
}
