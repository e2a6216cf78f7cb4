using System.Collections.Generic;
using System.IO;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.AC800PEC.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace MainProgram.Tests
{
    public class ProjectFileTests
    {
        private static string WriteTemp(string content)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".peccfg");
            File.WriteAllText(path, content);
            return path;
        }

        // File > Open: a project file is checked against the embedded schema before it replaces the settings file
        [Fact]
        public void OpenProjectAcceptsSettingsFileAndRejectsOtherXml()
        {
            var settings = new ZipArchiveSettings { ZipArchives = new List<ArchivePecRelation> { new ArchivePecRelation("a.zip", new[] { "10.0.0.1" }) } };
            var document = DocumentUtil.CreateDefaultDocument();
            DocumentUtil.UpdateElement(settings, document);
            string project = WriteTemp(document.OuterXml);
            string other = WriteTemp("<project><item/></project>");

            var accepted = new SchemaVerification();
            Assert.True(accepted.Validate(project));
            var verification = new SchemaVerification();
            Assert.False(verification.Validate(other));
            Assert.NotEmpty(verification.ValidationErrors);
        }

        // Archive management: the archive-to-controller relations survive a save and a load of the settings file
        [Fact]
        public void ArchiveRelationsAreReadBackFromTheSettingsFile()
        {
            var settings = new ZipArchiveSettings { ZipArchives = new List<ArchivePecRelation> { new ArchivePecRelation("archives/a.zip", new[] { "10.0.0.1", "10.0.0.2" }) } };
            var document = DocumentUtil.CreateDefaultDocument();
            DocumentUtil.UpdateElement(settings, document);

            var loaded = new ZipArchiveSettings();
            DocumentUtil.ReadConfiguration(loaded, document, UpdateContext.InitalLoad);

            var relation = Assert.Single(loaded.ZipArchives);
            Assert.Equal("archives/a.zip", relation.ArchiveIdentification);
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, relation.PecList);
        }
    }
}
