using System;
using System.Xml;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// Keeps the <see cref="ApplicationDataPathSettings"/> in the settings file.
    /// </summary>
    public class ApplicationDataPathSettingsProvider : TaldazaConfigurationSection, IModelContainer<ApplicationDataPathSettings>
    {
        public const string Id = "RENLEZA.Framework.Plugins.Environment.ApplicationDataPath";

        public ApplicationDataPathSettingsProvider()
        {
            Model = new ApplicationDataPathSettings();
        }

        public event EventHandler ModelChanged;

        public ApplicationDataPathSettings Model { get; private set; }

        public override string ConfigurationId
        {
            get { return Id; }
        }

        public override XmlElement GetDefaultConfiguration()
        {
            return SerializeToXmlElement(new ApplicationDataPathSettingsProvider());
        }

        public override void SerializeToXml(XmlWriter writer)
        {
            Model.WriteXml(writer, SectionElementName);
        }

        public override void ReadFromXml(XmlElement data, UpdateContext updateContext)
        {
            if (data.Name != SectionElementName)
            {
                data = (XmlElement)data.SelectSingleNode(SectionElementName) ?? GetDefaultConfiguration();
            }
            var model = new ApplicationDataPathSettings();
            model.ReadXml(new XmlNodeReader(data));
            Model = model;
            EventHandler handler = ModelChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            if (updateContext != UpdateContext.InitalLoad)
            {
                RaiseSettingsChangedEvent(updateContext);
            }
        }

        public void Dispose()
        {
        }
    }
}
