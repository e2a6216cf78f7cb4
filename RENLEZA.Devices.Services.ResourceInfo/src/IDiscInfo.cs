/*
 * Read-only view of a disc usage reading, implemented by DiscInfo, that hides its public setters.
 */
namespace RENLEZA.Devices.Services.ResourceInfo
{
    public interface IDiscInfo
    {
        uint TotalSize { get; }
        uint FreeSize { get; }
        uint UsedSize { get; }
        uint ApplicationSize { get; }
        uint DataSize { get; }
        uint FpgaSize { get; }
        uint SystemSize { get; }
    }
}
