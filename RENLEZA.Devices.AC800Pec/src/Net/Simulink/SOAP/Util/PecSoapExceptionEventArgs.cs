using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
  public class PecSoapExceptionEventArgs : EventArgs
  {
    public ErrorCode ErrorCode => errorCode;
    private ErrorCode errorCode;

    public SubErrorCode SubErrorCode => subErrorCode;
    private SubErrorCode subErrorCode;

    public string Message => message;
    private string message = string.Empty;

    /// <summary>
    /// Constructor for the PecSoapException event arguments.
    /// </summary>
    /// <param name="message">the exception message.</param>
    /// <param name="errorCode">the error code.</param>
    /// <param name="subErrorCode">the sub error code.</param>
    public PecSoapExceptionEventArgs(string message, 
      ErrorCode errorCode,
      SubErrorCode subErrorCode)
    {
      this.errorCode = errorCode;
      this.subErrorCode = subErrorCode;
      this.message = message;
    }
  }
}
