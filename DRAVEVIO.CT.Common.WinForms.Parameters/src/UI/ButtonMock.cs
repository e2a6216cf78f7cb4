/*
 * Supplies one shared toggle button that does nothing: Enabled, Visible and Checked always read
 * false and ignore writes, and Click handlers are discarded. Only Text keeps a value. The instance
 * is created on first access under a lock, and the private constructor prevents other instances.
 */
using RENLEZA.Win.UI.Common.Interfaces;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// A ButtonMock
    /// </summary>
    public class ButtonMock : IToggleButton
    {
        private static ButtonMock _instance;

        public bool Enabled
        {
            get { return false; }
            set { }
        }

        public bool Visible
        {
            get { return false; }
            set { }
        }

        public static ButtonMock Instance
        {
            get
            {
                lock (LockObject)
                {
                    return _instance ?? (_instance = new ButtonMock());
                }
            }
        }

        private static readonly object LockObject = new object();

        public bool Checked
        {
            get { return false; }
            set { }
        }

        public string Text { get; set; }

        public event System.EventHandler Click
        {
            add { }
            remove { }
        }

        private ButtonMock()
        {
        }
    }


}
