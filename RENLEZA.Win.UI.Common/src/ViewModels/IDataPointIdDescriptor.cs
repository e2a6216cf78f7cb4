using System.ComponentModel;

namespace RENLEZA.Win.UI.Common.ViewModels
{
    /// <summary>
    /// Describes an object that holds a data point id.
    /// </summary>
    public interface IDataPointIdDescriptor : INotifyPropertyChanged
    {
        /// <summary>
        /// Data point Id
        /// </summary>
        int? Id { get; set; }
    }
}
