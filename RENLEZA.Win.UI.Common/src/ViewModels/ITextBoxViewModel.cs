namespace RENLEZA.Win.UI.Common.ViewModels {
    /// <summary>
    /// View model that represents single textbox. Text value is readonly, for input use/see IDataPointIdDescriptor.
    /// </summary>
    public interface ITextBoxViewModel {
        /// <summary>
        /// Text that describes the data point or value inside. Either DataPointDescriptor.Name or string representation of DataPointDescriptor.Id if descriptor not found
        /// </summary>
        string Text { get; }
    }
}
