using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Only for plugins that inherit from BaseModule.<para />
    /// </summary>
    public class ModuleControlBase : CTUserControl, IPluginTimeStamp
    {
        /// <summary>
        /// A <c>virtual</c> function that returns the last time a resource
        /// inside this module was modified. The default implementation
        /// returns <code>new DateTime(0)</code> which means "early enough".
        /// </summary>
        /// <returns></returns>
        public virtual DateTime GetLastUpdateTime()
        {
            return new DateTime(0);
        }

        /// <summary>
        /// Displays a standard information message box.
        /// </summary>
        /// <param name="message">Message to be displayed.</param>
        public void ShowInformation(String message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<String>(this.ShowInformation), message);
            }
            else
            {
                Dialogs.ShowInformation(this, message);
            }
        }

        /// <summary>
        /// Displays a standard warning message box.
        /// </summary>
        /// <param name="message">Message to be displayed.</param>
        public void ShowWarning(String message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<String>(this.ShowWarning), message);
            }
            else
            {
                Dialogs.ShowWarning(this, message);
            }
        }
    }
}
