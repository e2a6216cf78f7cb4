/*
 * Device parameters mode for PEC tool devices. It takes the parameters service from the device
 * once the device is initialized. It saves parameters to flash through the device's data provider
 * and shows a message when the store finishes.
 */
using System;
using DRAVEVIO.CT.Common.WinForms.Parameters;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;
using DRAVEVIO.CT.Common.WinForms.Parameters.Properties;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Modes
{
    /// <summary>
    /// A PEC tool device parameters view mode that allows the user to view and modify parameters of a select device.
    /// </summary>
    internal class PecToolDeviceMode : DeviceMode
    {
        #region Constructors

        public PecToolDeviceMode(IUserGroupHandler userGroups, ParametersCache parametersCache, IDeviceManager device, IParametersAvailabilityProvider availabilityProvider, IDataPointFormatter dataPointFormatter) 
            : base(userGroups, parametersCache, device, availabilityProvider, dataPointFormatter)
        {
        }

        #endregion

        #region Overrides of DeviceMode<T>

        protected override void InitInternal()
        {
            base.InitInternal();

            // For a device that is not initialized, ParametersService is left unchanged.
            if (!Device.IsInitialized)
                return;

            IDeviceServiceProvider serviceProvider = Device.ServiceProvider;
            ParametersService = serviceProvider.GetDeviceService<IParametersService>();
        }

        #endregion

        #region Overrides of DeviceMode

        protected override void SaveParametersToFlash()
        {
            // ReSharper disable once RedundantNameQualifier
            IDeviceDataProvider dataProvider = Device.DataProvider;

            // The handler is attached before the asynchronous store starts, so a quick completion
            // is not missed; it removes itself, so each save shows one message.
            dataProvider.SignalsOnFlashStoredEvent += SignalsStoredOnFlash;
            dataProvider.StoreSignalsOnFlashAsync();
        }

        private void SignalsStoredOnFlash(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantNameQualifier
            IDeviceDataProvider dataProvider = (IDeviceDataProvider)sender;
            // The sender is the data provider that raised the event; unsubscribing here keeps
            // repeated saves from stacking handlers.
            dataProvider.SignalsOnFlashStoredEvent -= SignalsStoredOnFlash;
            ModuleUi.ShowInformation(CommonResources.WriteSignalsToFlash);
        }

        #endregion
    }
}
