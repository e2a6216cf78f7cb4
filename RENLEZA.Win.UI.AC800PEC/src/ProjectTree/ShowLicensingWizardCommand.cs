/*
 * Opens the license installation dialog, prefilled from the stored licensing settings. The user
 * name from the settings is used to look up a saved password. The settings' gateway address feeds
 * both the install service and a license store, and a conductor with its step factory drives the
 * steps. ShowDialog blocks until the view model sets the result.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using RENLEZA.Framework.Plugins;
using RENLEZA.Core.Log;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    public class ShowLicensingWizardCommand
    {
        private readonly ISecurePasswordStore _securePasswordStore;
        private readonly IModelContainer<LicensingSettingsModel> _licensingSettingsModelContainer;
        private readonly ILicenseContextHanlder _licenseContextHanlder;

        public ShowLicensingWizardCommand(ISecurePasswordStore securePasswordStore,
                                          IModelContainer<LicensingSettingsModel> licensingSettingsModelContainer,
                                          ILicenseContextHanlder licenseContextHanlder)
        {
            if (securePasswordStore == null)
                throw new ArgumentNullException("securePasswordStore");
            if (licensingSettingsModelContainer == null)
                throw new ArgumentNullException("licensingSettingsModelContainer");
            if (licenseContextHanlder == null)
                throw new ArgumentNullException("licenseContextHanlder");

            _securePasswordStore = securePasswordStore;
            _licensingSettingsModelContainer = licensingSettingsModelContainer;
            _licenseContextHanlder = licenseContextHanlder;
        }

        public void Execute()
        {
            // Settings are read on every call, so changes made between calls are picked up.
            var setting = _licensingSettingsModelContainer.Model;

            var credentials = new Credentials
            {
                CustomerName = setting.CustomerName,
                UserName = setting.UserName
            };

            string password;
            // A missing password is not an error. The credentials simply go in without one.
            if (_securePasswordStore.TryGet(credentials.UserName, out password))
            {
                credentials.UserPassword = password;
            }

            // The same gateway address is also given to the license store below.
            var licenseInstallService = new LicenseInstallService(_licenseContextHanlder, setting.GatewayAddress, CTLog.Instance);

            var view = new InstallLicenseView();

            var licenseContext = new InstallLicenseContext(credentials);

            var wibuLicenseStore = new WibuLicenseStore(setting.GatewayAddress, _licenseContextHanlder.FirmCode);
            var wibuTicketsStore = new WibuTicketsStore();

            // The context, stores, service and handler are all handed to the factory, so every
            // step works on the one licenseContext instance.
            var installationStepFactory = new InstallationStepFactory(
                licenseContext,
                wibuLicenseStore,
                wibuTicketsStore,
                licenseInstallService,
                _licenseContextHanlder);

            var installLicenseConductor = new InstallLicenseConductor(
                licenseContext,
                installationStepFactory);

            // The view model closes the dialog by assigning the view's DialogResult through this
            // callback.
            var viewModel = new InstallLicenseViewModel(
                (dialogResult => view.DialogResult = dialogResult),
                installLicenseConductor);

            view.DataContext = viewModel;
            // Blocks until closed. The result is not examined, so the method does the same
            // whatever the outcome.
            view.ShowDialog();
        }
    }
}
