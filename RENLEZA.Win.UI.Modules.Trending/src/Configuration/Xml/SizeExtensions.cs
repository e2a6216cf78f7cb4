using System.ComponentModel;
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
    internal static class SizeExtensions
    {
        /// <summary>The size as the invariant "w, h" the XML readers convert back.</summary>
        public static string ToXString(this Size size)
        {
            return TypeDescriptor.GetConverter(typeof(Size)).ConvertToInvariantString(size);
        }
    }
}
