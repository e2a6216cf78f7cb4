/*
 * Requests device reporting data from a PEC over SOAP and delivers it through callbacks. The
 * constructor builds the error path: the static checker is wrapped by the fail-safe analyzer,
 * which absorbs and de-duplicates log output. That is wrapped by the locking analyzer, so the
 * fail-safe's unsynchronized last-message state is only touched under a lock. ErrorChecker runs
 * the completion handlers only on success. Both requests run inside ExecuteSoap. They subscribe to
 * the completed event before starting the asynchronous call, and they pass the callback as the
 * user state.
 */
#region Using
using System;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal class PecSoapDeviceReporting
    {
        private readonly PecManagerSoapProxy _soapProxy;
        private readonly ErrorChecker _errorChecker;

        public PecSoapDeviceReporting(PecManager pecManager)
        {
            _soapProxy = new PecManagerSoapProxy(pecManager);
            IExceptionAnalyzer exceptionAnalyzer = new StaticExceptionCheckerWrapper();
            exceptionAnalyzer = new FailSafeExceptionAnalyzer(exceptionAnalyzer);
            exceptionAnalyzer = new LockingExceptionAnalyzer(exceptionAnalyzer);
            _errorChecker = new ErrorChecker(exceptionAnalyzer, pecManager);
        }

        public void GetCompleteDataDeviceReporting(Action<CompleteDataWithLicensing> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            _soapProxy.ExecuteSoap(pecSoap =>
            {
                // For one controller type the installed licenses are fetched as well. These are
                // further synchronous SOAP calls made inside the completion handler, and any
                // exception they throw is not routed through the error checker.
                pecSoap.GetCompleteDataCompleted += (sender, e) =>
                    _errorChecker.CheckForErrors(e, () =>
                    {
                        var controllerType = pecSoap.GetControllerType();
                        CompleteDataWithLicensing completeDataWithLicensing;
                        if (controllerType == "PP E100/E101")
                        {
                            var installedLicenses = pecSoap.GetInstalledLicenses();
                            completeDataWithLicensing = CompleteDataWithLicensing.WithLicenses(e.Result, installedLicenses);
                        }
                        else
                        {
                            completeDataWithLicensing = CompleteDataWithLicensing.WithoutLicenses(e.Result);
                        }

                        callback(completeDataWithLicensing);
                    });

                // The subscription above must exist before this call starts, or a fast completion
                // could be missed.
                pecSoap.GetCompleteDataAsync(callback);
            });
        }

        public void GetScanDataDeviceReporting(Action<ScanData> callback)
        {
            _soapProxy.ExecuteSoap(pecSoap =>
            {
                pecSoap.GetScanDataCompleted += (sender, e) =>
                    _errorChecker.CheckForErrors(e, () =>
                    {
                        // Unlike GetCompleteDataDeviceReporting, a null callback is allowed here,
                        // and the result is simply dropped.
                        if (callback != null)
                        {
                            callback(e.Result);
                        }
                    });

                pecSoap.GetScanDataAsync(callback);
            });
        }
    }
}
