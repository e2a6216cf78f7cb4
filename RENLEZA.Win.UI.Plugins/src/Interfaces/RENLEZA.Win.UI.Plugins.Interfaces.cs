using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Plugins.Interfaces
{
    /// <summary>
    /// Defines a view model for a data point descriptor.
    /// </summary>
    public interface IDataPointDescritorViewModel
    {
        /// <summary>
        /// Gets or sets the Value property
        /// </summary>
        object Value { get; set; }
        /// <summary>
        /// Gets the DataPointDescriptor
        /// </summary>
        IDataPointDescriptor DataPointDescriptor { get; }
    }

    /// <summary>
    /// Data point view model that keeps its initial value.
    /// </summary>
    public interface IDataPointCachedValue : IDataPointDescritorViewModel
    {
        /// <summary>
        /// Gets the initial value.
        /// </summary>
        object InitialValue { get; }

        /// <summary>
        /// Initializes the view model with the old value
        /// </summary>
        /// <param name="oldValue"></param>
        void Initialize(object oldValue);
    }
}
