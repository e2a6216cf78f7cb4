using System.Windows.Forms;

namespace RENLEZA.Win.UI.Modules.Configurator.GridView
{
    /// <summary>
    /// Hands a Windows Forms grid to a presenter as an <see cref="IGrid"/>.
    /// </summary>
    internal class GridWrapper : IGrid
    {
        private readonly DataGridView _gridView;

        public GridWrapper(DataGridView gridView)
        {
            _gridView = gridView;
        }

        public object DataSource
        {
            get { return _gridView.DataSource; }
            set { _gridView.DataSource = value; }
        }
    }
}
