/*
 * Processes a batch of requests, contravariant in the request type.
 */
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers
{
    internal interface IRequestProcessor<in TRequest>
    {
        bool Process(TRequest[] requests);
    }
}
