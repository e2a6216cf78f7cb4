/*
 * Drives the bit analysis window. It loads log groups from a folder, keeps only the groups with at
 * least one integer-typed entry, and exposes counts and wording about the skipped ones. It also
 * keeps the list of configuration sets, which starts with an IsNew placeholder at the end. Every
 * change to that list is copied into the repository, but the repository is not saved. Commands
 * add, delete and rename sets, pick a folder, and close the window through the exit callback given
 * to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DRAVEVIO.CT.WPF.Common.Commands;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Util.Logs;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.ViewCommon.ViewModels;
using Resources = RENLEZA.Win.UI.Modules.Trending.Properties.Resources;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisViewModel : ViewModelBase
	{
		/// <summary>
		/// Creates a provider for a folder path. It is called again each time FilesLocation is set.
		/// </summary>
		private readonly Func<string, ILogGroupInfosProvider> _logGroupInfosProviderCreator;
		private readonly IBitAnalysisConfigurationRepository _configurationRepository;
		private TrendingLogViewModel _activeItem;
		private TrendingLogViewModel[] _logGroupInfo;
		private readonly Action _exit;
		private string _filesLocation;
		private string _editName;
		private bool _isConfigurationEditVisible;
		private int _skippedLogsCount;
		private bool _showSkippedLogs;
		private string _logsToBeVerbForm;
		private readonly ObservableCollection<BitAnalysisConfigurationSetViewModel> _configurations;
		private readonly ICommand _addNewConfigurationCommand;
		private readonly ICommand _deleteConfigurationCommand;
		private readonly ICommand _changefilesLocationCommand;
		private readonly ICommand _exitCommnad;
		private readonly ICommand _editConfigurationNameCommand;
		private readonly ICommand _confirmConfigurationNameCommand;
		private readonly ICommand _cancelConfigurationNameEditCommand;

		public BitAnalysisViewModel(Func<string, ILogGroupInfosProvider> logGroupInfosProviderCreator, string initialDirectory,
			IBitAnalysisConfigurationRepository configurationRepository, Action exit)
		{
			if (logGroupInfosProviderCreator == null) throw new ArgumentNullException("logGroupInfosProviderCreator");
			if (initialDirectory == null) throw new ArgumentNullException("initialDirectory");
			if (configurationRepository == null) throw new ArgumentNullException("configurationRepository");
			if (exit == null) throw new ArgumentNullException("exit");
			// These fields must be assigned before FilesLocation is set, because its setter uses
			// both the provider factory and the repository.
			_logGroupInfosProviderCreator = logGroupInfosProviderCreator;
			_configurationRepository = configurationRepository;
			_exit = exit;
			// Scans the initial directory right away, so constructing the view model already loads
			// the logs.
			FilesLocation = initialDirectory;
			// Starts with an empty log view model, so commands that read
			// ActiveItem.SelectedConfiguration have an object to work on.
			ActiveItem = new TrendingLogViewModel();
			// Builds the list from the stored sets and adds the placeholder last. The handler is
			// attached afterwards, so this first fill is not written back to the repository.
			_configurations = new ObservableCollection<BitAnalysisConfigurationSetViewModel>(
				_configurationRepository.Configuration.Select(c => new BitAnalysisConfigurationSetViewModel(c)))
				{new BitAnalysisConfigurationSetViewModel {IsNew = true}};
			_configurations.CollectionChanged += ConfigurationsOnCollectionChanged;
			_addNewConfigurationCommand = new CTSimpleCommand(
				() =>
				{
					BitAnalysisConfigurationSetViewModel configuration = new BitAnalysisConfigurationSetViewModel() { Name = Resources.BitAnylysis_NewConfiguration };
					EditName = Resources.BitAnylysis_NewConfiguration;
					// Inserting at Count - 1 keeps the placeholder last. For example, with two
					// saved sets plus the placeholder (Count 3), the new set goes to index 2 and
					// the placeholder moves to index 3. The insert fires CollectionChanged, so the
					// repository includes the new set at once.
					Configurations.Insert(Configurations.Count - 1, configuration);
					ActiveItem.SelectedConfiguration = configuration;
					IsConfigurationEditVisible = true;
				});
			_deleteConfigurationCommand = new CTCommand<BitAnalysisConfigurationSetViewModel>(
				c =>
				{
					// Only a set that is in the list is removed, and only after the user answers
					// Yes. The removal then updates the repository.
					if (Configurations.Contains(c))
					{
						var answear = MessageBox.Show(string.Format(Resources.BitAnalysis_DeleteConfiguration_Confirmation, c.Name), string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question);
						if (answear == MessageBoxResult.Yes)
						{
							Configurations.Remove(c);
						}
					}
				});
			_changefilesLocationCommand = new CTSimpleCommand(
				() =>
				{
					using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = FilesLocation })
					{
						// Cancel keeps the current folder and log list. Any other result rescans
						// the chosen folder.
						if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						{
							return;
						}
						FilesLocation = dialog.SelectedPath;
					}
				});
			_exitCommnad = new CTSimpleCommand(() =>
			{
				_exit.Invoke();

			}, () => ActiveItem != null);
			// The command parameter is used only by the can-execute check. The action itself works
			// on ActiveItem.
			_editConfigurationNameCommand = new CTCommand<TrendingLogViewModel>(log =>
			{
				EditName = ActiveItem.SelectedConfiguration.Name;
				ChangeEditVisibility(true);
			},
			log => log.LogGroupInfo != null && ActiveItem != null);
			// Renaming changes the shared set object in place and does not fire CollectionChanged.
			// The repository's array still holds that same object, so it already carries the new
			// name. Empty text is refused here, just as the Name setter would ignore it.
			_confirmConfigurationNameCommand = new CTCommand<string>(text =>
			{
				ActiveItem.SelectedConfiguration.Name = text;
				ChangeEditVisibility(false);
			},
				text => !string.IsNullOrEmpty(text) && ActiveItem != null);
			// Hides the editor and leaves the configuration name as it was.
			_cancelConfigurationNameEditCommand = new CTSimpleCommand(() => ChangeEditVisibility(false));
		}

		private void ConfigurationsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			// Rebuilds the repository's list from all sets except the placeholder, in display
			// order. The repository's setter calls ToArray, which runs this query straight away.
			_configurationRepository.Configuration = _configurations.Where(c => !c.IsNew).Select(c => c.ConfigurationSet);
		}

		private void ChangeEditVisibility(bool visibility)
		{
			IsConfigurationEditVisible = visibility;
		}

		public ObservableCollection<BitAnalysisConfigurationSetViewModel> Configurations
		{
			get { return _configurations; }
		}

		public string FilesLocation
		{
			get { return _filesLocation; }
			private set
			{
				var provider = _logGroupInfosProviderCreator.Invoke(value);
				var logGroupInfosAll = provider.GetLogGroupInfo().ToList();
				// For example, with 5 groups of which 2 have no integer entries, 3 groups are
				// kept: AllLogsCount becomes 5 and SkippedLogsCount becomes 2.
				var logGroupInfosFiltered = logGroupInfosAll.Where(l => l.LogEntries.Any(entry => entry.DataPoint.DataType.IsIntegerType())).ToList();

				// This must come before SkippedLogsCount, because that setter reads AllLogsCount
				// to choose LogPluralForm.
				AllLogsCount = logGroupInfosAll.Count;
				SkippedLogsCount = logGroupInfosAll.Count - logGroupInfosFiltered.Count;

				LogGroupInfos = logGroupInfosFiltered.Select(a => new TrendingLogViewModel(a, _configurationRepository)).ToArray();
				// The path is stored only after the log list has been rebuilt. If the provider
				// throws, both the old path and the old logs stay.
				SetProperty(ref _filesLocation, value, "FilesLocation");
			}
		}

		private int _allLogsCount;

		public int AllLogsCount
		{
			get { return _allLogsCount; }
			set { SetProperty(ref _allLogsCount, value, "AllLogsCount"); }
		}

		public int SkippedLogsCount
		{
			get { return _skippedLogsCount; }
			set
			{
				SetProperty(ref _skippedLogsCount, value, "SkippedLogsCount");
				// The noun follows the total count and the verb follows the skipped count. For
				// example, 1 skipped out of 4 gives the plural noun and the singular verb.
				ShowSkippedLogs = _skippedLogsCount > 0;
				LogPluralForm = AllLogsCount == 1 ? Resources.Message_LogSingular : Resources.Message_LogsPluralForm;
				LogToBeVerbForm = _skippedLogsCount == 1 ? Resources.Message_ToBeSingularForm : Resources.Messge_ToBoPluralForm;
			}
		}

		public bool ShowSkippedLogs
		{
			get { return _showSkippedLogs; }
			set { SetProperty(ref _showSkippedLogs, value, "ShowSkippedLogs"); }
		}

		private string _logPluralForm;

		public string LogPluralForm
		{
			get { return _logPluralForm; }
			set { SetProperty(ref _logPluralForm, value, "LogPluralForm"); }
		}

		public string LogToBeVerbForm
		{
			get { return _logsToBeVerbForm; }
			set { SetProperty(ref _logsToBeVerbForm, value, "LogToBeVerbForm"); }
		}

		public TrendingLogViewModel[] LogGroupInfos
		{
			get { return _logGroupInfo; }
			private set { SetProperty(ref _logGroupInfo, value, "LogGroupInfos"); }
		}

		public TrendingLogViewModel ActiveItem
		{
			get { return _activeItem; }
			set { SetProperty(ref _activeItem, value, "ActiveItem"); }
		}

		public string EditName
		{
			get { return _editName; }
			set
			{
				// Notifies even when the value is unchanged.
				_editName = value;
				OnPropertyChanged("EditName");
			}
		}

		public bool IsConfigurationEditVisible
		{
			get { return _isConfigurationEditVisible; }
			set { SetProperty(ref _isConfigurationEditVisible, value, "IsConfigurationEditVisible"); }
		}

		public ICommand ChangeFilesLocation
		{
			get { return _changefilesLocationCommand; }
		}

		public ICommand Exit
		{
			get { return _exitCommnad; }
		}

		public ICommand AddNewConfiguration
		{
			get { return _addNewConfigurationCommand; }
		}

		public ICommand DeleteConfiguration
		{
			get { return _deleteConfigurationCommand; }
		}

		public ICommand EditConfigurationName
		{
			get { return _editConfigurationNameCommand; }
		}

		public ICommand ConfirmConfigurationName
		{
			get { return _confirmConfigurationNameCommand; }
		}

		public ICommand CancelConfigurationNameEdit
		{
			get { return _cancelConfigurationNameEditCommand; }
		}
	}
}
