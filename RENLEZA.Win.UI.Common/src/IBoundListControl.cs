/*
 * Exposes the BoundGridHandler that manages a bound list control's items.
 */
namespace RENLEZA.Win.UI.Common
{
    public interface IBoundListControl<T>
    {
        BoundGridHandler<T> ItemHandler { get; }
    }
}
