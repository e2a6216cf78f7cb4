/*
 * Base for transient recorder services. It holds the device manager given to InitService and
 * raises LogFilesLoadedEvent with loaded log groups. DeviceId reads through that manager, so it is
 * usable only after InitService has stored one.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.Services.TransientRecorder
{

    public abstract class TrecRuntimeDataBase : AlwaysAvailableService
    {
        protected const string DefaultExportFolder = "Transient Recorder";

        private IDeviceManager _deviceManager;
        public abstract bool IsAutoRestarted { get; }

        protected string OfflineServiceTitle
        {
            get { return Properties.Resources.Title; }
        }

        public IDeviceManager DeviceManager
        {
            get { return _deviceManager; }
        }

        public string DeviceId
        {
            get { return _deviceManager.DeviceId; }
        }

        /// <summary>
        /// the LogFilesLoaded notification event.
        /// The handlers MUST return as quickly as possible.
        /// </summary>
        public event TrecLogLogFilesLoadedHandler LogFilesLoadedEvent;

        /// <summary>
        /// Null is rejected with ArgumentNullException. A later call replaces the stored manager.
        /// </summary>
        public virtual void InitService(IDeviceManager deviceManager)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }
            _deviceManager = deviceManager;
        }

        /// <summary>
        /// Subclasses call this once log groups are loaded. Handlers run on the calling thread
        /// before it returns, with this object as the sender.
        /// </summary>
        protected virtual void OnLogFilesLoaded(IList<LogGroupInfo> logGroups)
        {
            // make a local copy to avoid memory conflicts from other threads.
            TrecLogLogFilesLoadedHandler eh = LogFilesLoadedEvent;
            if (eh != null)
            {
                eh(this, logGroups);
            }
        }
    }
}
