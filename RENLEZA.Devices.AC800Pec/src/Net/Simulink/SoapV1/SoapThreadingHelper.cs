using System;
using System.Globalization;
using System.Threading;
using RENLEZA.Core.Log;
using System.Diagnostics.CodeAnalysis;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1 {
    internal static class SoapThreadingHelper {

        public static void RunThread(Action threadAction) {
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
            CultureInfo uiCultureInfo = Thread.CurrentThread.CurrentUICulture;
            ThreadPool.QueueUserWorkItem(state=>{
                CultureInfo tmpCultureInfo = Thread.CurrentThread.CurrentCulture;
                CultureInfo tmpUiCultureInfo = Thread.CurrentThread.CurrentUICulture;
                try {
                    //Copy original culture settings to the new thread
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    Thread.CurrentThread.CurrentUICulture = uiCultureInfo;
                    //Start the thread action
                    threadAction();
                }
                finally {
                    //Restore original culture info
                    Thread.CurrentThread.CurrentCulture = tmpCultureInfo;
                    Thread.CurrentThread.CurrentUICulture = tmpUiCultureInfo;
                }
            });
        }

        /// <summary>
        /// Run a delegate in a new thread and catch web services exceptions.
        /// </summary>
        /// <param name="threadAction">Action that should be executed in new thread.</param>
        /// <param name="analyzeError">Analyze web service error action.</param>
        /// <param name="webServiceExceptionAction">To be executed when there was a web services exception when trying
        /// to read the data. </param>
        public static void RunThreadWithErrorChecking(Action threadAction, Action<Exception> analyzeError,
            Action webServiceExceptionAction = null) {
            webServiceExceptionAction = webServiceExceptionAction ?? (() => { });
            RunThread(delegate() {
                try {
                    threadAction();
                }
                catch (InvalidOperationException error) {
                    CTLog.Instance.Log(error);
                }
                catch(Exception error) {
                    analyzeError(error);
                    webServiceExceptionAction();
                }
            });
        }

        /// <summary>
        /// Runs the specific action if the callback is set and logs any exception it throws.
        /// </summary>
        /// <typeparam name="T">The type of callback.</typeparam>
        /// <param name="callback">The callback.</param>
        /// <param name="specificAction">The specific action.</param>
        public static void RunSafeModeThread<T>(T callback, Action specificAction) where T : class {
            try {
                if (callback == null) {
                    return;
                }
                specificAction();
            }
            catch (Exception innerException) {
                CTLog.Instance.Log(innerException);
            }
        }
    }
}
