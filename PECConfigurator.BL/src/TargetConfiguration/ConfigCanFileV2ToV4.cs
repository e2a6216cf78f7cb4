/*
 * Binds three release-specific CAN_IO file formats to the common configuration model held by
 * ConfigCanFile. Each class passes its own schema resource to the base constructor and pairs it
 * with one versioned element set. Reading fills a versioned ProjectConfig and copies it into
 * Configuration along with the target access and GetComponentNumber(). Writing copies
 * Configuration back into a fresh ProjectConfig and streams it out. The CAN provider classes in
 * this document decide which class a target gets.
 */
using System.IO;
using PECConfigurator.BL.TargetConfigurationElements;
using PECConfigurator.BL.TargetConfiguration.ConfigFile;
using PECConfigurator.BL.TargetConfiguration.Properties;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using ConfigCanFileElementsV2 = PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV2;
using ConfigCanFileElementsV3 = PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV3;
using ConfigCanFileElementsV4 = PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV4;

namespace PECConfigurator.BL.TargetConfiguration
{
    #region ConfigCanFile

    /// <summary>
    /// A configuration file for CAN_IO.
    /// </summary>
    internal class ConfigCanFileV2 : ConfigCanFile
    {
        /// <summary>
        /// Static, so the schema string is read once per class and shared by every instance; the V3
        /// and V4 classes each hold their own.
        /// </summary>
        private static readonly string CanConfigSchema = Resources.Release500_spec_can_io_ConfigCanSchemaV2;

        public ConfigCanFileV2(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
            : base(file, path, targetAccess, CanConfigSchema, validator)
        {
        }

        /// <summary>
        /// Deserialize&lt;T&gt;() from the base produces the V2 element tree, and Copy maps it into
        /// the live Configuration using the target access and component number.
        /// </summary>
        protected override void Deserialize()
        {
            var projectConfig = Deserialize<ConfigCanFileElementsV2.ProjectConfig>();
            ConfigCanFileElementsV2.ConfigCanFileElementsMapV2.Copy(Configuration, projectConfig, PecTargetAccess, GetComponentNumber());
        }

        /// <summary>
        /// Starts from an empty ProjectConfig, which the map fills from Configuration before the
        /// base writes it into stream.
        /// </summary>
        protected override void Serialize(MemoryStream stream)
        {
            var config = new ConfigCanFileElementsV2.ProjectConfig();
            ConfigCanFileElementsV2.ConfigCanFileElementsMapV2.Copy(config, Configuration);
            Serialize(stream, config);
        }
    }

    internal class ConfigCanFileV4 : ConfigCanFile
    {
        private static readonly string CanConfigSchema = Resources.Release_501_spec_can_io_ConfigCanSchemaV4;

        public ConfigCanFileV4(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
            : base(file, path, targetAccess, CanConfigSchema, validator)
        {
        }

        /// <summary>
        /// Same read path as V2, using the V4 element tree and map.
        /// </summary>
        protected override void Deserialize()
        {
            var projectConfig = Deserialize<ConfigCanFileElementsV4.ProjectConfig>();
            ConfigCanFileElementsV4.ConfigCanFileElementsMapV4.Copy(Configuration, projectConfig, PecTargetAccess, GetComponentNumber());
        }

        /// <summary>
        /// Same write path as V2, producing the V4 element tree.
        /// </summary>
        protected override void Serialize(MemoryStream stream)
        {
            var config = new ConfigCanFileElementsV4.ProjectConfig();
            ConfigCanFileElementsV4.ConfigCanFileElementsMapV4.Copy(config, Configuration);
            Serialize(stream, config);
        }
    }

    internal class ConfigCanFileV3 : ConfigCanFile
    {
        private static readonly string CanConfigSchema = Resources.Release_5001_spec_can_io_ConfigCanSchemaV3;

        public ConfigCanFileV3(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
            : base(file, path, targetAccess, CanConfigSchema, validator)
        {
        }

        protected override void Deserialize()
        {
            var projectConfig = Deserialize<ConfigCanFileElementsV3.ProjectConfig>();
            ConfigCanFileElementsV3.ConfigCanFileElementsMapV3.Copy(Configuration, projectConfig, PecTargetAccess, GetComponentNumber());
        }

        protected override void Serialize(MemoryStream stream)
        {
            var config = new ConfigCanFileElementsV3.ProjectConfig();
            ConfigCanFileElementsV3.ConfigCanFileElementsMapV3.Copy(config, Configuration);
            Serialize(stream, config);
        }
    }

    #endregion ConfigCanFile
}
