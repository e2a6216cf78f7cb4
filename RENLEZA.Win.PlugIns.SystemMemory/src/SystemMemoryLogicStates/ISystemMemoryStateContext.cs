using System;
using DRAVEVIO.CT.PecTool.Core;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.PlugIns.SystemMemory.TrecCache;

namespace RENLEZA.Win.PlugIns.SystemMemory.SystemMemoryLogicStates
{
    /// <summary>
    /// Container interface that hides parent class members from SystemMemoryState family of classes
    /// </summary>
    internal interface ISystemMemoryStateContext
    {
        OperationRunner OperationRunner { get; }
        Lazy<IDeviceRegistry> LazyDeviceRegistry { get; }
        IOfflineDataProcessing OfflineDataProcessing { get; }
        Lazy<ITrecCacheOwner> TrecCacheOwner { get; }
    }
}
