/*
 * Immutable record of one mouse event in a gesture: what happened, where, and which buttons were
 * pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
    public class GestureInfo
    {
        public MouseButtons Buttons { get; private set; }
        public GestureAction Action { get; private set; }
        public Point Location { get; private set; }

        public GestureInfo(GestureAction action, Point location, MouseButtons buttons)
        {
            Buttons = buttons;
            Action = action;
            Location = location;
        }

        /// <summary>
        /// Copies only the location and pressed button from the WinForms event.
        /// </summary>
        public static GestureInfo FromMouseArgs(GestureAction gestureAction, MouseEventArgs e)
        {
            return new GestureInfo(gestureAction, e.Location, e.Button);
        }
    }
}
