namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters.TrecConfigurationDialog
{
    /// <summary>
    /// ISamplesCountContainer interface.
    /// </summary>
    interface ISamplesCountContainer
    {
        /// <summary>
        /// Gets the samples count.
        /// </summary>
        long SamplesCount { get; }
    }
}
