/*
 * Small info form showing one centred label inside a bordered panel. Setting Text updates the
 * label, whose TextChanged handler sizes the form to the measured text and then moves it. Showing
 * or hiding the form does the same.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    internal class Popup : Form
    {
        private readonly Label _infoTextLabel;
        private readonly IPopupHostInfo _controlHost;

        internal Popup(IPopupHostInfo controlHost)
        {
            _infoTextLabel = new Label();
            // Layout is suspended while the panel and label are added, so it runs once at
            // ResumeLayout.
            SuspendLayout();
            _controlHost = controlHost;

            _infoTextLabel.Dock = DockStyle.Fill;
            _infoTextLabel.TextAlign = ContentAlignment.MiddleCenter;
            _infoTextLabel.TextChanged += _infoTextLabel_TextChanged;
            Controls.Add(CreateContainer(_infoTextLabel));
            ResumeLayout();
        }

        void _infoTextLabel_TextChanged(object sender, EventArgs e)
        {
            Size = CalculateSize();
            // Location is set after Size because CalculateLocation reads Width.
            Location = CalculateLocation();
        }

        protected virtual Point CalculateLocation()
        {
            // Right-aligns the form within the host: a host width of 300, form width of 120 and
            // HorizontalOffset of 5 give a left of 175, which is then converted to screen
            // coordinates.
            var left = _controlHost.Size.Width - Width - _controlHost.HorizontalOffset;
            var top = _controlHost.VerticalOffset;
            return _controlHost.PointToScreen(new Point(left, top));
        }

        protected virtual Size CalculateSize()
        {
            var messureText = TextRenderer.MeasureText(_infoTextLabel.Text, Font);
            // Adds 20 pixels of horizontal slack beyond the margins. With all margins at 3, text
            // measuring 80 by 15 gives a size of 106 by 21.
            var horizontalMargin = Margin.Left + Margin.Right + 20;
            var verticalMargin = Margin.Top + Margin.Bottom;
            var controlSize = new Size(
                messureText.Width + horizontalMargin,
                messureText.Height + verticalMargin);

            return controlSize;
        }

        public override string Text
        {
            // Guards against Text being read before the constructor has created the label.
            get { return _infoTextLabel == null ? string.Empty : _infoTextLabel.Text; }
            set { _infoTextLabel.Text = value; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            Size = CalculateSize();
            Location = CalculateLocation();
        }

        private Control CreateContainer(Label infoTextLabel)
        {
            var container = new Panel
                            {
                                BorderStyle = BorderStyle.FixedSingle,
                                Dock = DockStyle.Fill,
                                Controls = { infoTextLabel }
                            };
            return container;
        }
    }
}
