/*
 * Keeps archive targets in the shared target list and persists the archive set through the zip
 * archive settings provider. Init loads the saved archives and subscribes to each archive's
 * related-targets list. Any change to that list, and every Add or Remove, writes the whole current
 * archive list back.
 */
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Win.UI.AC800PEC.Settings;

namespace RENLEZA.Win.UI.AC800PEC.RegistryHandlers
{
    internal class ArchivesRegistryHandler : RegistryHandler<IArchiveCombinedPecTarget>
    {
        private readonly ZipArchiveSettingsProvider _zipArchiveSettingsProvider;

        public ArchivesRegistryHandler(ICTEnvironment environment, IPecTargetList pecTargetList, ZipArchiveSettingsProvider zipArchiveSettingsProvider) : base(environment, pecTargetList)
        {
            if (zipArchiveSettingsProvider == null)
                throw new System.ArgumentNullException("zipArchiveSettingsProvider");

            _zipArchiveSettingsProvider = zipArchiveSettingsProvider;
        }

        private void SaveArchiveConfiguration()
        {
            _zipArchiveSettingsProvider.SaveArchives(PecTargetList.Archives(), Environment);
        }

        /// <summary>
        /// Loading does not save. Each archive is bound before it is added, so changes to its
        /// related targets are tracked from the start.
        /// </summary>
        public override void Init()
        {
            var archives = _zipArchiveSettingsProvider.GetArchives();

            foreach (var archive in archives)
            {
                BindToArchive(archive);

                PecTargetList.Add(archive);
            }
        }

        private void BindToArchive(IArchiveCombinedPecTarget archive)
        {
            archive.RelatedPecs.TargetListEvent += RelatedPecsTargetListEvent;
        }

        private void RelatedPecsTargetListEvent(ICombinedPecTarget combinedPecTarget, TargetListEventType eventType)
        {
            SaveArchiveConfiguration();
        }

        /// <summary>
        /// The archive leaves the list before saving, so the saved set no longer contains it. Its
        /// list handler is also detached.
        /// </summary>
        public override void Remove(IArchiveCombinedPecTarget archive)
        {
            base.Remove(archive);
            archive.RelatedPecs.TargetListEvent -= RelatedPecsTargetListEvent;
            SaveArchiveConfiguration();
        }

        /// <summary>
        /// A new archive starts with an empty related-target list.
        /// </summary>
        protected override IArchiveCombinedPecTarget Create(string identification)
        {
            return ZipArchiveSettingsProvider.CreateArchive(identification, new string[0]);
        }

        /// <summary>
        /// Saving happens after base.Add has put the archive in the list, so the written set
        /// includes it.
        /// </summary>
        public override IArchiveCombinedPecTarget Add(string identification)
        {
            var archive = base.Add(identification);
            BindToArchive(archive);
            SaveArchiveConfiguration();
            return archive;
        }
    }
}
