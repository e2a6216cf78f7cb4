/*
 * Converts a V1 configuration-file object model into the TargetConfigurationElements model. Copy
 * first lets the subclass add components to the source, using the target's access data. It then
 * copies the header, components and commands, wrapping each value in an element with a hidden
 * flag. Subclasses supply AddComponents and ShouldBeHidden, may override CopyCommandInternal, and
 * can build source components with the protected static helpers.
 */
using System;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1 {
	public abstract class ConfigFileElementsMapV1Deserializer {
		protected abstract void AddComponents(Configuration config, IPecTargetAccess targetAccess);

		protected abstract bool ShouldBeHidden(string componentName);

		public void Copy(TargetConfigurationElements.Configuration dest, Configuration source, IPecTargetAccess pecTargetAccess) {
			var controllerType = pecTargetAccess.ControllerType;
			var majorRelease = pecTargetAccess.MajorRelease;
			// Runs before copying, so components added to the source appear in the destination.
			AddComponents(source, pecTargetAccess);
			if (source.Header != null) {
				dest.Header = new Header();
				CopyHeader(dest.Header, source.Header);
			}
            
			// Below major release 4, Components is created even when the source has none. For
			// example, majorRelease 3 with null source Components gives an empty
			// ConfigurationComponents.
			if (source.Components != null || majorRelease < 4) {
				dest.Components = new TargetConfigurationElements.ConfigurationComponents();
				CopyComponents(dest.Components, source.Components);
			}
            
			if (source.Commands != null) {
				dest.Commands = new TargetConfigurationElements.ConfigurationCommands();
				CopyCommands(dest, source.Commands, controllerType, majorRelease);
			}
		}

		private static void CopyHeader(Header dest, ConfigurationHeader source) {
			if (source == null) return;
			if (source.Descr != null) dest.Descr = new HeaderDescr { Value = source.Descr, hidden = false };
			if (source.Name != null) dest.Name = new HeaderName { Value = source.Name, hidden = false };
		}

		private void CopyComponents(TargetConfigurationElements.ConfigurationComponents dest, ConfigurationComponents source) {
			if (source == null || source.Component == null) return;
			// The destination array matches the source length, so indexes stay aligned.
			var numComponents = source.Component.Length;
			dest.Component = new Component[numComponents];
			for (var index = 0; index < numComponents; index++) {
				dest.Component[index] = new Component();
				CopyComponent(dest.Component[index], source.Component[index]);
			}
		}

		private void CopyComponent(Component dest, ConfigurationComponentsComponent source) {
			// Components default to visible; those with a name take ShouldBeHidden's verdict.
			// Installed is always copied.
			dest.hidden = false;
			if (source.Descr != null) dest.Descr = new ComponentDescr { Value = source.Descr, hidden = false };
			if (source.Name != null) dest.Name = new ComponentName { Value = source.Name, hidden = false };
			dest.Installed = new ComponentInstalled {Value = source.Installed, hidden = false};
			if (source.Name != null) dest.hidden = ShouldBeHidden(source.Name);
		}

		private void CopyCommands(TargetConfigurationElements.Configuration dest, ConfigurationCommands source, string controllerType, int majorRelease) {
			if (source == null || source.Command == null) return;
			var numCommands = source.Command.Length;
			dest.Commands.Command = new Command[numCommands];
			for (var index = 0; index < numCommands; index++) {
				dest.Commands.Command[index] = new Command();
				CopyCommand(dest.Commands.Command[index], source.Command[index], controllerType, majorRelease, dest);
			}
		}

		/// <summary>
		/// Runs only for commands with a Routine, and marks them hidden, overriding CopyCommand's
		/// false. Writes into slots of dest.Arg, which CopyCommand sized to the highest non-null
		/// argument, so each index here is in range.
		/// </summary>
		protected virtual void CopyCommandInternal(Command dest, ConfigurationCommandsCommand source, string controllerType, int majorRelease, TargetConfigurationElements.Configuration destConfig)
		{
			dest.hidden = true;
			//Sets component corresponding to appropriate system files			
			if (source.Arg0 != null)
			{
				var arg = ConfigFileElementsHelper.CreateArgString(source.Arg0);
				dest.Arg[0] = ConfigFileElementsHelper.CreateArg(null, null, arg);

				// These are substring tests applied in sequence, so a later match overrides an
				// earlier one. For example, Arg0 containing "CANOpen1.out" with Component "SYS"
				// becomes "CAN1".
				if (source.Arg0.Contains("AC_slcImage.out") && dest.Component != null)
				{
					dest.Component.Value = "CIT";
				}
				if (source.Arg0.Contains("ca.out") && dest.Component != null)
				{
					dest.Component.Value = "CA";
				}
				if (source.Arg0.Contains("CANOpen1.out") && dest.Component != null)
				{
					if (dest.Component.Value == "SYS")
					{
						dest.Component.Value = "CAN1";
					}
					if (dest.Component.Value == "CAN")
					{
						dest.Component.Value = "CAN1";
					}

				}
				if (source.Arg0.Contains("CANOpen2.out") && dest.Component != null)
				{
					if (dest.Component.Value == "SYS")
					{
						dest.Component.Value = "CAN2";
					}
					if (dest.Component.Value == "CAN")
					{
						dest.Component.Value = "CAN2";
					}

				}
				// A "SAB.out" command under "SYS" is forced to execute.
				if (source.Arg0.Contains("SAB.out") && dest.Component.Value == "SYS")
				{
					dest.Execute.Value = true;
				}
				if (source.Arg0.Contains("Bender.out") && dest.Component.Value == "SYS")
				{
					dest.Component.Value = "BI";
				}
			}

			if (source.Arg1 != null)
			{
				var arg = ConfigFileElementsHelper.CreateArgString(source.Arg1);
				dest.Arg[1] = ConfigFileElementsHelper.CreateArg(null, null, arg);
			}

			if (source.Arg2 != null)
			{
				var arg = ConfigFileElementsHelper.CreateArgString(source.Arg2);
				dest.Arg[2] = ConfigFileElementsHelper.CreateArg(null, null, arg);
			}

			if (source.Arg3 != null)
			{
				var arg = ConfigFileElementsHelper.CreateArgString(source.Arg3);
				dest.Arg[3] = ConfigFileElementsHelper.CreateArg(null, null, arg);
			}
			if (source.Arg4 != null)
			{
				var arg = ConfigFileElementsHelper.CreateArgString(source.Arg4);
				dest.Arg[4] = ConfigFileElementsHelper.CreateArg(null, null, arg);
			}

			// The default is applied after the remapping above, so the "SYS"-based rewrites only
			// affect commands whose source named "SYS" explicitly.
			if (dest.Component.Value == null)
			{				
				dest.Component.Value = "SYS";
			}
		}

		/// <summary>
		/// Commands without a Routine return early, staying visible and without the "SYS" default.
		/// Any exception is rewrapped with context, turning message "X" into "X Routine: R. First
		/// Argument: A".
		/// </summary>
		private void CopyCommand(Command dest, ConfigurationCommandsCommand source, string controllerType, int majorRelease, TargetConfigurationElements.Configuration destConfig) {
			try {
				dest.hidden = false;
				dest.Routine = new CommandRoutine { Value = source.Routine, hidden = false };
				dest.Descr = new CommandDescr { Value = source.Descr, hidden = false };
				dest.Execute = new CommandExecute { Value = source.Execute, hidden = false };
				dest.EvalRet = new CommandEvalRet { Value = source.EvalRet, hidden = false };
				dest.Component = new CommandComponent { Value = source.Component, hidden = false };

				var numArgs = GetNumArgs(source);
				if (numArgs > 0) {
					// With no arguments, Arg stays unset.
					dest.Arg = new Arg[numArgs];
				}
				if (source.Routine == null) return;
				CopyCommandInternal(dest, source, controllerType, majorRelease, destConfig);
			} catch (Exception ex) {
				string messageText = ex.Message;
				if (source != null) {
					if (source.Routine != null) messageText += " Routine: " + source.Routine;
					if (source.Arg0 != null) messageText += ". First Argument: " + source.Arg0;
				}
				Exception exception = new Exception(messageText, ex);
				throw exception;
			}
		}

		/// <summary>
		/// Gives the position of the highest non-null argument, not a count. Arg0 null with Arg2
		/// set gives 3, leaving slots 0 and 1 empty.
		/// </summary>
		private static int GetNumArgs(ConfigurationCommandsCommand command) {
			var numArgs = 0;
			if (command.Arg0 != null) numArgs = 1;
			if (command.Arg1 != null) numArgs = 2;
			if (command.Arg2 != null) numArgs = 3;
			if (command.Arg3 != null) numArgs = 4;
			if (command.Arg4 != null) numArgs = 5;
			return numArgs;
		}

		/// <summary>
		/// The array starts with null entries for the subclass to fill.
		/// </summary>
		protected static ConfigurationComponents CreateConfigurationComponents(int numComponents) {
			return new ConfigurationComponents { Component = new ConfigurationComponentsComponent[numComponents] };
		}

		protected static ConfigurationComponentsComponent CreateComponent(string name, string description, bool installed = true) {
			return new ConfigurationComponentsComponent { Name = name, Descr = description, Installed = installed };
		}
	}
}
