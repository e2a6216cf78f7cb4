/*
 * Base class that lets derived classes create device managers against a device registry supplied
 * later through Init. Init must run before CreateManager, otherwise the registry field is null and
 * CreateManager throws a NullReferenceException; the lazy registry is only resolved when the first
 * manager is created, not in Init.
 */
namespace DRAVEVIO.CT.Plugins.DeviceReportingXml
{
    #region Usings

    using System;

    using global::RENLEZA.Core.Platform.Devices;
    using global::RENLEZA.Framework.Plugins.Devices;

    #endregion

    public abstract class PecManagerUser
    {
        #region Fields

        private readonly BasicDeviceManagerCreator _basicDeviceManagerCreator =
            new BasicDeviceManagerCreator();

        private Lazy<IDeviceRegistry> _lazyDeviceRegistry;

        #endregion

        #region Methods

        public virtual void Init(Lazy<IDeviceRegistry> deviceRegistry)
        {
            if (deviceRegistry == null)
            {
                throw new ArgumentNullException("deviceRegistry");
            }

            this._lazyDeviceRegistry = deviceRegistry;
        }

        protected IDeviceManager CreateManager(String identification)
        {
            return this._basicDeviceManagerCreator.CreateManager(
                identification,
                registry: this._lazyDeviceRegistry.Value);
        }

        #endregion
    }
}
