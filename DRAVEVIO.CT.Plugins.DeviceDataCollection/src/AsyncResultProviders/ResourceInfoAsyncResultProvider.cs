/*
 * Requests resource information from a device service and reports the ResourceInfo object carried
 * by its ResourceInfoAvailable event. Like the device-load and info-buffer providers, it derives
 * directly from the base provider and attaches its service handler in the subscriber add and
 * remove hooks. Every ResultReceived subscription therefore adds one more handler, and every
 * removal takes one away. The timeout is read from the short-timeout setting.
 */
using System;
using RENLEZA.Core.Log;
using CommonSettings = LansaLin.Util.Common.CommonSettings;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ResourceInfo;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class ResourceInfoAsyncResultProvider : DeviceServiceResultProvider<IResourceInfoProvider, ResourceInfo>
    {
        private readonly TimeSpan _timeout;

        protected override TimeSpan Timeout
        {
            get { return _timeout; }
        }

        public ResourceInfoAsyncResultProvider(IResourceInfoProvider service)
            : base(service)
        {
            int timeOutMs;
            try
            {
                timeOutMs = Convert.ToInt32(CommonSettings.SettingsManager.ShortTimeoutMS);
            }
            catch
            {
                // A missing or non-numeric setting is logged and replaced by 10 seconds.
                CTLog.Instance.Log("ResourceInfo: Could not read service timeout value from settings.");
                timeOutMs = 10 * 1000;
            }

            _timeout = TimeSpan.FromMilliseconds(timeOutMs);
        }

        protected override void GetResultAsyncInternal()
        {
            this.Service.GetResourceInfoAsync();
        }

        protected override void ResultEventHandlerAdded(EventHandler<DRAVEVIO.CT.Plugins.TasksCore.ResultReceivedEventArgs<ResourceInfo>> eventHandler)
        {
            Service.ResourceInfoAvailable += ServiceResourceInfoAvailable;
        }

        protected override void ResultEventHandlerRemoved(EventHandler<DRAVEVIO.CT.Plugins.TasksCore.ResultReceivedEventArgs<ResourceInfo>> eventHandler)
        {
            Service.ResourceInfoAvailable -= ServiceResourceInfoAvailable;
        }

        void ServiceResourceInfoAvailable(object sender, ResourceInfoEventArgs e)
        {
            this.OnResultReceived(e.ResourceInfo);
        }
    }
}
