/*
 * Pairs a unit's display name with the shortcut that Time format expressions write and parse.
 */
namespace DRAVEVIO.CT.Win.UI.Common.FormatExpressionEditorControl
{
    public class TimeFormatWrapper
    {
        public TimeFormatWrapper(string displayName, string shortcut)
        {
            DisplayName = displayName;
            Shortcut = shortcut;
        }

        public string DisplayName { get; private set; }

        public string Shortcut { get; private set; }
    }
}
