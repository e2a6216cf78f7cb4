/*
 * Shows a name, a value and a unit in three Infragistics labels that InitializeComponent creates,
 * and nothing here accepts typed input. The public properties write straight through to those
 * child labels, so the labels hold all of the displayed state. Value is the one path for the shown
 * text, and the Text override also goes through it. The explicit interface members send
 * IDiagramLabel's colors to the value label only, while Tag and Visible go to the whole control.
 */
#region Using

using RENLEZA.Win.UI.Common.Controls;
using Infragistics.Win;
using Infragistics.Win.Misc;
using RENLEZA.Win.UI.Common.Interfaces;
using RENLEZA.Framework.Plugins.UI.Presenters;
using RENLEZA.Framework.Plugins.UI.Views;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace RENLEZA.Win.UI.TouchPanel.Diagrams.Common.Controls
{
    /// <summary>
    /// This User Control is intended for viewing-only purposes and doesn't accept user data entry.
    /// </summary>
    public partial class DiagramLabel : UserControl, IKeyedDataPointControl,
                                        IValueDiagramLabel, IControlVisible
    {

        #region Private Variables

        private string _formatString;

        private string _controlKey = string.Empty;

        #endregion


        #region Constructores, Destructor

        public DiagramLabel()
        {
            // This must run before any property is used, because every property reads lblName,
            // lblUnit or lblValue, and those fields are assigned here.
            InitializeComponent();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Returns the live child label, so callers can change any of its settings; it is hidden
        /// from designer serialization, so only the wrapper properties such as NameLabelText are
        /// written out.
        /// </summary>
        [Description("The name/description label")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraLabel NameLabel
        {
            get { return lblName; }
        }

        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the text of the name label control.")]
        [Browsable(true)]
        public string NameLabelText
        {
            get
            {
                return lblName.Text;
            }
            set
            {
                lblName.Text = value;
            }
        }

        
        [Description("Sets the displayed unit.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string UnitLabelText
        {
            get
            {
                return lblUnit.Text;
            }
            set
            {
                lblUnit.Text = value;
            }
        }
        
        /// <summary>
        /// Routes Control.Text to the value label, so setting Text on this control changes the
        /// displayed value; it is hidden from the designer so the text is saved once, through
        /// Value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return Value;
            }
            set
            {
                Value = value;
            }
        }

        [Description("Sets the value of the label control.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [DefaultValue("")]
        public string Value
        {
            get
            {
                return lblValue.Text;
            }
            set
            {
                // Null becomes an empty string, so lblValue never receives null and the getter
                // returns "" after Text = null.
                if (value == null) value = string.Empty;
                lblValue.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the control's key.")]
        [Browsable(true)]
        [Localizable(false)]
        [DefaultValue("")]
        public string ControlKey
        {
            get { return _controlKey; }
            // Unlike Value, a null key is stored as given.
            set { _controlKey = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Sets the format string to be applied.")]
        [Localizable(true)]
        public string FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }


        [Description("Horizontal alignment of the displayed value.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public HAlign ValueTextAlignment
        {
            get
            {
                // Reads and writes the value label's Appearance object, so the change applies to
                // the appearance instance set up in InitializeComponent.
                return lblValue.Appearance.TextHAlign;
            }
            set
            {
                lblValue.Appearance.TextHAlign = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("Sets the width of the control's name label.")]
        [Localizable(true)]
        public int NameLabelWidth
        {
            get { return lblName.Width; }
            set { lblName.Width = value; }
        }

        
        [Description("Sets the width of the control's name label.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public int UnitLabelWidth
        {
            get
            {
                return lblUnit.Width;
            }
            set
            {
                lblUnit.Width = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("Whether to display the name label.")]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool LabelVisible
        {
            // The WinForms Visible getter also reflects the parents, so this can read false after
            // being set to true while the DiagramLabel itself is hidden.
            get { return lblName.Visible; }
            set { lblName.Visible = value; }
        }

        [Browsable(true)]
        [Description("The forecolor of the value label.")]
        [DefaultValue(true)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ValueForeColor
        {
            get { return lblValue.Appearance.ForeColor; }
            // Writing here replaces the light fore color that InitializeComponent gives the value
            // label's appearance.
            set { lblValue.Appearance.ForeColor = value; }
        }


        [Description("The backcolor of the value label.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [Localizable(true)]
        public Color ValueBackColor
        {
            get { return lblValue.Appearance.BackColor; }
            set { lblValue.Appearance.BackColor = value; }
        }

        #endregion



        #region Interface implementations

        /// <summary>
        /// Through IDiagramLabel, BackColor colors only the value label's appearance; the same call
        /// on the class type sets Control.BackColor for the whole control.
        /// </summary>
        Color IDiagramLabel.BackColor
        {
            get { return ValueBackColor; }
            set { ValueBackColor = value; }
        }

        Color IDiagramLabel.ForeColor
        {
            get { return ValueForeColor; }
            set { ValueForeColor = value; }
        }


        object IValueDiagramLabel.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        /// <summary>
        /// Hides or shows the whole control, unlike LabelVisible, which touches only the name
        /// label.
        /// </summary>
        bool IControlVisible.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
        #endregion

    }
}
