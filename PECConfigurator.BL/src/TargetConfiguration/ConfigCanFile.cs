/*
 * Adds a component number taken from the file name: 1 when the name equals CAN1_IO.xml ignoring
 * letter case, otherwise 2, so can2_io.xml gives 2.
 */
using System.IO;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal abstract class ConfigCanFile : AbstractConfigFile
    {
        protected ConfigCanFile(string file, string path, IPecTargetAccess targetAccess, string schema, IValidator validator) : base(file, path, targetAccess, schema, validator)
        {
        }

        protected int GetComponentNumber()
        {
            return Path.GetFileName(Filename).ToLower() == "CAN1_IO.xml".ToLower() ? 1 : 2;
        }
    }
}
