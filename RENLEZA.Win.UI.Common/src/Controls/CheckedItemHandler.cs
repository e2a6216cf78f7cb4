/*
 * Callback receiving an item and whether it is now checked.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public delegate void CheckedItemHandler<T>(T item, bool isChecked);
}
