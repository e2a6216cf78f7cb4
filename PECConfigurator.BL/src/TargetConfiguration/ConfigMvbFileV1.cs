/*
 * Reads and writes an Mvb configuration file through the V1 element classes and checks it against
 * a schema string from the project resources. Deserialize reads the configuration node as
 * ProjectConfig and copies it into the shared Configuration. Serialize does the reverse into a new
 * ProjectConfig and hands it to the base serializer helper.
 */
using System.IO;
using PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV1;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.TargetConfiguration.Properties;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class ConfigMvbFileV1 : AbstractConfigFile
    {
        private static readonly string MvbConfigSchema = Resources.Release_350_Spec_MVB_IO_ConfigMvbSchemaV1;

        public ConfigMvbFileV1(string file, string path, IPecTargetAccess targetAccess, IValidator validator) : base(file, path, targetAccess, MvbConfigSchema, validator)
        {
        }

        protected override void Deserialize()
        {
            var projectConfiguration = Deserialize<ProjectConfig>();
            ConfigMvbFileElementsMapV1.Copy(Configuration, projectConfiguration);
        }

        protected override void Serialize(MemoryStream stream)
        {
            var projectConfiguration = new ProjectConfig();
            ConfigMvbFileElementsMapV1.Copy(projectConfiguration, Configuration);
            Serialize(stream, projectConfiguration);
        }
    }
}
