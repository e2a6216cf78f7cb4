/*
 * Shared base for configuration files with a Configuration root holding a Components list, as used
 * by ConfigFpgaFile and ConfigSoftwareFile. It fixes the XPath expression and schema resource
 * given to AbstractConfigFile and extends change-handler wiring to every component. It also reads
 * and writes through the V1 element maps, and subclasses only choose the deserializer via
 * CreateDeserializer.
 */
using PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1;
using PECConfigurator.BL.TargetConfiguration.Properties;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal abstract class ConfigFileWithComponents : AbstractConfigFile
    {
        private const string SoftwareAndFpgaConfigurationXPathExpression =
            "//Configuration";

        private static readonly string StartupConfigSchema = Resources.Release_35_Config;

        /// <summary>
        /// Guards the three-level null chain, so handler wiring skips files without components
        /// instead of throwing.
        /// </summary>
        private bool HasComponents
        {
            get { return Configuration != null && Configuration.Components != null && Configuration.Components.Component != null; }
        }

        protected ConfigFileWithComponents(string file, IPecTargetAccess targetAccess, IValidator validator)
            : base(file, SoftwareAndFpgaConfigurationXPathExpression, targetAccess, StartupConfigSchema, validator)
        {
        }

        /// <summary>
        /// Base handlers are installed first, then one per component; the uninstall override below
        /// follows the same order.
        /// </summary>
        protected override void InstallPropertyChangedEventHandler()
        {
            base.InstallPropertyChangedEventHandler();

            if (!HasComponents)
            {
                return;
            }

            foreach (var component in Configuration.Components.Component)
            {
                InstallComponentPropertyChangedEventHandler(component);
            }
        }

        protected override void UninstallPropertyChangedEventHandler()
        {
            base.UninstallPropertyChangedEventHandler();

            if (!HasComponents)
            {
                return;
            }

            foreach (var component in Configuration.Components.Component)
            {
                UninstallComponentPropertyChangedEventHandler(component);
            }
        }

        /// <summary>
        /// Reads a fresh Configuration from the file, then the subclass's deserializer copies it
        /// into the live Configuration using the target access.
        /// </summary>
        protected override void Deserialize()
        {
            var projectConfig = Deserialize<Configuration>();
            CreateDeserializer().Copy(Configuration, projectConfig, PecTargetAccess);
        }

        protected abstract ConfigFileElementsMapV1Deserializer CreateDeserializer();

        /// <summary>
        /// The target's major release is passed to the serializer along with the live model when
        /// building the element tree to write.
        /// </summary>
        protected override void Serialize(System.IO.MemoryStream stream)
        {
            var config = new Configuration();
            ConfigFileElementsMapV1Serializer.Copy(config, Configuration, PecTargetAccess.MajorRelease);
            Serialize(stream, config);
        }
    }
}
