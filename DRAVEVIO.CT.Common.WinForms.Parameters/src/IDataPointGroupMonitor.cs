/*
 * Contract for a monitor that gets a device data provider through a write-only property, is
 * started on one data point group and then stopped, and exposes its subscription group and a
 * DataPointsUpdated event.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
    public interface IDataPointGroupMonitor
    {
        ISolidSubscriptionGroup SubscriptionGroup { get;  }
        IDeviceDataProvider DataProvider { set; }

        void Start(IDataPointGroup group);
        void Stop();

        event EventHandler DataPointsUpdated; 
    }
}
