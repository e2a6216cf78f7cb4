/*
 * Declares lookup of an untyped property value by string key.
 */
namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal interface ITrendingProperties
    {
        object GetProperty(string key);
    }
}
