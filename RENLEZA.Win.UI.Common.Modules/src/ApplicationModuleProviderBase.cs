using System;

using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;

using Evolve.Security.Users;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Base class for <see cref="IApplicationModuleProvider"/> implementations providing additional properties and methods
    /// to handle authentication and device changes.
    /// </summary>
    public abstract class ApplicationModuleProviderBase : DisposableBase, IApplicationModuleProvider
    {
        private readonly ModuleInfoCollection _modules = new ModuleInfoCollection();
        private readonly ICTEnvironment _environment;

        /// <summary>
        /// Gets the collection of module information associated with the provider.
        /// </summary>
        public ModuleInfoCollection Modules { get { return _modules; } }

        /// <summary>
        /// Gets the application context to be used by child classes.
        /// </summary>
        protected ICTEnvironment AppEnvironment { get { return _environment; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationModuleProviderBase"/> class.
        /// </summary>
        /// <param name="environment">The application context to register to for event handling.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="environment"/> is null.</exception>
        protected ApplicationModuleProviderBase(ICTEnvironment environment)
        {
            if (environment == null) { throw new ArgumentNullException("environment"); }

            _environment = environment;

            AppEnvironment.UserManager.AuthenticationStatusChanged += OnAuthenticationStatusChanged;
            AppEnvironment.BeforeActiveDeviceChange += BeforeActiveDeviceChangeInternal;
            AppEnvironment.AfterActiveDeviceChange += AfterActiveDeviceChangeInternal;

            if (AppEnvironment.ActiveDevice != null) { AppEnvironment.ActiveDevice.ConnectionStatusChange += OnActiveDeviceStatusChange; }
        }

        /// <summary>
        /// When overridden in a derived class, loads and returns a module.
        /// </summary>
        /// <param name="info">The module info for which to load the module.</param>
        /// <returns>The module.</returns>
        public abstract object LoadModule(ModuleInfo info);

        /// <summary>
        /// Called when the authentication status changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnAuthenticationStatusChanged(object sender, AuthenticationEventArgs e) { }

        /// <summary>
        /// Called when the status of the active device changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnActiveDeviceStatusChange(object sender, DeviceEventArgs e) { }

        /// <summary>
        /// Validates whether the requested module is available in the <see cref="Modules"/> property.
        /// </summary>
        /// <param name="info">The module info.</param>
        /// <exception cref="ArgumentException">The module info was invalid.</exception>
        protected void ValidateRequestedModuleInfo(ModuleInfo info)
        {
            if (_modules.Contains(info.ModuleId)) { return; }

            string moduleTitle = string.Format("{0}:{1}", info.ModuleId, info.DisplayName);
            string errorMessage =
                string.Format("Invalid application module requested: Module '{0}' is not available through this provider.", moduleTitle);

            throw new ArgumentException(errorMessage, "info");
        }

        /// <summary>
        /// Releases the managed and unmanaged resources used by this instance and all unmanaged resources of child instances.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (IsDisposing)
            {
                AppEnvironment.UserManager.AuthenticationStatusChanged -= OnAuthenticationStatusChanged;
                AppEnvironment.BeforeActiveDeviceChange -= BeforeActiveDeviceChangeInternal;
                AppEnvironment.AfterActiveDeviceChange -= AfterActiveDeviceChangeInternal;

                if (AppEnvironment.ActiveDevice != null) { AppEnvironment.ActiveDevice.ConnectionStatusChange -= OnActiveDeviceStatusChange; }
            }

            base.DisposeManagedResources();
        }

        private void BeforeActiveDeviceChangeInternal(object sender, DeviceChangeEventArgs e)
        {
            if (e.OldDevice != null) { e.OldDevice.ConnectionStatusChange -= OnActiveDeviceStatusChange; }
            BeforeActiveDeviceChange(sender, e);
        }

        private void AfterActiveDeviceChangeInternal(object sender, DeviceChangeEventArgs e)
        {
            if (e.NewDevice != null) { e.NewDevice.ConnectionStatusChange += OnActiveDeviceStatusChange; }
            AfterActiveDeviceChange(sender, e);
        }

        /// <summary>
        /// Called from the internal handling of the before active device change event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>Override this method to avoid intervening with internal algorithms.</remarks>
        protected virtual void BeforeActiveDeviceChange(object sender, DeviceChangeEventArgs e) { }

        /// <summary>
        /// Called from the internal handling of the after active device change event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>Override this method to avoid intervening with internal algorithms.</remarks>
        protected virtual void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e) { }
    }
}
