/*
 * Converts between the in-memory project settings and the MVB device-command tree of a
 * configuration file, in both directions. The writing Copy builds a fixed table of twelve commands
 * from the project fields, each command holding numbered arguments with bounds. The reading Copy
 * walks that same table and turns each command index and argument index back into one project
 * field. The two methods share no state, only this positional layout: command i, argument j means
 * the same field on both sides. Any reordering, insertion or removal must therefore be made in
 * both methods together, or values will be parsed into the wrong fields. Both methods leave dest
 * untouched when source is null.
 */
namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV3
{
    using System;
    using PECConfigurator.BL.TargetConfigurationElements;
    using ProjectConfigDataFormat = PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV4.ProjectConfigDataFormat;

    /// <summary>
    /// Do a one-to-one copy of the project config elements into the configuration file elements.
    /// </summary>
    public class ConfigMvbFileElementsMapV3
    {
        /// <summary>
        /// Do a one-to-one copy of the project config elements into the configuration file elements.
        /// </summary>
        /// <param name="dest"> The configuration file (destination).</param>
        /// <param name="source">The project config (source).</param>
        public static void Copy(Configuration dest, ProjectConfig source)
        {
            // REGISTER: MVB	
            if (source != null)
            {
                // 12 device commands
                dest.Commands = ConfigFileElementsHelper.CreateConfigurationCommands(12);

                #region Device commands

                // -------------------------------
                // Device command: MVB format
                // -------------------------------
                dest.Commands.Command[0] = ConfigFileElementsHelper.CreateCommand(null, "Format", "MVB", 1);

                // The enum value is written as its member name, and the reading Copy passes that
                // same text to Enum.Parse, so the listed choices must stay spelled like the
                // members of the enum. The using alias at the top points this enum at the V4
                // namespace, so the V3 and V4 mappers share one enum type.
                ArgEnumeration e0 = ConfigFileElementsHelper.CreateArgEnum(source.DataFormat.ToString(), new string[] { "BigEndian", "LittleEndian" });
                // Command 0 was created with a count of 1 and only argument slot 0 is filled; the
                // reading Copy picks it up at command 0, argument 0.
                dest.Commands.Command[0].Arg[0] = ConfigFileElementsHelper.CreateArg("Data format", null, e0);

                // -------------------------------
                // Device command: MVB address
                // -------------------------------
                dest.Commands.Command[1] = ConfigFileElementsHelper.CreateCommand(null, "Device address", "MVB", 3);

                // Each address is written as decimal text with the bounds 0 and 4095, the range of
                // an unsigned twelve-bit number; for example a DeviceAddress0 of 300 is written as
                // the text "300".
                ArgInt ag0 = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress0.ToString(), 0, 4095);
                dest.Commands.Command[1].Arg[0] = ConfigFileElementsHelper.CreateArg("Address 0", null, ag0);

                // Address 1 takes slot 1 and must stay there, because the reading Copy assigns
                // argument 1 of command 1 to DeviceAddress1.
                ArgInt ag1 = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress1.ToString(), 0, 4095);
                dest.Commands.Command[1].Arg[1] = ConfigFileElementsHelper.CreateArg("Address 1", null, ag1);

                // The flag is turned into text and parsed back, so Boolean.Parse must accept that
                // text: "True" or "False" in any letter case parse, and any other text throws
                // FormatException, leaving dest with the commands already built above.
                ArgBool ag2 = ConfigFileElementsHelper.CreateArgBool(Boolean.Parse(source.ForceAddress0.ToString()));
                dest.Commands.Command[1].Arg[2] = ConfigFileElementsHelper.CreateArg("Force address 0", null, ag2);

                // -------------------------------
                // Device command: MVB register
                // -------------------------------
                dest.Commands.Command[2] = ConfigFileElementsHelper.CreateCommand(null, "FPGA register", "MVB", 4);
                // The register command is hidden, as are commands 5 to 11; only format, address,
                // update rate and line config stay visible.
                dest.Commands.Command[2].hidden = true;
                // The count of 4 passed above matches the four argument slots filled here; the
                // reading Copy stores them, in this order, into RegisterAddress, RegisterBit,
                // RegisterColumn and RegisterRow.
                ArgInt ag3 = ConfigFileElementsHelper.CreateArgInt(source.RegisterAddress.ToString(), 0, 4095);
                dest.Commands.Command[2].Arg[0] = ConfigFileElementsHelper.CreateArg("Address", null, ag3);

                // Bit is bounded 0 to 15, sixteen positions; it is read back with sbyte.Parse,
                // whose range of -128 to 127 covers these bounds.
                ArgInt ag4 = ConfigFileElementsHelper.CreateArgInt(source.RegisterBit.ToString(), 0, 15);
                dest.Commands.Command[2].Arg[1] = ConfigFileElementsHelper.CreateArg("Bit", null, ag4);
                
                // Column and row are one-based (1 to 2 and 1 to 32), unlike address and bit, which
                // start at 0.
                ArgInt ag5 = ConfigFileElementsHelper.CreateArgInt(source.RegisterColumn.ToString(), 1, 2);
                dest.Commands.Command[2].Arg[2] = ConfigFileElementsHelper.CreateArg("Column", null, ag5);

                ArgInt ag6 = ConfigFileElementsHelper.CreateArgInt(source.RegisterRow.ToString(), 1, 32);
                dest.Commands.Command[2].Arg[3] = ConfigFileElementsHelper.CreateArg("Row", null, ag6);

                // -------------------------------
                // Device command: MVB Update Rate
                // -------------------------------
                dest.Commands.Command[3] = ConfigFileElementsHelper.CreateCommand(null, "Update rate", "MVB", 1);

                // Update rate is bounded 5 to 1025 and is the only argument given a unit, "ms", as
                // the second CreateArg argument.
                ArgInt ag7 = ConfigFileElementsHelper.CreateArgInt(source.UpdateRate.ToString(), 5, 1025);
                dest.Commands.Command[3].Arg[0] = ConfigFileElementsHelper.CreateArg("Rate", "ms", ag7);

                // -------------------------------
                // Device command: line configuration
                // -------------------------------
                dest.Commands.Command[4] = ConfigFileElementsHelper.CreateCommand(null, "Line config", "MVB", 1);

                // Line config is bounded 0 to 2 and is read back with byte.Parse, which accepts 0
                // to 255.
                ArgInt ag8 = ConfigFileElementsHelper.CreateArgInt(source.line_cfg.ToString(), 0, 2);
                dest.Commands.Command[4].Arg[0] = ConfigFileElementsHelper.CreateArg("Channel", null, ag8);


                // -------------------------------
                // Device command: logical configuration
                // -------------------------------
                dest.Commands.Command[5] = ConfigFileElementsHelper.CreateCommand(null, "Memory", "MVB", 1);

                // Config mode is bounded 0 to 4; the command is hidden on the next line but is
                // still written and still read back at index 5.
                ArgInt ag9 = ConfigFileElementsHelper.CreateArgInt(source.mcm.ToString(), 0, 4);
                dest.Commands.Command[5].Arg[0] = ConfigFileElementsHelper.CreateArg("Config mode", null, ag9);
                dest.Commands.Command[5].hidden = true;

                // -------------------------------
                // Device command: Master frame
                // -------------------------------
                dest.Commands.Command[6] = ConfigFileElementsHelper.CreateCommand(null, "Master frame", "MVB", 1);

                // Master frame offset, message queue offset, reply timeout coefficient and traffic
                // store type are all bounded 0 to 3.
                ArgInt ag10 = ConfigFileElementsHelper.CreateArgInt(source.mft_offset.ToString(), 0, 3);
                dest.Commands.Command[6].Arg[0] = ConfigFileElementsHelper.CreateArg("Table offset", null, ag10);
                dest.Commands.Command[6].hidden = true;

                // -------------------------------
                // Device command: Message queue
                // -------------------------------
                dest.Commands.Command[7] = ConfigFileElementsHelper.CreateCommand(null, "Message queue", "MVB", 1);

                ArgInt ag11 = ConfigFileElementsHelper.CreateArgInt(source.msq_offset.ToString(), 0, 3);
                dest.Commands.Command[7].Arg[0] = ConfigFileElementsHelper.CreateArg("Offset", null, ag11);
                dest.Commands.Command[7].hidden = true;

                // -------------------------------
                // Device command: Ownership
                // -------------------------------
                dest.Commands.Command[8] = ConfigFileElementsHelper.CreateCommand(null, "Ownership", "MVB", 1);

                // Ownership is bounded 0 to 1, the narrowest integer range in the table.
                ArgInt ag12 = ConfigFileElementsHelper.CreateArgInt(source.ownership.ToString(), 0, 1);
                dest.Commands.Command[8].Arg[0] = ConfigFileElementsHelper.CreateArg("Ownership", null, ag12);
                dest.Commands.Command[8].hidden = true;

                // -------------------------------
                // Device command: Port address
                // -------------------------------
                dest.Commands.Command[9] = ConfigFileElementsHelper.CreateCommand(null, "Port index", "MVB", 1);

                // The port command carries prt_addr_max with the same 0 to 4095 bounds as the
                // addresses; it is the only field the reading Copy parses as uint.
                ArgInt ag13 = ConfigFileElementsHelper.CreateArgInt(source.prt_addr_max.ToString(), 0, 4095);
                dest.Commands.Command[9].Arg[0] = ConfigFileElementsHelper.CreateArg("Max table range", null, ag13);
                dest.Commands.Command[9].hidden = true;

                // -------------------------------
                // Device command: Reply timeout
                // -------------------------------
                dest.Commands.Command[10] = ConfigFileElementsHelper.CreateCommand(null, "Reply timeout", "MVB", 1);

                ArgInt ag14 = ConfigFileElementsHelper.CreateArgInt(source.reply_to.ToString(), 0, 3);
                dest.Commands.Command[10].Arg[0] = ConfigFileElementsHelper.CreateArg("Coefficient", null, ag14);
                dest.Commands.Command[10].hidden = true;

                // -------------------------------
                // Device command: Traffic Store Type
                // -------------------------------
                dest.Commands.Command[11] = ConfigFileElementsHelper.CreateCommand(null, "Traffic store type", "MVB", 1);

                // Index 11 fills the last of the twelve slots created above; a thirteenth command
                // would need a larger count for CreateConfigurationCommands and a matching case in
                // the reading Copy.
                ArgInt ag15 = ConfigFileElementsHelper.CreateArgInt(source.ts_type.ToString(), 0, 3);
                dest.Commands.Command[11].Arg[0] = ConfigFileElementsHelper.CreateArg("Type", null, ag15);
                dest.Commands.Command[11].hidden = true;

                #endregion
            }
        }

        /// <summary>
        /// Do a one-to-one copy of the configuration file elements into the project config elements. 
        /// </summary>
        /// <param name="dest">The project config (destination).</param>
        /// <param name="source">The configuration file (source).</param>
        public  static void Copy(ProjectConfig dest, Configuration source)
        {
            // With a null source the method returns without touching dest. dest itself must be
            // non-null, since the first recognised argument is assigned through it.
            if (source != null)
            {
                // A configuration with no command list leaves every project field at the value
                // dest already had.
                if (source.Commands != null && source.Commands.Command != null)
                {
                    // The loop index, not the name stored in the command, decides which field a
                    // command feeds. A file whose commands come in another order has its values
                    // parsed into the wrong fields, or rejected by the parser for that field's
                    // type.
                    for (int i = 0; i < source.Commands.Command.Length; i++)
                    {
                        Command c = source.Commands.Command[i];

                        // Get a device command
                        if ((c != null) && (c.Arg != null))
                        {
                            // Arguments are matched by their position j; positions beyond those
                            // named in the inner switch for that command are ignored.
                            for (int j = 0; j < c.Arg.Length; j++)
                            {
                                // Get command argument
                                Arg a = c.Arg[j];
                                // Null arguments, or arguments without an Item, are skipped, so
                                // the field for that position keeps its previous value in dest.
                                if ((a != null) && (a.Item != null))
                                {
                                    #region Copy device configuration chunk by chunk

                                    // Command indexes above 11 match no case and are ignored. Each
                                    // parse below throws FormatException on unreadable text or
                                    // OverflowException on text outside its type. Fields assigned
                                    // in earlier iterations stay changed, so a failing file can
                                    // leave dest partly updated.
                                    switch (i)
                                    {
                                        // MVB - Format
                                        case 0:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        // Enum.Parse receives the member name written by the
                                                        // other Copy, for example "LittleEndian". This
                                                        // overload is case-sensitive and throws
                                                        // ArgumentException for a name that is not in the
                                                        // enum.
                                                        dest.DataFormat = (ProjectConfigDataFormat)Enum.Parse(typeof(ProjectConfigDataFormat), ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                            }
                                            break;

                                        // MVB - Address
                                        case 1:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        // No range check is made here: text such as "5000"
                                                        // is stored as 5000 even though the writer gave
                                                        // addresses the bounds 0 to 4095, and text such as
                                                        // "-1" throws OverflowException for ulong.
                                                        dest.DeviceAddress0 = ulong.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        dest.DeviceAddress1 = ulong.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        // Boolean.Parse accepts "True" or "False" in any
                                                        // letter case and throws FormatException for
                                                        // anything else, such as "1".
                                                        dest.ForceAddress0 = Boolean.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                            }
                                            break;
                                        // MVB - Register
                                        case 2:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.RegisterAddress = ulong.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        // sbyte holds -128 to 127, so a bit stored as "200"
                                                        // throws OverflowException, while "-3" is accepted.
                                                        dest.RegisterBit = sbyte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        dest.RegisterColumn = sbyte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }
                                                case 3:
                                                    {
                                                        // Row is parsed as ulong, while column, the argument
                                                        // before it, is parsed as sbyte.
                                                        dest.RegisterRow = ulong.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Update rate
                                        case 3:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.UpdateRate = ulong.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Line configuration
                                        case 4:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        // byte fields accept 0 to 255; for example "256"
                                                        // throws OverflowException.
                                                        dest.line_cfg = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Logical configuration
                                        case 5:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.mcm = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Master frame
                                        case 6:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.mft_offset = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Message queue
                                        case 7:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.msq_offset = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Ownership
                                        case 8:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.ownership = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Port index
                                        case 9:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        // uint accepts 0 to 4294967295, a wider range than
                                                        // the 0 to 4095 bounds the writer gives this
                                                        // argument.
                                                        dest.prt_addr_max = uint.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Reply timeout
                                        case 10:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.reply_to = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            break;
                                        // MVB - Traffic store type
                                        case 11:
                                            switch (j)
                                            {
                                                case 0:
                                                    {
                                                        dest.ts_type = byte.Parse(ConfigFileElementsHelper.GetStringArg(a.Item));
                                                        break;
                                                    }

                                            }
                                            // Each break leaves only its own switch, never the
                                            // loops, so the remaining arguments and commands are
                                            // still visited after a match.
                                            break;
                                    }
                                    #endregion
                                }
                            }
                        }



                    }
                }
            }
        }
    }
}
