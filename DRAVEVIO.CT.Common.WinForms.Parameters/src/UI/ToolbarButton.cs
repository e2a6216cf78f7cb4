/*
 * Adapts Infragistics toolbar tools to the IButton interface. SimpleButtonBase holds the Click
 * event and lets callers raise it through RaiseClickEvent. ToolbarButton reads and writes Enabled
 * and Visible on the shared properties of the tool found by its key in the toolbars manager,
 * looking the tool up again on every access.
 */
using System;
using Infragistics.Win.UltraWinToolbars;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public abstract class SimpleButtonBase : global::RENLEZA.Win.UI.Common.Interfaces.IButton
    {
        public abstract bool Enabled { get; set; }

        public abstract bool Visible { get; set; }

        public virtual event EventHandler Click;

        public void RaiseClickEvent()
        {
            // The delegate is copied first, so removing the last handler between the check and the
            // call cannot cause a null invocation.
            EventHandler handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Wraps the button provided in UltraToolbars, implementing the IButton interface
    /// </summary>
    public class ToolbarButton : SimpleButtonBase
    {
        private readonly UltraToolbarsManager _manager;
        private readonly string _key;

        public override bool Enabled
        {
            get { return _manager.Tools[_key].SharedProps.Enabled; }
            set { _manager.Tools[_key].SharedProps.Enabled = value; }
        }

        public override bool Visible
        {
            get { return _manager.Tools[_key].SharedProps.Visible;}
            set { _manager.Tools[_key].SharedProps.Visible = value; }
        }

        public ToolbarButton(UltraToolbarsManager manager, string key)
        {
            _manager = manager;
            _key = key;
        }
    }
}
