using System.Linq;
using System.Windows.Forms;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;

namespace RENLEZA.Win.UI.AC800PEC.Licensing
{
    /// <summary>Shows the controller's feature lists and their features, from which a licence is ordered.</summary>
    internal class LicenseOrderView : Form
    {
        public LicenseOrderView(FeatureList[] featureLists)
        {
            Text = "Feature lists";
            var tree = new TreeView { Dock = DockStyle.Fill };
            foreach (var featureList in featureLists)
                tree.Nodes.Add(new TreeNode(featureList.Name + " " + featureList.Version,
                    (featureList.Features ?? new Feature[0]).Select(f => new TreeNode(f.Text)).ToArray()));
            tree.ExpandAll();
            Controls.Add(tree);
        }
    }
}
