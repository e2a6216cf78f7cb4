using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    /// <summary>
    /// Represents a label.
    /// </summary>
    public class Label : GraphComponentContainer
    {
        private readonly IList<ILabelStyle> labelStyles;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="text">The text to display on label.</param>
        /// <param name="labelStyles">The <see cref="DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.ILabelStyle"/>s to used for drawing.</param>
        public Label(
            string text, 
            params ILabelStyle[] labelStyles)
            : this((GraphComponentContainer)null, labelStyles)
        {
            this.Text = text;
        }

        private readonly StringFormat stringFormat = new StringFormat();

        /// <summary>
        /// Initializes a new instance of the <see cref="Label"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="labelStyles">The <see cref="DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.ILabelStyle"/>s to used for drawing.</param>
        public Label(
            GraphComponentContainer parent,
            params ILabelStyle[] labelStyles)
            : base(parent)
        {
            this.labelStyles = labelStyles.ToList();

            // default settings
            this.stringFormat.Alignment = StringAlignment.Center;
            this.stringFormat.LineAlignment = StringAlignment.Center;
            this.Background = SystemColors.Control;
            this.ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Gets or sets the size of the border.
        /// </summary>
        /// <value>The size of the border.</value>
        [Category("Appearance")]
        public int BorderSize{ get; set; }

        /// <summary>
        /// Gets the <see cref="ILabelStyle"/>s.
        /// </summary>
        /// <value>The <see cref="ILabelStyle"/>[] collection.</value>
        [Browsable(false)]
        public IList<ILabelStyle> Styles
        {
            get
            {
                return this.labelStyles;
            }
        }

        /// <summary>
        /// Gets or sets the background <see cref="Color"/> of this <see cref="Label"/>.
        /// </summary>
        /// <value>The background <see cref="Color"/>.</value>
        [Category("Appearance")]
        public Color Background { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="StringAlignment"/> on the horizontal axis.
        /// </summary>
        [Category("Appearance")]
        public StringAlignment Alignment
        {
            get
            {
                return this.stringFormat.Alignment;
            }
            set
            {
                this.stringFormat.Alignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="StringAlignment"/> on the vertical axis.
        /// </summary>
        [Category("Appearance")]
        public StringAlignment LineAlignment
        {
            get
            {
                return this.stringFormat.LineAlignment;
            }
            set
            {
                this.stringFormat.LineAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="StringFormatFlags"/> of the label's text.
        /// </summary>
        /// <value>The <see cref="StringFormatFlags "/>.</value>
        [Category("Appearance")]
        public StringFormatFlags StringFormatFlags 
        {
            get
            {
                return this.stringFormat.FormatFlags;
            }
            set
            {
                this.stringFormat.FormatFlags = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="StringFormat"/> used when drawing.
        /// </summary>
        /// <value>The <see cref="StringFormat"/>.</value>
        [Category("Appearance")]
        public StringFormat StringFormat
        {
            get
            {
                return this.stringFormat;
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text on the label.</value>
        [Category("Data")]
        public string Text { get; set; }

        internal override void Draw(ICanvas canvas)
        {
            foreach (var s in this.Styles)
            {
                s.Draw(canvas, this);
            }
        }

        internal override IEnumerable<GraphComponent> Under(
            Point p)
        {
            return new Label[] { this }.Where(x => x.HitTest(p)).Cast<GraphComponent>();
        }
    }
}
