using System.Collections.Generic;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using Taldaza.Plugins.Common.Settings.Xml;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RENLEZA.Core.Log;
using DRAVEVIO.CT.PecTool.Core;
using PECConfigurator.BL.Core.Target;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.AC800PEC.Settings
{
    /// <summary>
    /// Provides zip archives backup settings
    /// </summary>
    public sealed class ZipArchiveSettingsProvider : SettingsEditorProviderBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the ZipArchiveSettingsProvider
        /// </summary>
        /// <param name="taldazaConfigurationManager">Configuration manager</param>
        public ZipArchiveSettingsProvider(ITaldazaConfigurationManager taldazaConfigurationManager) : base(taldazaConfigurationManager)
        {
            InitComponents();
        }

        #endregion

        /// <summary>
        /// Returns the identifier for this settings provider
        /// </summary>
        public override string Id
        {
            get { return "AC800PECTOOL-ZipArchiveSettingsProvider"; }
        }

        /// <summary>
        /// Returns the title which can be set to the plugin settings tab page
        /// </summary>
        public override string Title
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns true if the settings view requires an authenticated user
        /// </summary>
        public override bool RequiresAuthenticatedUser
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the user role which is required to modify settings by this provider
        /// </summary>
        public override string RequiredUserRole
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns the configuration settings object which is currently being edited
        /// </summary>
        private ZipArchiveSettings WorkingCopy
        {
            get { return base.ConfigurationClones.Count == 0 ? null : (ZipArchiveSettings) base.ConfigurationClones[0]; }
        }

        /// <summary>
        /// Returns the UI control which is used as the actual setting UI
        /// </summary>
        protected override Control EditorControl
        {
            get { return null; }
        }

        /// <summary>
        /// Updates the editor UI to correspond the current settings
        /// </summary>
        protected override void UpdateEditorUi()
        {
        }

        /// <summary>
        /// Initialize all components off the settings view (called only from the constructor)
        /// </summary>
        protected override void InitComponents()
        {
            ZipArchiveSettings settings = (ZipArchiveSettings)ConfigurationManager.Configurations["CT.Win.UI.AC800PEC.Settings.ZipArchiveSettings"];
            Configurations.Add(settings);
            ConfigurationClones.Add(DocumentUtil.CreateCopy(settings));
        }

        /// <summary>
        /// Returns true if the editor settings can be saved
        /// </summary>
        public override bool IsEditorValid()
        {
            return true;
        }

        /// <summary>
        /// Saves the archives configuration and updates archive pec source nodes
        /// </summary>
        public void SaveArchives(IEnumerable<IArchiveCombinedPecTarget> archives, ICTEnvironment environment)
        {
            WorkingCopy.ZipArchives.Clear();
            foreach (var archive in archives)
            {
                WorkingCopy.ZipArchives.Add(new ArchivePecRelation(MakeRelativeArchivePath(archive.Identification), archive.RelatedPecs.Values.Select(pec => pec.Identification)));
            }

            var settingsToSave = new List<ITaldazaConfiguration>();
            settingsToSave.AddRange(UpdateSettings());
            if (settingsToSave.Count > 0)
            {
                environment.Configuration.Save(settingsToSave, true);
            }
        }

        /// <summary>
        /// Reads settings from configuration and returns list zip archives with pecs
        /// </summary>
        public IEnumerable<IArchiveCombinedPecTarget> GetArchives()
        {
            var combinedTargets = new List<IArchiveCombinedPecTarget>();
            foreach (var archive in WorkingCopy.ZipArchives)
            {
                string fullPathArchive;
                try
                {
                    fullPathArchive = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), archive.ArchiveIdentification));
                }
                catch
                {
                    fullPathArchive = archive.ArchiveIdentification;
                }
                combinedTargets.Add(CreateArchive(fullPathArchive, archive.PecList));
            }
            return combinedTargets;
        }

        /// <summary>
        /// Creates an archive
        /// </summary>
        /// <param name="path">Path to archive file</param>
        /// <param name="pecsList">List of pec IPs, which can be zipped in the archive</param>
        /// <returns>Zip archive</returns>
        public static IArchiveCombinedPecTarget CreateArchive(string path, IEnumerable<string> pecsList)
        {
            IPecTarget archivePecTarget = PecTargetFactory.CreateZipPecTarget(path, false);
            return new ArchiveCombinedPecTarget(archivePecTarget, pecsList);
        }

        /// <summary>
        /// Make relative path only if absolute and on the same drive with the running .NET assembly.
        /// Needed for archive file to be portable to another location (and allow to be in directory without admin rights, which is the installation directory).
        /// </summary>
        private static string MakeRelativeArchivePath(string absolutePath)
        {
            string relativePath;
            try
            {
                string exePath = Assembly.GetExecutingAssembly().Location;

                var archiveUri = new Uri(absolutePath);
                var exeUri = new Uri(exePath);

                relativePath = Uri.UnescapeDataString(exeUri.MakeRelativeUri(archiveUri).ToString());

                if (Path.IsPathRooted(relativePath) || relativePath.StartsWith(Uri.UriSchemeFile + Uri.SchemeDelimiter, StringComparison.OrdinalIgnoreCase))
                {
                    return absolutePath;
                }
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
                return absolutePath;
            }

            return relativePath;
        }

        public override Control GetSettingsEditor()
        {
            return null;
        }

        private class ArchiveCombinedPecTarget : CombinedPecTarget, IArchiveCombinedPecTarget
        {
            public ArchiveCombinedPecTarget(IPecTarget pecTarget, IEnumerable<string> pecsList) : base(pecTarget)
            {
                foreach(var pecIp in pecsList)
                {
                    AddArchivePecRelation(pecIp);
                }
            }

            readonly PecTargetList _relatedPecs = new PecTargetList();

            public IReadOnlyPecTargetList RelatedPecs
            {
                get { return _relatedPecs; }
            }

            public bool HasAnyRelations
            {
                get { return RelatedPecs.Count > 0; }
            }

            public bool IsInRelationWith(string ipAddress)
            {
                return RelatedPecs.Keys.Contains(ipAddress);
            }

            public void RemoveArchivePecRelation(ICombinedPecTarget pecTarget)
            {
                if (RelatedPecs.Keys.Contains(pecTarget.Identification))
                {
                    _relatedPecs.RemoveTarget(pecTarget);
                }
                CTLog.Instance.Log(pecTarget.Identification, "Remove archive PEC relation");
            }

            public void AddArchivePecRelation(string ipAddress)
            {
                if (RelatedPecs.Keys.Contains(ipAddress))
                {
                    throw new InvalidOperationException(string.Format("Archive to PEC relation for IP address {0} already existing.", ipAddress));
                }
                _relatedPecs.Add(CreateArchiveSubnode(ipAddress));
                CTLog.Instance.Log(ipAddress, "Add archive PEC relation");
            }

            public override string UserFriendlyIdentification
            {
                get
                {
                    return Path.GetFileName(Identification);
                }
            }

            private static ICombinedPecTarget CreateArchiveSubnode(string ipAddress)
            {
                return new CombinedPecTarget(PecTargetFactory.CreateFullFtpPecTarget(ipAddress));
            }
        }
    }
}
