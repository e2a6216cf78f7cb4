/*
 * Builds the CM card branch of the project tree. When its Node is assigned, it reads the card IDs
 * from the licensing service and inserts one child node per ID. Every child shares one context
 * menu and one image. Each child's handler carries two commands that open the licensing wizard,
 * one for the card's features and one for its firmware. The commands share the password store and
 * settings container this handler was given.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using PECConfigurator.BL.Core.Target.Services;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class CmCardsNodeHandler : NodeHandler
    {
        public CmCardsNodeHandler(ICmCardService licensingService,
            ContextMenuStrip cmCardStrip,
            IModelContainer<LicensingSettingsModel> licensingSettingsModelContainer,
            ISecurePasswordStore securePasswordStore)
        {
            if (licensingService == null)
            {
                throw new ArgumentNullException("licensingService");
            }

            if (cmCardStrip == null)
            {
                throw new ArgumentNullException("cmCardStrip");
            }

            if (licensingSettingsModelContainer == null)
            {
                throw new ArgumentNullException("licensingSettingsModelContainer");
            }

            if (securePasswordStore == null)
            {
                throw new ArgumentNullException("securePasswordStore");
            }

            _licensingService = licensingService;
            _cmCardStrip = cmCardStrip;
            _licensingSettingsModelContainer = licensingSettingsModelContainer;
            _securePasswordStore = securePasswordStore;
        }

        /// <summary>
        /// The getter is protected. Every assignment stores the node and then runs Initialize, so
        /// the card nodes are inserted after base.Node is set, on each assignment.
        /// </summary>
        public override System.Windows.Forms.TreeNode Node
        {
            protected get
            {
                return base.Node;
            }
            set
            {
                base.Node = value;

                Initialize();
            }
        }

        private readonly ICmCardService _licensingService;
        private readonly ContextMenuStrip _cmCardStrip;
        private readonly IModelContainer<LicensingSettingsModel> _licensingSettingsModelContainer;
        private readonly ISecurePasswordStore _securePasswordStore;

        private void Initialize()
        {
            // The IDs are read only when Node is set. Cards that appear later get no node until
            // Node is assigned again.
            var ids = _licensingService.GetIds();

            foreach (var id in ids)
            {
                var cardhandler = new CmCardNodeHandler(ExecuteFeaturesWizardCommand(id),
                                                        ExecuteFirmwareWizardCommand(id));

                // Every card node uses the shared cmCardStrip menu and CmCard.png for both the
                // normal and the selected image.
                InsertNode(new ProjectTreeNode(cardhandler, id, id)
                {
                    ContextMenuStrip = _cmCardStrip,
                    SelectedImageKey = "CmCard.png",
                    ImageKey = "CmCard.png"
                });
            }
        }

        /// <summary>
        /// The action captures the card ID. Each time it runs, it builds a new features context
        /// handler and wizard command, so nothing is cached between runs.
        /// </summary>
        private ICommand ExecuteFeaturesWizardCommand(string cmCard)
        {
            Action command = () =>
            {
                var licenseContextHandler = new CmCardFeaturesLicenseContextHanlder(_licensingService, cmCard);
                new ShowLicensingWizardCommand(_securePasswordStore,
                                               _licensingSettingsModelContainer,
                                               licenseContextHandler).Execute();
            };

            return new InjectedCommand(command);
        }

        /// <summary>
        /// Same as the features command, but it uses the firmware context handler for this card.
        /// </summary>
        private ICommand ExecuteFirmwareWizardCommand(string cmCard)
        {
            Action command = () =>
            {
                var licenseContextHandler = new CmCardFirmwareLicenseContextHanlder(_licensingService, cmCard);
                new ShowLicensingWizardCommand(_securePasswordStore,
                                               _licensingSettingsModelContainer,
                                               licenseContextHandler).Execute();
            };

            return new InjectedCommand(command);
        }
    }
}
