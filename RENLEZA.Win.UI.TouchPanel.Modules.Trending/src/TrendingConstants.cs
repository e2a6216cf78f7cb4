/*
 * Holds trending role and permission name strings as compile-time constants, plus a settings
 * category name loaded at runtime from the resources.
 */
namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
  public static class TrendingConstants
  {
    public const string TrendingUserRole = "Options: Trending";
    public const string FormatChartPermission = "Trending General: Configure Chart Formatting";
    public const string ManageLocalDataPermission = "Trending General: Open / Save Local Files";
    public static readonly string SettingsCategory = Properties.Resources.SettingsCategory;
  }
}
