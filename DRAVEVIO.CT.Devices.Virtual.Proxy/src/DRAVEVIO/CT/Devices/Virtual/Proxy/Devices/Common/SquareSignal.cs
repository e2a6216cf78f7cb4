/*
 * Square wave built on a wrapped sine. All periodic settings, signal info, writes, storing and
 * lifecycle calls go to the sine, so the two share one state, and the square owns and disposes the
 * sine. Any other holder of the same sine instance sees every change made through the square, and
 * writing a value changes the sine's amplitude.
 */
using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class SquareSignal : ISignal, IPeriodicSignal
    {
        #region Fields
        private readonly SineSignal _sineSignal;
        #endregion
        #region CTOR
        public SquareSignal(SineSignal sineSignal)
        {
            if (sineSignal == null)
            {
                throw new ArgumentNullException("sineSignal");
            }
            this._sineSignal = sineSignal;
        }
        #endregion
        #region IPeriodicSignal
        public double Amplitude
        {
            get { return this._sineSignal.Amplitude; }
            set { this._sineSignal.Amplitude = value; }
        }
        public double CenterAmplitude
        {
            get { return this._sineSignal.CenterAmplitude; }
            set { this._sineSignal.CenterAmplitude = value; }
        }
        public double Frequency
        {
            get { return this._sineSignal.Frequency; }
            set { this._sineSignal.Frequency = value; }
        }
        public double Phase
        {
            get { return this._sineSignal.Phase; }
            set { this._sineSignal.Phase = value; }
        }
        #endregion
        #region IInitable
        public void Initialize()
        {
            this._sineSignal.Initialize();
        }
        #endregion
        public void Reload()
        {
            this._sineSignal.Reload();
        }
        #region ISignal
        public SignalInfo SignalInfo { get { return this._sineSignal.SignalInfo; } }
        /// <summary>
        /// Returns the sign of the sine value, center offset included, times the amplitude, so the
        /// only results are -Amplitude, 0 or +Amplitude. CenterAmplitude moves the switching level
        /// rather than the output. With Amplitude 5 and CenterAmplitude 10, the sine stays between
        /// 5 and 15, so the output is always 5.
        /// </summary>
        public double GetValue(DateTime timestamp)
        {
            return Math.Sign(this._sineSignal.GetValue(timestamp))*  this._sineSignal.Amplitude;
        }
        public double SetValue(DateTime timestamp, double value)
        {
            return this._sineSignal.SetValue(timestamp, value);
        }
        public bool StoreSignal()
        {
            return this._sineSignal.StoreSignal();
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
            if (disposing)
            {
                this._sineSignal.Dispose();
            }
        }
        #endregion
    }
}
