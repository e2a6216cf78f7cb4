/*
 * Adds read access to a group's scaling and enabling configuration.
 */
namespace RENLEZA.Util.Logs.ScalingGroups
{
    public interface IVirtualGroup : IIndexedLogEntriesGroup
    {
        IVirtualGroupConfiguration Configuration { get; }
    }
}
