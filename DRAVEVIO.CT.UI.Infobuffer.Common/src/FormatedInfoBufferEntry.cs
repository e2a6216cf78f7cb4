/*
 * Wraps one infobuffer entry and turns its fields into display values that the log grid binds to
 * by property name: device name, date, time, message, the two halves of the numeric code as hex
 * text, and the user value.
 */
using System;
using RENLEZA.Devices.Services.Infobuffer;

namespace DRAVEVIO.CT.UI.Infobuffer.Common
{
    public class FormatedInfoBufferEntry
    {
        public IInfobufferEntry Item => _infobufferEntry;

        public FormatedInfoBufferEntry(IInfobufferEntry infobufferEntry)
        {
            _infobufferEntry = infobufferEntry;
        }

        public int Index
        {
            get { return _infobufferEntry.Index; }
        }

        public string Source
        {
            get
            {
                var device = _infobufferEntry.DeviceInformation;
                return device.DeviceName;
            }
        }

        public string Date
        {
            // The "d" format gives the short date pattern of the current culture.
            get { return _infobufferEntry.Timestamp.ToString("d"); }
        }

        public string Time
        {
            // Seven fractional digits show the timestamp down to its 100-nanosecond ticks.
            get { return _infobufferEntry.Timestamp.ToString("HH:mm:ss.fffffff"); }
        }

        public string Message
        {
            get { return _infobufferEntry.Message; }
        }

        public string Module
        {
            get
            {
                // The upper 16 bits of Code become the module, so a code of 0x00120034 shows as
                // "0x12".
                return string.Format("0x{0:X}", _infobufferEntry.Code >> 16);
            }
        }

        public string ErrorCode
        {
            get
            {
                // Masking with (1 << 16) - 1, that is 0xFFFF, keeps the lower 16 bits, so a code
                // of 0x00120034 shows as "0x34".
                return string.Format("0x{0:X}", _infobufferEntry.Code & ((1 << 16) - 1));
            }
        }

        public int UserValue
        {
            get { return _infobufferEntry.InfoValue; }
        }

        private readonly IInfobufferEntry _infobufferEntry;
    }
}
