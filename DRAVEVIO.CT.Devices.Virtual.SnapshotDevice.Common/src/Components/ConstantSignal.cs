/*
 * Keeps a single number as the signal's value: every read returns it whatever the timestamp, every
 * write replaces it, and storing does nothing but report success.
 */
using System;

using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
	[Serializable]
	internal class ConstantSignal : ISignal
	{
		private double _value;

		public ConstantSignal(double value, SignalInfo signalInfo)
		{
			if (signalInfo == null)
			{
				throw new ArgumentNullException("signalInfo");
			}

			_value = value;
			SignalInfo = signalInfo;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) { }

		public void Initialize() { }

		public void Reload() { }

		public SignalInfo SignalInfo { get; private set; }
		public double GetValue(DateTime timestamp)
		{
			return _value;
		}

		public double SetValue(DateTime timestamp, double value)
		{
			// Returns the value just assigned, so the caller gets back what it wrote.
			return _value = value;
		}

		public bool StoreSignal()
		{
			return true;
		}
	}
}
