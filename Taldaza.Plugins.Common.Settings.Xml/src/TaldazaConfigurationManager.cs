/*
 * Keeps the registered configurations in memory and mirrors them into one XML document loaded from
 * a file. Load must run first, from the public constructor or a subclass, because saving, removing
 * and adding with stored data all work on _document. Saves write elements into _document and then
 * write the whole document to disk. Reload and import instead parse a new document from a file or
 * stream, so they pick up what is on disk and leave _document as it was. Relative paths resolve
 * against the entry assembly's folder.
 */
namespace Taldaza.Plugins.Common.Settings.Xml {

    #region using statements

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using Taldaza.Plugins.Common.Settings.Xml.Files;

    #endregion

    public class TaldazaConfigurationManager : ITaldazaConfigurationManager
    {
        #region fields

        private readonly TaldazaConfigurationCollection _items = new TaldazaConfigurationCollection();

        /// <summary>
        /// Absolute after Load; SaveAs may store a relative name, which is resolved again on every
        /// write.
        /// </summary>
        private string _configFile;
        /// <summary>
        /// In-memory copy of the file that every save writes into before the whole document goes to
        /// disk.
        /// </summary>
        private XmlDocument _document;        

        #endregion

        #region constructor(s)


        /// <summary>
        /// Leaves _document null; a subclass must call Load before anything that saves or reads
        /// stored data.
        /// </summary>
        protected TaldazaConfigurationManager ()
        {
        }


