using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Interface of the dialog view for editing the recorder configuration using mixed mode configuration.
    /// </summary>
    interface ITrecConfigurationDialog
    {
        string Title { get; set; }

        bool IsEditable { set; }
        
        bool IsOkButtonEnabled { set; }

        /// <summary>
        /// Gets an interface to the sample count text box.
        /// </summary>
        ITextBox SampleCountTextBox { get; }

        /// <summary>
        /// Gets an interface to the sampling interval text box.
        /// </summary>
        ITextBox SamplingIntervalTextBox { get; }

        /// <summary>
        /// Gets an interface to the pre-trigger interval text box.
        /// </summary>
        ITextBox PretriggerTextBox { get; }

        /// <summary>
        /// Gets an interface to the trigger signal data point text box.
        /// </summary>
        ITextBox TriggerSignalTextBox { get; }

        /// <summary>
        /// Gets an interface to the cancel signal data point text box.
        /// </summary>
        ITextBox CancelSignalTextBox { get; }
        
        /// <summary>
        /// Shows the data point selection dialog.
        /// </summary>
        /// <param name="deviceId">Id of device to select data points from.</param>
        /// <param name="sourceGroup">The source data point group.</param>
        /// <returns>The select data point.</returns>
        IDataPointDescriptor SelectDataPoint(string deviceId, IDataPointGroup sourceGroup);
        
        /// <summary>
        /// Shows an edit dialog.
        /// </summary>
        /// <param name="currentValue">The current value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        /// <returns>A value indicating whether the edit was successfull and a value indicating the value in case of success.</returns>
        uint? ShowIntegerEditDialog(uint currentValue, uint min, uint max);
    }
}
