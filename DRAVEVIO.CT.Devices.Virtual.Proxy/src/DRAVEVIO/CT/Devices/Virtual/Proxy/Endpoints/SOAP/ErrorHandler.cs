using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using RENLEZA.Core.Log;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP
{
    /// <summary>
    /// Logs what an operation throws and answers it as a SOAP fault carrying the exception's message.
    /// </summary>
    internal class ErrorHandler : IErrorHandler, IContractBehavior
    {
        public bool HandleError(Exception error)
        {
            CTLog.Instance.Log("SOAP operation failed", error);
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            fault = Message.CreateMessage(version, new FaultException(new FaultReason(error.Message), new FaultCode("Server", "http://schemas.xmlsoap.org/soap/envelope/")).CreateMessageFault(), null);
        }

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            dispatchRuntime.ChannelDispatcher.ErrorHandlers.Add(this);
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint) { }
    }
}
