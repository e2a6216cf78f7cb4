/*
 * Fills a tree node collection with nodes for a data point group.
 */
using System.Windows.Forms;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Common.Controls
{
    internal interface IGroupTreePopulator
    {
        void PopulateTree(IDataPointGroup parent, TreeNodeCollection nodes);
    }
}
