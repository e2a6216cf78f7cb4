/*
 * Holds, read-only, the raw PEC timestamp (a double, not yet resolved to a DateTime) and the
 * output array of one asynchronous SOAP call. The array reference is stored as given, so the
 * caller and this object share the same array.
 */
#region Using
using System;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.Async
{
    internal class AsyncRequestResult<T>
    {
        private readonly double _timestamp;
        private readonly T[] _outputs;

        public double Timestamp
        {
            get { return _timestamp; }
        }

        public T[] Outputs
        {
            get { return _outputs; }
        }

        public AsyncRequestResult(double timestamp, T[] outputs)
        {
            _timestamp = timestamp;
            _outputs = outputs;
        }
    }
}
