/*
 * Describes the main events view that a presenter drives. It toggles toolbar actions, three timers
 * and a pending-event list, and shows per-device clock and name texts. It also manages per-device
 * and merged tabs with their event services, and offers InvokeRequired and BeginInvoke so callers
 * on other threads can marshal work to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceEvents;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces
{
    public interface IEventsView
    {
        /// <summary>
        /// Most enable flags are write-only, so callers must keep their own state; only
        /// ResolveAllEnabled and ClearEventsEnabled can also be read back.
        /// </summary>
        bool FreezeEnabled { set; }
        bool PrintEnabled { set; }
        bool ExportEnabled { set; }
        bool FilterEnabled { set; }
        bool ResolveAllEnabled { get; set; }
        bool ClearEventsEnabled { get; set; }
        bool ShowPendingEventList { set; }

        void EventsChanged();

        bool ReturnToActiveDeviceTimerEnabled { get; set; }
        bool PendingEventsUpdateTimerEnabled { get; set; }
        bool DeviceTimeUpdateTimerEnabled { get; set; }

        PendingEventList PendingEventList { get; }

        string DescriptionText { set; }

        bool Filter { set; }

        /// <summary>
        /// Device times and names come as three fixed numbered slots rather than a collection, so
        /// there is no indexed access to them.
        /// </summary>
        string Device1TimeTag { get; set; }
        string Device1TimeText { get; set; }
        string Device2TimeTag { get; set; }
        string Device2TimeText { get; set; }
        string Device3TimeTag { get; set; }
        string Device3TimeText { get; set; }

        string Device1Name { get; set; }
        string Device2Name { get; set; }
        string Device3Name { get; set; }

        List<IDeviceEventService> MergedTabServices { get; set; }
        string SelectedTabKey { get; }
        int TabsCount { get; }

        bool InvokeRequired { get; }

        void UpdateDeviceTime(IDeviceInformation deviceInfo, DateTime deviceTime);
        void HideSecondPanel();
        void ShowSecondPanel();
        void SetSplitterSize(int deviceCount);
        IList<IDeviceEventService> GetServicesFromActiveTab();
        IList<IDeviceEventService> GetServicesFromSelectedTab();
    
        void AddNewEventLog(Control winControl);
        void SelectTabWithIdOrFirst(string selectedTabId);
        void AddNewTabTab(string deviceId, string deviceName, List<IDeviceEventService> services);
        void SetMergeViewVisibility();

        void BeginInvoke(Action listActiveDeviceEvents);
    }
}
