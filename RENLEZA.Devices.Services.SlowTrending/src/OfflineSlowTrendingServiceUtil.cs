/*
 * Exposes the service title, read from the assembly's Title resource.
 */
namespace RENLEZA.Devices.Services.SlowTrending
{
    public static class OfflineSlowTrendingServiceUtil
    {
        public static string Title => Properties.Resources.Title;
    }
}
