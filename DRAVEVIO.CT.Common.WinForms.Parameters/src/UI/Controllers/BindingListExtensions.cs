/*
 * Gives BindingList<T> an AddRange that appends items one at a time in enumeration order, so each
 * Add can raise its own ListChanged notification.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers
{
    public static class BindingListExtensions
    {
        public static void AddRange<T>(this BindingList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
        }
    }
}
