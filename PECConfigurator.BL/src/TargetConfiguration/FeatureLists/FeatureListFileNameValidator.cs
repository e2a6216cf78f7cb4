/*
 * Accepts a feature list file name only if it ends with the fixed suffix, ignoring case, and
 * returns exactly one error otherwise. A null name throws.
 */
using System;
using RENLEZA.Framework.Plugins.Validators;

namespace PECConfigurator.BL.TargetConfiguration.FeatureLists
{
    internal class FeatureListFileNameValidator : IValidator<string>
    {
        public const string Pattern = "_FeatureList.xml";

        public ValidationResult Validate(string subject)
        {
            if (subject == null)
            {
                throw new ArgumentNullException("subject");
            }

            if (!subject.EndsWith(Pattern, StringComparison.InvariantCultureIgnoreCase))
            {
                return new ValidationResult("Filename should end with _FeatureList.xml");
            }

            return ValidationResult.NoErrors;
        }
    }
}
