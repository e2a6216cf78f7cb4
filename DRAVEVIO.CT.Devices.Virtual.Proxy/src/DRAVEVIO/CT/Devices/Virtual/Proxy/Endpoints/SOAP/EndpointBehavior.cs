using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    /// <summary>
    /// Lets every message reach the endpoint whatever its SOAP action: the controller's operations all have an empty action.
    /// </summary>
    internal class EndpointBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.ContractFilter = new ContractFilter();
        }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
