/*
 * Inherits the 3.5.1 provider unchanged, so it also creates ConfigMvbFileV2.
 */
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    internal class ConfigMvbFileProviderRelease410 : ConfigMvbFileProviderRelease351
    {
    }
}
