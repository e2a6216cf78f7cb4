using System;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;

namespace RENLEZA.Win.UI.Common
{
    public static class GridEditorProvider
    {
        private static readonly Infragistics.Win.ColorPickerEditor colorEditor;
        private static readonly Infragistics.Win.CheckEditor booleanEditor;
        private static readonly Infragistics.Win.DateTimeEditor dateTimeEditor;
        private static readonly Infragistics.Win.EmbeddableImageRenderer imageEditor;
        
        static GridEditorProvider()
        {
            var boolSettings = new DefaultEditorOwnerSettings() { DataType = typeof(bool) };
            booleanEditor = new Infragistics.Win.CheckEditor(new DefaultEditorOwner(boolSettings));
            
            var colorSettings = new DefaultEditorOwnerSettings() { DataType = typeof(System.Drawing.Color) };
            colorEditor = new Infragistics.Win.ColorPickerEditor(new DefaultEditorOwner(colorSettings));

            var dateSettings = new DefaultEditorOwnerSettings() { DataType = typeof(System.DateTime) };
            dateTimeEditor = new Infragistics.Win.DateTimeEditor(new DefaultEditorOwner(dateSettings));

            var imageSettings = new DefaultEditorOwnerSettings() { DataType = typeof(System.Drawing.Image) };
            imageEditor = new Infragistics.Win.EmbeddableImageRenderer(new DefaultEditorOwner(imageSettings)) { DrawBorderShadow = false };
        }

        public static Infragistics.Win.EmbeddableEditorBase GetEditor(Core.Platform.CTDataType dataType)
        {
            switch (dataType)
            {
                case Core.Platform.CTDataType.Boolean: return booleanEditor;
                case Core.Platform.CTDataType.DateTime: return dateTimeEditor;
            }

            return null;
        }
    }

    /// <summary>
    /// Helper utility methods for commonly performed tasks using grids.
    /// </summary>
    public static class GridUtil
    {
        #region Mouse state

        /// <summary>
        /// Determines if a grid row in the grid has been clicked using the mouse. This method should be called from within 
        /// the <see cref="Control.Click"/> event handler of the grid. It should NOT be used to determine the 
        /// currently active row in the grid. Instead use the <see cref="UltraGridBase.ActiveRow"/> property.
        /// </summary>
        /// <param name="grid">The grid instance that has been clicked.</param>
        /// <returns>Returns true if the mouse was clicked within a row</returns>
        public static bool WasRowClicked(UltraGrid grid)
        {
            return GetClickedRow(grid) != null;
        }

        /// <summary>
        /// Gets the grid row that is under the mouse.
        /// </summary>
        /// <param name="grid">The grid instance to get.</param>
        /// <returns></returns>
        public static UltraGridRow GetClickedRow(UltraGrid grid)
        {
            Infragistics.Win.UIElement element = grid.DisplayLayout.UIElement.LastElementEntered;
            RowUIElement gridRow;
            if (element is RowUIElement)
                gridRow = (RowUIElement)element;
            else gridRow = (RowUIElement)element.GetAncestor(typeof(RowUIElement));

            if (gridRow == null)
                return null;

            return (UltraGridRow)gridRow.GetContext(typeof(UltraGridRow));
        }       

        #endregion

        #region Get rows
        
        /// <summary>
        /// Gets the first selected row. The grid must have the correct <see cref="UltraGridBase.DisplayLayout"/> for
        /// <see cref="SelectedRowsCollection.Count"/> greater than zero.
        /// </summary>
        /// <param name="grid">The grid instance to get row from.</param>
        /// <returns>The selected row.</returns>
        public static UltraGridRow GetSelectedRow(UltraGrid grid)
        {
            return grid.Selected.Rows.Count > 0 ? grid.Selected.Rows[0] : null;
        }

