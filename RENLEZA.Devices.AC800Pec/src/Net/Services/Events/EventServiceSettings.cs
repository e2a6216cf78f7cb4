/*
 * Holds the event service settings: a buffer size that starts at 2000 and must stay within
 * 1000–10000, and an optional resolve-command number that starts unset.
 */
using System;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;


namespace RENLEZA.Devices.AC800Pec.Net.Services.Events
{
    /// <summary>
    /// Event service settings.
    /// </summary>
    public class EventServiceSettings
    {
        public const int MaxBufferSizeDefault = 2000;

        private int _maxBufferSize = MaxBufferSizeDefault;


        public EventServiceSettings()
        {
            ResolveEventsCommand = null;
        }

        public int MaxBufferSize
        {
            get { return _maxBufferSize; }
            set
            {
                // Both bounds are inclusive, so 1000 and 10000 are accepted, while 999 or 10001
                // throw and leave the previous value unchanged.
                if(value < 1000 || value > 10000)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _maxBufferSize = value;
            }
        }

        public int? ResolveEventsCommand { get; set; }

        
    }
}
