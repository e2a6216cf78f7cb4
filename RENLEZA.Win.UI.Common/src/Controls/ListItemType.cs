/*
 * Kind of a list entry, with Undefined as the zero default.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public enum ListItemType
    {
        Undefined = 0,
        DataPoint = 1,
        Group = 2,
        ParentLink = 3
    }
}
