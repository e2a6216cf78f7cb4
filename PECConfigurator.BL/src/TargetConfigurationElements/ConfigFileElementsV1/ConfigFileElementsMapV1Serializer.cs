/*
 * Copies a parsed configuration into the V1 file element classes, unwrapping each source value
 * object into a plain field on a newly created destination object. Copy drives the process:
 * header, components and commands are each copied only when present in the source. A null at any
 * level leaves the matching destination field unset. Components are dropped for major releases
 * below 4.
 */
namespace PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1 {
	public static class ConfigFileElementsMapV1Serializer {
		public static void Copy(Configuration dest, TargetConfigurationElements.Configuration source, int majorRelease) {
			//ConfigurationComponent are not supported by old firmware versions. 
			if (majorRelease < 4) {
				// This clears the field on the source object itself, so the caller's configuration
				// also loses its components, not just the copy.
				source.Components = null;
			}

			if (source.Header != null) {
				dest.Header = new ConfigurationHeader();
				CopyHeader(dest.Header, source.Header);
			}
			if (source.Components != null) {
				dest.Components = new ConfigurationComponents();
				CopyComponents(dest.Components, source.Components);
			}
			if (source.Commands != null) {
				dest.Commands = new ConfigurationCommands();
				CopyCommands(dest.Commands, source.Commands);
			}
		}

		private static void CopyHeader(ConfigurationHeader dest, Header source) {
			if (source == null) return;
			if (source.Descr != null && source.Descr.Value != null) dest.Descr = source.Descr.Value;
			if (source.Name != null && source.Name.Value != null) dest.Name = source.Name.Value;
		}

		private static void CopyComponents(ConfigurationComponents dest, TargetConfigurationElements.ConfigurationComponents source) {
			if (source == null || source.Component == null) return;
			var numComponents = source.Component.Length;
			// The destination array has the same length as the source. A null source element still
			// gets an empty destination element, because CopyComponent returns before setting
			// anything.
			dest.Component = new ConfigurationComponentsComponent[numComponents];
			for (var index = 0; index < numComponents; index++) {
				dest.Component[index] = new ConfigurationComponentsComponent();
				CopyComponent(dest.Component[index], source.Component[index]);
			}
		}

		private static void CopyComponent(ConfigurationComponentsComponent dest, Component source) {
			if (source == null) return;
			if (source.Descr != null && source.Descr.Value != null) dest.Descr = source.Descr.Value;
			if (source.Name != null && source.Name.Value != null) dest.Name = source.Name.Value;
			if (source.Installed != null) dest.Installed = source.Installed.Value;
		}

		private static void CopyCommands(ConfigurationCommands dest, TargetConfigurationElements.ConfigurationCommands source) {
			// The null guard wraps the loop here, whereas CopyComponents returns early; either way
			// dest.Command stays unset when there are no commands.
			if (source != null && source.Command != null) {
				var numCommands = source.Command.Length;
				dest.Command = new ConfigurationCommandsCommand[numCommands];
				for (var index = 0; index < numCommands; index++) {
					dest.Command[index] = new ConfigurationCommandsCommand();
					CopyCommand(dest.Command[index], source.Command[index]);
				}
			}
		}

		private static void CopyCommand(ConfigurationCommandsCommand dest, Command source) {
			if (source == null) return;
			if (source.Descr != null && source.Descr.Value != null) dest.Descr = source.Descr.Value;
			if (source.Routine != null && source.Routine.Value != null) dest.Routine = source.Routine.Value;
			if (source.Execute != null) dest.Execute = source.Execute.Value;
			if (source.EvalRet != null) dest.EvalRet = source.EvalRet.Value;
			if (source.Component != null && source.Component.Value != null) dest.Component = source.Component.Value;
			// Arguments map by position onto the fixed fields Arg0 to Arg4. Each length check
			// stops once the source array runs out, so with three arguments only Arg0 through Arg2
			// are set. Any argument beyond the fifth is ignored.
			if (source.Arg == null) return;
			var numArgs = source.Arg.Length;
			if (numArgs <= 0) return;
			// A null entry inside the range leaves its field unset, but the arguments after it are
			// still copied.
			if (source.Arg[0] != null && source.Arg[0].Item != null) dest.Arg0 = ConfigFileElementsHelper.GetStringArg(source.Arg[0].Item);
			if (numArgs <= 1) return;
			if (source.Arg[1] != null && source.Arg[1].Item != null) dest.Arg1 = ConfigFileElementsHelper.GetStringArg(source.Arg[1].Item);
			if (numArgs <= 2) return;
			if (source.Arg[2] != null && source.Arg[2].Item != null) dest.Arg2 = ConfigFileElementsHelper.GetStringArg(source.Arg[2].Item);
			if (numArgs <= 3) return;
			if (source.Arg[3] != null && source.Arg[3].Item != null) dest.Arg3 = ConfigFileElementsHelper.GetStringArg(source.Arg[3].Item);
			if (numArgs <= 4) return;
			if (source.Arg[4] != null && source.Arg[4].Item != null) dest.Arg4 = ConfigFileElementsHelper.GetStringArg(source.Arg[4].Item);
		}
	}
}
