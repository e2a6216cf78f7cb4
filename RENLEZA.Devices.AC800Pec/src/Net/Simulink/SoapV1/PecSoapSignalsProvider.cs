/*
 * Reads the full signal list from a PEC through a SOAP interface created per call. The interface
 * comes from an injected factory and is disposed when the call ends. Create resolves the address
 * and port to exactly one URI, then uses the proxy's keep-alive interface factory and the IP
 * string as the device name. GetAllSignals pages through GetAllSignals responses until the device
 * reports that nothing is left, and accumulates every batch as it arrives. A SoapException goes to
 * PecSoapExceptionCheck with the device name. Web and other exceptions are logged and rethrown.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using RENLEZA.Core.Log;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    public class PecSoapSignalsProvider : IPecSoapSignalsProvider
    {
        private readonly Func<SOAPInterfaceV1> _createSoapInterface;
        private readonly string _deviceName;

        public PecSoapSignalsProvider(Func<SOAPInterfaceV1> createSoapInterface, string deviceName)
        {
            if (createSoapInterface == null)
            {
                throw new ArgumentNullException("createSoapInterface");
            }
            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }
            _createSoapInterface = createSoapInterface;
            _deviceName = deviceName;
        }

        public static PecSoapSignalsProvider Create(string ipAddress, int port)
        {
            var ipAddressProvider = new IpAddressProvider();
            var address = ipAddressProvider.GetAddress(ipAddress, port);
            // Single throws unless the resolver returns exactly one address.
            var uri = address.Single();
            var pecManagerSoapProxy = new PecManagerSoapProxy(uri);
            return new PecSoapSignalsProvider(pecManagerSoapProxy.CreateKeepAliveSoapInterface, ipAddress);
        }

        /// <summary>
        /// Paging trace: the first call sends takeFirst true and from 0. While hasMore is set, the
        /// next page starts at the last uiGlobalId of the current batch, so each batch must be
        /// non-empty in that case. When hasMore clears but haveToTakeFirst is set, a second pass
        /// starts with takeFirst false and from 0. The loop ends only when both flags are clear.
        /// Batches are appended as received, with no de-duplication.
        /// </summary>
        public IList<FullSignalInfo> GetAllSignals()
        {
            var result = new List<FullSignalInfo>();
            try
            {
                using (var pecSoap = _createSoapInterface())
                {
                    var finished = false;
                    var takeFirst = true;
                    uint from = 0;

                    while (!finished)
                    {
                        bool hasMore;
                        bool haveToTakeFirst;
                        FullSignalInfo[] signalInfos;
                        pecSoap.GetAllSignals(takeFirst, from, out haveToTakeFirst, out signalInfos, out hasMore);
                        result.AddRange(signalInfos);
                        if (hasMore)
                        {
                            from = signalInfos[signalInfos.Length - 1].uiGlobalId;
                        }
                        else
                        {
                            if (haveToTakeFirst)
                            {
                                takeFirst = false;
                                from = 0;
                            }
                            else
                            {
                                finished = true;
                            }
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                // The SoapException is not rethrown here. If the analysis returns, the signals
                // gathered so far are returned.
                PecSoapExceptionCheck.AnalyzeException(ex, _deviceName);
            }
            catch (WebException exception)
            {
                CTLog.Instance.Log(exception);
                throw;
            }
            catch (Exception exception)
            {
                CTLog.Instance.Log(exception);
                throw;
            }
            return result;
        }
    }
}
