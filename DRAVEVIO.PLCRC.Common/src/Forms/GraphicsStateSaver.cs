using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DRAVEVIO.PLCRC.Common.Forms
{ 
    /// <summary>
    /// Automatically saves and restores the graphics state in a using block.
    /// </summary>
    /// <remarks>Needed because the DataGridView stores its Graphics context in a cache and 
    /// doesnt save the state before setting new properties.
    /// </remarks>
    internal class GraphicsStateSaver : IDisposable
    {
        /// <summary>
        /// Gets the graphics.
        /// </summary>
        /// <value>The graphics.</value>
        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public GraphicsState State { get; private set; }

        /// <summary>
        /// Initializes a new instance of the GraphicsStateSaver class.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        public GraphicsStateSaver (Graphics graphics)
        {
            Graphics = graphics;
            State = graphics.Save ();
        }

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose ()
        {
            Graphics.Restore (State);
        }

        #endregion
    }
}
