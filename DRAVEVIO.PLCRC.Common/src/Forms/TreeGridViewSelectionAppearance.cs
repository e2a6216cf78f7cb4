/*
 * Holds the colours and drawing objects the cell painter uses for a custom selected-cell look.
 * Setting BorderColor or BorderWidth rebuilds BorderPen, and setting FocusOverlayColor rebuilds
 * FocusBrush, each time disposing the previous object. Both stay null until their first set.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    [TypeConverter(typeof(InstanceCreationEditor))]
    public class TreeGridViewSelectionAppearance
    {
        public Pen BorderPen { get; private set; }

        public Brush FocusBrush { get; private set; }

        public Color BackColor { get; set; }

        private Color m_borderColor;
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                m_borderColor = value;
                UpdateBorderPen();
            }
        }

        private int m_borderWidth;
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set
            {
                m_borderWidth = value;
                UpdateBorderPen();
            }
        }

        public Color ForeColor { get; set; }

        private Color m_focusOverlayColor;
        public Color FocusOverlayColor
        {
            get {  return m_focusOverlayColor; }
            set
            {
                m_focusOverlayColor = value;
                if (FocusBrush != null)
                    FocusBrush.Dispose();
                FocusBrush = new SolidBrush(value);
            }
        }

        public DataGridViewPaintParts PaintedParts
        {
            // Always Focus, the part the painter masks out and replaces with its own border and
            // overlay.
            get { return DataGridViewPaintParts.Focus; }
        }

        private const DataGridViewPaintParts CoveredParts = DataGridViewPaintParts.Focus;

        private void UpdateBorderPen()
        {
            if (BorderPen != null)
                BorderPen.Dispose();
            BorderPen = new Pen(BorderColor, BorderWidth);
        }

        public void ApplyIntoStyle(DataGridViewCellStyle cellStyle)
        {
            // An empty colour falls back to the cell's normal colour, so the selection then looks
            // unselected apart from the border and overlay.
            cellStyle.SelectionBackColor = (this.BackColor != Color.Empty) ? this.BackColor : cellStyle.BackColor;
            cellStyle.SelectionForeColor = (this.ForeColor != Color.Empty) ? this.ForeColor : cellStyle.ForeColor;
        }
    }
}
