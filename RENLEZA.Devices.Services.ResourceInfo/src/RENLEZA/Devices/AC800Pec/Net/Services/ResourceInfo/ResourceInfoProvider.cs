/*
 * Fetches memory and disc usage from a PEC device through its SOAP general services and
 * republishes them as the device-neutral ResourceInfo types. InitService must run first because it
 * creates the SOAP client from the device manager. GetResourceInfoAsync then hands a callback to
 * that client, and the callback converts the SOAP objects and assigns the result to the base
 * ResourceInfo setter, which raises ResourceInfoAvailable. The aliases below bind the unqualified
 * names MemInfo and DiscInfo to the SOAP types, so the domain types are spelled out in full.
 */
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ResourceInfo;
using MemInfo = RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1.MemInfo;
using DiscInfo = RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1.DiscInfo;

namespace RENLEZA.Devices.AC800Pec.Net.Services.ResourceInfo
{
    internal class ResourceInfoProvider : ResourceInfoProviderBase
    {
        private PecSoapGeneralServices _pecGeneralServices;

        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        #region IResourceInfoProvider Members

        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            // The cast throws InvalidCastException unless the manager passed in is a PecManager.
            _pecGeneralServices = new PecSoapGeneralServices((PecManager)deviceManager);
        }

        public override void GetResourceInfoAsync()
        {
            _pecGeneralServices.GetResourceInfo(
                delegate(MemInfo memoryInfo, DiscInfo discInfo)
                    {
                        // Assigning through the base setter both stores the result and raises
                        // ResourceInfoAvailable.
                        ResourceInfo = CopyResourceInfo(memoryInfo, discInfo);
                    });
        }

        #endregion

        # region Internals

        public RENLEZA.Devices.Services.ResourceInfo.ResourceInfo CopyResourceInfo(MemInfo memInfoSoap, DiscInfo discInfoSoap)
        {
            RENLEZA.Devices.Services.ResourceInfo.MemInfo memInfo = CopyMemInfo(memInfoSoap);
            RENLEZA.Devices.Services.ResourceInfo.DiscInfo discInfo = CopyDiscInfo(discInfoSoap);

            RENLEZA.Devices.Services.ResourceInfo.ResourceInfo resourceInfo = new RENLEZA.Devices.Services.ResourceInfo.ResourceInfo(memInfo, discInfo);
            return resourceInfo;
        }

        private static RENLEZA.Devices.Services.ResourceInfo.MemInfo CopyMemInfo(MemInfo memInfoSoap)
        {
            RENLEZA.Devices.Services.ResourceInfo.MemInfo memInfo = null;
            // A null SOAP object yields null, so the ResourceInfo built from it then holds a null
            // MemInfo.
            if (memInfoSoap != null)
            {
                memInfo = new RENLEZA.Devices.Services.ResourceInfo.MemInfo(memInfoSoap.TotalSize, memInfoSoap.FreeSize, memInfoSoap.UsedSize);
            }
            return memInfo;
        }

        private static RENLEZA.Devices.Services.ResourceInfo.DiscInfo CopyDiscInfo(DiscInfo discInfoSoap)
        {
            RENLEZA.Devices.Services.ResourceInfo.DiscInfo discInfo = null;
            // A null SOAP object yields null here as well, which leaves DiscInfo null in the
            // resulting ResourceInfo.
            if (discInfoSoap != null)
            {
                // The used-disc breakdown comes from the nested UsedDiscInfo object, and its
                // ApplSize feeds ApplicationSize.
                discInfo = new RENLEZA.Devices.Services.ResourceInfo.DiscInfo(discInfoSoap.TotalSize,
                                                              discInfoSoap.FreeSize,
                                                              discInfoSoap.UsedSize,
                                                              discInfoSoap.UsedDiscInfo.ApplSize,
                                                              discInfoSoap.UsedDiscInfo.DataSize,
                                                              discInfoSoap.UsedDiscInfo.FpgaSize,
                                                              discInfoSoap.UsedDiscInfo.SystemSize);
            }
            return discInfo;
        }

        #endregion
    }
}
