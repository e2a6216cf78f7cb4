using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
  internal class PecSoapInfoBuffer : PecSoapBase
  {
    /// <summary>
    /// Main constructor of the pec Soap InfoBuffer services.
    /// </summary>
    /// <param name="pecManager"></param>
    public PecSoapInfoBuffer(PecManager pecManager) : base(pecManager)
    { 
    }

    /// <summary>
    /// Starts the asynchronous call to the device.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void ReadInfoBuffer(ReadInfoBufferAnswerCallbackHandler callbackHandler)
    {
      ExecuteSoap( (pecSoap) => 
      {
        pecSoap.ReadInfoBufferCompleted += (sender, e) =>
        {
          CheckForErrors(e, () =>
          {
            if (e.Result == null)
            {
              OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
              return;
            }

            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
            if (callbackHandler != null)
            {
              callbackHandler.Invoke(e.Result);
            }
          });
        };

        // Start the async call
        pecSoap.ReadInfoBufferAsync(callbackHandler);
      });
    }

    public void ClearInfoBuffer(ClearInfoBufferAnswerCallbackHandler callbackHandler)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.ClearInfoBufferCompleted += (sender, e) => 
        {
          CheckForErrors(e, () => 
          {
            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
            if (callbackHandler != null)
            {
              callbackHandler();
            }
          });
        };
        pecSoap.ClearInfoBufferAsync(callbackHandler);
      });
    }
  }
}
