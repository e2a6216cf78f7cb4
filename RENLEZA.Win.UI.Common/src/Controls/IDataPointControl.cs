/*
 * A control bound to a nullable data point id and a format string.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public interface IDataPointControl
    {
        int? DataPointId { get; set; }

        string FormatString { get; set; }
    }
}
