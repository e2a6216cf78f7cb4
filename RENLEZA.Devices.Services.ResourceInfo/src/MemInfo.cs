/*
 * Holds one memory usage reading of total, free and used size, serializable by both DataContract
 * and BinaryFormatter in the same way as DiscInfo, and carried inside ResourceInfo. Sizes are
 * stored exactly as passed, and no relation between them is enforced.
 */
using System;
using System.Runtime.Serialization;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    [DataContract(Name = "MemInfo", Namespace = "")]
    [Serializable]
    public class MemInfo : IMemInfo
    {
        private uint totalSize;
        private uint freeSize;
        private uint usedSize;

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

        public MemInfo() { }

        /// <summary>
        /// Arguments come in the order total, free, used; all three are uint, so a swapped call
        /// still compiles.
        /// </summary>
        public MemInfo(uint totalSize, uint freeSize, uint usedSize)
        {
            this.totalSize = totalSize;
            this.freeSize = freeSize;
            this.usedSize = usedSize;
        }
    }
}
