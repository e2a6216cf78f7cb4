using System.IO;
using PECConfigurator.BL.TargetConfigurationElements.ConfigAssemblyElementsV1;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class ConfigAssemblyFileV1 : AbstractConfigFile
    {
        public ConfigAssemblyFileV1(string file, string path, IPecTargetAccess targetAccess, IValidator validator) : base(file, path, targetAccess, null, validator)
        {
        }

        public override void Write()
        {
            // We are not able to write an assembly config file back to the target
        }

        protected override void Deserialize()
        {
            Deserialize<Configuration>();
        }

        protected override void Serialize(MemoryStream stream)
        {
            // Nothing to do
        }
    }
}
