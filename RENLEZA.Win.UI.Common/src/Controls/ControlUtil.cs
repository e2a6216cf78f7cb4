using System.Collections.Generic;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// Utility class for arbitrary operations on Windows forms controls.
    /// </summary>
    public static class ControlUtil
    {
        /// <summary>
        /// Returns a list of child controls of the specified type.
        /// </summary>
        /// <typeparam name="T">The controls type. </typeparam>
        /// <param name="parent">The parent control to search under. </param>
        /// <param name="recursive">Should the child controls also be recursively searched for all direct and indirect children.</param>
        /// <returns>A list of child controls of the specified type.</returns>
        public static IList<T> FindChildControls<T>(Control parent, bool recursive) where T : class
        {
            var result = new List<T>();

            T foundChild;
            foreach (Control control in parent.Controls)
            {
                foundChild = control as T; // Returns null cast do not work.
                if (foundChild != null)
                {
                    result.Add(foundChild);
                }

                if (recursive)
                {
                    result.AddRange(FindChildControls<T>(control, true));
                }
            }

            return result;
        }
    }
}