        /// <summary>
        /// Finds the grid row that is bound to an element in the grid's data source. This may not work
        /// if the data source is an UltraDataSource.
        /// </summary>
        /// <param name="grid">The grid instance to search.</param>
        /// <param name="boundValue">The value in the data source that is bound to the grid row.</param>
        /// <returns>The matching grid row</returns>
        public static UltraGridRow FindBoundRow(UltraGrid grid, object boundValue)
        {
            foreach (UltraGridRow row in grid.Rows)
            {
                if (boundValue.Equals(row.ListObject)) return row;
            }
            return null;
        }

        /// <summary>
        /// Finds the grid row that is bound to an element in the grid's data source and has a ListIndex of the value.
        /// </summary>
        /// <param name="grid">The grid instance to search.</param>
        /// <param name="listIndex">The list index of the value in the data source that is bound to the grid row.</param>
        /// <returns>A matching grid row or null if no match is found.</returns>
        public static UltraGridRow FindBoundRowByListIndex(UltraGrid grid, int listIndex)
        {
            foreach (UltraGridRow row in grid.Rows)
            {
                if (row.ListIndex == listIndex) return row;
            }
            return null;
        }

        /// <summary>
        /// Finds the grid row that contains the specified tag. (Note:  the "tag" here is NOT a tag value entered in at design time but 
        /// can be set in code to any value for each grid row.  By default the tag is null in the grid.)
        /// </summary>
        /// <param name="grid">The grid instance to search.</param>
        /// <param name="rowTag">The row "tag".</param>
        /// <returns>A matching grid row or null if no match is found.</returns>
        public static UltraGridRow FindByTag(UltraGrid grid, object rowTag)
        {
            foreach (UltraGridRow row in grid.Rows)
            {
                if (rowTag.Equals(row.Tag)) return row;
            }
            return null;
        }

        /// <summary>
        /// Finds the grid row that contains the specified tag. (Note:  the "tag" here is NOT a tag value entered in at design time but 
        /// can be set in code to any value for each grid row.  By default the tag is null.)
        /// </summary>
        /// <param name="source">The data source (not grid) to search.</param>
        /// <param name="rowTag">The row "tag".</param>
        /// <returns>A matching grid row or null if no match is found.</returns>
        public static UltraDataRow FindByTag(UltraDataSource source, object rowTag)
        {
            foreach (UltraDataRow row in source.Rows)
            {
                if (rowTag.Equals(row.Tag)) return row;
            }
            return null;
        }

        /// <summary>
        /// Finds the first row in the data source by the value of a column.  This method is best used with smaller datasets
        /// when you want to frequently access data.  For larger result sets, use database queries to retrieve values.
        /// </summary>
        /// <param name="source">The data source (not grid) to search.</param>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="columnValue">The value of the column to search for.</param>
        /// <returns>A matching grid data source row or null if no match is found.</returns>
        public static UltraDataRow FindDataRowByColValue(UltraDataSource source, string columnName, object columnValue)
        {
            int colIndex = source.Band.Columns[columnName].Index;
            foreach (UltraDataRow row in source.Rows)
            {
                if (Object.Equals(columnValue, row[colIndex])) return row;
            }
            return null;
        }

        /// <summary>
        /// Finds a grid row from its data source value with the given column name and value.
        /// </summary>
        /// <param name="grid">The grid instance to search.</param>
        /// <param name="columnName">The name of the column that has the value to search for.</param>
        /// <param name="columnValue">The value that is displayed in the given grid row and column.</param>
        /// <returns>The matching grid row that is bound by the column and its value</returns>
        public static UltraGridRow FindGridRowByColValue(UltraGrid grid, string columnName, object columnValue)
        {
            int colIndex = grid.DisplayLayout.Bands[0].Columns[columnName].Index;
            foreach (UltraGridRow row in grid.Rows)
            {
                if (columnValue.Equals(row.Cells[colIndex].Value)) return row;
            }
            return null;
        }

