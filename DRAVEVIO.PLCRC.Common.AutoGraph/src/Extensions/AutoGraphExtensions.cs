using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    public static class AutoGraphExtensions
    {
        public static IEnumerable<T> ConcatSingle<T>(this IEnumerable<T> source, T item)
        {
            return source.Concat(new[] { item });
        }

        /// <summary>
        /// The rectangle made smaller by the margin on every side (larger for a negative margin).
        /// </summary>
        public static Rectangle Shrink(this Rectangle rectangle, int margin)
        {
            return rectangle.Shrink(new Padding(margin));
        }

        public static Rectangle Shrink(this Rectangle rectangle, Padding padding)
        {
            return new Rectangle(rectangle.X + padding.Left, rectangle.Y + padding.Top,
                rectangle.Width - padding.Horizontal, rectangle.Height - padding.Vertical);
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        public static bool IsNotNullAndNotEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
