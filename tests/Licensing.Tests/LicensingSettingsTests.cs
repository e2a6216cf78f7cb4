using System.Linq;
using Autofac;
using DRAVEVIO.CT.Licensing.ServerIntegation;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Licensing.Tests
{
    public class LicensingSettingsTests
    {
        [Fact]
        public void Licensing_server_page_applies_its_working_copy_to_the_saved_section()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new LicensingModule());
            using (var container = builder.Build())
            {
                var page = (LicensingSettingsEditorProvider)container.Resolve<ISettingsEditorProvider>();
                page.Model.GatewayAddress = "http://127.0.0.1:8090/";
                page.Model.CustomerName = "Customer";
                Assert.Null(container.Resolve<IModelContainer<LicensingSettingsModel>>().Model.GatewayAddress);

                var section = (TaldazaConfigurationSection)page.UpdateSettings().Single();
                var reloaded = new LicensingSettingsProvider();
                reloaded.ReadFromXml(TaldazaConfigurationSection.SerializeToXmlElement(section), UpdateContext.Import);

                Assert.Equal("http://127.0.0.1:8090/", reloaded.Model.GatewayAddress);
                Assert.Equal("Customer", container.Resolve<IModelContainer<LicensingSettingsModel>>().Model.CustomerName);
            }
        }
    }
}
