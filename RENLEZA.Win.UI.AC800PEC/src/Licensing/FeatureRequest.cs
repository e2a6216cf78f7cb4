using PECConfigurator.BL.Core.Target.Services.Licensing;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;

namespace RENLEZA.Win.UI.AC800PEC.Licensing
{
    /// <summary>
    /// A feature in the licensing cart: how many licences of it are requested.
    /// </summary>
    public class FeatureRequest : IFeatureRequest
    {
        public FeatureRequest(Feature feature)
        {
            Feature = feature;
        }

        public Feature Feature { get; private set; }

        public uint Quantity { get; set; }

        public uint ProductCode
        {
            get { return Feature.ProductCode; }
        }

        public uint FeatureMap
        {
            get { return Feature.FeatureMap; }
        }

        public string Text
        {
            get { return Feature.Text; }
        }
    }
}
