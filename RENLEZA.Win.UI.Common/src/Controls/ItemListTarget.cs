/*
 * Which items a list operation targets: current item, all, data points or groups.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public enum ItemListTarget
    {
        CurrentItem = 0,
        All = 1,
        DataPoints = 2,
        Groups = 3
    }
}
