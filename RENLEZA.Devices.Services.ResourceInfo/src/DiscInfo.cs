/*
 * Holds one disc usage reading: total, free and used size, plus a split of the used part into
 * application, data, FPGA and system sizes. It is marked for both data-contract and binary
 * serialization, so it can travel inside ResourceInfo whether ResourceInfoProviderBase writes it
 * with BinaryFormatter or a DataContract serializer handles it. Values are stored as given, and
 * nothing checks that free plus used equals total or that the four parts add up to used.
 */
using System;
using System.Runtime.Serialization;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    /// <summary>
    /// The empty namespace keeps serialized element names unqualified, and [Serializable] makes
    /// BinaryFormatter write the private fields below directly.
    /// </summary>
    [DataContract(Name = "DiscInfo", Namespace = "")]
    [Serializable]
    public class DiscInfo : IDiscInfo
    {
        private uint totalSize;
        private uint freeSize;
        private uint usedSize;
        private uint applicationSize;
        private uint dataSize;
        private uint fpgaSize;
        private uint systemSize;

        [DataMember]
        public uint TotalSize
        {
            get { return totalSize; }
            set { totalSize = value; }
        }

        [DataMember]
        public uint FreeSize
        {
            get { return freeSize; }
            set { freeSize = value; }
        }

        [DataMember]
        public uint UsedSize
        {
            get { return usedSize; }
            set { usedSize = value; }
        }

        [DataMember]
        public uint ApplicationSize
        {
            get { return applicationSize; }
            set { applicationSize = value; }
        }

        [DataMember]
        public uint DataSize
        {
            get { return dataSize; }
            set { dataSize = value; }
        }

        [DataMember]
        public uint FpgaSize
        {
            get { return fpgaSize; }
            set { fpgaSize = value; }
        }

        [DataMember]
        public uint SystemSize
        {
            get { return systemSize; }
            set { systemSize = value; }
        }

        /// <summary>
        /// Leaves every size at zero.
        /// </summary>
        public DiscInfo() { }

        /// <summary>
        /// All seven arguments are uint, so a call with two of them swapped still compiles;
        /// ResourceInfoProvider passes them in exactly this order.
        /// </summary>
        public DiscInfo(uint totalSize, uint freeSize, uint usedSize, uint applicationSize, uint dataSize, uint fpgaSize, uint systemSize)
        {
            this.totalSize = totalSize;
            this.freeSize = freeSize;
            this.usedSize = usedSize;
            this.applicationSize = applicationSize;
            this.dataSize = dataSize;
            this.fpgaSize = fpgaSize;
            this.systemSize = systemSize;
        }
    }
}
