/*
 * Gates an asynchronous SOAP completion handler. A failed call is passed to the exception analyzer
 * with the PEC manager, a cancelled call is silently dropped, and only a successful call runs the
 * handler. This is the only way e.Result should be reached, since it throws on error or
 * cancellation.
 */
#region Using
using System;
using System.ComponentModel;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal class ErrorChecker
    {
        private readonly IExceptionAnalyzer _exceptionAnalyzer;
        private readonly PecManager _pecManager;

        public ErrorChecker(IExceptionAnalyzer exceptionAnalyzer, PecManager pecManager)
        {
            if (exceptionAnalyzer == null)
            {
                throw new ArgumentNullException("exceptionAnalyzer");
            }
            if (pecManager == null)
            {
                throw new ArgumentNullException("pecManager");
            }

            _exceptionAnalyzer = exceptionAnalyzer;
            _pecManager = pecManager;
        }

        public void CheckForErrors(AsyncCompletedEventArgs e, Action handler)
        {
            // Error is checked before Cancelled, so a call that is both failed and cancelled goes
            // to the analyzer.
            if (e.Error != null)
            {
                _exceptionAnalyzer.AnalyzeError(e.Error, _pecManager);
                return;
            }
            if (e.Cancelled)
            {
                return;
            }
            handler();
        }
    }
}
