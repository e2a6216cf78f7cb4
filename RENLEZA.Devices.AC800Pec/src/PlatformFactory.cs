using System.Diagnostics;
using System.IO;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.Opc.OpcClient;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Factory for DataPointGroup and DataPointDescriptor objects.
    /// Service IDs (OPC item IDs) and Bph connector IDs are stored in DataPointDescriptors.
    /// </summary>
    public class PlatformFactory
    {
        private readonly string _rootGroup;
        private readonly bool _excludeRootFromIdGeneration;
        private readonly IDeviceInformation _deviceInfo;

        /// <summary>
        /// Creates factory object to create data point descriptors for AC800Pec device.
        /// </summary>
        /// <param name="rootGroup"></param>
        /// <param name="excludeRootFromIdGeneration"></param>
        /// <param name="deviceInfo"></param>
        public PlatformFactory(string rootGroup, bool excludeRootFromIdGeneration, IDeviceInformation deviceInfo)
        {
            _rootGroup = rootGroup??string.Empty;
            _excludeRootFromIdGeneration = excludeRootFromIdGeneration;
            _deviceInfo = deviceInfo;
        }

        public IDataPointDescriptor CreateCitDescriptor(string qualifiedName, CtItemProperties properties, IDataPointGroup parentGroup)
        {

            var numericId = GetItemId(qualifiedName);

            var descriptor = new PecDPDescriptor(numericId)
            {
                Name =  GetLocalName(qualifiedName),
                QualifiedName = qualifiedName,
                SourceId = "OPC",
                GroupId = parentGroup.GroupId,
                GroupName = parentGroup.GroupName
            };

            if (properties.IsError)
            {
                var message = Strings.OpcPropertyReadError;
                message = string.Format(message, qualifiedName, _deviceInfo.DeviceId, properties.Error);
                CTLog.Instance.Log(message, TraceEventType.Warning);

                // Property read error must have no effect on the data point descriptor creation, so we just do this:
                descriptor.DataType = CTDataType.NotSupported;
                descriptor.Access = DPAccess.None;
            }
            else
            {
                descriptor.DataType =properties.DataType ;
                descriptor.Access = properties.AccessRight;
                if (properties.DataType == CTDataType.NotSupported)
                {
                    var message = Strings.UnsupportedDataTypeOnTarget;
                    message = string.Format(message, properties.OpcDataType.Name, qualifiedName, _deviceInfo.DeviceName);
                    CTLog.Instance.Log(message, TraceEventType.Warning);
                }
            }

            parentGroup.DataPointDescriptors.Add(descriptor);
            return descriptor;
        }

        public IDataPointGroup CreateCitGroup(string qualifiedName, string localName,
                                              IDataPointGroup parentGroup)
        {
            var numericId = GetItemId(qualifiedName);

            var group = new PecGroup(numericId, localName, qualifiedName)
            {
                SourceId = "OPC"
            };
            
            
            if (parentGroup != null)
            {
                parentGroup.AddChildGroup(group);
            }

            return group;
        }

        private int GetItemId(string qualifiedName)
        {
            var idString = qualifiedName;

            if (_excludeRootFromIdGeneration)
            {
                idString = idString.Substring(_rootGroup.Length);
            }
            return GetNumericId(idString);
        }

        /// <summary>
        /// Returns the local name for data point or grop, based on it's qualified name. 
        /// For example, for qualified id device1.Temperatures.Measured, the local name can be "Measured".
        /// </summary>
        /// <param name="qualifiedName"></param>
        /// <returns></returns>
        public static string GetLocalName(string qualifiedName)
        {
            var lastDot = qualifiedName.LastIndexOf('.');
            if (lastDot != -1 && lastDot != qualifiedName.Length - 1)
            {
                qualifiedName = qualifiedName.Substring(lastDot + 1);
            }

            return Path.GetFileName(qualifiedName);
        }

        /// <summary>
        /// Creates an integer value for the item id, based on the qualified name.
        /// Hash code is used here, because all controllers have separate opc, and otherwise we would have to know 
        /// the device id also.
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static int GetNumericId(string itemId)
        {
            return itemId.GetHashCode();
        }

    }
}
