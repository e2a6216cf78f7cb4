/*
 * Base class for the versioned SOAP clients. It builds one generated SOAP proxy of type T that
 * points at the controller. Derived classes implement each operation by calling that proxy inside
 * WrapException. WrapException turns every failure into TargetNotAvailableException (on connect
 * failure or timeout) or TargetInternalException, so callers handle only library exceptions.
 * Operations that a protocol version lacks keep the virtual defaults here, which raise
 * TargetServiceNotAvailableException with the call's name. The proxy and the target address are
 * set once in the constructor and shared by all calls on an instance.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.TargetAccessException;
using LansaLin.Util.Common.CommonSettings;

namespace LansaLin.DA.PecSoap
{
    public abstract class AbstractPecSoapClient<T> : IPecSoapClient where T : SoapHttpClientProtocol, new()
    {
        /// <summary>
        /// The generated proxy for this controller, created in the constructor and used by every
        /// subclass call; its Url, Proxy and Timeout are set there.
        /// </summary>
        protected readonly T SoapClient;
        /// <summary>
        /// Read only when building the message of TargetNotAvailableException.
        /// </summary>
        readonly string _targetIpAddress;

        public abstract string GetControllerType();
        public abstract void Reboot();
        public abstract IpConfig GetIpConfig();
        public abstract void CreateDirectory(string dir);
        public abstract DiscResourceInfo GetDiscInfo();
        public abstract void StopApplication();

        protected AbstractPecSoapClient(string ip)
        {
            _targetIpAddress = ip;
            // This clears the process-wide default proxy, so it affects every WebRequest in the
            // application, not just this client; the proxy instance below also gets Proxy = null.
            WebRequest.DefaultWebProxy = null;
            string ipWithPath = string.Format("http://{0}:{1}", ip, SettingsManager.SoapPort);
            // Timeout is the SoapHttpClientProtocol timeout in milliseconds and is taken from
            // settings for every call of this client.
            SoapClient = new T
                             {
                                 Url = ipWithPath, 
                                 Proxy = null, 
                                 Timeout = SettingsManager.SoapTimeout
                             };
        }

        /// <summary>
        /// Defaults for operations that only some protocol versions offer: each one raises
        /// TargetServiceNotAvailableException unless a subclass overrides it, as PecSoapClientV2
        /// does.
        /// </summary>
        public virtual void UpdateAndRebootIo(int linkMask) { ThrowNotImplemented("UpdateAndRebootIo"); }
        public virtual PecDeviceLinkStatusEntry[] CheckUpdateStatus() { return ThrowNotImplemented<PecDeviceLinkStatusEntry[]>("CheckUpdateStatus"); }
        public virtual PecDeviceType GetDeviceType() { return ThrowNotImplemented<PecDeviceType>("GetDeviceType"); }
        public virtual PecDeviceType GetDeviceTypeOfIo(int iLinkNumber) { return ThrowNotImplemented<PecDeviceType>("GetDeviceTypeOfIo"); }
        /// <summary>
        /// Unlike the neighbouring defaults, this one returns without doing anything, so on a
        /// client that does not override it, such as PecSoapClientV1, the call succeeds silently.
        /// </summary>
        public virtual void ProgramFpga(string fileName) { }
        public virtual System.Collections.Generic.IEnumerable<string> GetDongles() { return ThrowNotImplemented<System.Collections.Generic.IEnumerable<string>>("GetDongles"); }
        public virtual System.Collections.Generic.IEnumerable<LicenseInfo> GetInstalledLicenses() { return ThrowNotImplemented<System.Collections.Generic.IEnumerable<LicenseInfo>>("GetInstalledLicenses"); }
        public virtual void RemoveFloatingLicenseServer(string serverAddress) { ThrowNotImplemented("RemoveFloatingLicenseServer"); }
        public virtual void AddFloatingLicenseServer(string serverAddress) { ThrowNotImplemented("AddFloatingLicenseServer"); }
        public virtual System.Collections.Generic.IEnumerable<string> GetFloatingLicenseServers() { return ThrowNotImplemented<System.Collections.Generic.IEnumerable<string>>("GetFloatingLicenseServers"); }

        /// <summary>
        /// The void form reuses the generic helper with a dummy type argument.
        /// </summary>
        static void ThrowNotImplemented(string methodName)
        {
            ThrowNotImplemented<bool>(methodName);
        }

        /// <summary>
        /// This never returns; the generic return type only lets value-returning defaults call it
        /// in a return statement.
        /// </summary>
        static T0 ThrowNotImplemented<T0>(string methodName)
        {
            throw new TargetServiceNotAvailableException(string.Format("{0} SOAP service not implemented in this SOAP interface version.", methodName));
        }

        #region SOAP functions

        /// <summary>
        /// Runs the SOAP call and maps failures. A WebException with status ConnectFailure or
        /// Timeout becomes TargetNotAvailableException carrying the address. Any other WebException
        /// or exception becomes TargetInternalException, with the original as inner exception.
        /// Because the general catch takes every exception, a library exception thrown inside the
        /// delegate is wrapped again as TargetInternalException.
        /// </summary>
        protected TReturnType WrapException<TReturnType>(Func<TReturnType> specificFunction)
        {
            try
            {
                return specificFunction();
            }
            catch (WebException e)
            {
                var status = e.Status;
                if (status == WebExceptionStatus.ConnectFailure || status == WebExceptionStatus.Timeout)
                    throw new TargetNotAvailableException("Target " + _targetIpAddress + " not available", e);
                else
                    throw new TargetInternalException("Internal error: " + e.Message, e);
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error: " + e.Message, e);
            }
        }
        
        /// <summary>
        /// Adapts an action to the function overload by returning a dummy false, so both overloads
        /// share one exception mapping.
        /// </summary>
        protected void WrapException(System.Action specificAction)
        {
            WrapException(() =>
                              {
                                  specificAction();
                                  return false;
                              });
        }

        #endregion
    }
}
