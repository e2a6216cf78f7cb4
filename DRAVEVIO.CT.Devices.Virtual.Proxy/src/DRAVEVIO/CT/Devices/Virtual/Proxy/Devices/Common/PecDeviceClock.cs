/*
 * Reports UTC time as a base timestamp plus the time a Stopwatch has run while the clock was
 * started. Stop pauses the stopwatch without clearing it, so elapsed time adds up over several
 * start/stop cycles. The stopwatch is not serialized: after deserialization a new one is made, and
 * a clock that was running restarts from the current UTC time, dropping the elapsed time it had
 * before.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class PecDeviceClock : IDeviceClock, IDeserializationCallback
    {
        #region fields

        private DateTime _initTime;

        private bool _isStarted;

        [NonSerialized]
        private Stopwatch _stopwatch;

        #endregion

        #region infrastructure 

        public PecDeviceClock()
            : this(DateTime.UtcNow)
        {
        }

        public PecDeviceClock(DateTime timestamp)
        {
            _initTime = timestamp;
            _stopwatch = new Stopwatch();
        }

        #endregion

        public void OnDeserialization(object sender)
        {
            _stopwatch = new Stopwatch();
            if (_isStarted)
            {
                // A running clock restarts from now because the elapsed time from before
                // serialization is not available.
                _initTime = DateTime.UtcNow;
                _stopwatch.Start();
            }
        }

        public void Start()
        {
            // Checks the stopwatch rather than _isStarted, so a freshly deserialized running clock
            // also rejects a second Start.
            if (_stopwatch.IsRunning)
                throw new InvalidOperationException("Generator already started");
            _stopwatch.Start();
            _isStarted = true;
        }

        public void Reset(DateTime initTime)
        {
            // Only the base moves and elapsed time stays: with 5 s elapsed, Reset(12:00:00) makes
            // GetCurrentTimeUtc return 12:00:05.
            _initTime = initTime;
        }

        public void Stop()
        {
            _stopwatch.Stop();
            _isStarted = false;
        }

        public DateTime GetCurrentTimeUtc()
        {
            return _initTime.AddSeconds(_stopwatch.Elapsed.TotalSeconds);
        }

        public DateTime GetStartTime()
        {
            return _initTime;
        }

        public bool IsRunning { get { return _isStarted; } }
    }
}
