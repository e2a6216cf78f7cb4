using System;
using System.Xml;
using System.Xml.Serialization;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Configuration;
using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Common.UI.Settings.NewWave
{
    /// <summary>
    /// A configuration section of the settings file that keeps its settings as one model object:
    /// the model is written inside the section's element, by the given serializer or else by the
    /// <see cref="XmlSerializer"/>.
    /// </summary>
    public abstract class TaldazaConfigurationPluginBase<T> : TaldazaConfigurationSection, IModelContainer<T>
    {
        private readonly IXmlConfigurationSerializer<T> _serializer;
        private T _model;

        protected TaldazaConfigurationPluginBase()
        {
        }

        protected TaldazaConfigurationPluginBase(IXmlConfigurationSerializer<T> serializer)
        {
            _serializer = serializer;
        }

        public event EventHandler ModelChanged;

        public T Model
        {
            get { return _model; }
            set
            {
                _model = value;
                var handler = ModelChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        public abstract T CreateDefaultSettings();

        public override void SerializeToXml(XmlWriter writer)
        {
            writer.WriteStartElement(SectionElementName);
            if (Model != null)
            {
                if (_serializer != null)
                {
                    _serializer.WriteXml(writer, Model);
                }
                else
                {
                    var namespaces = new XmlSerializerNamespaces();
                    namespaces.Add(string.Empty, string.Empty);
                    new XmlSerializer(typeof(T)).Serialize(writer, Model, namespaces);
                }
            }
            writer.WriteEndElement();
        }

        public override void ReadFromXml(XmlElement data, UpdateContext updateContext)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (data.Name != SectionElementName)
            {
                data = (XmlElement)data.SelectSingleNode(SectionElementName) ?? GetDefaultConfiguration();
            }
            XmlElement content = data == null ? null : data.SelectSingleNode("*") as XmlElement;
            if (content == null)
            {
                Model = CreateDefaultSettings();
            }
            else
            {
                using (var reader = new XmlNodeReader(content))
                {
                    reader.MoveToContent();
                    Model = _serializer != null ? _serializer.ReadXml(reader) : (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            if (updateContext != UpdateContext.InitalLoad)
            {
                RaiseSettingsChangedEvent(updateContext);
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
