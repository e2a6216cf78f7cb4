/*
 * Groups the context menus for archive tree nodes (main menu, related-controller menu and floating
 * license server menus) as settable properties.
 */
using System.Windows.Forms;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class ArchiveContextMenus
    {
        #region Properties

        public FloatingServerContextMenus FloatingLicenseServerMenus { get; set; }

        public ContextMenuStrip ArchiveMainMenu { get; set; }

        public ContextMenuStrip RelatedPecMenu { get; set; }

        #endregion
    }
}
