/*
 * Event data carrying the affected tree node and the action taken on it; both are fixed at
 * construction.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class TreeGridViewEventArgs :
        EventArgs
    {
        public TreeGridViewEventArgs(TreeGridViewNode node, TreeGridViewAction action)
        {
            this.Node = node;
            this.Action = action;
        }

        public TreeGridViewNode Node { get; private set; }

        public TreeGridViewAction Action { get; private set; }
    }
}