        /// <summary>
        /// Passes create as true, so a missing file is created from the template instead of
        /// failing.
        /// </summary>
        public TaldazaConfigurationManager (string configurationFile)
        {
            Load(configurationFile, true);
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns a new collection on each call, so changes to it do not alter the registrations,
        /// although the items are the same objects.
        /// </summary>
        public TaldazaConfigurationCollection Configurations
        {
            get
            {
                return new TaldazaConfigurationCollection(_items);
            }
        }


        public string ConfigurationFile
        {
            get
            {
                return _configFile;
            }
        }
        #endregion

        #region indexers

        /// <summary>
        /// Throws KeyNotFoundException for an id that is not registered.
        /// </summary>
        public ITaldazaConfiguration this [string configurationId]
        {
            get
            {
                return _items[configurationId];
            }
        }

        #endregion

        #region methods
        /// <summary>
        /// A duplicate id throws from Add before anything is written; with save true the element is
        /// replaced and the whole file is written.
        /// </summary>
        public void AddNew (ITaldazaConfiguration configuration, bool save)
        {
            _items.Add(configuration);

            if (save)
            {
                DocumentUtil.UpdateElement(configuration, _document);
                SaveConfigFile();
            }
        }

        /// <summary>
        /// Returns true only when stored data was requested and an element for the id was found and
        /// read; false covers both the not-requested and the not-stored cases.
        /// </summary>
        public bool Add(ITaldazaConfiguration configuration, bool updateWithStoredData)
        {
            _items.Add(configuration);

            if (updateWithStoredData)
            {
                var context = UpdateContext.InitalLoad;

                return DocumentUtil.ReadConfiguration(configuration, _document, context);
            }

            return false;            
        }

        /// <summary>
        /// Removes each registered item from both the list and the document, then writes the file
        /// once; elements whose ids were never registered stay in the file.
        /// </summary>
        public void Clear ()
        {
            while (_items.Count > 0)
            {
                var item = _items[0];

                _items.RemoveAt(0);

                DocumentUtil.RemoveElement(item.ConfigurationId, _document);
            }

            SaveConfigFile();
        }

        public void RemoveConfiguration (string configurationId)
        {
            if (configurationId == null)
            {
                throw new ArgumentNullException("configurationId");
            }

            // Throws TaldazaConfigurationException before anything is changed.
            ValidateRegistration(configurationId);

            _items.Remove(configurationId);

            DocumentUtil.RemoveElement(configurationId, _document);

            SaveConfigFile();
        }

        public void RemoveConfigurations (IEnumerable<string> configurationIds)
        {
            if (configurationIds == null)
            {
                throw new ArgumentNullException("configurationIds");
            }

            // Every id is checked before any removal, so one unknown id leaves the list and
            // document unchanged. The sequence is enumerated twice, so it must yield the same ids
            // both times.
            foreach (var each in configurationIds)
            {
                ValidateRegistration(each);
            }

            foreach (var id in configurationIds)
            {
                _items.Remove(id);

                DocumentUtil.RemoveElement(id, _document);
            }

            SaveConfigFile();
        }


        /// <summary>
        /// Distinct categories in first-seen order; a null category is listed once like any other
        /// value.
        /// </summary>
        public IList<string> GetCategories ()
        {
            var categories = new List<string>();

            foreach (var each in _items)
            {
                var category = each.Category;

                if (!categories.Contains(category))
                {
                    categories.Add(category);
                }
            }

            return categories;
        }

        public IList<ITaldazaConfiguration> GetByCategory (string categoryName)
        {
            var list = new List<ITaldazaConfiguration>();

            foreach (var each in _items)
            {
                // Ordinal, case-sensitive comparison; a null categoryName matches configurations
                // whose category is null.
                if (string.Equals(each.Category, categoryName))
                {
                    list.Add(each);
                }
            }

            return list;
        }


        public void Reload (ITaldazaConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            ValidateRegistration(configuration.ConfigurationId);

            List<ITaldazaConfiguration> list = new List<ITaldazaConfiguration>(1);

            list.Add(configuration);

            // Reads the file from disk again; if it has no element for this configuration, the
            // configuration is reset to defaults.
            ImportSettingsInternal(_configFile, list, UpdateContext.Reload);
        }

        public void Reload ()
        {
            ImportSettingsInternal(_configFile, _items, UpdateContext.Reload);
        }

        public void Reload (IEnumerable<ITaldazaConfiguration> configurations)
        {
            // All configurations are checked before any is reloaded.
            ValidateRegistration(configurations);

            ImportSettingsInternal(_configFile, configurations, UpdateContext.Reload);
        }

        #region import&export

        public void ExportSettings (string fileName)
        {
            ExportSettings(fileName, _items);
        }

        /// <summary>
        /// Builds a new template document, so only configurations with SupportsMigration are
        /// written and nothing from _document is carried over; registration is not checked.
        /// </summary>
        public void ExportSettings (string fileName, IEnumerable<ITaldazaConfiguration> configurations)
        {
            XmlDocument doc = DocumentUtil.CreateDefaultDocument();

            foreach (var each in configurations)
            {
                if (each.SupportsMigration)
                {
                    DocumentUtil.UpdateElement(each, doc);
                }
            }

            doc.Save(fileName);
        }

        public void ExportSettings(MemoryStream outputStream, IEnumerable<ITaldazaConfiguration> configurations)
        {
            XmlDocument doc = DocumentUtil.CreateDefaultDocument();

            foreach (var each in configurations)
            {
                if (each.SupportsMigration)
                {
                    DocumentUtil.UpdateElement(each, doc);
                }
            }

            // Writes at the stream's current position and leaves the position at the end of the
            // output.
            doc.Save(outputStream);
        }

        public void ImportSettings (string fileName, IEnumerable<ITaldazaConfiguration> configurations)
        {
            // Import skips configurations without SupportsMigration and leaves unchanged those
            // with no stored element.
            ImportSettingsInternal(fileName, configurations, UpdateContext.Import);
        }

        public void ImportSettings (Stream settingsFile, IEnumerable<ITaldazaConfiguration> configurations)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the input are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(settingsFile);

            ImportSettingsInternalFromXml(doc, configurations, UpdateContext.Import);
        }

        public void ImportSettings (string fileName)
        {
            ImportSettings(fileName, _items);
        }


        #endregion

        #region load&save

        private void ImportSettingsInternal (string fileName, IEnumerable<ITaldazaConfiguration> settings, UpdateContext context)
        {
            fileName = GetAbsoluteConfigFilePath(fileName);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);

            ImportSettingsInternalFromXml(doc, settings, context);
        }

        /// <summary>
        /// Example: under Reload, a configuration with no element is reset, which loads its
        /// defaults, marks it dirty and raises Reset. Under Import, the same configuration is left
        /// as it was, and one with SupportsMigration false is skipped before any lookup.
        /// </summary>
        private void ImportSettingsInternalFromXml(XmlDocument doc, IEnumerable<ITaldazaConfiguration> settings, UpdateContext context)
        {
            foreach (var each in settings)
            {
                if (context == UpdateContext.Import && !each.SupportsMigration)
                {
                    continue;
                }

                var read = DocumentUtil.ReadConfiguration(each, doc, context);

                if (!read && (context == UpdateContext.Reload))
                {
                    each.Reset();
                }
            }
        }

