/*
 * Client for older firmware, built on the SOAPInterface proxy that the base class creates. It
 * implements only the core operations: controller type, reboot, network settings, directory
 * creation, disk usage and stop. Each one is a single proxy call inside WrapException, with the
 * reply copied into library types. All other IPecSoapClient calls fall through to the base
 * defaults, which throw TargetServiceNotAvailableException. The exception is ProgramFpga, which
 * does nothing.
 */
using System.Net;
using LansaLin.DA.PecSoap.SoapInterface;

//-V3004

namespace LansaLin.DA.PecSoap
{
    public class PecSoapClientV1 : AbstractPecSoapClient<SoapInterface.SOAPInterface>
    {
        public PecSoapClientV1(string ip) : base(ip)
        {
        }

        public override string GetControllerType()
        {
            return WrapException(() => SoapClient.GetControllerType());
        }

        public override void Reboot()
        {
            // Every WebException caught here is rethrown unchanged, so the outer WrapException
            // maps it by status as it does for other calls.
            WrapException(() =>
                              {
                                  try
                                  {
                                      SoapClient.Reboot();
                                  }
                                  catch (WebException e)
                                  {
                                      var status = e.Status;
                                      if (status == WebExceptionStatus.ConnectFailure)
                                      {
                                          throw;
                                      }
                                      else
                                      {
                                          throw;
                                      }
                                  }
                              });
        }

        /// <summary>
        /// Uses the action overload, so the result is passed out through the captured ipConfig. On
        /// any failure WrapException throws, and the null starting value is never returned.
        /// </summary>
        public override IpConfiguration.IpConfig GetIpConfig()
        {
            IpConfiguration.IpConfig ipConfig = null;
            WrapException(() =>
            {
                IPGatewayConfig ipGw;
                var ipConf = SoapClient.GetIPConfig(out ipGw);
                // Builds one IpPortConfig per port, in reply order, with Port cast to int; an
                // empty reply gives an empty array.
                var ipPortConfigs = new IpConfiguration.IpPortConfig[ipConf.Length];
                for (int i = 0; i < ipConf.Length; i++)
                {
                    ipPortConfigs[i] = new IpConfiguration.IpPortConfig((int) ipConf[i].Port, ipConf[i].IpAddr, ipConf[i].Netmask, ipConf[i].MacAddr);
                }
                // Only the address is taken from the gateway reply; a null gateway reply ends as
                // TargetInternalException through the wrapper.
                var ipGatewayConfig = new IpConfiguration.IpGatewayConfig(ipGw.IpAddr);
                ipConfig = new IpConfiguration.IpConfig(ipPortConfigs, ipGatewayConfig);
            });
            return ipConfig;
        }

        public override void CreateDirectory(string dir)
        {
            WrapException(() =>
            {
                SoapClient.MakeDir(dir);
            });
        }

        /// <summary>
        /// Copies the reply field by field into the library's types, so callers do not depend on
        /// the generated proxy classes. A reply without UsedDiscInfo raises NullReferenceException,
        /// which is reported as TargetInternalException.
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
    }
}
