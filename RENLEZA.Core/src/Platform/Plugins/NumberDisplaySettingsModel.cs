using System.Collections.Generic;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Core.Platform.Plugins
{
    /// <summary>
    /// Settings of the number display: format expression per data type, and whether they override the data points' own formats.
    /// </summary>
    public class NumberDisplaySettingsModel
    {
        public NumberDisplaySettingsModel()
        {
            Entries = new List<NumberDisplaySettingsEntry>();
        }

        public bool OverrideFormatting { get; set; }

        public List<NumberDisplaySettingsEntry> Entries { get; set; }
    }
}
