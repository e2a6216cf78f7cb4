/*
 * Abstract base for SOAP-backed controller proxies: derived classes run web calls through
 * ExecuteSoap, which is handed to a PecManagerSoapProxy built from the manager, and run background
 * work through RunThreadWithErrorChecking. Every exception goes through an analyzer chain in which
 * the supplied analyzer is wrapped first by the nested connection-aware fail-safe decorator and
 * then by a locking decorator that shares _lockObject with the event-raising method. The nested
 * decorator reads and writes _comStatus and calls OnPecSoapConnectionStateChanged, which raises
 * PecSoapConnectionEvent and stores the new status. The last stored status therefore decides which
 * failure kind the next error reports.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Web;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Base class for PEC Soap implementations behind proxy interfaces.
    /// Provides increased security by checking for exceptions after called methods.
    /// Provides threading where needed.
    /// Handles state changes of pec connection states.
    /// </summary>
    public abstract class PecSoapBase
    {
        /// <summary>
        /// Event that informs listeners about pec connection state changes.
        /// </summary>
        public event EventHandler<SoapEventArgs> PecSoapConnectionEvent;

        /// <summary>
        /// Lock object used for thread safety
        /// </summary>
        private readonly object _lockObject = new object();
        
        /// <summary>
        /// Last reported connection status, written under _lockObject by
        /// OnPecSoapConnectionStateChanged and directly by the nested analyzer, which also reads it
        /// to choose between IoFailure and CommunicationFailure.
        /// </summary>
        private DeviceStatusCode _comStatus;

        /// <summary>
        /// Analyzer for exceptions thrown by WebService
        /// </summary>
        private readonly IExceptionAnalyzer _exceptionAnalyzer;

        /// <summary>
        /// Also supplies SoapUrl, whose text is put into every SoapEventArgs.
        /// </summary>
        protected readonly PecManager PecManager;
        /// <summary>
        /// Created once in the constructor and shared by derived classes.
        /// </summary>
        protected readonly SOAPInterfaceV1 AsyncKeepAliveSoapInstance;

        private readonly PecManagerSoapProxy _pecManagerSoapProxy;
        private readonly ErrorChecker _errorChecker;

        /// <summary>
        /// Consructor
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="exceptionAnalyzer"></param>
        private PecSoapBase(PecManager manager, IExceptionAnalyzer exceptionAnalyzer)
        {
            PecManager = manager;

            // Must be assigned before CreateKeepAliveSoapInterface runs on the next line, because
            // that method calls through this field.
            _pecManagerSoapProxy = new PecManagerSoapProxy(manager);

            AsyncKeepAliveSoapInstance = CreateKeepAliveSoapInterface();

            //Initializes exceptionAnalyzer. It is decorated with ConnectionAwareFailSafeExceptionAnalyzer to provide state changes of
            //pec connection and decorated with LockingExceptionAnalyzer which locks _lockObject (same as in this class.
            //Therefore thead safety is provided.
            _exceptionAnalyzer = new LockingExceptionAnalyzer(
                new ConnectionAwareFailSafeExceptionAnalyzer(this, exceptionAnalyzer), _lockObject);

            // The error checker gets the decorated analyzer, so errors found in completed async
            // calls also update the connection state and are serialised on _lockObject.
            _errorChecker = new ErrorChecker(_exceptionAnalyzer, manager);
        }

        /// <summary>
        /// Constructor with standard exceptionChecker.
        /// </summary>
        /// <param name="manager"></param>
        protected PecSoapBase(PecManager manager)
            : this(manager, new StaticExceptionCheckerWrapper())
        {
        }

        /// <summary>
        /// Constructor with exceptionchecker to perform faked results.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="exceptionChecker"></param>
        protected PecSoapBase(PecManager manager, PecSoapExceptionCheckNonStatic exceptionChecker)
            : this(manager, (IExceptionAnalyzer)exceptionChecker)
        {
        }

        /// <summary>
        /// Creates a soapInterface with RunWorkerCompleted event.
        /// </summary>
        /// <returns>SoapInterface object with RunWorkerCompleted event</returns>
        protected SOAPInterfaceV1 CreateKeepAliveSoapInterface()
        {
            return _pecManagerSoapProxy.CreateKeepAliveSoapInterface();
        }

        /// <summary>
        /// Analyzes extra Exceptions.
        /// DOES NOT THROW!
        /// </summary>
        /// <param name="error"></param>
        protected void AnalyzeError(Exception error)
        {
            // Goes through the locking decorator, so analysis never overlaps with event raising in
            // OnPecSoapConnectionStateChanged.
            _exceptionAnalyzer.AnalyzeError(error, PecManager);
        }

        /// <summary>
        /// Cares about event firing and state changes. Called by decorator ConnectionAwareFailSafeExceptionAnalyzer.
        /// </summary>
        /// <param name="code"></param>
        protected void OnPecSoapConnectionStateChanged(DeviceStatusCode code)
        {
            lock (_lockObject)
            {
                // Copying the delegate to a local keeps a listener that unsubscribes between the
                // null check and the invoke from causing a null call.
                var evt = PecSoapConnectionEvent;
                if (evt != null)
                    evt.Invoke(this,
                        new SoapEventArgs(code,
                            GetConnectionStatus(code), PecManager.SoapUrl.ToString()));

                // Stored only after listeners return, so handlers still see the previous status in
                // _comStatus.
                _comStatus = code;
            }
        }

        /// <summary>
        /// Maps Ok to Establshed, the three failure codes to NotConnected, and every other code to
        /// Unknown.
        /// </summary>
        private static ConnectionStatus GetConnectionStatus(DeviceStatusCode statusCode)
        {
            var dataQuality = ConnectionStatus.Undefined;

            switch (statusCode)
            {
                case DeviceStatusCode.Ok:
                    dataQuality = ConnectionStatus.Connected;
                    break;
                case DeviceStatusCode.IoFailure:
                case DeviceStatusCode.CommunicationFailure:
                case DeviceStatusCode.ConfigurationError:
                    dataQuality = ConnectionStatus.Disconnected;
                    break;
            }

            return dataQuality;
        }

        /// <summary>
        /// Checks for errors in request. Determines if an exception was thrown on service side.
        /// </summary>
        /// <param name="e"></param>
        protected void CheckForErrors(AsyncCompletedEventArgs e, Action handler)
        {
            _errorChecker.CheckForErrors(e, handler);
        }

        /// <summary>
        /// Runs the given action method within a thread.
        /// Exceptions are gathered and redirected to the exceptionAnalyzer.
        /// </summary>
        /// <param name="threadAction"></param>
        protected void RunThreadWithErrorChecking(Action threadAction, Action webServiceExceptionAction = null)
        {
            // Replacing null with an empty action lets both catch blocks invoke it without checks.
            webServiceExceptionAction = webServiceExceptionAction ?? (() => { });

            // The try/catch runs inside the delegate handed to RunThread, so exceptions are
            // handled on the worker and never reach the caller.
            SoapThreadingHelper.RunThread(() =>
            {
                try
                {
                    threadAction.Invoke();
                }
                catch (WebException webEx)
                {
                    AnalyzeError(webEx);
                    webServiceExceptionAction.Invoke();
                }
                catch (InvalidOperationException invalidOperationEx)
                {
                    // Only logged: the analyzer and the fallback action are skipped, so the
                    // connection state is left unchanged. WebException derives from
                    // InvalidOperationException, so its clause has to stay above this one.
                    CTLog.Instance.Log(invalidOperationEx);
                }
                catch (Exception ex)
                {
                    AnalyzeError(ex);
                    webServiceExceptionAction.Invoke();
                }
            });
        }

        /// <summary>
        /// While not null subsequent action is run.
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="specificAction"></param>
        protected static void ReturnOnNullCallback(object callback, Action specificAction)
        {
            // A null callback makes this a no-op; specificAction never runs.
            if (callback == null)
                return;

            specificAction.Invoke();
        }

        /// <summary>
        /// The given action is performed on SoapObject.
        /// Afterwards always the SavedUrl will be reverted.
        /// SoapObject will be closed too.
        /// </summary>
        /// <param name="specificAction"></param>
        /// <returns></returns>
        protected void ExecuteSoap(Action<SOAPInterfaceV1> specificAction)
        {
            // Runs the action through the proxy created in the constructor.
            _pecManagerSoapProxy.ExecuteSoap(specificAction);
        }

        /// <summary>
        /// The given func is performed on SoapObject.
        /// Afterwards always the SavedUrl will be reverted.
        /// SoapObject will be closed too.
        /// </summary>
        /// <param name="specificAction"></param>
        /// <returns></returns>
        protected T ExecuteSoap<T>(Func<SOAPInterfaceV1, T> specificAction)
        {
            // Like the void overload, but returns the func's result.
            return _pecManagerSoapProxy.ExecuteSoap(specificAction);
        }

        /// <summary>
        /// Decorator over FailSafeExceptionAnalyzer that turns analysis outcomes into
        /// connection-state changes on the owning PecSoapBase through the two overridden hooks.
        /// </summary>
        private class ConnectionAwareFailSafeExceptionAnalyzer : FailSafeExceptionAnalyzer
        {
            private readonly PecSoapBase _soapBase;

            public ConnectionAwareFailSafeExceptionAnalyzer(PecSoapBase soapBase, IExceptionAnalyzer exceptionAnalyzer)
                : base(exceptionAnalyzer)
            {
                // The hooks dereference _soapBase, so a null is rejected here at construction.
                if (soapBase == null)
                    throw new ArgumentNullException("soapBase");

                _soapBase = soapBase;
            }

            protected override void WithoutInternalException()
            {
                // Records ConfigurationError without raising PecSoapConnectionEvent; the next
                // AfterInternalException then reports CommunicationFailure, because the status is
                // no longer Ok.
                _soapBase._comStatus = DeviceStatusCode.ConfigurationError;
            }

            protected override void AfterInternalException()
            {
                // For example, a status of Ok gives IoFailure, which is stored; a second failure
                // then sees IoFailure, not Ok, and gives CommunicationFailure. Both codes map to
                // NotConnected.
                _soapBase.OnPecSoapConnectionStateChanged(_soapBase._comStatus == DeviceStatusCode.Ok
                    ? DeviceStatusCode.IoFailure
                    : DeviceStatusCode.CommunicationFailure);
            }
        }
    }
}
