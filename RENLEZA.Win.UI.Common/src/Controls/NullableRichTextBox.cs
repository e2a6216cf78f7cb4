/*
 * Wraps an Xceed WPF RichTextBox in a WinForms user control through an ElementHost docked to fill
 * it. The constructor builds that host and then enables automatic scroll bars. ReadOnly passes
 * straight through to the WPF box. PlainText and Rtf are write-only ways to set its content, and
 * Rtf also swaps in NullText when given null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RENLEZA.Win.UI.Common.Controls {
    public class NullableRichTextBox : System.Windows.Forms.UserControl {
        /// <summary>
        /// Only the Rtf setter updates this flag; PlainText leaves it as it was.
        /// </summary>
        private bool _hasNullValue;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private Xceed.Wpf.Toolkit.RichTextBox txtDataPointDescription;

        public NullableRichTextBox() {
            InitializeComponent();
            // Must follow InitializeComponent, because that is where the WPF box is created.
            txtDataPointDescription.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            txtDataPointDescription.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        /// <summary>
        /// Get or Set Read-Only Mode.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.txtDataPointDescription.IsReadOnly;
            }
            set
            {
                this.txtDataPointDescription.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Set Plain Text.
        /// </summary>
        public string PlainText
        {
            set
            {
                // Clearing first makes the new text replace the document instead of being appended
                // after existing blocks.
                this.txtDataPointDescription.Document.Blocks.Clear();
                this.txtDataPointDescription.Document.Blocks.Add(new Paragraph(new Run(value)));
            }
        }

        /// <summary>
        /// Get or Set Null Text.
        /// </summary>
        public string NullText { get; set; }

        /// <summary>
        /// Set the formatted text, or the null text when none is given, and marks as null.
        /// </summary>
        public string Rtf
        {
            set
            {
                // For example, with NullText "None", assigning null shows "None" and sets
                // _hasNullValue to true.
                this.txtDataPointDescription.Text = value ?? NullText;
                _hasNullValue = value == null;
            }
        }

        /// <summary>
        /// The WPF box is shown only because it is set as the ElementHost's Child.
        /// </summary>
        private void InitializeComponent() {
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.txtDataPointDescription = new Xceed.Wpf.Toolkit.RichTextBox();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost.Location = new System.Drawing.Point(0, 0);
            this.elementHost.Name = "elementHost";
            this.elementHost.Size = new System.Drawing.Size(272, 233);
            this.elementHost.TabIndex = 0;
            this.elementHost.Text = "elementHost1";
            this.elementHost.Child = this.txtDataPointDescription;
            // 
            // NullableRichTextBox
            // 
            this.Controls.Add(this.elementHost);
            this.Name = "NullableRichTextBox";
            this.Size = new System.Drawing.Size(272, 233);
            this.ResumeLayout(false);
        }
    }
}
