/*
 * Exposes the feature lists stored in an archive target's configuration: it lists their
 * descriptors, validates file names, and adds, deletes and tests for a list by name. Every member
 * reads the configuration through the target at the moment it is called. Support is recomputed on
 * target events, and only an online target whose controller type is exactly "PP E100/E101" counts
 * as supported.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;

namespace PECConfigurator.BL.Core.Target.Services.Licensing
{
    internal class FeatureListsManagementService : PecServiceBase<ZipPecTarget>, IFeatureListsManagementService
    {
        private IFeatureListsConfiguration Configuration
        {
            get { return PecTarget.Configuration.FeatureListsConfiguration; }
        }

        public IValidator<string> FilenameValidator
        {
            get { return Configuration.FilenameValidator; }
        }

        public IEnumerable<IFeatureListDescriptor> FeatureListDescriptors
        {
            get { return Configuration.Descriptors; }
        }

        public void DeleteFeatureList(string featureListsName)
        {
            if (featureListsName == null)
                throw new System.ArgumentNullException("featureListsName");

            Configuration.DeleteList(featureListsName);
        }

        public void AddFeatureList(Stream featureList, string featureListsName)
        {
            Configuration.AddFeatureList(featureList, featureListsName);
        }

        /// <summary>
        /// The name lookup ignores case using the invariant culture; SingleOrDefault throws if two
        /// descriptors share a name under that rule.
        /// </summary>
        public bool HasFeatureList(string featureListsName)
        {
            var exists =
                Configuration.Descriptors.SingleOrDefault(
                    f => string.Equals(f.Name, featureListsName, System.StringComparison.InvariantCultureIgnoreCase));

            return exists != null;
        }

        protected override void PecTargetStatusChanged(IPecTarget pecTarget, PecTargetEventType pecTargetEventType)
        {
            // State changes and error-status changes leave support as it is; every other event
            // type reruns the check below.
            switch (pecTargetEventType)
            {
                case PecTargetEventType.StateChanged:
                case PecTargetEventType.ErrorStatusChanged:
                    break;
                // ReSharper disable once RedundantCaseLabel
                case PecTargetEventType.AccessStatusChanged:
                default:

                    if (pecTarget.OnlineStatus != OnlineStatus.Online || pecTarget.TargetAccess.ControllerType != "PP E100/E101")
                    {
                        // Setting IsSupported to false also makes the service unavailable, through
                        // the base class.
                        IsSupported = false;
                        return;
                    }

                    IsSupported = true;
                    IsAvailable = true;

                    break;
            }
        }
    }
}
