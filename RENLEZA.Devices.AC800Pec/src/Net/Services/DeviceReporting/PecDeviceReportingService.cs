/*
 * Fetches report data from the device over SOAP and republishes it as events: Scan yields a short
 * list of service-link addresses, and GetTargetCompleteData gathers a full report. InitService
 * must run first; it binds the PecManager and creates the SOAP clients only when a device address
 * is configured. Both requests are asynchronous: results arrive in callbacks, where nested mapper
 * classes convert the SOAP types into CompleteData or PortConfig objects before the matching event
 * is raised. Service-link addresses that fail to parse are logged and replaced with
 * IPAddress.None.
 */
using System;
using System.Linq;
using System.Net;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    public class PecDeviceReportingService : AlwaysAvailableService, IDeviceReportingService
    {
        /// <summary>
        /// Set by InitService; DeviceId and Scan read through it, so both need InitService to have
        /// run.
        /// </summary>
        private PecManager _pecManager;
        private PecSoapDeviceReporting _deviceReporter;
        private PecSoapGeneralServices _pecGeneralServices;

        public string DeviceId { get { return _pecManager.DeviceId; } }

        public bool IsAutoRestarted { get{ return false; } }

        public event EventHandler<ScanDataEventArgs> ScanSucceeded;
        public event EventHandler<CompleteDataEventArgs> CompleteDataAvailable;

        private void OnScanDataAvailable(ScanDataEventArgs args)
        {
            ScanSucceeded?.Invoke(this, args);
        }

        private void OnCompleteDataAvailable(CompleteDataEventArgs args)
        {
            CompleteDataAvailable?.Invoke(this, args);
        }

        public void InitService(IDeviceManager deviceManager)
        {
            // The manager is stored before the address check, so DeviceId works even when no SOAP
            // clients are created. The cast throws InvalidCastException for any other manager
            // type.
            _pecManager = (PecManager)deviceManager;

            // Without a configured address no SOAP clients are created, and both client fields
            // keep their previous values, which are null on the first init.
            if (string.IsNullOrEmpty(_pecManager.GetConfiguration().DeviceAddress))
            {
                return;
            }

            _deviceReporter = new PecSoapDeviceReporting(_pecManager);
            _pecGeneralServices = new PecSoapGeneralServices(_pecManager);
        }

        public void GetTargetCompleteData()
        {
            // Chains three asynchronous requests: resource info (memory and disc), then
            // application info, then complete data with licensing. Each request starts inside the
            // previous callback, so they run one after another and the innermost closure can see
            // all three earlier results. If an earlier request does not call back, the later ones
            // are not sent and no event fires.
            _pecGeneralServices.GetResourceInfo((memoryInfoSoap, discInfoSoap) =>
                                                _pecGeneralServices.GetApplicationInfo(
                                                    applicationInfoSoap =>
                                                    _deviceReporter.GetCompleteDataDeviceReporting(completeDataWithLicensingSoap =>
                                                    {
                                                        // A new mapper per response carries the device id,
                                                        // which goes into the report and is also used as the
                                                        // key for log entries.
                                                        var mapper = new DeviceReportingDataMapper(DeviceId);
                                                        // Map returns null when the licensing response is
                                                        // null, and in that case the event is raised with
                                                        // null Data.
                                                        var completeData = mapper.Map(completeDataWithLicensingSoap, applicationInfoSoap, memoryInfoSoap, discInfoSoap);
                                                        var completeDataArgs = new CompleteDataEventArgs(completeData);
                                                        OnCompleteDataAvailable(completeDataArgs);
                                                    }), true)
                                               );
        }

        public void Scan()
        {
            _deviceReporter.GetScanDataDeviceReporting(scanDataSoap =>
            {
                PortConfig[] portConfigs = new PortConfigMapper().Map(scanDataSoap.ServiceLinks);
                // A port counts as available when its MAC address is not blank; for example,
                // MacAddr "" gives IsAvailable false. Select is deferred, so new ServiceLink
                // objects are created each time a subscriber enumerates the sequence. A null array
                // yields an empty sequence rather than null.
                var portConfigAvailable = portConfigs == null ? Enumerable.Empty<ServiceLink>() : portConfigs.Select(pc => new ServiceLink(pc.IpAddressString, !string.IsNullOrWhiteSpace(pc.MacAddress)));
                var scanData = new ScanData(_pecManager.DeviceId, portConfigAvailable);
                var scanDataArgs = new ScanDataEventArgs(scanData);
                OnScanDataAvailable(scanDataArgs);
            });
        }

        /// <summary>
        /// Shared by Scan and the complete-data mapper to turn SOAP port configurations into
        /// PortConfig objects.
        /// </summary>
        private class PortConfigMapper
        {
            public PortConfig[] Map(WebReference.PecSoapV1.IPPortConfig[] iPPortConfigSoap)
            {
                // A null input array gives null, not an empty array, which is why Scan checks for
                // null.
                PortConfig[] portConfig = null;

                if (iPPortConfigSoap != null)
                {
                    portConfig = new PortConfig[iPPortConfigSoap.Length];
                    for (int i = 0; i < iPPortConfigSoap.Length; i++)
                    {
                        // IPAddress.Parse throws FormatException on malformed text; the exception
                        // leaves Map and the callback that called it.
                        var ipAddress = IPAddress.Parse(iPPortConfigSoap[i].IpAddr);
                        portConfig[i] = new PortConfig(iPPortConfigSoap[i].MacAddr, iPPortConfigSoap[i].Netmask, ipAddress);
                    }
                }

                return portConfig;
            }
        }

        /// <summary>
        /// Builds a CompleteData from the four SOAP responses gathered by GetTargetCompleteData,
        /// copying each nested SOAP object into its DeviceReporting counterpart.
        /// </summary>
        private class DeviceReportingDataMapper
        {
            private readonly string _deviceId;

            public DeviceReportingDataMapper(string deviceId)
            {
                _deviceId = deviceId;
            }

            public CompleteData Map(CompleteDataWithLicensing completeDataWithLicensingSoap, WebReference.PecSoapV1.ApplicationInfo applicationInfoSoap, WebReference.PecSoapV1.MemInfo memoryInfoSoap, WebReference.PecSoapV1.DiscInfo discInfoSoap)
            {
                // The result depends on the licensing response: when it is null, the other three
                // responses are ignored and null is returned.
                CompleteData completeData = null;

                if (completeDataWithLicensingSoap != null)
                {
                    var completeDataSoap = completeDataWithLicensingSoap.CompleteData;

                    var controllerData = CopyControllerData(completeDataSoap.ControllerData);
                    var portConfigs = new PortConfigMapper().Map(completeDataSoap.EthernetInterfaces);
                    var deviceLinks = CopyDeviceLink(completeDataSoap.DeviceLinks);
                    var serviceLinks = CopyServiceLinks(completeDataSoap.ServiceLinks);
                    // Application, memory and disc readings fall back to default objects when they
                    // are missing, while the controller, interfaces, device links and service
                    // links stay null if absent.
                    var applicationInfo = CopyApplicationInfo(applicationInfoSoap) ?? new ApplicationInfo();
                    var memInfo = CopyMemInfo(memoryInfoSoap) ?? new MemInfo();
                    var discInfo = CopyDiscInfo(discInfoSoap) ?? new DiscInfo();
                    // Licenses are read from the outer wrapper, not from the inner CompleteData.
                    var licensingInfo = CopyLicensingInfo(completeDataWithLicensingSoap.InstalledLicenses);

                    completeData = new CompleteData(_deviceId, controllerData, portConfigs, deviceLinks, serviceLinks, memInfo, discInfo, applicationInfo, licensingInfo);
                }

                return completeData;
            }

            private static LicensingInfo CopyLicensingInfo(System.Collections.Generic.IEnumerable<WebReference.PecSoapV1.InstalledLicense> installedLicenses)
            {
                // Copies the four license fields into one InstalledLicenceInfo per entry; ToArray
                // runs the projection once, so the result is a fixed array rather than a live
                // query.
                var array = installedLicenses.Select(license => new InstalledLicenceInfo{ LicenseDeviceIdentity = license.LicenseDeviceIdentity, FirmCode = license.FirmCode, ProductCode = license.ProductCode, FeatureMap = license.FeatureMap}).ToArray();
                return new LicensingInfo{ InstalledLicenses = array};
            }

            private static ControllerData CopyControllerData(WebReference.PecSoapV1.ControllerData controllerDataSoap)
            {
                ControllerData controllerData = null;
                if (controllerDataSoap != null)
                {
                    // Calibration bytes become a space-separated hex string, and metadata bytes
                    // are decoded as ASCII text, which ControllerData then parses as XML.
                    var calibrationData = ByteArrayToStringCalibrationData(controllerDataSoap.CalibrationData);
                    var metaData = ByteArrayToString(controllerDataSoap.MetaData);
                    var fpgaInfoData = CopyFpgaInfoData(controllerDataSoap.FpgaInfoData);

                    controllerData = new ControllerData(controllerDataSoap.ID, metaData, controllerDataSoap.DynamicData, fpgaInfoData, calibrationData);
                }
                return controllerData;
            }

            private static FpgaInfoData CopyFpgaInfoData(WebReference.PecSoapV1.FpgaInfoData fpgaInfoDataSoap)
            {
                FpgaInfoData fpgaInfoData = null;
                if (fpgaInfoDataSoap != null)
                {
                    fpgaInfoData = new FpgaInfoData(fpgaInfoDataSoap.Description, fpgaInfoDataSoap.Version, fpgaInfoDataSoap.DeviceTypes, fpgaInfoDataSoap.Dsp, fpgaInfoDataSoap.MicroBlaze);
                }
                return fpgaInfoData;
            }

            private static DeviceLink[] CopyDeviceLink(WebReference.PecSoapV1.DeviceLink[] deviceLinkSoap)
            {
                DeviceLink[] deviceLinks = null;
                if (deviceLinkSoap != null)
                {
                    deviceLinks = new DeviceLink[deviceLinkSoap.Length];
                    for (int i = 0; i < deviceLinkSoap.Length; i++)
                    {
                        // Each link's controller is copied by the same routine, so a link without
                        // controller data gets a null ControllerData; indexes match the SOAP
                        // array.
                        deviceLinks[i] = new DeviceLink(deviceLinkSoap[i].LinkNumber, CopyControllerData(deviceLinkSoap[i].controller));
                    }
                }
                return deviceLinks;
            }

            /// <summary>
            /// These two are instance methods, unlike the static helpers, because service-link
            /// copying needs _deviceId for logging.
            /// </summary>
            private ServiceLinks CopyServiceLinks(WebReference.PecSoapV1.ServiceLinks serviceLinksSoap)
            {
                ServiceLinks serviceLinks = null;
                if (serviceLinksSoap != null)
                {
                    serviceLinks = new ServiceLinks(serviceLinksSoap.DeviceRole, serviceLinksSoap.SoftwareRevision, serviceLinksSoap.FpgaRevision, CopyServiceLinkData(serviceLinksSoap.ServiceLinkDataArray));
                }
                return serviceLinks;
            }

            private ServiceLinkData[] CopyServiceLinkData(WebReference.PecSoapV1.ServiceLinkData[] serviceLinkDataSoap)
            {
                ServiceLinkData[] serviceLinkData = null;
                if (serviceLinkDataSoap != null)
                {
                    serviceLinkData = new ServiceLinkData[serviceLinkDataSoap.Length];
                    for (int i = 0; i < serviceLinkDataSoap.Length; i++)
                    {
                        var ownIp = IPAddress.None;
                        var partnerIp = IPAddress.None;
                        var netmask = IPAddress.None;

                        try
                        {
                            var address = IPAddress.Parse(serviceLinkDataSoap[i].OwnIp);
                            ownIp = address;
                        }
                        catch (Exception ex)
                        {
                            // Catching Exception also covers a null string, for which Parse throws
                            // ArgumentNullException.
                            CTLog.Instance.Log(_deviceId, ex);
                        }

                        try
                        {
                            var address = IPAddress.Parse(serviceLinkDataSoap[i].PartnerIp);
                            partnerIp = address;
                        }
                        catch (Exception ex)
                        {
                            CTLog.Instance.Log(_deviceId, ex);
                        }

                        try
                        {
                            var address = IPAddress.Parse(serviceLinkDataSoap[i].Netmask);
                            netmask = address;
                        }
                        catch (Exception ex)
                        {
                            CTLog.Instance.Log(_deviceId, ex);
                        }

                        serviceLinkData[i] = new ServiceLinkData(serviceLinkDataSoap[i].LinkNumber, serviceLinkDataSoap[i].State, serviceLinkDataSoap[i].CurrentSoftwareRevision, serviceLinkDataSoap[i].PartnerId, ownIp, partnerIp, netmask);
                    }
                }
                return serviceLinkData;
            }

            private static MemInfo CopyMemInfo(WebReference.PecSoapV1.MemInfo memInfoSoap)
            {
                if (memInfoSoap != null)
                {
                    return new MemInfo(memInfoSoap.TotalSize, memInfoSoap.FreeSize, memInfoSoap.UsedSize);
                }
                return null;
            }

            private static DiscInfo CopyDiscInfo(WebReference.PecSoapV1.DiscInfo diskInfoSoap)
            {
                if (diskInfoSoap != null)
                {
                    // Flattens the nested UsedDiscInfo breakdown into the single DiscInfo record;
                    // ApplSize maps to ApplicationSize.
                    return new DiscInfo(diskInfoSoap.TotalSize, diskInfoSoap.FreeSize, diskInfoSoap.UsedSize, diskInfoSoap.UsedDiscInfo.ApplSize, diskInfoSoap.UsedDiscInfo.DataSize, diskInfoSoap.UsedDiscInfo.FpgaSize, diskInfoSoap.UsedDiscInfo.SystemSize);
                }
                return null;
            }

            private static ApplicationInfo CopyApplicationInfo(WebReference.PecSoapV1.ApplicationInfo applicationInfoSoap)
            {
                if (applicationInfoSoap == null)
                {
                    return null;
                }
                // Only the CAInfo version and description are taken from the application response.
                return new ApplicationInfo(applicationInfoSoap.CAInfo.Version, applicationInfoSoap.CAInfo.Description);
            }

            private static string ByteArrayToString(byte[] arr)
            {
                // ASCII decoding turns any byte above 0x7F into '?', so the metadata must be plain
                // ASCII to come through unchanged.
                var enc = new System.Text.ASCIIEncoding();
                return enc.GetString(arr);
            }

            private static string ByteArrayToStringCalibrationData(System.Collections.Generic.IEnumerable<byte> arr)
            {
                var content = "";
                foreach (var t in arr)
                {
                    // Format "X" gives uppercase hex with no zero padding, and each value is
                    // followed by a space. For example, {0x0A, 0xFF, 0x10} yields "A FF 10 " with
                    // a trailing space; an empty sequence yields an empty string.
                    var asciiChar = t.ToString("X");
                    content += asciiChar + " ";
                }
                return content;
            }
        }
    }
}
