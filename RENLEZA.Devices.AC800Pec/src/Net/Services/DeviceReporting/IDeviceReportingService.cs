/*
 * Device service contract that pairs two void request methods, Scan and GetTargetCompleteData,
 * with events carrying scan data and complete data.
 */
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Core.Platform.Devices;

using System;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    public interface IDeviceReportingService : IDeviceService
    {
        event EventHandler<ScanDataEventArgs> ScanSucceeded;

        event EventHandler<CompleteDataEventArgs> CompleteDataAvailable;

        void GetTargetCompleteData();

        void Scan();
    }
}
