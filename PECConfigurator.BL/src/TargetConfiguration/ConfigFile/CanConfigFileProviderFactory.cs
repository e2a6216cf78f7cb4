/*
 * Picks the CAN config file provider for a target release, and through it the ConfigCanFile
 * version that gets built.
 */
using System;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    internal static class CanConfigFileProviderFactory
    {
        public static ICanConfigFileProvider Create(string release, int majorRelease)
        {
            if (majorRelease < 5)
            {
                return new CanConfigFileProviderReleaseBefore5();
            }

            if (release.StartsWith("5.0.0"))
            {
                if (release == "5.0.0")
                {
                    return new CanConfigFileProviderRelease500();
                }

                return new CanConfigFileProviderRelease500X();
            }

            return new CanConfigFileProviderRelease501AndAbove();
        }
    }
}
