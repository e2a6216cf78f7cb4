using System;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters.TrecConfigurationDialog
{
    /// <summary>
    /// ISignalPresenter. Controller for the data point text box.
    /// </summary>
    interface ISignalPresenter
    {
        /// <summary>
        /// Initializes the controller.
        /// </summary>
        /// <param name="signalTextBox">The signal text box.</param>
        /// <param name="getDataPoint">The get data point function.</param>
        void Init(ITextBox signalTextBox, Func<IDataPointDescriptor> getDataPoint);

        /// <summary>
        /// Opens an edit dialog to change the text box content.
        /// </summary>
        void Edit();

        /// <summary>
        /// Resets the text box content to a default value.
        /// </summary>
        void Reset();

        IDataPointDescriptor Descriptor { get; }
    }
}
