/*
 * Exposes a grid control and its backing table, refilled from a source object by Update.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.GridView
{
    public interface IDataGridView<in TSource> : IDisposable
    {
        DataGridView GridView { get; }

        DataTable DataTable { get; }

        bool Update(TSource obj);
    }
}
