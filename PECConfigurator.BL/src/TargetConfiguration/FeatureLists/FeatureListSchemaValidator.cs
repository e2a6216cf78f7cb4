/*
 * Checks feature list XML text against the licensing feature list XSD and returns that validator's
 * result. A null text throws.
 */
using System;
using DRAVEVIO.Licensing;
using RENLEZA.Framework.Plugins.Validators;

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    internal class FeatureListSchemaValidator : ISchemaValidator
    {
        #region Implementation of IValidator<string>

        public ValidationResult Validate(string subject)
        {
            if (subject == null)
            {
                throw new ArgumentNullException("subject");
            }
            return new XsdSchemaValidator(LicenseValidationSchema.FeatureListSchema).Validate(subject);
        }

        #endregion
    }
}
