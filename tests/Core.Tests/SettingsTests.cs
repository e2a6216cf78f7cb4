using System;
using System.Configuration;
using System.IO;
using System.Xml;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Core.Tests
{
    // Settings sections stored in taldaza-configuration.xml, exported to and imported from a file.
    public class SettingsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private class SampleSection : TaldazaConfigurationSection
        {
            public SampleSection()
            {
                Name = "Sample";
            }

            public override string ConfigurationId
            {
                get { return "sample"; }
            }

            [ConfigurationProperty("value", DefaultValue = "default")]
            public string Value
            {
                get { return (string)this["value"]; }
                set { this["value"] = value; }
            }

            public override XmlElement GetDefaultConfiguration()
            {
                return SerializeToXmlElement(new SampleSection());
            }
        }

        [Fact]
        public void SectionIsSavedLoadedExportedAndImported()
        {
            var file = Path.Combine(_dir, "taldaza-configuration.xml");
            var manager = new TaldazaConfigurationManager(file);
            var section = new SampleSection();
            Assert.False(manager.Add(section, true));
            section.Value = "saved";
            manager.Save(section);

            var loaded = new SampleSection();
            var reloaded = new TaldazaConfigurationManager(file);
            Assert.True(reloaded.Add(loaded, true));
            Assert.Equal("saved", loaded.Value);

            var export = Path.Combine(_dir, "export.xml");
            reloaded.ExportSettings(export);
            var imported = new SampleSection();
            manager.ImportSettings(export, new[] { imported });
            Assert.Equal("saved", imported.Value);
        }

        [Fact]
        public void SavingAnUnregisteredSectionIsRefused()
        {
            var manager = new TaldazaConfigurationManager(Path.Combine(_dir, "taldaza-configuration.xml"));
            var error = Assert.Throws<TaldazaConfigurationException>(() => manager.Save(new SampleSection()));
            Assert.Equal("There is no configuration registered with id sample.", error.Message);
        }
    }
}
