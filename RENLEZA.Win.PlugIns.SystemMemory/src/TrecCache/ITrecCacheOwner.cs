/*
 * Exposes the trend-recording descriptor cache and is disposable so the cache can be released.
 */
using System;
using RENLEZA.Core.OfflineDataProcessing;


namespace RENLEZA.Win.PlugIns.SystemMemory.TrecCache
{
    interface ITrecCacheOwner: IDisposable
    {
        ITrecDescriptorsContainer Cache { get; }
    }
}
