/*
 * Holds how a vertical marker line is drawn and where it sits. The pen and brush are built lazily
 * from the current colour and rebuilt when the colour changes. The colour, label drawing, label
 * position and visibility setters raise PropertyChanged only on a real change. The timestamp
 * raises its own Timestampchanged event instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
    public class VerticalLineSettings : ICloneable, INotifyPropertyChanged
    {
        private Brush _labelBrush;
        private Font _labelFont;
        /// <summary>
        /// Source colour for LinePen and LabelBrush; DarkBlue until Color is set.
        /// </summary>
        private Color _color = Color.DarkBlue;
        private Pen _linePen;
        private TimestampPosition _labelPosition;
        private bool _drawLabel;
        private bool _isVisible;
        private DateTime? _timestamp;

        public Font LabelFont
        {
            // We lazy load the font on first access
            get { return _labelFont ?? (_labelFont = new Font("Arial", 8)); }
        }

        public Pen LinePen
        {
            // We lazy load the pen on first access
            get { return _linePen ?? (_linePen = new Pen(_color, 1f)); }
        }

        public Brush LabelBrush
        {
            // We lazy load the brush on first access
            get { return _labelBrush ?? (_labelBrush = new SolidBrush(_color)); }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                // Return if it's the same value
                if (value == _color) return;

                _color = value;

                // Regenerate the pen and brush
                _linePen = new Pen(_color, 1f);
                _labelBrush = new SolidBrush(_color);

                // Notify the property change
                OnPropertyChanged("Color");
            }
        }

        public bool DrawLabel
        {
            get { return _drawLabel; } 
            set
            {
                // The old value is kept so the event fires only on a real change; setting true
                // twice raises one notification.
                var propChanged = _drawLabel;
                _drawLabel = value;
                if (propChanged == value) return;

                OnPropertyChanged("DrawLabel");
            }
        }

        public TimestampPosition LabelPosition
        {
            get { return _labelPosition; }
            set
            {
                var propChanged = _labelPosition;
                _labelPosition = value;
                if (propChanged == value) return;

                OnPropertyChanged("LabelPosition");
            }
        }

        public String Label { get; set; }

        public virtual DateTime? Timestamp
        {
            get { return _timestamp; }
            set
            {
                // Nullable comparison: null to null counts as unchanged, while null to a date
                // counts as changed.
                var propChanged = _timestamp != value;
                _timestamp = value;

                // Notify the timestamp change
                var handler = Timestampchanged;
                if (propChanged && handler != null) handler(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raised after _timestamp is updated, so handlers that read Timestamp see the new value.
        /// </summary>
        public event EventHandler Timestampchanged;

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                var propChanged = _isVisible;
                _isVisible = value;
                if (propChanged == value) return;

                OnPropertyChanged("IsVisible");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String propertyName)
        {
            var handler = PropertyChanged;
            // The handler is copied to a local first, so an unsubscribe on another thread cannot
            // null it between the check and the call.
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public object Clone()
        {
            // MemberwiseClone copies fields only, so the copy shares the Pen, Brush, Font and
            // event subscribers with the original until Color is set on one of them.
            return MemberwiseClone();
        }
    }
}
