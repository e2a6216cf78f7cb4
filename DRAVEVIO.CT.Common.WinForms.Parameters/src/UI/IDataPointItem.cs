using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Interfaces;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// Interface for an item with a data point.
    /// </summary>
    /// <seealso cref="global::CT.Core.Platform.ITaggable" />
    public interface IDataPointItem : ITaggable
    {
        /// <summary>
        /// Gets or sets the raw value.
        /// </summary>
        IDataPointValueItem RawValue { get; set; }

        /// <summary>
        /// Gets a value indicating whether this item is an existing data point.
        /// </summary>
        bool IsDataPoint { get; }

        /// <summary>
        /// Gets the data point descriptor.
        /// </summary>
        IDataPointDescriptor DataPointDescriptor { get; }
    }
}
