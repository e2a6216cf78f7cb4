using System.Collections.Generic;
using System.Drawing;

namespace RENLEZA.Core.Plugins.ColorSchemes
{
    /// <summary>
    /// Kinds of items the application colours alike.
    /// </summary>
    public enum ColorScheme
    {
        EventInit = 0,
        EventAlarm,
        EventTrip
    }

    /// <summary>
    /// Back and fore colour of a <see cref="ColorScheme"/>.
    /// </summary>
    public class ColorSchemeConfiguration
    {
        public ColorSchemeConfiguration(Color backColor, Color foreColor)
        {
            BackColor = backColor;
            ForeColor = foreColor;
        }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }
    }

    /// <summary>
    /// The colours of every <see cref="ColorScheme"/>, starting from the application's defaults.
    /// </summary>
    public class ColorSchemeCollection : Dictionary<ColorScheme, ColorSchemeConfiguration>
    {
        public ColorSchemeCollection()
        {
            Add(ColorScheme.EventInit, new ColorSchemeConfiguration(Color.White, Color.Black));
            Add(ColorScheme.EventAlarm, new ColorSchemeConfiguration(Color.Yellow, Color.Black));
            Add(ColorScheme.EventTrip, new ColorSchemeConfiguration(Color.Red, Color.White));
        }
    }
}
