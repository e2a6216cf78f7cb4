/*
 * Defines an Infragistics label that carries three designer-edited settings: an optional numeric
 * data point ID, an alphanumeric key and a format string. The key and format setters reject null,
 * and both fields start empty, so these two properties never return null. The class only stores
 * these values and does not use them to change the label's displayed text.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

#endregion // Using Directives

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// A label control that can be bound to a data point.
    /// </summary>
    /// <seealso cref="IDataPointControl"/>
    /// <seealso cref="IKeyedDataPointControl"/>
    public class DataPointLabel : UltraLabel, IDataPointControl, IKeyedDataPointControl
    {
        /// <summary>
        /// Starting these at empty strings matches their DefaultValue("") attributes, so the
        /// designer writes nothing for labels left unchanged.
        /// </summary>
        private String controlKey = String.Empty;
        private String formatString = String.Empty;
        /// <summary>
        /// Null means no data point is assigned, which matches the DefaultValue(null) on
        /// DataPointId.
        /// </summary>
        private int? dataPointId = null;

        #region IDataPointControl Members

        [Browsable(true)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The numeric ID of the data point to be monitored.")]
        [Localizable(true)]
        public int? DataPointId
        {
            get { return dataPointId; }
            set { dataPointId = value; }
        }

        #endregion

        #region IKeyedDataPointControl Members

        [Browsable(true)]
        [DefaultValue("")]
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("An non-localizable, alphanumeric key that identifies the label.")]
        public string ControlKey
        {
            get { return controlKey; }
            set
            {
                // Rejecting null keeps the getter non-null; assign an empty string to clear the
                // key.
                if (value == null) { throw new ArgumentNullException("value"); }
                controlKey = value;
            }
        }

        #endregion

        /// <summary>
        /// A formatting string applied to the label value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Localizable(true)]
        [Description("The format to be applied to the label value.")]
        [DefaultValue("")]
        public string FormatString
        {
            get
            {
                return formatString;
            }
            set
            {
                // Same rule as ControlKey: use an empty string, not null, for no formatting.
                if (value == null) { throw new ArgumentNullException("value"); }
                formatString = value;
            }
        }
    }
}
