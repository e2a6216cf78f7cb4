/*
 * Interfaces for combined targets and for the lists that hold them. Every target has an
 * Identification, an IPecTarget and Update. The online and offline kinds add a device manager plus
 * saving or loading of runtime data, and archive targets track relations to other targets by IP
 * address. IReadOnlyPecTargetList offers lookup, the change event and kind-filtered queries, and
 * IPecTargetList adds Add and RemoveTarget.
 */
using RENLEZA.Core.Platform.Devices;
using PECConfigurator.BL.Core.Target;
using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.PecTool.Core.Target
{
    public interface IArchiveCombinedPecTarget : ICombinedPecTarget
    {
        /// <summary>
        /// Uses the read-only list contract, so related targets are found by identification in the
        /// same way as in the main list.
        /// </summary>
        IReadOnlyPecTargetList RelatedPecs { get; }

        bool HasAnyRelations { get; }

        bool IsInRelationWith(string ipAddress);

        void RemoveArchivePecRelation(ICombinedPecTarget pecTarget);

        void AddArchivePecRelation(string ipAddress);
    }

    public interface ICombinedPecTarget : IDisposable
    {
        /// <summary>
        /// Serves as the key in PecTargetList, so it must stay unchanged while the target is in a
        /// list, or Find and RemoveTarget will miss it.
        /// </summary>
        string Identification { get; }

        IPecTarget PecTarget { get; }

        void Update(bool forced);
    }

    public interface ICtCombinedPecTarget : ICombinedPecTarget
    {
        IDeviceManager DeviceManager { get; }
    }

    public interface IOfflineCombinedPecTarget : ICtCombinedPecTarget
    {
        void LoadRuntimeData(string zipArchivePath);
    }

    public interface IOnlineCombinedPecTarget : ICtCombinedPecTarget
    {
        void SaveRuntimeData(string targetZipFile);

        void Reconnect(UpdateManager updateManager);
    }

    public interface IPecTargetList : IReadOnlyPecTargetList
    {
        void Add(ICombinedPecTarget combinedPecTarget);

        void RemoveTarget(ICombinedPecTarget combinedPecTarget);
    }

    public interface IReadOnlyPecTargetList : IDisposable
    {
        ICombinedPecTarget Find(string identification);
        event TargetListEventHandler TargetListEvent;

        int Count { get; }

        IList<string> Keys { get; }

        IList<ICombinedPecTarget> Values { get; }

        ICombinedPecTarget this[string key] { get; }

        IEnumerable<IOnlineCombinedPecTarget> OnlineControllers();

        IEnumerable<IOfflineCombinedPecTarget> OfflineControllers();

        IEnumerable<IArchiveCombinedPecTarget> Archives();
    }
}
