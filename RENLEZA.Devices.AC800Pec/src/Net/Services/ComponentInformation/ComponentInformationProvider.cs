/*
 * Turns the module information read from the PEC controller over SOAP into one flat list of
 * component entries tagged BSP, FPGA or SW. InitService must run before either read: it casts the
 * device manager to PecManager, builds the SOAP service object and empties the list.
 * GetComponentInformation reads synchronously and returns the stored list.
 * GetComponentInformationAsync hands UpdateComponentsList to the SOAP call as a callback, so the
 * list is set when the reply arrives. Both paths go through UpdateComponentsList, which replaces
 * ComponentInformationList with a newly built list rather than adding to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.Services.ComponentInformation;

namespace RENLEZA.Devices.AC800Pec.Net.Services.ComponentInformation
{
    class ComponentInformationProvider : ComponentInformationProviderBase
    {
        /// <summary>
        /// Holds the reference of <see cref="PecSoapGeneralServices"/>;
        /// </summary>
        private PecSoapGeneralServices _pecGeneralServices;

        /// <summary>
        /// Gets whether the device is auto restarted automatically.
        /// </summary>
        public override bool IsAutoRestarted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="deviceManager">The device manager.</param>
        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            // The cast throws InvalidCastException if the device manager is not a PecManager.
            var pecManager = (PecManager) deviceManager;

            _pecGeneralServices = new PecSoapGeneralServices(pecManager);

            ComponentInformationList.Clear();
        }

        /// <summary>
        /// Gets the component information list from device. Should not throw if device is down, return
        /// empty list instead.
        /// </summary>
        public override List<ComponentInformationResponse> GetComponentInformation()
        {
            var moduleInfo = _pecGeneralServices.GetModuleInfo();

            UpdateComponentsList(moduleInfo);

            return ComponentInformationList;
        }

        public override void GetComponentInformationAsync()
        {
            _pecGeneralServices.GetModuleInfo(UpdateComponentsList);
        }

        private void UpdateComponentsList(WebReference.PecSoapV1.Modules modules)
        {
            // A new list is assigned on every update, so entries from an earlier read never remain
            // next to those from the latest one.
            ComponentInformationList = CopyComponentInformation(modules);
        }

        /// <summary>
        /// Converts webService modules to service modules.
        /// </summary>
        /// <param name="modules"></param>
        /// <returns></returns>
        private static List<ComponentInformationResponse> CopyComponentInformation(WebReference.PecSoapV1.Modules modules)
        {
            var tempList = new List<ComponentInformationResponse>();
            // A null reply gives an empty list, so the stored components are cleared rather than
            // kept.
            if (modules == null)
            {
                return tempList;
            }

            // The BSP entry is added whenever modules is non-null, even if ModuleInfoBSP is null;
            // it then carries only its Category. Example: null BSP, two FPGA modules and one SW
            // module give four entries, in the order BSP placeholder, FPGA, FPGA, SW.
            var moduleInfoBsp = new ComponentInformationResponse
            {
                Category = "BSP"
            };

            if (modules.ModuleInfoBSP != null)
            {
                moduleInfoBsp.Name = modules.ModuleInfoBSP.sName;
                moduleInfoBsp.Description = modules.ModuleInfoBSP.sDescription;
                moduleInfoBsp.Version = modules.ModuleInfoBSP.sVersion;
                moduleInfoBsp.Size = modules.ModuleInfoBSP.iSize;
            }

            tempList.Add(moduleInfoBsp);

            if (modules.ModuleInfoFPGA != null)
            {
                // Only FPGA entries copy the module's link; SW entries leave Link unset.
                tempList.AddRange(modules.ModuleInfoFPGA.Select( t => new ComponentInformationResponse
                {
                    Category = ("FPGA"),
                    Name = t.sName,
                    Description = t.sDescription,
                    Version = t.sVersion,
                    Size = t.iSize,
                    Link = t.link
                }));
            }
            if (modules.ModuleInfoSW != null)
            {
                tempList.AddRange(modules.ModuleInfoSW.Select(t => new ComponentInformationResponse
                {
                    Category = ("SW"),
                    Name = t.sName,
                    Description = t.sDescription,
                    Version = t.sVersion,
                    Size = t.iSize
                }));
            }

            return tempList;
        }
    }
}
