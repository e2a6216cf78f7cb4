/*
 * Lets callers pass a lambda to Control.Invoke and BeginInvoke, which take Delegate. The casts
 * select the control's own overloads, so these methods don't call themselves.
 */
using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Extensions for Windows Forms controls.
    /// </summary>
    public static class WinExtensions
    {
        public static void BeginInvoke(this Control source, Action action)
        {
            source.BeginInvoke((Delegate)action);
        }

        public static void Invoke(this Control source, Action action)
        {
            source.Invoke((Delegate)action);
        }
    }
}
