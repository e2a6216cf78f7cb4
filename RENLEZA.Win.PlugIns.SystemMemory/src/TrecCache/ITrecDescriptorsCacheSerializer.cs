using System.Collections.Generic;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    /// <summary>
    /// For storing trend recordings uploading cache
    /// </summary>
    interface ITrecDescriptorsCacheSerializer
    {
        SortedSet<TrecDescriptor> Deserialize();
        void Serialize(SortedSet<TrecDescriptor> descriptors);
    }
}
