using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.DeviceLoad;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceLoad
{
    /// <summary>
    /// This interface provides service methods to devices
    /// </summary>
    public class DeviceLoadProvider : DeviceLoadProviderBase
    {
        /// <summary>
        /// Holds an instance of  <see cref="DeviceLoadSnapshotCreator{TLoad,TStatistics}"/>
        /// 
        /// This is created for soapV1.1.  This is a default service for all devices, 
        /// </summary>
        private class ControllerV1SnapshotCreator : DeviceLoadSnapshotCreator<ControllerLoad, ContextStatistics>
        {
            protected override void FillItem(CoreLoadItem item, ContextStatistics statistic)
            {
                item.CoreItemsLoad = new [] {
                    new CoreItemLoad
                        {
                            CoreIndex = 1, // this will be interpreted as cpu index = 0 on frontend
                            CoreName = string.Format(CoreNameFormat, 1),
                            ItemLoad = statistic.load / 100f
                        }
                    };
            }
        }

        /// <summary>
        /// Holds an instance of  <see cref="DeviceLoadSnapshotCreator{TLoad,TStatistics}"/>
        /// 
        /// This is created for SoapV1.2 only for processors with CPU cores > 1.
        /// </summary>
        private class ControllerV2SnapshotCreator : DeviceLoadSnapshotCreator<ControllerLoadV2, ContextStatisticsV2>
        {
            protected override void FillItem(CoreLoadItem item, ContextStatisticsV2 statistic)
            {
                item.CoreItemsLoad = new CoreItemLoad[statistic.LoadCore.Length];
                for (var i = 0; i < statistic.LoadCore.Length; i++)
                {
                    item.CoreItemsLoad[i] = new CoreItemLoad
                                                    {
                                                        CoreIndex = i,
                                                        CoreName = string.Format(CoreNameFormat, i),
                                                        ItemLoad = statistic.LoadCore[i] / 100f
                                                    };
                }
            }
        }

        private const string SoapVersion10 = "1.0";
        private const string SoapVersion11 = "1.1";
        private const string CoreNameFormat = "Core {0}";

        /// <summary>
        /// Is the Event Count value which is set to sent a trigger for Load measurement.
        /// </summary>
        public int EventCount { get; set; }

        /// <summary>
        /// Holds the reference of <see cref="PecSoapGeneralServices"/>;
        /// </summary>
        PecSoapGeneralServices _pecGeneralServices = null;

        private PecManager _pecManager;

        /// <summary>
        /// To Check auto restart
        /// </summary>
        public override bool IsAutoRestarted
        {
            get
            {
                /* Device has a restart feature but does not support device load statistics between restarts. */
                return false;
            }
        }

        /// <summary>
        /// Initialize all necessary components
        /// </summary>
        /// <param name="deviceManager"></param>
        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            _pecManager = (PecManager)deviceManager;

            _pecGeneralServices = new PecSoapGeneralServices(_pecManager);

            DeviceLoadSnapshot = new DeviceLoadSnapshot();
        }

        /// <summary>
        /// Initial the Load measurement counters on device.
        /// </summary>
        public override void TriggerLoadMeasurementAsync()
        {
            _pecGeneralServices.TriggerControllerLoad(b => {});
        }

        /// <summary>
        /// Sets the device device load sampling duration.
        /// </summary>
        /// <param name="duration">Device load sampling duration.</param>
        public override void WriteSamplingDurationAsync(int duration)
        {
            _pecGeneralServices.SetControllerLoadDuration(duration);
        }

        /// <summary>
        /// Sets the device load sampling interval.
        /// </summary>
        /// <param name="interval">Device load sampling interval.</param>
        public override void WriteSamplingIntervalAsync(int interval)
        {
            _pecGeneralServices.SetControllerLoadInterval(interval);
        }

        /// <summary>
        /// This method create a CPUStatisticInfo object and update the device load list
        /// which is retrieved from Connection service. 
        /// </summary>
        public override void ReadSnapshotAsync()
        {
            _pecGeneralServices.GetSoapInfo(ControllerSoapInfo, false);
        }

        private void ControllerSoapInfo(string version, int numberOfPort, int timeout)
        {
            switch (version)
            {
                case SoapVersion10:
                case SoapVersion11:
                    _pecGeneralServices.GetControllerLoad(ControllerLoadResponse);
                    break;
                default:
                    _pecGeneralServices.GetControllerLoadV2(ControllerLoadResponseV2);
                    break;
            }
        }

        private void ControllerLoadResponseV2(ControllerLoadV2 controllerLoad)
        {
            var snapshotCreator = new ControllerV2SnapshotCreator();
            if (!snapshotCreator.IsValid(controllerLoad))
            {
                return;
            }

            DeviceLoadSnapshot = snapshotCreator.CreateSnapshot(controllerLoad);
        }

        private void ControllerLoadResponse(ControllerLoad controllerLoad)
        {
            var snapshotCreator = new ControllerV1SnapshotCreator();
            if (!snapshotCreator.IsValid(controllerLoad))
            {
                return;
            }

            DeviceLoadSnapshot = snapshotCreator.CreateSnapshot(controllerLoad);
        }
    }
}
