/*
 * Client for firmware major releases above 4, built on the SOAPInterfaceV1 proxy. Besides the core
 * operations it adds I/O update and status, FPGA programming, device types and licence handling,
 * overriding the throwing defaults of the base class. Most calls go through WrapException and copy
 * replies into library types. The dongle and licence calls are made directly, so their failures
 * reach the caller as the proxy raises them rather than as Target exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using LansaLin.DA.IpConfiguration;

namespace LansaLin.DA.PecSoap
{
    public class PecSoapClientV2 : AbstractPecSoapClient<SOAPInterfaceV1>
    {
        public PecSoapClientV2(string ip) : base(ip)
        {
        }

        public override string GetControllerType()
        {
            return WrapException(() => SoapClient.GetControllerType());
        }

        public override void Reboot()
        {
            WrapException(() => SoapClient.Reboot());
        }

        public override void UpdateAndRebootIo(int linkMask)
        {
            WrapException(() => SoapClient.UpdateAndRebootIo(linkMask));
        }

        /// <summary>
        /// Starts the asynchronous FPGA call and waits on its handle for up to 70 000 ms (70 *
        /// 1000). If the wait runs out, a TimeoutException is raised; otherwise it calls
        /// EndFPGAProgram, which delivers the result or the call's exception, so that WrapException
        /// can map it.
        /// </summary>
        public override void ProgramFpga(string fileName)
        {
            WrapException(() =>
                              {
                                  var asyncResponse = SoapClient.BeginFPGAProgram(fileName, null, null);
                                  int timeout_ms = 70 * 1000;
                                  if (!asyncResponse.AsyncWaitHandle.WaitOne(timeout_ms))
                                  {
                                      throw new System.TimeoutException("FPGA programming did not complete within " + timeout_ms + " ms.");
                                  }
                                  SoapClient.EndFPGAProgram(asyncResponse);
                              });
        }

        /// <summary>
        /// Same mapping as PecSoapClientV1.GetIpConfig, using this version's proxy types; the
        /// result is passed out through the captured ipConfig.
        /// </summary>
        public override IpConfig GetIpConfig()
        {
            IpConfig ipConfig = null;
            WrapException(() =>
            {
                IPGatewayConfig ipGw;
                var ipConf = SoapClient.GetIPConfig(out ipGw);
                var ipPortConfigs = new IpPortConfig[ipConf.Length];
                for (int i = 0; i < ipConf.Length; i++)
                {
                    ipPortConfigs[i] = new IpPortConfig((int) ipConf[i].Port, ipConf[i].IpAddr, ipConf[i].Netmask, ipConf[i].MacAddr);
                }
                var ipGatewayConfig = new IpGatewayConfig(ipGw.IpAddr);
                ipConfig = new IpConfig(ipPortConfigs, ipGatewayConfig);
            });
            return ipConfig;
        }

        public override void CreateDirectory(string dir)
        {
            WrapException(() => SoapClient.MakeDir(dir));
        }

        /// <summary>
        /// Same field-by-field copy as in PecSoapClientV1, into the same library types; a reply
        /// without UsedDiscInfo ends as TargetInternalException.
        /// </summary>
        public override DiscResourceInfo GetDiscInfo()
        {
            return WrapException(() =>
                                     {
                                         DiscInfo discInfo;
                                         SoapClient.GetResourceInfo(out discInfo);
                                         var retInfo = new DiscResourceInfo
                                                           {
                                                               FreeSize = discInfo.FreeSize,
                                                               TotalSize = discInfo.TotalSize,
                                                               UsedSize = discInfo.UsedSize,
                                                               UsedDiscInfo = new UsedDiscResourceInfo
                                                                                  {
                                                                                      ApplSize = discInfo.UsedDiscInfo.ApplSize,
                                                                                      DataSize = discInfo.UsedDiscInfo.DataSize,
                                                                                      FpgaSize = discInfo.UsedDiscInfo.FpgaSize,
                                                                                      SystemSize = discInfo.UsedDiscInfo.SystemSize
                                                                                  }
                                                           };
                                         return retInfo;
                                     });
        }

        public override void StopApplication()
        {
            WrapException(() => SoapClient.StopApplication());
        }

        /// <summary>
        /// A null reply gives an empty PecDeviceType with both fields null rather than null itself,
        /// so CheckValidity on it returns false with a warning instead of failing on null.
        /// </summary>
        public override PecDeviceType GetDeviceType()
        {
            return WrapException(() =>
                                     {
                                         var pecDeviceFromSoap = SoapClient.GetDeviceType();
                                         var retVal = new PecDeviceType();
                                         if (pecDeviceFromSoap != null)
                                         {
                                             retVal.DeviceType1 = pecDeviceFromSoap.DeviceType1;
                                             retVal.CompatibleDeviceTypes = pecDeviceFromSoap.CompatibleDeviceTypes;
                                         }
                                         return retVal;
                                     });
        }

        /// <summary>
        /// Same as GetDeviceType, but for the device on the given I/O link; iLinkNumber is passed
        /// on unchanged.
        /// </summary>
        public override PecDeviceType GetDeviceTypeOfIo(int iLinkNumber)
        {
            return WrapException(() =>
            {
                var pecDeviceFromSoap = SoapClient.GetDeviceTypeOfIo(iLinkNumber);
                var retVal = new PecDeviceType();
                if (pecDeviceFromSoap != null)
                {
                    retVal.DeviceType1 = pecDeviceFromSoap.DeviceType1;
                    retVal.CompatibleDeviceTypes = pecDeviceFromSoap.CompatibleDeviceTypes;
                }
                return retVal;
            });
        }

        /// <summary>
        /// Maps each status entry, in reply order, to a PecDeviceLinkStatusEntry holding the
        /// numeric and text form of the last update result; an empty reply gives an empty array.
        /// </summary>
        public override PecDeviceLinkStatusEntry[] CheckUpdateStatus()
        {
            return WrapException(() =>
                                     {
                                         var dlsEntries = SoapClient.CheckUpdateStatus();
                                         var retVal = new PecDeviceLinkStatusEntry[dlsEntries.Length];
                                         for (int i = 0; i < dlsEntries.Length; i++)
                                         {
                                             var ent = dlsEntries[i];
                                             retVal[i] = new PecDeviceLinkStatusEntry(ent.DeviceLinkStatus, ent.iLastUpdateResult, ent.sLastUpdateResult);
                                         }
                                         return retVal;
                                     });
        }

        /// <summary>
        /// Returns the proxy's reply as it is, without WrapException.
        /// </summary>
        public override IEnumerable<string> GetDongles()
        {
            return SoapClient.GetDongles();
        }

        /// <summary>
        /// Select is lazy: the SOAP call runs now, but each LicenseInfo is built only when the
        /// result is enumerated, and built again on each enumeration. A null element raises
        /// ArgumentNullException at that point.
        /// </summary>
        public override IEnumerable<LicenseInfo> GetInstalledLicenses()
        {
            var licenses = SoapClient.GetInstalledLicenses();
            return licenses.Select((license) => new LicenseInfo(license));
        }

        /// <summary>
        /// Null is refused before any request is sent; other values go to the controller unchecked
        /// and are not wrapped by WrapException.
        /// </summary>
        public override void RemoveFloatingLicenseServer(string serverAddress)
        {
            if (serverAddress == null) throw new System.ArgumentNullException("serverAddress");

            SoapClient.RemoveFloatingLicenseServer(serverAddress);
        }

        public override void AddFloatingLicenseServer(string serverAddress)
        {
            // Same null check as for removal; failures of the proxy call reach the caller
            // unmapped.
            if (serverAddress == null) throw new System.ArgumentNullException("serverAddress");

            SoapClient.AddFloatingLicenseServer(serverAddress);
        }

        public override IEnumerable<string> GetFloatingLicenseServers()
        {
            // Returns the proxy's reply as it is, without WrapException.
            return SoapClient.GetFloatingLicenseServers();
        }
    }
}
