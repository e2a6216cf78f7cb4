using System.IO;
using PECConfigurator.BL.TargetConfiguration.ConfigFile;
using PECConfigurator.BL.TargetConfiguration.Properties;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;
using ConfigMvbFileElementsV4 = PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV4;
using ConfigMvbFileElementsV5 = PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV5;

namespace PECConfigurator.BL.TargetConfiguration
{
    #region ConfigMvbFile

    /// <summary>
    /// A configuration file for MVB_IO.
    /// </summary>
    internal class ConfigMvbFileV5 : AbstractConfigFile
    {
        private static readonly string MvbConfigSchema = Resources.Release_5114_Spec_MVB_IO_ConfigMvbSchemaV5;

        #region Construction

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="file">The path (together with the file name) of the file to read, can be "" or null.</param>
        /// <param name="path">The path of the file on the application's host, can be null if file is a full qualified path.</param>
        /// <param name="targetAccess">target access object</param>
        public ConfigMvbFileV5(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
            : base(file, path, targetAccess, MvbConfigSchema, validator)
        {
        }

        #endregion Construction

        #region Read/Serialize

        protected override void Deserialize()
        {
            var projectConfig = Deserialize<ConfigMvbFileElementsV5.ProjectConfig>();
            new TargetConfiguration.TargetConfigurationElements.ConfigMvbFileElementsMapV5().Copy(Configuration, projectConfig);
        }

        protected override void Serialize(MemoryStream stream)
        {
            var config = new ConfigMvbFileElementsV5.ProjectConfig();
            new TargetConfiguration.TargetConfigurationElements.ConfigMvbFileElementsMapV5().Copy(config, Configuration);
            Serialize(stream, config);
        }

        #endregion Read/Serialize   
    }

    internal class ConfigMvbFileV4 : AbstractConfigFile
    {
        private static readonly string MvbConfigSchema = Resources.Release_354_Spec_MVB_IO_ConfigMvbSchemaV4;

        #region Construction

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="file">The path (together with the file name) of the file to read, can be "" or null.</param>
        /// <param name="path">The path of the file on the application's host, can be null if file is a full qualified path.</param>
        /// <param name="targetAccess">target access object</param>
        public ConfigMvbFileV4(string file, string path, IPecTargetAccess targetAccess, IValidator validator)
            : base(file, path, targetAccess, MvbConfigSchema, validator)
        {
        }

        #endregion Construction

        #region Read/Serialize

        protected override void Deserialize()
        {
            var projectConfig = Deserialize<ConfigMvbFileElementsV4.ProjectConfig>();
            new ConfigMvbFileElementsV4.ConfigMvbFileElementsMapV4().Copy(Configuration, projectConfig);
        }

        protected override void Serialize(MemoryStream stream)
        {
            var config = new ConfigMvbFileElementsV4.ProjectConfig();
            new ConfigMvbFileElementsV4.ConfigMvbFileElementsMapV4().Copy(config, Configuration);
            Serialize(stream, config);
        }

        #endregion Read/Serialize   
    }   

    #endregion ConfigMvbFile
}
