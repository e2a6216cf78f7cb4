/*
 * Gives a tree node the same image whether it is selected or not, by setting both indexes.
 */
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Controls
{
    public static class TreeNodeExtensions
    {
        public static void SetImageIndex(this TreeNode node, int imageIndex)
        {
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
        }
    }
}
