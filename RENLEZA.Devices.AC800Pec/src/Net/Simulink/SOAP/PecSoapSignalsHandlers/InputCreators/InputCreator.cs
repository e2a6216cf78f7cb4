/*
 * Maps a request array to an input array, one input per request, in the same order, using the
 * subclass's CreateInput for each element.
 */
#region Using
using System.Linq;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators
{
    internal abstract class InputCreator<TRequest, TInput>
    {
        protected abstract TInput CreateInput(TRequest request);

        public TInput[] CreateInputs(TRequest[] requests)
        {
            return requests.Select(CreateInput).ToArray();
        }
    }
}
