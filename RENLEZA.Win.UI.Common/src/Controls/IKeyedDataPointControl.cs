/*
 * A control identified by a string key, with a format string and text.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public interface IKeyedDataPointControl
    {
        string ControlKey { get; set; }

        string FormatString { get; set; }

        string Text { get; set; }
    }
}
