/*
 * Hands out device services from a set of lazily created candidates. Before a service is first
 * returned, its InitService receives the device manager and the service is recorded as
 * initialised. Init should run first so services receive a manager rather than null, and it
 * accepts one call only. GetDeviceService needs exactly one candidate matching by runtime type,
 * while GetDeviceServices returns every match. Dispose releases created services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Platform.Devices
{
    public abstract class DeviceServiceProviderBase : IDeviceServiceProvider, IDisposable
    {
        private readonly IEnumerable<Lazy<IDeviceService>> _deviceServices;
        /// <summary>
        /// Initialised services; lookups check this list first so repeated requests reuse an
        /// instance instead of calling InitService again.
        /// </summary>
        private readonly List<IDeviceService> _initedServices = new List<IDeviceService>();
        private IDeviceManager _deviceManager;

        protected DeviceServiceProviderBase(IEnumerable<Lazy<IDeviceService>> deviceServices)
        {
            if (deviceServices == null)
            {
                throw new ArgumentNullException("deviceServices");
            }

            _deviceServices = deviceServices;
        }

        protected IEnumerable<Lazy<IDeviceService>> DeviceServices
        {
            get { return _deviceServices; }
        }

        #region IDeviceServiceProvider Members

        public void Init(IDeviceManager deviceManager)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }
            // A second Init throws, so the manager given to services cannot change once some are
            // initialised.
            if (_deviceManager != null)
            {
                throw new InvalidOperationException("Services provider has already been initialized");
            }
            _deviceManager = deviceManager;
        }

        public bool ProvidesService<T>() where T : class, IDeviceService
        {
            return _deviceServices.Any(IsOfSpecifiedType<T>);
        }

        private static bool IsOfSpecifiedType<T>(Lazy<IDeviceService> service) where T : class
        {
            Type type = typeof(T);
            // Reading Value creates the service if needed, so even a type test instantiates the
            // candidates it inspects.
            return type.IsInstanceOfType(service.Value);
        }

        public T GetDeviceService<T>() where T : class, IDeviceService
        {
            Type type = typeof(T);
            // An initialised instance of T is returned at once, so the uniqueness check below
            // applies only to the first request.
            IDeviceService service = TryGetInitedService(type);
            if (service != null)
            {
                return (T)service;
            }

            IList<T> services = _deviceServices.Where(IsOfSpecifiedType<T>)
                .Select(lazyService => lazyService.Value)
                .Cast<T>()
                .ToList();

            // Zero or several matches throw DeviceServiceException naming the device type and T;
            // two candidates implementing T give the multiple-matches message.
            if (services.Count != 1)
            {
                string message = services.Count == 0 ?
                    CoreExceptions.NoMatchingDeviceService :
                    CoreExceptions.MultipleMatchingDeviceServices;
                message = string.Format(message, DeviceTypeName, type.AssemblyQualifiedName);
                throw new DeviceServiceException(message);
            }

            var initedService = services[0];
            InitService(initedService);

            return services[0];
        }

        public T TryGetDeviceService<T>() where T : class, IDeviceService
        {
            // Null only when no candidate matches; several matches still throw from
            // GetDeviceService.
            return ProvidesService<T>() ? GetDeviceService<T>() : null;
        }

        private IDeviceService TryGetInitedService(Type serviceType)
        {
            return _initedServices.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        private void InitService(IDeviceService service)
        {
            service.InitService(_deviceManager);
            _initedServices.Add(service);
        }
        #endregion

        /// <summary>
        /// Checks by reference, unlike the type-based lookups, so another instance of an already
        /// initialised type still gets initialised.
        /// </summary>
        protected void InitServiceIfNecessary(IDeviceService service)
        {
            if (_initedServices.Contains(service))
            {
                return;
            }

            InitService(service);
        }

        public IList<TService> GetDeviceServices<TService>() where TService : IDeviceService
        {
            var list = new List<TService>();

            foreach (TService service in _deviceServices.Select(lazyService => lazyService.Value).OfType<TService>())
            {
                // Matches by the candidate's own runtime type, returning an initialised instance
                // of that type in its place.
                var initedService = TryGetInitedService(service.GetType());
                if (initedService != null)
                {
                    list.Add((TService)initedService);
                    continue;
                }

                InitService(service);
                list.Add(service);
            }

            return list;
        }

        public abstract string DeviceTypeName { get; }

        #region IDisposable implementation

        public void Dispose()
        {
            // Only created values are disposed; reading Value on the rest would create services
            // just to dispose them.
            foreach (IDeviceService service in _deviceServices.Where(lazyService => lazyService.IsValueCreated).Select(lazyService => lazyService.Value))
            {
                service.Dispose();
            }
        }

        #endregion
    }
}
