using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    internal static class MvbConfigFileProviderFactory
    {
        public static IConfigMvbFileProvider Create(string release)
        {
            PecReleaseVersionComparer comparer = new PecReleaseVersionComparer();

            // The comparison runs before the switch, so an unlisted release above the threshold
            // still gets the V5 provider instead of the default.
            if (comparer.Compare(release, "5.1.1.4") < 0)
            {
                switch (release)
                {
                    case "3.5.0":
                        return new ConfigMvbFileProviderRelease350();
                    case "3.5.1":
                        return new ConfigMvbFileProviderRelease351();
                    case "3.5.2":
                        return new ConfigMvbFileProviderRelease352();
                    case "4.1.0":
                        return new ConfigMvbFileProviderRelease410();
                    case "4.1.1":
                        return new ConfigMvbFileProviderRelease411();
                    case "3.5.3":
                        return new ConfigMvbFileProviderRelease353();
                    case "5.1.1.4":
                        return new ConfigMvbFileProviderRelease5114();
                    default:
                        return new DefaultConfigMvbFileProvider();
                }
            }

            return new ConfigMvbFileProviderRelease5114();
        }
    }
}
