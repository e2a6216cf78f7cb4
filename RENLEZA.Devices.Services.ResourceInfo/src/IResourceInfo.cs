/*
 * Pairs one memory reading and one disc reading, exposed as the concrete serializable classes.
 */
namespace RENLEZA.Devices.Services.ResourceInfo
{
    public interface IResourceInfo
    {
        MemInfo MemInfo { get; }
        DiscInfo DiscInfo { get; }
    }
}
