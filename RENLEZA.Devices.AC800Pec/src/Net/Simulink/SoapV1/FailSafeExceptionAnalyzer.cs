/*
 * Wraps another exception analyzer and absorbs anything it throws. The inner analyzer may rethrow
 * the communication error it is given. Instead of letting that escape, this class logs a warning
 * naming the device and SOAP URL. It logs only when the original error's message differs from the
 * last one of the same kind. WebExceptions and all other exceptions keep separate last-message
 * fields, so each kind is de-duplicated on its own. The two virtual hooks let subclasses react to
 * success or failure of the inner analysis.
 */
#region Using
using System;
using System.Diagnostics;
using System.Net;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal class FailSafeExceptionAnalyzer : IExceptionAnalyzer
    {
        private readonly IExceptionAnalyzer _exceptionAnalyzer;
        private string _lastErrorMessage = string.Empty;
        private string _lastWebErrorMessage = string.Empty;

        public FailSafeExceptionAnalyzer(IExceptionAnalyzer exceptionAnalyzer)
        {
            if (exceptionAnalyzer == null)
            {
                throw new ArgumentNullException("exceptionAnalyzer");
            }
            _exceptionAnalyzer = exceptionAnalyzer;
        }

        public void AnalyzeError(Exception error, PecManager pecManager)
        {
            try
            {
                _exceptionAnalyzer.AnalyzeError(error, pecManager);
                WithoutInternalException();
            }
            catch (WebException)
            {
                // The comparison uses the original error's message, not the caught exception's.
                // For example, three identical timeouts in a row log once, and a new message logs
                // again.
                if (_lastWebErrorMessage != error.Message)
                {
                    var message = string.Format(Strings.SOAPCommunictaionError, pecManager.DeviceName, pecManager.SoapUrl);
                    message += " " + error.Message;
                    CTLog.Instance.Log(message, TraceEventType.Warning);
                }

                // The field is updated on every failure, so a repeated message stays suppressed
                // until a different one arrives.
                _lastWebErrorMessage = error.Message;
                AfterInternalException();
            }
            catch (Exception)
            {
                if (_lastErrorMessage != error.Message)
                {
                    var message = string.Format(Strings.SOAPCommunictaionError, pecManager.DeviceName, pecManager.SoapUrl);
                    // Unlike the web branch, the exception object itself goes to the log, so its
                    // details are kept.
                    CTLog.Instance.Log(message, error, TraceEventType.Warning);
                }
                _lastErrorMessage = error.Message;
                AfterInternalException();
            }
        }

        protected virtual void WithoutInternalException()
        {
        }

        protected virtual void AfterInternalException()
        {
        }
    }
}