        /// <summary>
        /// Searches forward (incrementally) in the grid starting with the current active row and searching down for the
        /// grid item that matches the first letter typed.  This function is designed to mimic the function of the
        /// DropDown combo box when the user selects an item in the combo's list when the list is not currently displayed.  
        /// It is best to call this method from the KeyUp event of the UltraGrid.
        /// </summary>
        /// <param name="grid">The grid instance to search.</param>
        /// <param name="columnName">The name of the grid column to search for a match with.</param>
        /// <param name="e">The KeyEventArgs from the key event.</param>
        /// <returns>The matching grid row from the search operation.</returns>
        public static UltraGridRow SearchForward(UltraGrid grid, string columnName, KeyEventArgs e)
        {
            if (e.KeyCode < Keys.A || e.KeyCode > Keys.Z || e.Control) //A-Z and a-z
                return null;

            string firstLetter = e.KeyCode.ToString();
            int colIndex = grid.DisplayLayout.Bands[0].Columns[columnName].Index;
            UltraGridRow current = grid.ActiveRow;
            if (current == null)
            {
                if (grid.Rows.Count == 0)
                    return null;
                current = grid.Rows[0];
            }
            int stopIndex = current.Index;

            while ((current = current.GetSibling(SiblingRow.Next)) != null)
            {
                string displayText = current.Cells[colIndex].GetText(MaskMode.Raw);
                if (displayText.StartsWith(firstLetter))
                {
                    return current;
                }
            }

            for (int i = 0; i < stopIndex; i++)
            {
                current = grid.Rows[i];
                string displayText = current.Cells[colIndex].GetText(MaskMode.Raw);
                if (displayText.StartsWith(firstLetter))
                {
                    return current;
                }
            }

            return null;
        }

        #endregion

        #region Selection behavior

        /// <summary>
        /// Enables or disabled grid selection/activation events. This method does not enact those events.
        /// </summary>
        /// <param name="grid">The grid state to set.</param>
        /// <param name="enabled">if set to <c>true</c> enables the grid selection events, <c>false</c> to disable.</param>
        public static void EnableChangeEvents(UltraGrid grid, bool enabled)
        {
            grid.EventManager.SetEnabled(GridEventIds.BeforeSelectChange, enabled);
            grid.EventManager.SetEnabled(GridEventIds.AfterRowActivate, enabled);
            grid.EventManager.SetEnabled(GridEventIds.AfterSelectChange, enabled);
        }

        /// <summary>
        /// Moves the current grid selection up. If there is only one selected item, it is selected. If no items are selected, 
        /// <see cref="UltraGridAction.LastRowInGrid"/> is used to select the last row. 
        /// </summary>
        /// <param name="grid">The grid instance.</param>
        public static void MoveUp(UltraGrid grid)
        {
            bool success = grid.PerformAction(UltraGridAction.AboveRow);
            if (!success) grid.PerformAction(UltraGridAction.LastRowInGrid);
        }

        /// <summary>
        /// Moves the current grid selection down. If there is only one selected item, it is selected. If no items are selected, 
        /// <see cref="UltraGridAction.FirstRowInGrid"/> is used to select the first row.
        /// </summary>
        /// <param name="grid">The grid instance.</param>
        public static void MoveDown(UltraGrid grid)
        {
            if (grid.Selected.Rows.Count == 0)
            {
                grid.PerformAction(UltraGridAction.FirstRowInGrid);
                return;
            }

            bool success = grid.PerformAction(UltraGridAction.BelowRow);
            if (!success) grid.PerformAction(UltraGridAction.LastRowInBand);
        }

        /// <summary>
        /// Gets a row that is given a location. Technically, the point of location is relative to the UltraGridUIElement,
        /// so the top left corner of the grid is not necessarily zero.
        /// </summary>
        /// <param name="grid">The grid instance to get.</param>
        /// <param name="location">The point of a UI location (X, Y) coordinates.</param>
        /// <returns></returns>
        public static UltraGridRow GetRowAtLocation(UltraGrid grid, System.Drawing.Point location)
        {
            if (grid.Rows.Count == 0) return null;

            Infragistics.Win.UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(location);
            if (element != null)
            {
                return (UltraGridRow)element.GetContext(typeof(UltraGridRow));
            }
            return null;
        }

        #endregion
    }
}
