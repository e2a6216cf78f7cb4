/*
 * Read-only view of a memory usage reading, implemented by MemInfo.
 */
namespace RENLEZA.Devices.Services.ResourceInfo
{
    public interface IMemInfo
    {
        uint TotalSize { get; }
        uint FreeSize { get; }
        uint UsedSize { get; }
    }
}
