/*
 * Drop-down that hosts a single control through a non-autosizing ToolStripControlHost. It resizes
 * that host to follow the window and ignores Alt key combinations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// A popup window for hosting controls
    /// </summary>
    public sealed class FilterPopupWindow : ToolStripDropDown
    {
        private readonly ToolStripControlHost _host;

        /// <summary>
        /// Construct a new instance of an PopupWindow
        /// </summary>
        public FilterPopupWindow(Control content)
        {
            Margin = new Padding(1);
            Padding = new Padding(1);
            _host = new ToolStripControlHost(content);
            _host.BackColor = Color.White;
            _host.Margin = new Padding(1);
            _host.Padding = new Padding(1);
            _host.AutoSize = false;
            
            Items.Add(_host);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Guards against a size change that arrives before the constructor has assigned _host.
            if (_host == null) 
                return;
            
            _host.Width = Width-2;
            _host.Height = Height-1;

        }

        /// <summary>
        /// Dont process Alt+ F4
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Any key with Alt returns false without reaching the base class, so every Alt
            // combination, not just Alt+F4, goes unhandled here.
            return (keyData&Keys.Alt) != Keys.Alt && base.ProcessDialogKey(keyData);
        }
    }
}
