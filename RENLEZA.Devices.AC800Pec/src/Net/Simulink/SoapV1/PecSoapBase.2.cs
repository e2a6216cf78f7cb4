using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
  // Joined with PecSoapBase.cs: the manager, the constructor, ExecuteSoap and CreateKeepAliveSoapInterface
  // this part declared are built once there.
  public abstract partial class PecSoapBase
  {
  }
}
