using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    /// <summary>
    /// Picks the operation by the name of the body's first element, as the actions are all empty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    internal class DispatchByBodyElementBehaviorAttribute : Attribute, IContractBehavior
    {
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            var selector = new DispatchByBodySelector(dispatchRuntime.UnhandledDispatchOperation.Name);
            dispatchRuntime.OperationSelector = selector;
            dispatchRuntime.MessageInspectors.Add(selector);
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint) { }
    }
}
