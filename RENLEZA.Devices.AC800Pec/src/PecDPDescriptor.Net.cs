/*
 * Describes a device data point, serialized to XML as "data-point", and maps its source identifier
 * to a data channel.
 */
using System.Xml.Serialization;
using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.AC800Pec
{
    [XmlRoot("data-point")]
    [System.Serializable]
    public class PecDPDescriptor : DataPointDescriptor
    {                
        public virtual DataChannel DataChannel
        {
            get
            {
                // "M/S" maps to Simulink; "OPC" maps to ControlIT; any other value, null included,
                // gives Undefined.
                switch (SourceId)
                {
                    case "M/S":
                        return DataChannel.Simulink;
                    case "OPC":
                        return DataChannel.ControlIT;
                    default:
                        return DataChannel.Undefined;
                }
            }            
        }

        public PecDPDescriptor(int dataPointId)
            : base(dataPointId)
        {
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor.
        /// </summary>
        public PecDPDescriptor()
        {
        }
    }
}
