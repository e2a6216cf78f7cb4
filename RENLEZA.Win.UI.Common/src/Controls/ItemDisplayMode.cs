/*
 * Which items a list shows: all, only data points, or only groups.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public enum ItemDisplayMode
    {
        All = 0,
        DataPoints = 1,
        Groups = 2
    }
}
