using PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1;
using PECConfigurator.BL.TargetConfiguration.Properties;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration
{
    /// <summary>
    /// This class implements the configuration file for the software.
    /// It contains information about the installed IO-Controller software,
    /// called components and parameterization.
    /// </summary>
    internal class ConfigSoftwareFile : ConfigFileWithComponents
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="targetAccess">target access object</param>
        public ConfigSoftwareFile(IPecTargetAccess targetAccess, IValidator validator)
            : base(Settings.Default.ConfigSoftwareFile, targetAccess, validator)
        {
        }

        protected override ConfigFileElementsMapV1Deserializer CreateDeserializer()
        {
            return new SoftwareConfigDeserializer();
        }
    }
}
