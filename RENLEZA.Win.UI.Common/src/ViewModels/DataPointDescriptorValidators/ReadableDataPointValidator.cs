/*
 * Decides from a descriptor's access mode whether the data point can be read. Read and ReadWrite
 * pass with an empty string, while Write and None return the localized error text. Null throws
 * ArgumentNullException, and an access value outside these four throws ArgumentException instead
 * of passing.
 */
using System;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Properties;

namespace RENLEZA.Win.UI.Common.ViewModels.DataPointDescriptorValidators
{
    /// <summary>
    /// Class that validates given DataPointDescriptor for read operations. Returns error message if not applicable.
    /// </summary>
    public class ReadableDataPointValidator : IDataPointValidator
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
            
            // An undefined numeric DPAccess value falls to default and throws, so a new access
            // mode must be added to one of the groups here.
            switch (dataPointDescriptor.Access)
            {
                case DPAccess.Write:
                case DPAccess.None:
                    return Resources.ReadableDataPointValidatorErrorMessage;
                case DPAccess.ReadOnly:
                case DPAccess.ReadWrite:
                    return String.Empty;
                default:
                    throw new ArgumentException("Descriptor has unknown Access", "dataPointDescriptor");
            }
        }
    }
}
