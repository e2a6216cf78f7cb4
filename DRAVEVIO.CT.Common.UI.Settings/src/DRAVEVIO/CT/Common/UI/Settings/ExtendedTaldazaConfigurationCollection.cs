/*
 * Pairs a configuration collection with the collection of configurations that are available, and
 * answers whether a given configuration counts as enabled.
 */
using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Common.UI.Settings
{
	public class ExtendedTaldazaConfigurationCollection
	{
		public TaldazaConfigurationCollection AvailableConfigurations { get; private set; }

		public TaldazaConfigurationCollection Configurations { get; private set; }

		public ExtendedTaldazaConfigurationCollection(
			TaldazaConfigurationCollection availableConfigurations)
		{
			Configurations = AvailableConfigurations = availableConfigurations;
		}

		public ExtendedTaldazaConfigurationCollection(
			TaldazaConfigurationCollection configurations,
			TaldazaConfigurationCollection availableConfigurations)
		{
			Configurations = configurations;
			AvailableConfigurations = availableConfigurations;
		}

		public ExtendedTaldazaConfigurationCollection()
		{
			AvailableConfigurations = Configurations = new TaldazaConfigurationCollection();
		}

		public bool IsEnabled(ITaldazaConfiguration config)
		{
			// When both properties hold the same collection instance, as after the one-argument or
			// parameterless constructor, every configuration counts as enabled without a lookup;
			// otherwise only members of AvailableConfigurations do.
			return ReferenceEquals(AvailableConfigurations, Configurations) || AvailableConfigurations.Contains(config);
		}
	}
}
