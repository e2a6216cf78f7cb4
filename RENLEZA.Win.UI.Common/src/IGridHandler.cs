/*
 * Operations on a grid of T items: sorting, moving rows and selecting rows.
 */
namespace RENLEZA.Win.UI.Common
{
    public interface IGridHandler<T>
    {
        void Sort();

        void MoveUp();

        void MoveDown();

        int SelectedRowsCount { get; }

        void SelectFirstVisibleRow();

        void Select(T item);
    }
}
