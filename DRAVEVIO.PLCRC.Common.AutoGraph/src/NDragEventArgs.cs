using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
    /// <summary>
    /// Drag event args used in stages.
    /// </summary>
    internal class NDragEventArgs : DragEventArgs
    {
        #region properties

        /// <summary>
        /// Gets current location of drag.
        /// </summary>
        internal Point Location { get; private set; }

        #endregion

        #region constructor and destructor

        /// <summary>
        /// Initializes new instance of this class with event args and drag location.
        /// </summary>
        /// <param name="e">Event args.</param>
        /// <param name="location">Location of drag.</param>
        internal NDragEventArgs(DragEventArgs e, Point location)
            : base(e.Data, e.KeyState, e.X, e.Y, e.Effect, e.AllowedEffect)
        {
            Location = location;
        }
        #endregion
    }
}
