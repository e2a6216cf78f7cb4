/*
 * Turns a raw software configuration read from a target into editable commands and components,
 * adjusting both to the controller type and firmware release reported by IPecTargetAccess.
 * AddComponents builds or patches the component list, and it marks each component installed when
 * the routine that initialises it is executed among config's commands. CopyCommandInternal gives
 * each known routine a description, a default owning component and typed, range-limited arguments,
 * and passes unknown routines to the base class. For the createMemPool heap it also ties the
 * argument's value to the ControlIT component's installed flag, so that flag must already exist in
 * the destination configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1
{
	public class SoftwareConfigDeserializer :
		ConfigFileElementsMapV1Deserializer
	{
		protected override void AddComponents(Configuration config, IPecTargetAccess targetAccess)
		{
			// Major release 4 and later keeps config.Components exactly as it was read.
			if (targetAccess.MajorRelease >= 4)
			{
				// From release 4.0 on, the list of components is configurable.
			}
			else
			{
				var hasFIP = true;

				// Worked counts: a PEC800 on 3.5.0 or 3.5.1 gets 10 slots and no FIP, a PEC80 gets
				// 6, and any other controller gets 11. The array size must match the highest index
				// filled below.
				var componentCount = 11;
				if (targetAccess.ControllerType == "PEC800")
				{
					if (targetAccess.Release == "3.5.0" ||
						targetAccess.Release == "3.5.1")
					{
						componentCount--;
						hasFIP = false;
					}
				}
				if (targetAccess.ControllerType == "PEC80")
				{
					// This overrides the PEC800 reduction, but the PEC800 and PEC80 types are
					// mutually exclusive anyway.
					componentCount = 6;
				}

				// SYS is always marked installed. Every other component is installed only if its
				// init routine appears as an executed command.
				config.Components = CreateConfigurationComponents(componentCount);
				config.Components.Component[0] =
					CreateComponent("SYS", "System", true);
				config.Components.Component[1] =
					CreateComponent("SNTP", "SNTP sync", config, "NT_Init");
				config.Components.Component[2] =
					CreateComponent("SC", "Serial clock sync", config, "SC_Init");
				config.Components.Component[3] =
					CreateComponent("RTC", "RTC sync", config, "RTC_Init");
				config.Components.Component[4] =
					CreateComponent("CAN", "CANOpen driver", config, "CANPSE_Init");
				config.Components.Component[5] =
					CreateComponent("CA", "Simulink application", config, "CA_Init");

				// For the PEC80 only slots 0 to 5 exist, so indices 6 and above must not be
				// written for it.
				if (targetAccess.ControllerType != "PEC80")
				{
					config.Components.Component[6] =
						CreateComponent("SAB1", "Simulink Anybus driver 1", config,
							"SAB_Init1");
					config.Components.Component[7] =
						CreateComponent("SAB2", "Simulink Anybus driver 2", config,
							"SAB_Init2");
					config.Components.Component[8] =
						CreateComponent("MVB", "MVB driver", config, "MVBPSE_Init");
					config.Components.Component[9] =
						CreateComponent("CIT", "ControlIT", config, "AC_Init");
					// When hasFIP is false the array has 10 slots, so index 10 would be out of
					// range.
					if (hasFIP)
					{
						config.Components.Component[10] =
							CreateComponent("FIP", "WorldFIP driver", config,
								"FIPPSE_Init");
					}
				}
			}

			var versionComparer = new PecReleaseVersionComparer();
			if (versionComparer.Compare(targetAccess.Release, "5.1.1.4") >= 0 &&
				config != null &&
				config.Components != null &&
				config.Components.Component != null)
			{
				// MBV now less flexible; always installed => add the component,
				// even if not executed in the list of commands.
				var list = new List<ConfigurationComponentsComponent>(
					config.Components.Component);
				AddComponentIfNotExists(list, "MVB", "MVB driver", config, "MVBPSE_Init");
				config.Components.Component = list.ToArray();
			}

			// The remaining rework applies only when the release string is exactly "5.0.0". Any
			// other release leaves the list as it is.
			if (targetAccess.Release != "5.0.0" ||
				config == null ||
				config.Components == null ||
				config.Components.Component == null)
			{
				return;
			}

			// Remove sys_psd_can driver and add a CAN driver instance for each
			// CAN module present.
			// The SYS_PECLinux_ 05.00.1134-1 software version create a new
			// driver for each CAN controller. The control file still has
			// the entry for the SP800-Linux_2/SP800-Linux_3 (sys_psd_can).
			// Modify the application to match the driver possibilities.
			var components = new List<ConfigurationComponentsComponent>(
				config.Components.Component);
			// Find returns null if there is no "CAN" entry. List.Remove(null) then removes
			// nothing, and the method continues.
			var can = components.Find(c => c.Name == "CAN");
			components.Remove(can);
			// CAN1 and CAN2 replace the single CAN component. CopyCommandInternal correspondingly
			// moves commands from "CAN" to "CAN1"/"CAN2".
			AddComponentIfNotExists(components, "CAN1", "CANOpen driver 1", config, "CAN1PSE_Init");
			AddComponentIfNotExists(components, "CAN2", "CANOpen driver 2", config, "CAN2PSE_Init");

			AddComponentIfNotExists(components, "SOAPPSE", "SOAP PSE driver", config, "SOAPPSE_Init");

			if (targetAccess.ControllerType == "PEC80")
			{
				AddComponentIfNotExists(components, "BI", "Bender Interface", config, "BI_Init");
			}

			config.Components.Component = components.ToArray();
		}

		/// <summary>
		/// Only the SYS component is hidden.
		/// </summary>
		protected override bool ShouldBeHidden(string componentName)
		{
			return (componentName == "SYS");
		}

		/// <summary>
		/// Matches by Name only, so a component that already exists keeps its description and
		/// installed state.
		/// </summary>
		private void AddComponentIfNotExists(List<ConfigurationComponentsComponent> list, string name, string description, Configuration config, string routine)
		{
			if (list.Find(c => c.Name == name) != null)
			{
				return;
			}

			list.Add(CreateComponent(name, description, config, routine));
		}

		private static ConfigurationComponentsComponent CreateComponent(string name, string description, Configuration config, string routine)
		{
			var installed = IsRoutineExecuted(config, routine);
			return CreateComponent(name, description, installed);
		}

		/// <summary>
		/// Returns the Execute flag of the first command whose Routine matches. It returns false
		/// when there is no such command or Commands is missing.
		/// </summary>
		private static bool IsRoutineExecuted(Configuration config, string routine)
		{
			if (config != null &&
			    config.Commands != null &&
			    config.Commands.Command != null)
			{
				foreach (var command in config.Commands.Command)
				{
					if (command.Routine == routine)
					{
						return command.Execute;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Every case sets dest.Descr and, usually, a default dest.Component, then wraps each
		/// non-null raw argument in a typed, range-checked argument. Cases that only set the
		/// component leave it unchanged when one is already assigned. Unknown routines fall through
		/// to the base implementation.
		/// </summary>
		protected override void CopyCommandInternal(
			Command dest, ConfigurationCommandsCommand source, string controllerType, int majorRelease, PECConfigurator.BL.TargetConfigurationElements.Configuration destConfig)
		{
			switch (source.Routine)
			{
				case "createMemPool":
					dest.Descr.Value = "ControlIT Heap";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SYS";
					}
					if (source.Arg0 != null)
					{
						ArgDouble heapInMb;
						// Heap limits in MB: a PEC80 allows 0 to 12. A PEC800 allows 0 to 18 on
						// major release 4, 0 to 39 on 5, and 0 to 64 on any other release. Any
						// other controller type throws ArgumentException.
						switch (controllerType)
						{
							case "PEC80":
								heapInMb = ConfigFileElementsHelper.CreateArgDouble(source.Arg0, 0.0, 12.0);
								break;
							case "PEC800":
								switch (majorRelease)
								{
									case 4:
										heapInMb = ConfigFileElementsHelper.CreateArgDouble(source.Arg0, 0.0, 18.0);
										break;
									case 5:
										// Release 5.0.0 binaries failed with other values than 39 MB (maximum). 
										// Release 5.0.1 binaries may be limited to 37.6 MB.
										heapInMb = ConfigFileElementsHelper.CreateArgDouble(source.Arg0, 0.0, 39);
										break;
									default:
										heapInMb = ConfigFileElementsHelper.CreateArgDouble(source.Arg0, 0.0, 64.0);
										break;
								}
								break;
							default:
								throw new ArgumentException(
									"Unknown controller type " + controllerType);
						}
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Heap", "MB", heapInMb);
						// SingleOrDefault throws if more than one CIT component exists.
						// destConfig.Components must already be populated before commands are
						// copied.
						var citComponent = destConfig.Components.Component.SingleOrDefault(c => c.Name.Value == "CIT");
						if (citComponent == null)
						{
							return;
						}

						// The handler captures heapInMb. Toggling ControlIT off sets the heap to
						// 0, and turning it back on with a heap of 0 restores 8 MB. Each call to
						// this case attaches another handler.
						citComponent.Installed.PropertyChanged
							+= (sender, e) =>
							{
								if (!citComponent.Installed.Value)
								{
									heapInMb.Value.Value = 0.0;
								}
								else if (heapInMb.Value.Value == 0.0)
								{
									heapInMb.Value.Value = 8.0;
								}
							};
					}
					return;

				// This is also labelled ControlIT Heap, but it belongs to CIT by default and takes
				// a whole number of MB from 1 to 16.
				case "ACH_Init":
					dest.Descr.Value = "ControlIT Heap";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "CIT";
					}
					if (source.Arg0 != null)
					{
						var mb = ConfigFileElementsHelper.CreateArgInt(
							source.Arg0, 1, 16);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Heap", "MB", mb);
					}
					return;

				case "NT_SetTimeServer":
					dest.Descr.Value = "Primary SNTP Server";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SNTP";
					}
					if (source.Arg0 != null)
					{
						var ip = ConfigFileElementsHelper.CreateArgIP(source.Arg0);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("IP Address", null, ip);
					}
					return;

				case "NT_SetAltTimeServer":
					dest.Descr.Value = "Secondary SNTP Server";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SNTP";
					}
					if (source.Arg0 != null)
					{
						var ip = ConfigFileElementsHelper.CreateArgIP(source.Arg0);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("IP Address", null, ip);
					}
					return;

				case "NT_Init":
					dest.Descr.Value = "SNTP Client";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SNTP";
					}
					if (source.Arg0 != null)
					{
						// Both SNTP values must be at least 1: the sync period in seconds and the
						// maximum round trip in microseconds.
						var pollingPeriod = ConfigFileElementsHelper.CreateArgInt(source.Arg0, 1, Int32.MaxValue);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Sync Period", "s", pollingPeriod);
					}
					if (source.Arg1 != null)
					{
						var maxRoundtrip = ConfigFileElementsHelper.CreateArgInt(source.Arg1, 1, Int32.MaxValue);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("Max Roundtrip", "us", maxRoundtrip);
					}
					return;

				case "TRD_Init":
					dest.Descr.Value = "Transient Recorder Driver";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SYS";
					}
					if (source.Arg0 != null)
					{
						var maxFlashSpaceInMb = ConfigFileElementsHelper.CreateArgDouble(
							source.Arg0, 0.0, 8.0);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Max Flash Space", "MB", maxFlashSpaceInMb);
					}
					return;

				case "CL_Init":
					dest.Descr.Value = "Controller Load";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SYS";
					}
					if (source.Arg0 != null)
					{
						var buffer = ConfigFileElementsHelper.CreateArgInt(source.Arg0, 0, Int32.MaxValue);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Buffer Size", "Byte", buffer);
					}
					return;

				case "SOAP_Init":
					dest.Descr.Value = "SOAP Server";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SYS";
					}
					if (source.Arg0 != null)
					{
						var port = ConfigFileElementsHelper.CreateArgInt(source.Arg0, 0, Int32.MaxValue);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Port", null, port);
					}
					if (source.Arg1 != null)
					{
						// Up to 10 keep-alive ports are allowed, and 0 is also accepted.
						var numKaPorts = ConfigFileElementsHelper.CreateArgInt(source.Arg1, 0, 10);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("Num keep-alive Ports", null, numKaPorts);
					}
					if (source.Arg2 != null)
					{
						var kaTimeout = ConfigFileElementsHelper.CreateArgInt(source.Arg2, 0, Int32.MaxValue);
						dest.Arg[2] = ConfigFileElementsHelper.CreateArg("Keep-alive Timeout", "s", kaTimeout);
					}
					return;

				case "BI_Init":
					dest.Descr.Value = "Bender Interface";
					// Only a component defaulted to SYS is moved to BI. A null component stays
					// null here, unlike in most cases.
					if (dest.Component.Value == "SYS")
					{
						dest.Component.Value = "BI";
					}
					if (source.Arg0 != null)
					{
						var channel = ConfigFileElementsHelper.CreateArgInt(
							source.Arg0, 0, 9);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Serial Channel", null, channel);
					}
					return;

				case "RTC_Init":
					dest.Descr.Value = "Real-time Clock";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "RTC";
					}
					if (source.Arg0 != null)
					{
						var syncPeriod = ConfigFileElementsHelper.CreateArgInt(source.Arg0, 0, Int32.MaxValue);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Sync Period", "s", syncPeriod);
					}
					return;

				case "DHCPC_Init":
					dest.Descr.Value = "DHCP Client";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "DHCP";
					}
					if (source.Arg0 != null)
					{
						var numRetries = ConfigFileElementsHelper.CreateArgInt(source.Arg0, 0, Int32.MaxValue);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Number of retries", null, numRetries);
					}
					return;

				// The three DHCP port switches share one mapping, and the routine name itself
				// becomes the description.
				case "DHCPC_EnablePort0":
				case "DHCPC_EnablePort1":
				case "DHCPC_EnablePort2":
					GetValue(dest, source);
					return;

				case "AC_Init":
					dest.Descr.Value = "ControlIT";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "CIT";
					}
					if (source.Arg0 != null)
					{
						// Both ControlIT load limits accept -1 as well as 0 to 100 percent.
						var cycLoad = ConfigFileElementsHelper.CreateArgInt(source.Arg0, -1, 100);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Load Balancing Max Cyclic Load", "%", cycLoad);
					}
					if (source.Arg1 != null)
					{
						var critLoad = ConfigFileElementsHelper.CreateArgInt(source.Arg1, -1, 100);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("Critical Task Max Load", "%", critLoad);
					}
					return;

				case "setCoreFreq":
					dest.Descr.Value = "CPU Frequency";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SYS";
					}
					if (source.Arg0 != null)
					{
						// The frequency must be one of the five listed MHz values, passed as text.
						var freq = ConfigFileElementsHelper.CreateArgEnum(source.Arg0, "400", "450", "500", "550", "600");
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Frequency", "MHz", freq);
					}
					return;

				case "SC_Init":
					dest.Descr.Value = "Serial Clock";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SC";
					}
					if (source.Arg0 != null)
					{
						var port = ConfigFileElementsHelper.CreateArgInt(source.Arg0, 0, 9);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Serial Channel", null, port);
					}
					if (source.Arg1 != null)
					{
						var baudrate = ConfigFileElementsHelper.CreateArgEnum(source.Arg1, "9600", "19200", "38400", "57600", "115200");
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("Baudrate", null, baudrate);
					}
					return;

				case "CA_Init":
					dest.Descr.Value = "Simulink application";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "CA";
					}
					break;

				case "SAB_Init1":
					dest.Descr.Value = "Simulink Anybus driver 1";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SAB1";
					}
					break;

				case "SAB_Init2":
					dest.Descr.Value = "Simulink Anybus driver 2";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "SAB2";
					}
					break;

				case "FIPPSE_Init":
					dest.Descr.Value = "Simulink WorldFIP driver";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "FIP";
					}
					break;

				case "CANPSE_Init":
					dest.Descr.Value = "Simulink CANopen driver";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "CAN";
					}
					break;

				case "CAN1PSE_Init":
					// Commands still assigned to the single CAN component are moved to CAN1 or
					// CAN2, to match the component split for release 5.0.0.
					if (dest.Component.Value == "CAN")
					{
						dest.Component.Value = "CAN1";
					}
					break;

				case "CAN2PSE_Init":
					if (dest.Component.Value == "CAN")
					{
						dest.Component.Value = "CAN2";
					}
					break;

				case "MVBPSE_Init":
					dest.Descr.Value = "Simulink MVB driver";
					if (dest.Component.Value == null)
					{
						dest.Component.Value = "MVB";
					}
					break;

				case "SOAPPSE_Init":
					// As with BI_Init, only a SYS assignment is moved, here to SOAPPSE.
					if (dest.Component.Value == "SYS")
					{
						dest.Component.Value = "SOAPPSE";
					}
					break;

				case "AC_SetModuleBusSyncModeToLocalTime":
					dest.Descr.Value = "Module Bus";
					if (source.Arg0 != null)
					{
						var enable = ConfigFileElementsHelper.CreateArgInt(
							source.Arg0, 0, 1);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Sync with Local Time", null, enable);
					}
					break;

				case "AC_SetMBTCPAddr":
					dest.Descr.Value = "Modbus TCP";
					if (source.Arg0 != null)
					{
						// Boolean.Parse accepts only "true" or "false", ignoring case and
						// surrounding whitespace, and throws on anything else such as "1".
						var overwrite = ConfigFileElementsHelper.CreateArgBool(
							Boolean.Parse(source.Arg0));
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Overwrite IP settings", null, overwrite);
					}
					if (source.Arg1 != null)
					{
						var ip = ConfigFileElementsHelper.CreateArgIP(source.Arg1);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("IP Address", null, ip);
					}
					if (source.Arg2 != null)
					{
						var netmask = ConfigFileElementsHelper.CreateArgIP(source.Arg2);
						dest.Arg[2] = ConfigFileElementsHelper.CreateArg("Netmask", null, netmask);
					}
					return;

				case "AC_SetIEC61850TCPAddr":
					dest.Descr.Value = "IEC61850";
					if (source.Arg0 != null)
					{
						var overwrite = ConfigFileElementsHelper.CreateArgBool(
							Boolean.Parse(source.Arg0));
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Overwrite IP settings", null, overwrite);
					}
					if (source.Arg1 != null)
					{
						var ip = ConfigFileElementsHelper.CreateArgIP(source.Arg1);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("IP Address", null, ip);
					}
					if (source.Arg2 != null)
					{
						var netmask = ConfigFileElementsHelper.CreateArgIP(source.Arg2);
						dest.Arg[2] = ConfigFileElementsHelper.CreateArg("Netmask", null, netmask);
					}
					return;

				case "SL_Init":
					dest.Descr.Value = "Service Link";
					if (source.Arg0 != null)
					{
						var master = ConfigFileElementsHelper.CreateArgInt(
							source.Arg0, 0, 1);
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Master", null, master);
					}
					if (source.Arg1 != null)
					{
						var maxLoad = ConfigFileElementsHelper.CreateArgInt(
							source.Arg1, 0, 100);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("Max Load", "%", maxLoad);
					}
					if (source.Arg2 != null)
					{
						var ipOffset = ConfigFileElementsHelper.CreateArgInt(
							source.Arg2, Int32.MinValue, Int32.MaxValue);
						dest.Arg[2] = ConfigFileElementsHelper.CreateArg("IP address offset", null, ipOffset);
					}
					return;

				case "addGateway":
					dest.Descr.Value = "Additional Gateway";
					if (source.Arg0 != null)
					{
						var enable = ConfigFileElementsHelper.CreateArgBool(
							Boolean.Parse(source.Arg0));
						dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Enable", null, enable);
					}
					if (source.Arg1 != null)
					{
						var destination = ConfigFileElementsHelper.CreateArgIP(source.Arg1);
						dest.Arg[1] = ConfigFileElementsHelper.CreateArg("Destination", null, destination);
					}
					if (source.Arg2 != null)
					{
						var gateway = ConfigFileElementsHelper.CreateArgIP(source.Arg2);
						dest.Arg[2] = ConfigFileElementsHelper.CreateArg("Gateway", null, gateway);
					}
					if (source.Arg3 != null)
					{
						var netmask = ConfigFileElementsHelper.CreateArgIP(source.Arg3);
						dest.Arg[3] = ConfigFileElementsHelper.CreateArg("Netmask", null, netmask);
					}
					return;

				// Routines not listed here get the base class mapping.
				default:
					base.CopyCommandInternal(dest, source, controllerType, majorRelease, destConfig);
					return;
			}
		}

		/// <summary>
		/// Used by the three DHCPC_EnablePort routines. It defaults the component to DHCP and
		/// passes the raw Arg0 text to CreateArgBool without parsing it first.
		/// </summary>
		private static void GetValue(Command dest,
			ConfigurationCommandsCommand source)
		{
			dest.Descr.Value = source.Routine;
			if (dest.Component.Value == null)
			{
				dest.Component.Value = "DHCP";
			}
			if (source.Arg0 != null)
			{
				var enable = ConfigFileElementsHelper.CreateArgBool(source.Arg0);
				dest.Arg[0] = ConfigFileElementsHelper.CreateArg("Obtain an IP address automatically", null, enable);
			}
		}
	}
}
