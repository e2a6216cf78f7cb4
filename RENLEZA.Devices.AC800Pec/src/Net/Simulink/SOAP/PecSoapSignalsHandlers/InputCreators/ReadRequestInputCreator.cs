/*
 * Turns a read request into the uint signal id the short read call expects, by converting the
 * descriptor's qualified name with Convert.ToUInt32.
 */
#region Using
using System;
using RENLEZA.Core.Devices.DataAccess;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.InputCreators
{
    internal class ReadRequestInputCreator : InputCreator<DPReadRequest, uint>
    {
        protected override uint CreateInput(DPReadRequest request)
        {
            // The qualified name must hold a value Convert.ToUInt32 accepts, or the conversion
            // throws and the whole batch fails.
            return Convert.ToUInt32(request.Descriptor.QualifiedName);
        }
    }
}
