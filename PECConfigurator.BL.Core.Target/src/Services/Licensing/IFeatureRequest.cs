/*
 * Read-only description of a requested feature: product code, quantity, feature map and text.
 */
namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    public interface IFeatureRequest
    {
        uint ProductCode { get; }
        uint Quantity { get; }
        uint FeatureMap { get; }
        string Text { get; }
    }
}
