/*
 * Manages named feature lists on a target. It can add a list from a stream, delete a list or test
 * for one by name, and enumerate list descriptors. It also exposes a validator for candidate file
 * names.
 */
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using System.Collections.Generic;
using System.IO;

namespace PECConfigurator.BL.Core.Target.Services
{
    public interface IFeatureListsManagementService: IService
    {
        void DeleteFeatureList(string featureListsName);
        void AddFeatureList(Stream featureLists, string featureListsName);
        bool HasFeatureList(string featureListsName);
        IValidator<string> FilenameValidator { get; }

        /// <summary> Collection of FLS descriptor in a target </summary>
        IEnumerable<IFeatureListDescriptor> FeatureListDescriptors { get; }
    }
}
