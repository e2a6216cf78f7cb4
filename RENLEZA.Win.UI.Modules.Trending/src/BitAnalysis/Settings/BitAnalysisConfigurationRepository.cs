/*
 * Exposes the configuration sets held in the settings section and saves that section through the
 * configuration manager. Reading returns the section's live array. Assigning copies the sequence
 * into a new array, which runs any lazy query given to it. Changes stay in memory until Save is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis.Settings
{
	public class BitAnalysisConfigurationRepository : IBitAnalysisConfigurationRepository
	{
		private readonly ITaldazaConfigurationManager _configurationManager;
		private readonly BitAnalysisSettingsSection _section;

		public BitAnalysisConfigurationRepository(ITaldazaConfigurationManager configurationManager, BitAnalysisSettingsSection section)
		{
			if (configurationManager == null) throw new ArgumentNullException("configurationManager");
			if (section == null) throw new ArgumentNullException("section");
			_configurationManager = configurationManager;
			_section = section;
		}

		public IEnumerable<BitAnalysisConfigurationSet> Configuration
		{
			get { return _section.Model.Configuration; }
			set { _section.Model.Configuration = value.ToArray(); }
		}

		public void Save()
		{
			_configurationManager.Save(_section);
		}
	}
}
