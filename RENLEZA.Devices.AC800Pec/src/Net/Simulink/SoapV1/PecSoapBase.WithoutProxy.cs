using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
  public abstract partial class PecSoapBase
  {
    /// <summary>
    /// The pecManager instance that will handle all the basics. 
    /// </summary>
    protected PecManager PecManager { get; set; }

    /// <summary>
    /// Constructor for the base pec soap that all the pecSoapHandlers inherit from.
    /// </summary>
    /// <param name="pecManager"></param>
    public PecSoapBase(PecManager pecManager)
    {
      this.PecManager = pecManager;
    }

    protected T ExecuteSoap<T>(Func<SOAPInterfaceV1, T> specificMethod)
    {
      using (SOAPInterfaceV1 pecSoap = this.PecManager.CreateSoapInterface())
      {
        return specificMethod(pecSoap);
      }
    }

    protected void ExecuteSoap(Action<SOAPInterfaceV1> specificAction)
    {
      using (SOAPInterfaceV1 pecSoap = this.PecManager.CreateSoapInterface())
      {
        specificAction(pecSoap);
      }
    }

    /// <summary>
    /// Creates a SOAPInterface with a SOAPURL that uses Keep-Alive. This will not use the main pecSoap.
    /// This will only use Keep-Alive connections and use the SOAP URL defined in the pecManager.
    /// </summary>
    /// <returns>the created SOAPInterface created to handle a SOAPAction</returns>
    protected SOAPInterfaceV1 CreateKeepAliveSoapInterface()
    {
      return SoapInterfaceCreator.CreateKeepAliveSoapInterface(this.PecManager.SoapUrl);
    }
  }
}
