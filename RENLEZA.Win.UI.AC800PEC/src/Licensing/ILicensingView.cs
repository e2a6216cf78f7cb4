/*
 * Reads the selected feature, and accepts feature and cart contexts as untyped objects plus a flag
 * that allows requests.
 */
namespace RENLEZA.Win.UI.AC800PEC.Licensing
{
    public interface ILicensingView
    {
        object SelectedFeature { get; }

        object FeatureContext { set; }

        object CartContext { set; }

        bool CanRequest { set; }
    }
}
