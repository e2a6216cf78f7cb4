/*
 * Event data that passes the node and action to the base type and adds a settable Cancel flag.
 */
namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class TreeGridViewCancelEventArgs : TreeGridViewEventArgs
    {
        public TreeGridViewCancelEventArgs(TreeGridViewNode node, TreeGridViewAction action) : base(node, action)
        {

        }
        /// <summary>
        /// Auto-property that stays false until a handler sets it.
        /// </summary>
        public bool Cancel
        {
            get;
            set;
        }
    }
}
