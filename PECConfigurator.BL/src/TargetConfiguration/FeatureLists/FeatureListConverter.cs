/*
 * Maps the parsed licensing objects onto the feature list model. Application name and version
 * become the list's name and version, the contact is copied field by field, and each feature keeps
 * its map, product code and text in the given order.
 */
using System.Linq;
using PECConfigurator.BL.Core.Target.Licensing;

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    internal static class FeatureListConverter
    {
        public static FeatureList Convert(PECConfigurator.BL.Core.Target.Licensing.FeatureList dtoFeatureList)
        {
            return new FeatureList(
                dtoFeatureList.Application.Name,
                dtoFeatureList.Application.Version,
                ConvertContact(dtoFeatureList.Contact),
                dtoFeatureList.Feature.Select(ConvertFeature).ToArray());
        }

        private static Feature ConvertFeature(FeatureListFeature dtoFeature)
        {
            return new Feature(
                dtoFeature.FeatureMap,
                dtoFeature.ProductCode,
                dtoFeature.Text);
        }

        private static FeatureListContact ConvertContact(PECConfigurator.BL.Core.Target.Licensing.FeatureListContact dtoContact)
        {
            return new FeatureListContact(
                dtoContact.Email,
                dtoContact.LicensingServer,
                dtoContact.Address,
                dtoContact.Phonenumber);
        }
    }
}
