/*
 * Keeps a device event list on screen in step with one or more event services by rebuilding it
 * whenever any of them reports new events. Every path runs on the list control's thread,
 * re-posting itself through BeginInvoke when called from elsewhere. Refreshes closer together than
 * the refresh rate are put off to a single timer tick. Once a date is set through the public
 * FilterByDate, every later refresh keeps only the events just after and just before that date.
 * Dispose sets a flag that makes queued callbacks and timer ticks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Util
{
    /// <summary>
    /// Listens for changes of device's event log and updates event log form
    /// </summary>
    public class EventLogMonitor : IDisposable
    {
        #region Static fields
        private const int RefreshRate = 400;//ms, constant specifying the max refresh rate
        private const int TimerTick = 750;  //ms, must be greater than RefreshRate, constant specifying the timer tick interval

        private readonly Timer _updateTimer = new Timer();//tick interval set in our constructor
        #endregion fields
        #region Instance fields

        /// <summary>
        /// Null means no date filter. Only the public FilterByDate sets it, and nothing clears it,
        /// so the filter stays for the life of the monitor.
        /// </summary>
        private DateTime? _mStamp;
        private int _mEventsNumber;

        private bool _disposed;

        private IDeviceEventLog _eventLog;
        #endregion fields

        #region Properties
        public DateTime LastUpdateTime { get; private set; }
        protected List<IDeviceEventService> EventServices;
        public bool GetFiltered { get; set; }
        #endregion Properties


        public EventLogMonitor(IDeviceEventLog eventLog, IDeviceEventService eventService)
        {
            List<IDeviceEventService> services = new List<IDeviceEventService>();
            // A null service is left out, so the list may end up empty.
            if (eventService != null)
            {
                services.Add(eventService);
            }
            Init(eventLog, services);
        }

        public EventLogMonitor(IDeviceEventLog eventLog, IEnumerable<IDeviceEventService> services)
        {
            Init(eventLog, services);
        }

        private void Init(IDeviceEventLog logControl, IEnumerable<IDeviceEventService> services)
        {
            _eventLog = logControl;
            this.EventServices = new List<IDeviceEventService>(services);
            foreach (IDeviceEventService service in EventServices)
            {
                service.LoggedEventsChanged += OnEventsLogged;
            }
            // The timer starts off and is only enabled for refreshes that have been put off.
            _updateTimer.Interval = TimerTick;
            _updateTimer.Enabled = false;
            _updateTimer.Tick += OnUpdateTimer;
            // MinValue makes the gap to the first event very large, so the first event always
            // refreshes at once.
            LastUpdateTime = DateTime.MinValue;
        }

        protected void OnEventsLogged(object sender, EventLoggerEventArgs e)
        {
            if (_disposed)
                return;

            if (_eventLog.InvokeRequired)
            {
                var logg = new EventHandler<EventLoggerEventArgs>(OnEventsLogged);
                _eventLog.BeginInvoke(logg, new object[] { sender, e });
                return;
            }

            // LastUpdateTime moves on every event, not only on refreshes, so a steady burst of
            // events keeps going to the timer. A negative gap means the clock went back, and that
            // also refreshes at once.
            double timeSinceLastUpdate = DateTime.Now.Subtract(LastUpdateTime).TotalMilliseconds;
            LastUpdateTime = DateTime.Now;

            // For example, events at 0 ms and 100 ms: the first refreshes now, and the second, 100
            // ms later, enables the timer, which refreshes on its next tick.
            if (timeSinceLastUpdate > RefreshRate || timeSinceLastUpdate < 0)
            {//no delay necessary, reset
                RefreshLog();
            }
            else
            {//wait until get idle 
                EnableTimer();
            }
        }

        private void EnableTimer()
        {
            if (_disposed)
                return;

            if (_eventLog.InvokeRequired)
            {
                _eventLog.BeginInvoke(new MethodInvoker(EnableTimer), null);
                return;
            }
            _updateTimer.Enabled = true; // Enabling timer will delay next updating for 750 ms 
        }

        private void OnUpdateTimer(object sender, EventArgs e)
        {
            // Turning the timer off first makes each put-off refresh happen once.
            _updateTimer.Enabled = false;
            RefreshLog();
        }

        public void RefreshLog()
        {
            if (_disposed)
                return;

            if (_eventLog.InvokeRequired)
            {
                _eventLog.BeginInvoke(new MethodInvoker(RefreshLog), null);
                return;
            }

            // The first service's collection is the base, and the others' events are appended to
            // it, so the combined list is not sorted.
            DeviceEventCollection events = EventServices.Count > 0
                ? EventServices[0].GetLoggedEvents(GetFiltered)
                : new DeviceEventCollection();
            for (int i = 1; i < EventServices.Count; i++)
            {
                events.AddRange(EventServices[i].GetLoggedEvents(GetFiltered));
            }

            if (_mStamp != null)
                FilterByDate(events);

            _eventLog.ListEvents(events);
        }


        #region IDisposable Members

        ~EventLogMonitor()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Set before anything else, so callbacks already queued by BeginInvoke and later timer
            // ticks return early.
            _disposed = true;

            // From the finalizer, the services are left alone, because they may already have been
            // finalized.
            if (disposing)
            {
                foreach (IDeviceEventService service in EventServices)
                {
                    service.LoggedEventsChanged -= OnEventsLogged;
                }
            }
        }
        #endregion IDisposable Members


        public void FilterByDate(DateTime stamp, int eventsNumber)
        {
            _mStamp = stamp;
            _mEventsNumber = eventsNumber;
            _eventLog.FilterByDate(stamp);
            RefreshLog();
        }

        /// <summary>
        /// Keeps up to _mEventsNumber events at or after the stamp (earliest first) and up to
        /// _mEventsNumber events before it (the latest ones, in ascending order), and puts the
        /// later group first. For example, with a stamp of 10:00, N=2 and events at 9:57, 9:58,
        /// 9:59, 10:00, 10:01 and 10:02, the result is 10:00, 10:01, 9:58, 9:59.
        /// </summary>
        private void FilterByDate(DeviceEventCollection eventsCollection)
        {
            // NOTE: events number applies to the combined events of all services
            DeviceEventCollection newEventsCollection = new DeviceEventCollection();
            IEnumerable<IDeviceEvent> firstPart = eventsCollection.Where(delegate(IDeviceEvent a)
            {
                return a.Timestamp >= _mStamp;
            }).OrderBy(a => a.Timestamp).Take(_mEventsNumber);

            newEventsCollection.AddRange(firstPart);

            IEnumerable<IDeviceEvent> lastPart = eventsCollection.Where(delegate(IDeviceEvent a)
            {
                return a.Timestamp < _mStamp;
            }).OrderBy(a => a.Timestamp).Reverse().Take(_mEventsNumber).Reverse();

            newEventsCollection.AddRange(lastPart);

            // The passed collection is rebuilt in place, so the caller's reference now holds the
            // filtered events.
            eventsCollection.Clear();

            eventsCollection.AddRange(newEventsCollection);
        }
    }
}
