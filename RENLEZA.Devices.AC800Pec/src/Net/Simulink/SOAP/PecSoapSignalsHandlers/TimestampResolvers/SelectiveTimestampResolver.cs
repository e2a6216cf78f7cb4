/*
 * Chooses the timestamp source for data points from the PEC manager's configuration. The
 * configuration is read on every call, so a change to DpTimeStampSource applies to the next value.
 * When the source is PC, the PEC value is ignored. Otherwise PecTimestampResolver does the
 * conversion.
 */
#region Using
using System;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers
{
    internal class SelectiveTimestampResolver : ITimestampResolver
    {
        private readonly PecManager _manager;
        private readonly ITimestampResolver _pecTimestampResolver = new PecTimestampResolver();

        public SelectiveTimestampResolver(PecManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            _manager = manager;
        }

        public DateTime Resolve(double timestampFromPec)
        {
            if (_manager.GetConfiguration().DpTimeStampSource == DPTimeStampSource.PC)
            {
                return DateTime.Now;
            }
            return _pecTimestampResolver.Resolve(timestampFromPec);
        }
    }
}
