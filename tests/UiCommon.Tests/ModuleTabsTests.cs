using System.IO;
using System.Linq;
using System.Xml;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Win.UI.Common;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Main tabs: which application modules show, in which order; order and exclusion are kept in the settings file.
    public class ModuleTabsTests
    {
        private class Provider : IModuleProvider
        {
            public Provider(string id, string name)
            {
                ModuleId = id;
                Name = name;
            }

            public string Name { get; private set; }

            public string Description { get { return Name; } }

            public string ModuleId { get; private set; }

            public object GetModule()
            {
                return null;
            }
        }

        private class Licences : IAvailabilitySource
        {
            public bool IsAvailable(string key)
            {
                return key != "PecTool/Unlicensed";
            }
        }

        private static ApplicationModuleHandler Handler(ModuleSettingsProvider settings)
        {
            var modules = new IModuleProvider[]
            {
                new Provider("PecTool/Events", "Events"), new Provider("PecTool/Configurator", "Configurator"),
                new Provider("PecTool/Trending", "Trending"), new Provider("PecTool/Unlicensed", "Unlicensed")
            };
            return new ApplicationModuleHandler(settings, modules, new IApplicationModuleProvider[0], new Licences());
        }

        [Fact]
        public void StoredOrderAndExclusionApplyToLicensedModules()
        {
            var stored = new ModuleSettingsProvider();
            var xml = new XmlDocument();
            xml.LoadXml("<settings><modules><module id='PecTool/Trending' excluded='False' index='0' />" +
                        "<module id='PecTool/Events' excluded='True' index='1' /></modules></settings>");
            stored.ReadFromXml(xml.DocumentElement, UpdateContext.InitalLoad);

            var modules = Handler(stored).AppModules;

            Assert.Equal(new[] { "PecTool/Trending", "PecTool/Events", "PecTool/Configurator" }, modules.Select(m => m.ModuleId));
            Assert.Equal(ModuleAvailability.Excluded, modules[1].Availability);
            Assert.Equal(new[] { 0, 1, 2 }, modules.Select(m => m.Index));

            // Saved and read back, the settings give the same tabs.
            stored.UpdateSettings(modules);
            var writer = new StringWriter();
            using (var xmlWriter = XmlWriter.Create(writer))
            {
                stored.SerializeToXml(xmlWriter);
            }
            var saved = new XmlDocument();
            saved.LoadXml(writer.ToString());
            var readBack = new ModuleSettingsProvider();
            readBack.ReadFromXml(saved.DocumentElement, UpdateContext.InitalLoad);
            Assert.Equal(modules.Select(m => m.ModuleId + m.Availability), Handler(readBack).AppModules.Select(m => m.ModuleId + m.Availability));
        }
    }
}