        /// <summary>
        /// Loads the xml configuration data from specified file.
        /// </summary>
        /// <param name="configurationFile">The file path of a configuration file.</param>
        /// <param name="create">if set to <b>true</b> and the file does not exist the file will be created.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="configurationFile"/> is null.</exception>
        public void Load (string configurationFile, bool create)
        {
            if (configurationFile == null)
            {
                throw new ArgumentNullException("configurationFile");
            }

            // The list is emptied before the file is touched, so after a failed load no
            // configurations are registered.
            _items.Clear();

            configurationFile = GetAbsoluteConfigFilePath(configurationFile);

            if (File.Exists(configurationFile))
            {
                try
                {
                    _document = new XmlDocument();
                    _document.XmlResolver = null;
                    _document.Load(configurationFile);
                }
                catch (Exception error)
                {
                    var message = Resources.ConfigurationFileReadError;
                    message = string.Format(message, configurationFile);

                    // Any load or parse failure is wrapped with the resolved path in the message.
                    throw new TaldazaConfigurationException(message, error);
                }
            }
            else
            {
                if (!create)
                {
                    var message = Resources.ConfigurationFileNotFound;

                    message = string.Format(message, configurationFile);

                    // Raised only when the file is missing and create is false.
                    throw new FileNotFoundException(message);
                }
                try
                {
                    _document = DocumentUtil.CreateDefaultDocument(configurationFile);
                }
                catch (Exception error)
                {
                    var message = Resources.ConfigurationFileCreationError;
                    message = string.Format(message, configurationFile);

                    throw new TaldazaConfigurationException(message, error);
                }
            }

            // Set only after the document was loaded or created, so a failed load keeps the
            // previous path.
            _configFile = configurationFile;
        }


        public void Save (IEnumerable<ITaldazaConfiguration> configurations, bool forceSave)
        {
            // All configurations are checked before any element is written.
            ValidateRegistration(configurations);

            foreach (var each in configurations)
            {
                // IsDirty is not cleared here; the file is written even when nothing qualified.
                if (forceSave || each.IsDirty)
                {
                    DocumentUtil.UpdateElement(each, _document);
                }
            }

            SaveConfigFile();
        }

        public void Save (ITaldazaConfiguration configuration)
        {
            ValidateRegistration(configuration.ConfigurationId);

            // Writes the element regardless of IsDirty.
            DocumentUtil.UpdateElement(configuration, _document);

            SaveConfigFile();
        }

        public void Save (bool forceSave)
        {
            Save(_items, forceSave);
        }

        public void SaveAs (string fileName)
        {
            // _document still holds everything from the previously loaded file, including elements
            // of unregistered ids, and all of it is written to the new name.
            _configFile = fileName;
            Save(true);
        }

        private void SaveConfigFile ()
        {
            // Writes the entire document, not just the changed elements.
            _document.Save(GetAbsoluteConfigFilePath(ConfigurationFile));
        }

        #endregion

        #region misc

        private void ValidateRegistration (IEnumerable<ITaldazaConfiguration> configs)
        {
            foreach (var each in configs)
            {
                ValidateRegistration(each.ConfigurationId);
            }
        }

        private void ValidateRegistration (string configurationId)
        {
            // Contains looks up by id through the keyed collection.
            if (!_items.Contains(configurationId))
            {
                string message = Resources.ConfigurationNotRegistered;
                message = string.Format(message, configurationId);

                throw new TaldazaConfigurationException(message);
            }
        }
        #endregion


        // resolves a relative path against the executable directory
        private string GetAbsoluteConfigFilePath(string path)
        {
            // Example: settings\a.xml with the entry assembly in C:\App becomes
            // C:\App\settings\a.xml, while a rooted path is returned unchanged.
            if (System.IO.Path.IsPathRooted(path))
            {
                return path;
            }

            var entryAsmbly = System.Reflection.Assembly.GetEntryAssembly();
            // With no entry assembly the path stays relative and file calls resolve it against the
            // current directory.
            if (entryAsmbly == null) 
            {
                return path;
            }

            string basePath = System.IO.Path.GetDirectoryName(entryAsmbly.Location);

            return System.IO.Path.Combine(basePath, path);
        }

        #endregion
    }
}
