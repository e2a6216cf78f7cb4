/*
 * Base class that lets a System.Configuration section act as one ITaldazaConfiguration.
 * SerializeToXml writes the section as a settings element, and ReadFromXml rebuilds it from one,
 * both through the base class's section serialize and deserialize hooks. Subclasses supply the id
 * and default XML, which Reset reads back. Changes are reported through a lock-free event:
 * ReadFromXml raises it for every context except InitalLoad, and Reset raises it once with Reset.
 */
namespace Taldaza.Plugins.Common.Settings.Xml {

    #region using statements

    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Threading;
    using System.Xml;

    #endregion

    /// <summary>
    /// Implements basic functionality for <see cref="ITaldazaConfiguration"/>.
    /// </summary>
    public abstract class TaldazaConfigurationSection : ConfigurationSection, ITaldazaConfiguration
    {
        #region fields

        /// <summary>
        /// Set by Reset; ReadFromXml never clears it, and the manager writes only dirty sections
        /// unless forced.
        /// </summary>
        private bool isDirty;

        private UpdateStatus updateStatus;

        #endregion

        #region constants

        public const string SectionElementName = "settings";
        #endregion

        #region ITaldazaConfiguration members

        public abstract string ConfigurationId { get; }

        public abstract XmlElement GetDefaultConfiguration ();

        public string Name { get; protected internal set; }

        public string Category { get; protected internal set; }

        public UpdateStatus UpdateStatus
        {
            get
            {
                return this.updateStatus;
            }

            protected internal set
            {
                this.updateStatus = value;
            }
        }

        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }

            protected internal set
            {
                this.isDirty = value;
            }
        }

        public bool SupportsMigration
        {
            get
            {
                return this.supportsMigration;
            }

            protected internal set
            {
                this.supportsMigration = value;
            }
        }

        /// <summary>
        /// Starts true, so export and import include the section unless a subclass clears it.
        /// </summary>
        private bool supportsMigration = true;

        private event EventHandler<TaldazaConfigurationEventArgs> settingsChanged;
        /// <summary>
        /// Occurs whenever configuration or subelement is changed.
        /// </summary>
        public event EventHandler<TaldazaConfigurationEventArgs> ConfigurationChanged
        {
            // Compare-and-swap loop: combine with a snapshot and publish only if the field still
            // holds that snapshot, otherwise retry with the newer value, so concurrent add and
            // remove calls do not lose handlers without a lock.
            add
            {
                 EventHandler<TaldazaConfigurationEventArgs> PrevHandler, NewHandler;
                 NewHandler = this.settingsChanged;
                 do
                 {
                     PrevHandler = NewHandler;
                     EventHandler<TaldazaConfigurationEventArgs> CombinedHandler = 
                         (EventHandler<TaldazaConfigurationEventArgs>)Delegate.Combine(PrevHandler, value);
                     NewHandler = 
                         Interlocked.CompareExchange(
                         ref this.settingsChanged, CombinedHandler, PrevHandler);
                 }
                 while (NewHandler != PrevHandler);
            }

            remove
            {
                 EventHandler<TaldazaConfigurationEventArgs> PrevHandler, NewHandler;
                 NewHandler = this.settingsChanged;
                do
                {
                    PrevHandler = NewHandler;
                    EventHandler<TaldazaConfigurationEventArgs> CombinedHandler = 
                        (EventHandler<TaldazaConfigurationEventArgs>)Delegate.Remove(PrevHandler, value);
                    NewHandler = 
                        Interlocked.CompareExchange(
                        ref this.settingsChanged, CombinedHandler, PrevHandler);
                }
                while (NewHandler != PrevHandler);
            }
        }

        #endregion

        /// <summary>
        /// The handler is copied to a local first, so a concurrent removal between the null check
        /// and the call cannot leave it null.
        /// </summary>
        protected internal void RaiseSettingsChangedEvent(UpdateContext context)
        {
            var handler = this.settingsChanged;

            if (handler != null)
            {
                handler(this, new TaldazaConfigurationEventArgs(this, context));
            }
        }

        #region ConfigurationElement members


        /// <summary>
        /// Defaults are read with InitalLoad so no event fires during the read; the section is then
        /// marked changed and dirty, and one Reset event is raised. GetDefaultConfiguration must
        /// return a settings element or one with a settings child.
        /// </summary>
        public virtual void Reset ()
        {
            base.Reset(null);

            var element = GetDefaultConfiguration();

            this.ReadFromXml(element, UpdateContext.InitalLoad);

            this.updateStatus = UpdateStatus.Changed;
            this.isDirty = true;

            this.RaiseSettingsChangedEvent(UpdateContext.Reset);
        }

        #endregion
        #region ITaldazaConfiguration Members

        public virtual void SerializeToXml (XmlWriter writer)
        {
            // through SerializeSection: Mono serializes an element only once it was prepared for saving
            var xml = base.SerializeSection(null, SectionElementName, ConfigurationSaveMode.Full);
            // An empty result still produces an empty settings element, so ReadFromXml always
            // finds one later.
            var hasElements = !string.IsNullOrEmpty(xml);

            if (hasElements)
            {
                writer.WriteNode(XmlReader.Create(new System.IO.StringReader(xml)), true);
            }
            else
            {
                writer.WriteElementString(SectionElementName, string.Empty);
            }
        }

        public virtual void ReadFromXml (XmlElement data, UpdateContext updateContext)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Accepts the settings element itself or a parent with a direct settings child, such
            // as the taldaza-configuration element built by DocumentUtil; anything else throws
            // with the element's name.
            if (data.Name != SectionElementName)
            {
                var elementName = data.Name;

                data = (XmlElement)data.SelectSingleNode(SectionElementName);

                if (data == null)
                {
                    string message = Taldaza.Plugins.Common.Settings.Xml.Files.Resources.InvalidSectionConfigurationElement;
                    message = String.Format(message, elementName);
                    throw new TaldazaConfigurationException(message);
                }
            }

            // Resets the base section's internal state before deserializing the new data.
            base.Reset(null);

            var reader = new XmlNodeReader(data);

            base.DeserializeSection(reader);

            // Only InitalLoad reads stay silent; Reload, Import and other contexts notify
            // subscribers.
            if (updateContext != UpdateContext.InitalLoad)
            {
                RaiseSettingsChangedEvent(updateContext);
            }
        }

        #endregion

        /// <summary>
        /// Serializes into a new document whose root becomes the settings element, and returns that
        /// root.
        /// </summary>
        public static XmlElement SerializeToXmlElement (TaldazaConfigurationSection section)
        {
            var doc = new XmlDocument();

            var writer = new XmlNodeWriter(doc, false);

            section.SerializeToXml(writer);

            return doc.DocumentElement;
        }

    }
}
