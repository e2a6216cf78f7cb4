/*
 * Bundles one memory reading and one disc reading into the object that providers publish,
 * serialize and export to CSV. The parameterless constructor fills both with zeroed readings,
 * while the two-argument constructor stores whatever it receives, including null.
 */
using System;
using System.Runtime.Serialization;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    [DataContract(Name = "ResourceInfo", Namespace = "")]
    [Serializable]
    public class ResourceInfo : IResourceInfo
    {
        private MemInfo memInfo;
        private DiscInfo discInfo;

        [DataMember]
        public MemInfo MemInfo
        {
            get { return memInfo; }
            set { memInfo = value; }
        }

        [DataMember]
        public DiscInfo DiscInfo
        {
            get { return discInfo; }
            set { discInfo = value; }
        }

        public ResourceInfo()
        {
            memInfo = new MemInfo();
            discInfo = new DiscInfo();
        }
        
        public ResourceInfo(MemInfo memInfo, DiscInfo discInfo)
        {
            this.memInfo = memInfo;
            this.discInfo = discInfo;
        }
    }
}
