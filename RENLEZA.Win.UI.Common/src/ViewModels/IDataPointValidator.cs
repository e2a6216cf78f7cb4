using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Common.ViewModels
{
    /// <summary>
    /// Validates data point descriptors.
    /// </summary>
    public interface IDataPointValidator
    {
        /// <summary>
        /// Returns error message for given descriptor or empty string if it is valid.
        /// </summary>
        string GetErrorMessage(IDataPointDescriptor dataPointDescriptor);
    }
}
