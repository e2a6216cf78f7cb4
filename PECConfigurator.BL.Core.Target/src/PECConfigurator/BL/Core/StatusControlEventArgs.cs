using System;

namespace PECConfigurator.BL.Core
{
    /// <summary>
    /// This class implements a statusbar event item.
    /// </summary>
    public class StatusControlEventArgs : EventArgs
    {
        private readonly StatusControlEventType _eventType;
        private readonly bool _hideProgressControl;
        private readonly string _identification;
        private readonly string _informationText;
        private readonly string _toolTipText;
        private readonly int _value;

        /// <summary>
        /// Gets the type Status Bar Event item type.
        /// </summary>
        /// <value>The Status Bar Event type.</value>
        public StatusControlEventType EventType
        {
            get { return _eventType; }
        }

        /// <summary>
        /// Gets the identification.
        /// </summary>
        /// <value>The identification.</value>
        public string Identification
        {
            get { return _identification; }
        }

        /// <summary>
        /// Gets the status value.
        /// </summary>
        /// <value>The value.</value>
        public int Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Gets the information text.
        /// </summary>
        /// <value>The information text.</value>
        public string InformationText
        {
            get { return _informationText; }
        }

        /// <summary>
        /// Gets the tool tip text.
        /// </summary>
        /// <value>The tool tip text.</value>
        public string ToolTipText
        {
            get { return _toolTipText; }
        }

        public bool HideProgressControl
        {
            get { return _hideProgressControl; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusControlEventArgs"/> class.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="identification">The identification.</param>
        /// <param name="value">The value.</param>
        /// <param name="informationText">The information text.</param>
        /// <param name="toolTipText">The tool tip text.</param>
        /// <param name="hideProgressControl">True to hide the progress control.</param>
        public StatusControlEventArgs(StatusControlEventType eventType, string identification, int value,
                                             string informationText, string toolTipText, bool hideProgressControl)
        {
            _eventType = eventType;
            _identification = identification;
            _value = value;
            _informationText = informationText;
            _toolTipText = toolTipText;
            _hideProgressControl = hideProgressControl;
        }
    }
}
