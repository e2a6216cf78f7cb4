/*
 * Hosts one contract instance as a WCF service over basic HTTP on the loopback address. Initialize
 * stores the contract and must precede StartEndpoint, which reads the contract's SOAP
 * configuration, opens two hosts on adjacent ports and writes the chosen address and port back
 * into that configuration. StopEndpoint closes both hosts; start and stop each throw when called
 * in the wrong state, so calls must alternate. Both hosts serve the same contract object as a
 * singleton.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Contracts.SOAP;
using RENLEZA.Core.Log;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP {
    [Serializable]
    internal class SoapEndpoint<TContract>: IEndpoint<TContract> where TContract : class, ISoapContract {
        /// <summary>
        /// First port tried; the streaming host gets this port and the HTTP host the next one up.
        /// </summary>
        private const int DefaultPort = 8888;
        private readonly CTLog _logger = CTLog.Instance;
        private TContract _contract;
        private bool _debugEnabled;
        private bool _isStarted;
        private ServiceHost _serviceHost;
        // Mono's ServiceHost listens on the first endpoint's port only, so the streaming port gets a host of its own.
        private ServiceHost _streamingServiceHost;

        /// <summary>
        /// Currently used service port
        /// </summary>
        public int CurrentPort { get; private set; }

        /// <summary>
        /// Must run before StartEndpoint, which reads SoapConfiguration from the stored contract.
        /// </summary>
        public void Initialize(TContract contract) {
            if(contract == null) {
                throw new ArgumentNullException("contract");
            }

            _contract = contract;
        }

        public void StartEndpoint() {
            StartService();
        }

        public void StopEndpoint() {
            StopService();
        }

        #region Properties
        public bool IsStarted {
            get { return _isStarted; }
        }
        #endregion

        private Uri CreateUri(string deviceAddress, int port) {
            return new Uri("http://" + deviceAddress + ':' + port);
        }

        private void StartService() {
            // Starting twice without a stop throws instead of opening more hosts.
            if (_isStarted) {
                throw new InvalidOperationException("endpoint already started");
            }
            var configuration = _contract.SoapConfiguration;

            OpenServiceUsingFirstFreePort(configuration);

            _isStarted = true;
        }

        /// <summary>
        /// Starts endpoint at first free port (startPort - 65535).
        /// Writes the started port into configuration.
        /// </summary>
        /// <param name="configuration"></param>
        private void OpenServiceUsingFirstFreePort(ISoapConfiguration configuration) {
            // The address is always loopback and is written into the configuration before any port
            // is tried, so it is set even when no port opens.
            _debugEnabled = configuration.IsSoapDebugEnabled;
            string deviceAddress = IPAddress.Loopback.ToString();
            int port = GetServicePort();
            configuration.DeviceAddress = deviceAddress;

            // Trace: with both ports free, streaming opens on 8888, HTTP on 8889 and SoapPort
            // becomes 8889; if either is taken, both hosts are aborted and the pair 8889/8890 is
            // tried next, and so on.
            while (port < 65535) { 
                try {
                    _serviceHost = CreateServiceHost(_contract, _debugEnabled);
                    _streamingServiceHost = CreateServiceHost(_contract, _debugEnabled);

                    Uri httpUri = CreateUri(deviceAddress, port + 1);
                    Uri streamingUri = CreateUri(deviceAddress, port);
                    CreateEndpoints(_serviceHost, httpUri);
                    CreateEndpoints(_streamingServiceHost, streamingUri);
                    _serviceHost.Open();
                    _streamingServiceHost.Open();

                    // The configuration and CurrentPort report the HTTP host's port, not the
                    // streaming one.
                    configuration.SoapPort = port + 1;
                    CurrentPort = configuration.SoapPort;

                    return;
                }
                catch (Exception ex) {
                    // Aborting both hosts releases whatever they had opened before the next pair
                    // is built.
                    _serviceHost.Abort();
                    _streamingServiceHost.Abort();
                    _logger.Log(string.Format("Can't open a WCF service using a port number {0}", port), ex);
                    port += 1;
                }
            }

            // Reached once port reaches 65535 with every tried pair failing.
            throw new InvalidOperationException("Can't find a free port for the WCF service");
        }

        /// <summary>
        /// Gets service port.
        /// </summary>
        /// <returns></returns>
        private int GetServicePort() {
            int port = DefaultPort;

            return port;
        }

        private void CreateEndpoints(ServiceHost serviceHost, params Uri[] endpoints) {
            // One binding and one endpoint behavior instance are shared by all endpoints added in
            // this call.
            var contractBinding = new BasicHttpBinding();
            var endpointBehavior = new EndpointBehavior();

            foreach (Uri endpoint in endpoints) {
                ServiceEndpoint endpointCreated = serviceHost.AddServiceEndpoint(typeof(TContract), contractBinding, endpoint);

                // The Find checks keep contract behaviors from being added twice when several
                // endpoints on one host share the same contract description.
                if (endpointCreated.Contract.Behaviors.Find<DispatchByBodyElementBehaviorAttribute>() == null) {
                    endpointCreated.Contract.Behaviors.Add(new DispatchByBodyElementBehaviorAttribute());
                }

                if (endpointCreated.Contract.Behaviors.Find<ErrorHandler>() == null) {
                    endpointCreated.Contract.Behaviors.Add(new ErrorHandler());
                }

                endpointCreated.Behaviors.Add(endpointBehavior);
            }
        }

        /// <summary>
        /// Throws when not started; both hosts are closed and dropped so a later StartEndpoint
        /// builds new ones.
        /// </summary>
        private void StopService() {
            if (!_isStarted) {
                throw new InvalidOperationException("endpoint haven't been started yet");
            }

            _serviceHost.Close();
            _serviceHost = null;
            _streamingServiceHost.Close();
            _streamingServiceHost = null;
            _isStarted = false;
            _logger.Log("SOAP endpoint stopped");
        }

        private ServiceHost CreateServiceHost(TContract contract, bool enableDebug) {
            var serviceHost = new ServiceHost(contract);

            var serviceBehavior = serviceHost.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            
            // A ServiceHost built around an existing object requires InstanceContextMode.Single;
            // ConcurrencyMode.Single serves one call at a time, and disabling the synchronization
            // context keeps calls off the opening thread's context.
            serviceBehavior.InstanceContextMode = InstanceContextMode.Single;
            serviceBehavior.ConcurrencyMode = ConcurrencyMode.Single;
            serviceBehavior.UseSynchronizationContext = false;

            if (enableDebug) {
                EnableDebug(serviceHost);
            }
            else {
                DisableDebug(serviceHost);
            }

            return serviceHost;
        }

        /// <summary>
        /// Sets or adds the debug behavior explicitly so exception details are left out of faults,
        /// whatever the host description held before.
        /// </summary>
        private void DisableDebug(ServiceHost serviceHost) {
            var debugBehavior = serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debugBehavior == null) {
                serviceHost.Description.Behaviors.Add(new ServiceDebugBehavior {IncludeExceptionDetailInFaults = false});
            }
            else {
                debugBehavior.IncludeExceptionDetailInFaults = false;
            }
        }

        /// <summary>
        /// Mirror of DisableDebug that turns exception details in faults on, chosen from
        /// IsSoapDebugEnabled.
        /// </summary>
        private void EnableDebug(ServiceHost serviceHost) {
            ServiceDebugBehavior debugBehavior = serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debugBehavior == null) {
                serviceHost.Description.Behaviors.Add(new ServiceDebugBehavior {IncludeExceptionDetailInFaults = true});
            }
            else {
                debugBehavior.IncludeExceptionDetailInFaults = true;
            }
        }
    }
}
