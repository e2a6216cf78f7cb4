/*
 * Presents the environment's own device list and active device as one unit handler that has no
 * physical channels. Once CTEnvironment is assigned, the handler subscribes to
 * AfterActiveDeviceChange and re-raises each change as ActiveItemChanged. ActiveUnitItem and
 * GetDevices both read through that environment, so they, and disposal, need it set first.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Units;

namespace RENLEZA.Plugins.Units.VirtualHandler
{
    public class VirtualUnit : DisposableBase, IUnitHandler
    {
        ICTEnvironment environment;

        private string unitName = "VIRTUAL UNIT";

        public string UnitName
        {
            get
            {
                return unitName;
            }
            set
            {
                unitName = value;
                // Setting the name raises UnitNameChanged even when the new value equals the old
                // one.
                if (UnitNameChanged != null)
                    UnitNameChanged(this, EventArgs.Empty);
            }
        }

        public int MaxItems { get { return 1000; } }

        public IDeviceManager ActiveUnitItem
        {
            get
            {
                return environment.ActiveDevice;
            }
        }

        public bool ActiveUnitItemIsReducedControl { get { return false; } }

        /// <summary>
        /// No channel managers exist here, so all three channels report null.
        /// </summary>
        public IDeviceManager ManagerCh1 { get { return null; } }
        public IDeviceManager ManagerCh2 { get { return null; } }
        public IDeviceManager ManagerCh3 { get { return null; } }

		/// <summary>
		/// Observable.Never never emits and never completes, so subscribers to these channels
		/// receive nothing.
		/// </summary>
		public IObservable<IDeviceManager> Channel1Changed { get { return Observable.Never<IDeviceManager>(); } }
		public IObservable<IDeviceManager> Channel2Changed { get { return Observable.Never<IDeviceManager>(); } }
		public IObservable<IDeviceManager> Channel3Changed { get { return Observable.Never<IDeviceManager>(); } }

        public event EventHandler<UnitItemEventArgs> ActiveItemChanged;

        public event EventHandler UnitNameChanged;

        public ICTEnvironment CTEnvironment
        {
            get { return environment; }
            set
            {
                // Unhooking the old environment first keeps a reassignment from leaving two
                // subscriptions that would raise ActiveItemChanged twice.
                if (environment != null)
                    environment.AfterActiveDeviceChange -= OnActiveDeviceChanged;
                environment = value;
                // A null value fails here on subscription, so the property must always receive a
                // real environment.
                environment.AfterActiveDeviceChange += OnActiveDeviceChanged;
            }
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // Removes the handler added in the CTEnvironment setter, so the environment stops
            // calling into a disposed unit.
            environment.AfterActiveDeviceChange -= OnActiveDeviceChanged;
        }

        void OnActiveDeviceChanged(object sender, DeviceChangeEventArgs e)
        {
            // With no subscribers the event arguments are never built.
            if (ActiveItemChanged != null)
            {
                UnitItemEventArgs args = new UnitItemEventArgs(e.NewDevice, e.OldDevice);
                ActiveItemChanged(this, args);
            }
        }

        public DeviceManagerCollection GetDevices()
        {
            // Wraps the environment registry's current list, so the result mirrors every
            // registered device.
            IList<IDeviceManager> devices = environment.DeviceRegistry.GetRegisteredDevices();
            return new DeviceManagerCollection(devices);
        }

        public bool IsReducedControlDevice(IDeviceManager manager)
        {
            return false;
        }
    }
}
