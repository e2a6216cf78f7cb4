/*
 * Holds the result of one log buffer read: a timestamp, the IP and MAC address strings, and the
 * log text. All fields start as default values or empty strings, so a fresh instance has no nulls.
 * [Serializable] lets ReadLogBinarySerializer write it with BinaryFormatter.
 */
using System;

namespace RENLEZA.Devices.Services.ReadLog
{
    [Serializable]
    public class LogBufferResponse
    {
        /// <summary>
        /// new DateTime() equals DateTime.MinValue until a read is copied in.
        /// </summary>
        private DateTime timestamp = new DateTime();
        private string ipAddress = string.Empty;
        private string logBuffer = string.Empty;
        private string macAddress = string.Empty;

        public DateTime Timestamp
        {
            get
            {
                return timestamp;
            }
            set
            {
                timestamp = value;
            }
        }

        public string IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        public string LogBuffer
        {
            get
            {
                return logBuffer;
            }
            set
            {
                logBuffer = value;
            }
        }

        public string MACAddress
        {
            get
            {
                return macAddress;
            }
            set
            {
                macAddress = value;
            }
        }
    }
}
