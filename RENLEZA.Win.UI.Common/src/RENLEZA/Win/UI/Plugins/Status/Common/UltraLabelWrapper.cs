/*
 * Adapts an Infragistics UltraLabel to the ILabel interface, so status code can set colors,
 * visibility and text without depending on the control type. Every property reads or writes the
 * wrapped label directly, with nothing cached.
 */
using System;
using System.Drawing;
using Infragistics.Win.Misc;
using RENLEZA.Win.UI.Common.Interfaces;

namespace RENLEZA.Win.UI.Plugins.Status.Common
{
    public class UltraLabelWrapper : ILabel
    {
        private readonly UltraLabel _label;

        public UltraLabelWrapper(UltraLabel label)
        {
            // A null label is rejected here, so the properties can use the wrapped label without
            // checking.
            if (label == null)
            {
                throw new ArgumentNullException("label");
            }
            _label = label;
        }

        /// <summary>
        /// Colors go through the label's Appearance object rather than the control's own color
        /// properties.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return _label.Appearance.ForeColor;
            }
            set
            {
                _label.Appearance.ForeColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return _label.Appearance.BackColor;
            }
            set
            {
                _label.Appearance.BackColor = value;
            }
        }

        public Boolean Visible
        {
            get
            {
                return _label.Visible;
            }
            set
            {
                _label.Visible = value;
            }
        }

        public string Text
        {
            get
            {
                return _label.Text;
            }
            set
            {
                _label.Text = value;
            }
        }
    }
}
