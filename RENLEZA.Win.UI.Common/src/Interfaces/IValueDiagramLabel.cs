/*
 * A diagram label that shows a value, with unit and name texts, a format string, docking, a
 * control key and a tag object.
 */
using System.Windows.Forms;
using RENLEZA.Framework.Plugins.UI.Presenters;
using RENLEZA.Framework.Plugins.UI.Views;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IValueDiagramLabel : IDiagramLabel, ITextValue, IControlVisible
    {
        string UnitLabelText { get; set; }

        object Tag { get; set; }

        string ControlKey { get; set; }

        DockStyle Dock { get; set; }

        string NameLabelText { get; set; }

        string FormatString { get; set; }
    }
}
