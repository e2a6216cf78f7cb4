using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Taldaza.Plugins.Common.Settings.Xml {

	/// <summary>
	/// Represents a user-configurable setting for a TALDAZA component or plugin.
	/// </summary>
	public interface ITaldazaConfiguration {
		/// <summary>
		/// Gets the ID (unique name) of the configuration.
		/// </summary>
		string ConfigurationId { get; }

		/// <summary>
		/// Gets the display name of the configuration.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the name of the configuration category.
		/// </summary>
		string Category { get; }

		/// <summary>
		/// Gets a value indicating whether this configuration supports migration (moving part of the configuration to other configuration files).
		/// </summary>
		bool SupportsMigration { get; }

		/// <summary>
		/// Gets the status of the configuration update.
		/// </summary>
		UpdateStatus UpdateStatus { get; }

		/// <summary>
		/// Gets a value indicating whether the configurations differs from the stored one.
		/// </summary>
		/// <value>
		/// <c>true</c> if the configurations differs from the stored one; otherwise, <c>false</c>.
		/// </value>
		bool IsDirty { get; }

		/// <summary>
		/// Occurs when the configuration is updated.
		/// </summary>
		event EventHandler<TaldazaConfigurationEventArgs> ConfigurationChanged;

		/// <summary>
		/// Resets this instance.
		/// </summary>
		void Reset();

		/// <summary>
		/// Gets the default XML configuration.
		/// </summary>
		/// <returns>The default XML configuration.</returns>
		XmlElement GetDefaultConfiguration();

		/// <summary>
		/// Serializes to XML configuration data.
		/// </summary>
		/// <param name="writer">The writer.</param>
		void SerializeToXml(XmlWriter writer);

		/// <summary>
		/// Reads from XML configuration data.
		/// </summary>
		/// <param name="data">The data to read from.</param>
		/// <param name="updateContext">The configuration update context.</param>
		void ReadFromXml(XmlElement data, UpdateContext updateContext);
	}

	/// <summary>
	/// Represents a manager that manages a collection of TaldazaConfiguration objects.
	/// </summary>
	public interface ITaldazaConfigurationManager {
		/// <summary>
		/// Gets a <see cref="TaldazaConfiguration"/> instance from the underlying settings collection in the configuration file using the TaldazaConfigurationId as key
		/// </summary>
		/// <value>The TaldazaConfiguration if a configuration exist with the supplied ID; otherwise null</value>
		ITaldazaConfiguration this[string configurationId] { get; }

		/// <summary>
		/// Gets collection of TaldazaConfiguration contained in the TaldazaConfigurationSection.
		/// </summary>
		/// <value>A collection of TaldazaConfigurations.</value>
		TaldazaConfigurationCollection Configurations { get; }

		/// <summary>
		/// Gets the name of the configuration file.
		/// </summary>
		/// <value>The name of the configuration file.</value>
		string ConfigurationFile { get; }

		/// <summary>
		/// Called to add a new configuration and save the configuration to the configuration file
		/// </summary>
		void AddNew(ITaldazaConfiguration configuration, bool save);

		/// <summary>
		/// Adds the specified configuration.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		/// <param name="updateWithStoredData">if set to <c>true</c> [update with stored data].</param>
		bool Add(ITaldazaConfiguration configuration, bool updateWithStoredData);

		/// <summary>
		/// Clears this collection.
		/// </summary>
		void Clear();

		/// <summary>
		/// Removes a configuration based on ConfigurationId
		/// </summary>
		/// <param name="configurationId">The configuration id.</param>
		void RemoveConfiguration(string configurationId);

		/// <summary>
		/// Removes configurations based on a list of ConfigurationIds
		/// </summary>
		/// <param name="configurationIds">An enumeration containing the configuration ids</param>
		void RemoveConfigurations(IEnumerable<string> configurationIds);

		/// <summary>
		/// Reloads the specified configuration.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		void Reload(ITaldazaConfiguration configuration);

		/// <summary>
		/// Reloads the lot.
		/// </summary>
		void Reload();

		/// <summary>
		/// Restore the specified configurations to defaults
		/// </summary>
		/// <param name="configurations">The configurations.</param>
		void Reload(IEnumerable<ITaldazaConfiguration> configurations);

		/// <summary>
		/// Gets the categories from the configuration.
		/// </summary>
		IList<string> GetCategories();

		/// <summary>
		/// Gets the configuration by category.
		/// </summary>
		/// <param name="categoryName">Name of the category.</param>
		IList<ITaldazaConfiguration> GetByCategory(string categoryName);

		/// <summary>
		/// Exports all TALDAZA settings to an XML file.
		/// </summary>
		/// <param name="fileName">Full path to the file</param>
		void ExportSettings(string fileName);

		/// <summary>
		/// Exports the specified TALDAZA settings to an XML file.
		/// </summary>
		/// <param name="fileName">Full path to the file</param>
		/// <param name="configurations">The configurations.</param>
		void ExportSettings(string fileName, IEnumerable<ITaldazaConfiguration> configurations);

		/// <summary>
		/// Exports all TALDAZA settings to an in memory stream.
		/// </summary>
		/// <param name="outputStream">output stream to write to</param>
		/// <param name="configurations">The configurations.</param>
		void ExportSettings(MemoryStream outputStream, IEnumerable<ITaldazaConfiguration> configurations);

		/// <summary>
		/// Imports all TALDAZA settings from a XML file
		/// </summary>
		/// <param name="fileName">Full path to the file</param>
		/// <param name="configurations">The configurations.</param>
		void ImportSettings(string fileName, IEnumerable<ITaldazaConfiguration> configurations);

		/// <summary>
		/// Imports the settings.
		/// </summary>
		/// <param name="settingsFileStream">The settings file stream.</param>
		/// <param name="configurations">The configurations.</param>
		void ImportSettings(Stream settingsFileStream, IEnumerable<ITaldazaConfiguration> configurations);

		/// <summary>
		/// Imports all TALDAZA settings from a XML file
		/// </summary>
		/// <param name="fileName">Full path to the file</param>
		void ImportSettings(string fileName);

		/// <summary>
		/// Loads from the specified configuration file.
		/// </summary>
		/// <param name="configurationFile">The configuration file.</param>
		/// <param name="create">if set to <c>true</c> [create].</param>
		void Load(string configurationFile, bool create);

		/// <summary>
		/// Save this instance.
		/// </summary>
		/// <param name="configuration">the configuration</param>
		void Save(ITaldazaConfiguration configuration);

		/// <summary>
		/// Saves the specified configurations.
		/// </summary>
		/// <param name="configurations">The configurations.</param>
		/// <param name="forceSave">if set to <c>true</c> [force save].</param>
		void Save(IEnumerable<ITaldazaConfiguration> configurations, bool forceSave);

		/// <summary>
		/// Saves the specified force save.
		/// </summary>
		/// <param name="forceSave">if set to <c>true</c> [force save].</param>
		void Save(bool forceSave);
	}

	/// <summary>
	/// Defines possible configuration update context.
	/// </summary>
	public enum UpdateContext {
		/// <summary>
		/// Default.
		/// </summary>
		Update,
		/// <summary>
		/// Initial loading of the configuration.
		/// </summary>
		InitalLoad,
		/// <summary>
		/// Configuration reload.
		/// </summary>
		Reload,
		/// <summary>
		/// Configuration import.
		/// </summary>
		Import,
		/// <summary>
		/// Setting reset.
		/// </summary>
		Reset
	}

	/// <summary>
	/// Configuration update status.
	/// </summary>
	public enum UpdateStatus {
		/// <summary>
		/// The setting is unchanged.
		/// </summary>
		Unchanged,
		/// <summary>
		/// The setting is changed but doesn't require restart to apply.
		/// </summary>
		Changed,
		/// <summary>
		/// An alias of the <see cref="Changed"/> status, indicating the setting is changed but won't take an effect until application restarted.
		/// </summary>

		AppliedOnRestart = Changed,
		/// <summary>
		/// The setting is changed and requires restart to apply.
		/// </summary>
		RestartRequired
	}
}
