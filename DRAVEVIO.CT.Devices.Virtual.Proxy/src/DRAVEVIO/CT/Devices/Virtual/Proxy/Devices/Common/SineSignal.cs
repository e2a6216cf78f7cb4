/*
 * Periodic test signal computed from the time elapsed since InitialTime: Amplitude times the sine
 * of (Frequency times elapsed milliseconds plus Phase), shifted by CenterAmplitude. Writing a
 * value replaces the amplitude, and storing always succeeds.
 */
using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class SineSignal : ISignal, IPeriodicSignal
    {
        #region CTOR
        public SineSignal(SignalInfo signalInfo, double phase, double amplitude, double centerAmplitude, double frequency, DateTime initialTime)
        {
            if (signalInfo == null)
            {
                throw new ArgumentNullException("signalInfo");
            }
            this.InitialTime = initialTime;
            this.SignalInfo = signalInfo;
            this.Phase = phase;
            this.Amplitude = amplitude;
            this.CenterAmplitude = centerAmplitude;
            this.Frequency = frequency;
        }
        #endregion
        #region IPeriodicSignal
        internal DateTime InitialTime { get; set; }
        public double Amplitude { get; set; }
        public double CenterAmplitude { get; set; }
        public double Frequency { get; set; }
        public double Phase { get; set; }
        #endregion
        #region IInitable
        public void Initialize()
        {
                // DO NOTHING
        }
        #endregion
        public void Reload()
        {
            // DO NOTHING
        }
        #region ISignal
        public SignalInfo SignalInfo { get; private set; }
        /// <summary>
        /// Frequency is applied per millisecond, in radians. For example, Amplitude 5,
        /// CenterAmplitude 10, Phase 0 and Frequency π/500 (one cycle per second) give 10 at
        /// InitialTime and 15 at 250 ms after it.
        /// </summary>
        public double GetValue(DateTime timestamp)
        {
            return this.Amplitude * Math.Sin(this.Frequency * (timestamp - this.InitialTime).TotalMilliseconds + this.Phase) + this.CenterAmplitude;
        }

        /// <summary>
        /// The written value becomes the new amplitude, and it is reported back unchanged as the
        /// written value.
        /// </summary>
        public double SetValue(DateTime timestamp, double value)
        {
            this.Amplitude = value;
            return value;
        }

        public bool StoreSignal()
        {
            return true;
        }
        #endregion
        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // DO NOTHING
        }
        #endregion
    }
}
