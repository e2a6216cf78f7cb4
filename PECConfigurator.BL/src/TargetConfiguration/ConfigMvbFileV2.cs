/*
 * Handles an Mvb configuration file with the V2 element classes and its own schema string from the
 * project resources. On Read, the node is deserialized as the V2 ProjectConfig and mapped into the
 * shared Configuration. On Write, Configuration is mapped into a fresh ProjectConfig, which the
 * base helper serializes into the stream.
 */
using System.IO;
using PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.TargetConfiguration.Properties;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class ConfigMvbFileV2 : AbstractConfigFile
    {
        private static readonly string MvbConfigSchema = Resources.Release_351_Spec_MVB_IO_ConfigMvbSchemaV2;

        public ConfigMvbFileV2(string file, string path, IPecTargetAccess targetAccess, IValidator validator) : base(file, path, targetAccess, MvbConfigSchema, validator)
        {
        }

        protected override void Deserialize()
        {
            var projectConfiguration = Deserialize<ProjectConfig>();
            ConfigMvbFileElementsMapV2.Copy(Configuration, projectConfiguration);
        }

        protected override void Serialize(MemoryStream stream)
        {
            var projectConfiguration = new ProjectConfig();
            ConfigMvbFileElementsMapV2.Copy(projectConfiguration, Configuration);
            Serialize(stream, projectConfiguration);
        }
    }
}
