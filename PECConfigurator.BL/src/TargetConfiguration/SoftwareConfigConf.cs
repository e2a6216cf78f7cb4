/*
 * Checks a software configuration for commands whose Execute flag disagrees with the Installed
 * flag of the component they name, after the base validation has run. Components without a name or
 * Installed value are skipped, as is the "SYS" component.
 */
using System.IO;
using PECConfigurator.BL.TargetConfigurationElements;
using System;

namespace PECConfigurator.BL.TargetConfiguration {
	class SoftwareConfigConf : SingleFileConfigurationWithComponents<IConfigFile> {
		public SoftwareConfigConf(string identification, IWritableMessagesContainer messagesContainer, IConfigFile configFile) : base(identification, messagesContainer, configFile) {
		}

		public override void Validate(bool validateChangesOnly, Predicate<string> componentExists) {
			base.Validate(validateChangesOnly, componentExists);
			ValidateCommandExecute();
		}

		private void ValidateCommandExecute()
		{
			foreach(Component component in Components)
			{
				if (component == null || component.Name == null || component.Installed == null || component.Name.Value == "SYS")
				{
					continue;
				}

				int commandNumber = 0;

				foreach (Command command in Commands)
				{
					if (command != null && command.Component != null && command.Execute != null &&
						command.Component.Value == component.Name.Value && command.Execute.Value != component.Installed.Value) 
					{
						string message = string.Format("{0}, Command[{1}]: Execute attribute mismatch. Please deselect/select component {2} once", Path.GetFileName(ConfigFile.Filename), commandNumber, component.Name.Value);
						MessagesContainer.AddErrorMessage(message);
					}

					// Incremented for every command, including null or non-matching ones, so the
					// reported index is the command's position in the whole command list.
					commandNumber++;
				}
			}		
		}
	}
}
