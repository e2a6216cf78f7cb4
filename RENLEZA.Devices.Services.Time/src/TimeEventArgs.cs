/*
 * Immutable event payload that carries one DateTime, set once by the constructor.
 */
using System;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace RENLEZA.Devices.Services.Time
{
    public class TimeEventArgs : EventArgs
    {
        private readonly DateTime entries;

        /// <summary>
        /// Returns the value given to the constructor, which cannot change afterwards.
        /// </summary>
        public DateTime Entries
        {
            get
            {
                return entries;
            }
        }

        public TimeEventArgs(DateTime entries)
        {
            this.entries = entries;
        }
    }
}
