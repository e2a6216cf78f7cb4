/*
 * Converts the three CAN settings between a ProjectConfig and the command/argument tree of a
 * Configuration. The first Copy builds three commands, each with a single argument: baud rate,
 * node address and data format. The second Copy reads them back by position alone. Both therefore
 * rely on the same layout: command 0 is the baud rate, 1 the node address and 2 the data format,
 * each held in argument 0.
 */
using System.Globalization;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV1
{
	public class ConfigCanFileElementsMapV1
	{
		/// <summary>
		/// Does nothing when source is null. Otherwise dest.Commands is replaced by a new
		/// three-command array, and targetAccess is read without a null check.
		/// </summary>
		public static void Copy(Configuration dest,
			ProjectConfig source, LansaLin.DA.PeldaTra.IPecTargetAccess targetAccess)
		{
			if (source != null)
			{
				dest.Commands = ConfigFileElementsHelper.CreateConfigurationCommands(3);
				dest.Commands.Command[0] = ConfigFileElementsHelper.CreateCommand(null, "Baudrate", "CAN", 1);
				ArgEnumeration baudrate = null;
				// The PEC80 offers six rates, from 100 to 1000 kBaud. Other controller types get
				// eight, starting at 10 kBaud. source.Baudrate is passed as text, so it is
				// compared against these strings.
				if (targetAccess.ControllerType == "PEC80")
				{
					baudrate = ConfigFileElementsHelper.CreateArgEnum(source.Baudrate.ToString(), "100",
						"125", "250", "500", "800",
						"1000");
				}
				else
				{
					baudrate = ConfigFileElementsHelper.CreateArgEnum(source.Baudrate.ToString(), "10", "20", "50", "100",
						"125", "250", "500", "1000");
				}
				dest.Commands.Command[0].Arg[0] = ConfigFileElementsHelper.CreateArg("Baudrate", "KBaud", baudrate);

				dest.Commands.Command[1] = ConfigFileElementsHelper.CreateCommand(null, "Node address", "CAN", 1);
				// Node addresses are limited to 0 through 127 inclusive.
				var address = ConfigFileElementsHelper.CreateArgInt(source.Nodeaddress.ToString(),
					0, 127);
				dest.Commands.Command[1].Arg[0] = ConfigFileElementsHelper.CreateArg("Address", null, address);

				dest.Commands.Command[2] = ConfigFileElementsHelper.CreateCommand(null, "Format", "CAN", 1);
				var format = ConfigFileElementsHelper.CreateArgEnum(source.DataFormat.ToString(),
					"BigEndian", "LittleEndian");
				dest.Commands.Command[2].Arg[0] = ConfigFileElementsHelper.CreateArg("Data format", null, format);
			}
		}

		/// <summary>
		/// Routine names are never checked, so only the command index i and the argument index j
		/// decide which field is written. A null container, command, arg or item is skipped and
		/// leaves that field of dest unchanged. Commands after index 2 and arguments after index 0
		/// are ignored.
		/// </summary>
		public static void Copy(ProjectConfig dest, Configuration config)
		{
			if (config != null &&
				config.Commands != null &&
				config.Commands.Command != null)
			{
				for (var i = 0; i < config.Commands.Command.Length; ++i)
				{
					var command = config.Commands.Command[i];
					if (command != null)
					{
						if (command.Arg != null)
						{
							for (var j = 0; j < command.Arg.Length; ++j)
							{
								var arg = command.Arg[j];
								if (arg != null)
								{
									if (arg.Item != null)
									{
										switch (i)
										{
											case 0:
												switch (j)
												{
													case 0:
                                                        // Parsing uses the invariant culture and throws on
                                                        // text that is not numeric or that exceeds ushort.
                                                        // For example, "70000" overflows.
                                                        dest.Baudrate =
											                ushort.Parse(ConfigFileElementsHelper.
												                GetStringArg(arg.Item), CultureInfo.InvariantCulture);
                                                        break;
												}
												break;

											case 1:
												switch (j)
												{
													case 0:
														dest.Nodeaddress =
															ushort.Parse(ConfigFileElementsHelper.
																GetStringArg(arg.Item), CultureInfo.InvariantCulture);
														break;
												}
												break;

										    case 2:
										        switch (j)
										        {
										            case 0:
										                // The format text is stored as is, without checking
										                // it against BigEndian or LittleEndian.
										                dest.DataFormat =
										                    ConfigFileElementsHelper.GetStringArg(arg.Item);
										                break;
										        }
										        break;

                                        default:
                                            break;

                                        }
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
