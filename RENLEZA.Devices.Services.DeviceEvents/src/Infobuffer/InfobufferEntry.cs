using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.Infobuffer
{
    /// <summary>
    /// An entry of a device's info buffer.
    /// </summary>
    public interface IInfobufferEntry
    {
        string Id { get; }

        /// <summary>Position of the entry in the buffer, from 1.</summary>
        int Index { get; }

        DateTime Timestamp { get; }

        string Message { get; }

        string Description { get; }

        int InfoValue { get; }

        double InfoSubValue { get; }

        /// <summary>Module in the upper, error code in the lower 16 bits.</summary>
        int Code { get; }

        IDeviceInformation DeviceInformation { get; }
    }

    [Serializable]
    public class InfobufferEntry : IInfobufferEntry
    {
        public InfobufferEntry(string id, int index, DateTime timestamp, string message, string description, int infoValue, double infoSubValue, int code)
        {
            Id = id;
            Index = index;
            Timestamp = timestamp;
            Message = message;
            Description = description;
            InfoValue = infoValue;
            InfoSubValue = infoSubValue;
            Code = code;
        }

        public string Id { get; private set; }
        public int Index { get; private set; }
        public DateTime Timestamp { get; private set; }
        public string Message { get; private set; }
        public string Description { get; private set; }
        public int InfoValue { get; private set; }
        public double InfoSubValue { get; private set; }
        public int Code { get; private set; }
        public IDeviceInformation DeviceInformation { get; set; }
    }
}
