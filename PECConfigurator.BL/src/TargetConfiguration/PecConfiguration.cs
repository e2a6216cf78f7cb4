/*
 * Gathers a controller's FPGA, software, IP, feature-list and optional extra configurations behind
 * one object that reads, validates, writes and clears them together. Read must run first. It asks
 * each provider for its sub-configuration and passes itself to each provider, so errors and
 * warnings added through IWritableMessagesContainer accumulate here. It then subscribes to every
 * sub-configuration's Changed event so that the event is raised again as this object's own. Write
 * refuses to write anything while validation has left an error. Components and Commands are
 * flattened views across every configuration that holds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using PECConfigurator.BL.TargetConfigurationElements;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.TargetConfiguration {
	class PecConfiguration : IPecConfiguration, IWritableMessagesContainer {  //-V3073
		private readonly ISubconfigurationProvider<IFpgaConfigurationInternal> _fpgaConfigurationProvider;
		private readonly ISubconfigurationProvider<ISingleFileConfiguration> _softwareConfigurationProvider;
		private readonly IEnumerable<ISubconfigurationProvider<ISingleFileConfiguration>> _otherProviders;
		private IFpgaConfigurationInternal _fpgaConfiguration;
		private readonly IpConfiguration _ipConfiguration;
		private ISingleFileConfiguration _softwareConfiguration;
		private readonly FeatureListsConfiguration _featureListsConfiguration;
		/// <summary>
		/// Filled by Read with each extra provider's result that is not null.
		/// </summary>
		private readonly List<ISingleFileConfiguration> _otherConfigurations = new List<ISingleFileConfiguration>();

		/// <summary>
		/// Before Read, only the IP and feature-list configurations are counted, because the other
		/// fields are still null and are filtered out.
		/// </summary>
		public bool HasChanged => AllConfigurations.Any(configuration => configuration.HasChanged);
		
		public event EventHandler Changed;

		private void OnChanged() {
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public IRawConfigurationContainer SoftwareConfiguration => _softwareConfiguration;
		public IFpgaConfiguration FpgaConfiguration => _fpgaConfiguration;
		public IIpConfigConfiguration IpConfiguration => _ipConfiguration;
		public IFeatureListsConfiguration FeatureListsConfiguration => _featureListsConfiguration;

		/// <summary>
		/// Used when no FPGA configuration is found. Read, Write and Clear do nothing and it never
		/// reports a change, while every FPGA-specific operation and Validate throw
		/// InvalidOperationException.
		/// </summary>
		private class FpgaConfigurationNullObject : IFpgaConfigurationInternal {
			private const string ErrorMessage = @"No FPGA configuration present on the controller";
			public bool HasChanged => false;
			public event EventHandler Changed;
			public void Read() {}
			public void Write() {}
			public void Clear() {}
			/// <summary>
			/// Returns a new, empty Configuration on each access.
			/// </summary>
			public Configuration RawConfiguration => new Configuration();

			public void Validate(bool validateChangesOnly, Predicate<string> componentExists) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public SortedList<string, FileEntry> Files { get; private set; }

			public void AddNewFpgaFileToList(string fileHost, string fileTarget, bool compressFile) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public FileEntry FindInFileList(string fileTarget) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public Command InsertFpgaPmCommand(string fileTarget) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public Command InsertFpgaIoCommand(string fileTarget) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public Command InsertFpgaRemoteCommand(string fileTarget)
			{
				throw new InvalidOperationException(ErrorMessage);
			}

			public bool ChangeFileOfFpgaCommand(Command command, string fileTarget) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public bool RemoveFpgaCommand(Command command) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public uint GetAllActiveDeviceLinks() {
				throw new InvalidOperationException(ErrorMessage);
			}

			public string GetModifiedPmFpgaFile(FileAction fileAction) {
				throw new InvalidOperationException(ErrorMessage);
			}

			public void RemoveFileFromList(string fileTarget) {
				throw new InvalidOperationException(ErrorMessage);
			}
		}

		/// <summary>
		/// All five dependencies are required. The FPGA, software and extra sub-configurations are
		/// only obtained later, in Read.
		/// </summary>
		public PecConfiguration(ISubconfigurationProvider<IFpgaConfigurationInternal> fpgaConfigurationProvider, ISubconfigurationProvider<ISingleFileConfiguration> softwareConfigurationProvider, IEnumerable<ISubconfigurationProvider<ISingleFileConfiguration>> otherProviders, FeatureListsConfiguration featureListsConfiguration, IpConfiguration ipConfiguration) {
			if (fpgaConfigurationProvider == null) throw new ArgumentNullException(nameof(fpgaConfigurationProvider));
			if (softwareConfigurationProvider == null) throw new ArgumentNullException(nameof(softwareConfigurationProvider));
			if (otherProviders == null) throw new ArgumentNullException(nameof(otherProviders));
			if (featureListsConfiguration == null) throw new ArgumentNullException(nameof(featureListsConfiguration));
			if (ipConfiguration == null) throw new ArgumentNullException(nameof(ipConfiguration));
			_fpgaConfigurationProvider = fpgaConfigurationProvider;
			_softwareConfigurationProvider = softwareConfigurationProvider;
			_otherProviders = otherProviders;
			_featureListsConfiguration = featureListsConfiguration;
			_ipConfiguration = ipConfiguration;
		}

		/// <summary>
		/// Keeps InfoMessage; ClearAllMessages below drops that as well.
		/// </summary>
		public void ClearMessages() {
			ErrorMessage = null;
			WarningMessage = null;
		}

		private void ClearAllMessages() {
			ClearMessages();
			InfoMessage = null;
		}

		public void Read() {
			ClearAllMessages();
			// A null result is replaced so that later code never has to handle a missing FPGA
			// configuration.
			_fpgaConfiguration = _fpgaConfigurationProvider.TryGetConfiguration(this) ?? new FpgaConfigurationNullObject();
			_softwareConfiguration = _softwareConfigurationProvider.TryGetConfiguration(this);
			// The software configuration is mandatory. This throws after the FPGA configuration
			// has already been assigned.
			if (_softwareConfiguration == null) throw new TargetInternalException(@"SoftwareConfig is absent!");
			foreach (var provider in _otherProviders) {
				var subconfig = provider.TryGetConfiguration(this);
				if (subconfig != null) _otherConfigurations.Add(subconfig);
			}
			// Handlers are attached before reading, so any Changed raised while reading is
			// forwarded too.
			DoForAllConfigs(configuration => configuration.Changed += SubConfigurationChanged);
			DoForAllConfigs(configuration => configuration.Read());
			// Validates everything, not only changes, so problems already on the target are
			// reported after a read.
			Validate(false);
		}

		private void DoForAllConfigs(Action<IConfiguration> action) {
			foreach (var configuration in AllConfigurations) {
				action(configuration);
			}
		}

		private void SubConfigurationChanged(object sender, EventArgs e) {
			OnChanged();
		}

		public void Write() {
			ClearAllMessages();
			// Only changed content is validated. Any error accumulated in this pass aborts before
			// a single configuration is written.
			Validate(true);
			if (ErrorMessage != null) throw new TargetException(ErrorMessage);
			DoForAllConfigs(configuration => configuration.Write());
		}

		public void Clear() {
			// Unsubscribing first means that Changed raised by clearing is not forwarded.
			DoForAllConfigs(configuration => configuration.Changed -= SubConfigurationChanged);
			DoForAllConfigs(configuration => configuration.Clear());
		}

		public void Dispose() {
			Clear();
		}
		
		public void Validate() {
			Validate(true);
		}

		/// <summary>
		/// Duplicate component names collapse in the sorted set. Only single-file configurations
		/// are validated, each with a predicate that checks names against every known component.
		/// </summary>
		private void Validate(bool validateChangesOnly) {
			var componentNames = new SortedSet<string>(Components
					.Select(c => c.Name.Value));
			
			foreach (var fileConfiguration in AllConfigurations.OfType<ISingleFileConfiguration>()) {
				fileConfiguration.Validate(validateChangesOnly, componentNames.Contains);
			}
		}


		private IEnumerable<IConfiguration> AllConfigurations {
			get {
				// Union drops repeated references, so an instance listed twice is visited once;
				// nulls are removed afterwards.
				var allConfigs = new IConfiguration[] { _fpgaConfiguration, _ipConfiguration, _softwareConfiguration, _featureListsConfiguration }
					.Union(_otherConfigurations);
				return allConfigs.Where(c => c != null);
			}
		}

		public IEnumerable<Component> Components => AllConfigurations
			.OfType<IComponentsContainer>()
			.SelectMany(c => c.Components);

		public IEnumerable<Command> Commands => AllConfigurations
			.OfType<ICommandsContainer>()
			.SelectMany(c => c.Commands);

		/// <summary>
		/// Sets Execute on every command whose Component equals the component's name. For example,
		/// component "CAN1" with Installed false turns off all "CAN1" commands. Commands without a
		/// Component are skipped.
		/// </summary>
		public void ToggleAllChildCommands(Component component) {
			foreach (var command in Commands) {
				if (command.Component != null && command.Component.Value == component.Name.Value) {
					command.Execute.Value = component.Installed.Value;
				}
			}
		}

		/// <summary>
		/// Null concatenates as empty, so the first message "X" yields "X" plus a newline, and
		/// later messages append after it.
		/// </summary>
		void IWritableMessagesContainer.AddErrorMessage(string message) {
			ErrorMessage = ErrorMessage + message + Environment.NewLine;
		}

		void IWritableMessagesContainer.AddWarningMessage(string message) {
			WarningMessage = WarningMessage + message + Environment.NewLine;
		}

		/// <summary>
		/// Replaces rather than appends, so only the latest info message survives.
		/// </summary>
		void IWritableMessagesContainer.OverrideInfoMessage(string message) {
			InfoMessage = message + Environment.NewLine;
		}

		public string ErrorMessage { get; private set; }
	    public string WarningMessage { get; private set; }
	    public string InfoMessage { get; private set; }
	}
}
