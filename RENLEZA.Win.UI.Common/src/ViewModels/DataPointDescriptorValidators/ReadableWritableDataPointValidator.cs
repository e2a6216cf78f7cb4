/*
 * Accepts only data points that can be both read and written: ReadWrite returns an empty string,
 * and Read, Write and None all return the localized error text. Null throws ArgumentNullException,
 * and any other access value throws ArgumentException.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Properties;

namespace RENLEZA.Win.UI.Common.ViewModels.DataPointDescriptorValidators
{
    /// <summary>
    /// Class that validates given DataPointDescriptor for reading/writing. Returns error message if not applicable.
    /// </summary>
    public class ReadableWritableDataPointValidator : IDataPointValidator
    {
        /// <summary>
        /// Returns error message for given DataPointDescriptor. If DataPointDescriptor is not valid, error message is returned.
        /// </summary>
        /// <param name="dataPointDescriptor">DataPointDescriptor instance</param>
        /// <returns>Error message for given DataPointDescriptor.</returns>
        /// <exception cref="ArgumentNullException">Thrown when dataPointDescriptor is null.</exception>
        /// <exception cref="ArgumentException">Thrown when dataPointDescriptor has unknown Access.</exception>
        public string GetErrorMessage(IDataPointDescriptor dataPointDescriptor)
        {
            if (dataPointDescriptor == null)
            {
                throw new ArgumentNullException("dataPointDescriptor");
            }

            // Unlike the read check, Read alone fails here, so a point that can be read but not
            // written is rejected. An undefined access value falls to default and throws.
            switch (dataPointDescriptor.Access)
            {
                case DPAccess.ReadOnly:
                case DPAccess.Write:
                case DPAccess.None:
                    return Resources.ReadableWritableDataPointValidatorErrorMessage;
                case DPAccess.ReadWrite:
                    return String.Empty;
                default:
                    throw new ArgumentException("Descriptor has unknown Access", "dataPointDescriptor");
            }
        }
    }
}
