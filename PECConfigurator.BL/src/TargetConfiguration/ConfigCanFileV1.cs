/*
 * Reads and writes a Can configuration file through the V1 element classes and validates it
 * against a schema string from the project resources. Deserialize reads the node as ProjectConfig
 * and copies it into the shared Configuration, passing the target access along only in this
 * direction. Serialize builds a new ProjectConfig from Configuration and writes it with the base
 * helper.
 */
using System.IO;
using PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV1;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.TargetConfiguration.Properties;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class ConfigCanFileV1 : ConfigCanFile
    {
        private static readonly string CanConfigSchema = Resources.Release_350_spec_can_io_ConfigCanSchemaV1;

        public ConfigCanFileV1(string file, string path, IPecTargetAccess targetAccess, IValidator validator) : base(file, path, targetAccess, CanConfigSchema, validator)
        {
        }

        protected override void Deserialize()
        {
            var projectConfiguration = Deserialize<ProjectConfig>();
            ConfigCanFileElementsMapV1.Copy(Configuration, projectConfiguration, PecTargetAccess);
        }

        protected override void Serialize(MemoryStream stream)
        {
            var projectConfiguration = new ProjectConfig();
            ConfigCanFileElementsMapV1.Copy(projectConfiguration, Configuration);
            Serialize(stream, projectConfiguration);
        }
    }
}
