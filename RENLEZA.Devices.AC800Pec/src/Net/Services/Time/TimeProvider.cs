using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.Services.Time;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Time
{
    /// <summary>
    /// Reads and sets the controller's UTC time over SOAP (GetSystemTimeUTC / SetSystemTimeUTC).
    /// </summary>
    public class TimeProvider : TimeProviderBase
    {
        private PecSoapGeneralServices _generalServices;

        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            _generalServices = new PecSoapGeneralServices((PecManager)deviceManager);
        }

        public override void GetTimeAsync()
        {
            _generalServices.ReadTargetTimeUtc((deviceInfo, time) =>
            {
                TimeResponse = time;
                OnTimeAvailable(new TimeEventArgs(time));
            });
        }

        public override void SetTimeAsync(DateTime time)
        {
            _generalServices.WriteTargetTimeUtc(() => OnTimeSet(EventArgs.Empty), time);
        }
    }
}
