/*
 * Makes a Windows Forms window the owner of a WPF window by assigning its handle through
 * WindowInteropHelper.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Util
{
    public static class ChildWindowHelper
    {
        public static void SetAsChildWindow(Window childWindow, System.Windows.Forms.IWin32Window owner)
        {
            var interop = new WindowInteropHelper(childWindow);
            interop.Owner = owner.Handle;
        }
    }
}
