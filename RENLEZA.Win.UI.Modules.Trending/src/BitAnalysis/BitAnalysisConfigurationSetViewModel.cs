/*
 * Wraps a configuration set for data binding. Name and Configuration are read from and written to
 * the wrapped object, and a change notification is raised only when the value really changes. When
 * the view model is built from an existing set, edits through it change the same object the
 * repository holds.
 */
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisConfigurationSetViewModel : ViewModelBase
	{
		private readonly BitAnalysisConfigurationSet _configurationSet;
		/// <summary>
		/// Marks the trailing placeholder entry, which BitAnalysisViewModel leaves out when it
		/// writes sets back to the repository.
		/// </summary>
		private bool _isNew;

		public BitAnalysisConfigurationSetViewModel()
		{
			_configurationSet = new BitAnalysisConfigurationSet();
		}

		public BitAnalysisConfigurationSetViewModel(BitAnalysisConfigurationSet configurationSet)
		{
			_configurationSet = configurationSet;
		}

		public BitAnalysisConfigurationSet ConfigurationSet
		{
			get { return _configurationSet; }
		}

		public string Name
		{
			get { return _configurationSet.Name; }
			set
			{
				// A null or empty name is ignored, so the set keeps its previous name and no
				// notification is raised.
				if (_configurationSet.Name != value && !string.IsNullOrEmpty(value))
				{
					_configurationSet.Name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		public bool IsNew
		{
			get { return _isNew; }
			set { SetProperty(ref _isNew, value, "IsNew"); }
		}

		public BitAnalysisConfiguration[] Configuration
		{
			get { return _configurationSet.Configuration; }
			set
			{
				// This is a reference comparison, so assigning a new array with the same contents
				// still raises a notification.
				if (_configurationSet.Configuration != value)
				{
					_configurationSet.Configuration = value;
					OnPropertyChanged("Configuration");
				}
			}
		}
	}
}
