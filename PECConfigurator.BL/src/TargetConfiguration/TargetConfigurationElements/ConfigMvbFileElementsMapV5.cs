/*
 * Converts MVB settings in both directions between a V5 ProjectConfig and a generic Configuration
 * made of commands with typed arguments. The first Copy builds a fixed, ordered list of fifteen
 * commands, each holding its values as strings with an allowed range or value list, and hides some
 * commands. The second Copy walks a Configuration's commands and arguments by position and parses
 * each string back into the matching ProjectConfig field. The two methods therefore share one
 * contract: the order of commands, and of arguments within each command, must be the same on both
 * sides. A null source makes either method return without changing dest.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
using PECConfigurator.BL.TargetConfigurationElements;
using ConfigMvbFileElementsV5 = PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV5;

namespace PECConfigurator.BL.TargetConfiguration.TargetConfigurationElements
{
    // configure from element to command element
    internal class ConfigMvbFileElementsMapV5
    {
        /// <summary>
        /// Replaces dest.Commands with a new set built from source, so any commands dest held
        /// before are dropped. Each command is created with an argument count as its last
        /// parameter, and exactly that many Arg slots are filled right after. Numbers are written
        /// with the invariant culture so the strings do not depend on the machine's regional
        /// settings.
        /// </summary>
        public void Copy(Configuration dest, ConfigMvbFileElementsV5.ProjectConfig source)
        {
            if (source == null)
                return;

            // The invariant culture is used for every integer conversion below, keeping the stored
            // text culture-neutral.
            CultureInfo invCult = CultureInfo.InvariantCulture;
            List<Command> commands = new List<Command>(14);
            
            // Command 0 is read back as case 0 in the reverse Copy. Adding, removing or reordering
            // commands here shifts every later index and maps values into the wrong fields.
            Command c = ConfigFileElementsHelper.CreateCommand(null, "Format", "MVB", 1);
            commands.Add(c);
            // The enum member name becomes the selected value, and the array lists the values
            // offered. The reverse Copy uses Enum.Parse on this text, so each listed string must
            // match an enum member name exactly.
            ArgEnumeration dataCodingArg = ConfigFileElementsHelper.CreateArgEnum(source.DataCoding.ToString(), new[] { "BigEndian", "LittleEndian" });
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Data coding", null, dataCodingArg);
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Communication Mode", "MVB", 1);
            commands.Add(c);
            ArgEnumeration commModeArg = ConfigFileElementsHelper.CreateArgEnum(source.CommunicationMode.ToString(), new[] { "IEC", "old" });
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Communication Mode", null, commModeArg);
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Physical Mode", "MVB", 1);
            commands.Add(c);
            ArgEnumeration physModeArg = ConfigFileElementsHelper.CreateArgEnum(source.PhysicalMode.ToString(), new[] { "Optical", "ESD", "EMD" });
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Physical Mode", null, physModeArg);
            
            // Command 3 takes 0 or 1 and is flagged hidden, as are Memory, Master frame, Message
            // queue, Ownership, Port index, Reply timeout and Traffic store type.
            c = ConfigFileElementsHelper.CreateCommand(null, "Status SP", "MVB", 1);
            commands.Add(c);
            ArgInt hstatArg = ConfigFileElementsHelper.CreateArgInt(source.Status_SP.ToString(invCult), 0, 1);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Status", null, hstatArg);
            c.hidden = true;
            
            // Command 4 is the only five-argument command: four addresses, each limited to 1..255,
            // then a boolean force flag at slot 4. These slots correspond to j = 0..4 in the
            // reverse Copy.
            c = ConfigFileElementsHelper.CreateCommand(null, "Device address", "MVB", 5);
            commands.Add(c);
            // deviceAddressArg refers to the same array as c.Arg, so assigning into it fills the
            // command's own arguments.
            Arg[] deviceAddressArg = c.Arg;
            ArgInt add0 = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress0.ToString(invCult), 1, 255);
            ArgInt add1 = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress1.ToString(invCult), 1, 255);
            ArgInt add2 = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress2.ToString(invCult), 1, 255);
            ArgInt add3 = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress3.ToString(invCult), 1, 255);
            // ForceAddress0 is turned into text and then parsed with bool.Parse, so its text form
            // must be "True" or "False" (any letter case), or a FormatException is thrown.
            ArgBool forceAddArg = ConfigFileElementsHelper.CreateArgBool(bool.Parse(source.ForceAddress0.ToString()));

            // Address 0,1,2,3 and Force addr
            deviceAddressArg[0] = ConfigFileElementsHelper.CreateArg("Address 0", null, add0);
            deviceAddressArg[1] = ConfigFileElementsHelper.CreateArg("Address 1", null, add1);
            deviceAddressArg[2] = ConfigFileElementsHelper.CreateArg("Address 2", null, add2);
            deviceAddressArg[3] = ConfigFileElementsHelper.CreateArg("Address 3", null, add3);
            deviceAddressArg[4] = ConfigFileElementsHelper.CreateArg("Force address 0", null, forceAddArg);
            
            // Fpga reg
            c = ConfigFileElementsHelper.CreateCommand(null, "FPGA register", "MVB", 2);
            commands.Add(c);
            // The variable is reused and now refers to the FPGA register command's two-slot array,
            // not the device address one.
            deviceAddressArg = c.Arg;
            // The address range is 0..8388604 and the bit range is 0..30. These are read back as
            // ulong and uint in case 5.
            ArgInt fpgaRegAdd = ConfigFileElementsHelper.CreateArgInt(source.FPGARegAddress.ToString(invCult), 0, 8388604);
            deviceAddressArg[0] = ConfigFileElementsHelper.CreateArg("Address", null, fpgaRegAdd);
            ArgInt fpgareBit = ConfigFileElementsHelper.CreateArgInt(source.FPGARegBit.ToString(invCult), 0, 30);
            deviceAddressArg[1] = ConfigFileElementsHelper.CreateArg("Bit", null, fpgareBit);


            c = ConfigFileElementsHelper.CreateCommand(null, "Update rate", "MVB", 1);
            commands.Add(c);
            // The update rate carries the unit "ms" and is limited to 5..1025. It is command 6 on
            // the way back.
            ArgInt rateArg = ConfigFileElementsHelper.CreateArgInt(source.UpdateRate.ToString(invCult), 5, 1025);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Rate", "ms", rateArg);
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Line config", "MVB", 1);
            commands.Add(c);
            // Command 7, Line config, allows 0..2 and is read back into a byte.
            ArgInt lcfgArg = ConfigFileElementsHelper.CreateArgInt(source.line_cfg.ToString(invCult), 0, 2);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Channel", null, lcfgArg);
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Memory", "MVB", 1);
            commands.Add(c);
            ArgInt mcmArg = ConfigFileElementsHelper.CreateArgInt(source.mcm.ToString(invCult), 0, 4);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Config mode", null, mcmArg);
            c.hidden = true;
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Master frame", "MVB", 1);
            commands.Add(c);
            ArgInt mfoArg = ConfigFileElementsHelper.CreateArgInt(source.mft_offset.ToString(invCult), 0, 3);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Table offset", null, mfoArg);
            c.hidden = true;
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Message queue", "MVB", 1);
            commands.Add(c);
            ArgInt msqArg = ConfigFileElementsHelper.CreateArgInt(source.msq_offset.ToString(invCult), 0, 3);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Offset", null, msqArg);
            c.hidden = true;
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Ownership", "MVB", 1);
            commands.Add(c);
            ArgInt ownArg = ConfigFileElementsHelper.CreateArgInt(source.ownership.ToString(invCult), 0, 1);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Ownership", null, ownArg);
            c.hidden = true;
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Port index", "MVB", 1);
            commands.Add(c);
            // Port index is the only hidden command with a wide range, 0..4095, which is why case
            // 12 parses it as uint rather than byte.
            ArgInt paxArg = ConfigFileElementsHelper.CreateArgInt(source.prt_addr_max.ToString(invCult), 0, 4095);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Max table range", null, paxArg);
            c.hidden = true;
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Reply timeout", "MVB", 1);
            commands.Add(c);
            ArgInt rtoArg = ConfigFileElementsHelper.CreateArgInt(source.reply_to.ToString(invCult), 0, 3);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Coefficient", null, rtoArg);
            c.hidden = true;
            
            c = ConfigFileElementsHelper.CreateCommand(null, "Traffic store type", "MVB", 1);
            commands.Add(c);
            ArgInt tstArg = ConfigFileElementsHelper.CreateArgInt(source.ts_type.ToString(invCult), 0, 3);
            c.Arg[0] = ConfigFileElementsHelper.CreateArg("Type", null, tstArg);
            c.hidden = true;
            
            // Wraps the list in a fresh ConfigurationCommands. The array order is the index order
            // that the reverse Copy relies on.
            dest.Commands = new ConfigurationCommands()
            {
                Command = commands.ToArray()
            };
        }

        /// <summary>
        /// Fills dest from a command list by position, not by command name. The outer index i
        /// selects the field group and the inner index j the argument. Null commands, null argument
        /// arrays and null arguments or items are skipped, and so are indices with no case; in each
        /// of these situations the matching dest fields keep their earlier values. Parsing errors
        /// are not caught: an unknown enum name, non-numeric text or a value too large for the
        /// target type throws, and fields already assigned stay changed.
        /// </summary>
        public void Copy(ConfigMvbFileElementsV5.ProjectConfig dest, Configuration source)
        {
            // Any missing level of the structure ends the method with dest untouched.
            if (source == null || source.Commands == null || source.Commands.Command == null) return;
            for(int i = 0; i < source.Commands.Command.Length; i++)
            {
                Command command = source.Commands.Command[i];
                if (command == null || command.Arg == null) continue;
                
                for(int j = 0; j < command.Arg.Length; j++)
                {
                    Arg arg = command.Arg[j];

                    if (arg == null || arg.Item == null) continue;

                    // For example, i = 4 and j = 2 with text "17" sets DeviceAddress2 to 17, while
                    // i = 4 and j = 4 with "True" sets ForceAddress0.
                    switch (i)
                    {
                        case 0:
                            // Enum.Parse here is case-sensitive by default, so "bigendian" would
                            // throw, while "BigEndian" matches the string written by the first
                            // Copy.
                            if (j == 0) dest.DataCoding = (ConfigMvbFileElementsV5.ProjectConfigDataCoding)Enum.Parse(typeof(ConfigMvbFileElementsV5.ProjectConfigDataCoding), ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 1:
                            if (j == 0) dest.CommunicationMode = (ConfigMvbFileElementsV5.ProjectConfigCommunicationMode)Enum.Parse(typeof(ConfigMvbFileElementsV5.ProjectConfigCommunicationMode), ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 2:
                            if (j == 0) dest.PhysicalMode = (ConfigMvbFileElementsV5.ProjectConfigPhysicalMode)Enum.Parse(typeof(ConfigMvbFileElementsV5.ProjectConfigPhysicalMode), ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 3:
                            // byte.Parse throws OverflowException on values above 255 or below 0,
                            // so a range widened in the first Copy would need a wider target type
                            // here.
                            if (j == 0) dest.Status_SP = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 4:
                            // Arguments are dispatched by slot, matching the order Address 0..3
                            // then Force address 0 written by the first Copy. Slots beyond 4 are
                            // ignored.
                            switch (j)
                            {
                                case 0:
                                        dest.DeviceAddress0 = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                    break;
                                case 1:
                                    dest.DeviceAddress1 = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                    break;
                                case 2:
                                    dest.DeviceAddress2 = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                    break;
                                case 3:
                                    dest.DeviceAddress3 = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                    break;
                                case 4:
                                    // This expects boolean text such as "True" or "False", which
                                    // is what ArgBool is assumed to hand back through
                                    // GetStringArg.
                                    dest.ForceAddress0 = bool.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                    break;
                            }
                            break;
                        case 5:
                             // Slot 0 is the register address and slot 1 the bit number, matching
                             // the FPGA register command.
                             switch (j)
                             {
                                 case 0:
                                     dest.FPGARegAddress = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                     break;
                                 case 1:
                                     dest.FPGARegBit = uint.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                     break;
                             }
                             break;
                        case 6:
                            // Only the first argument of single-value commands is read. Extra
                            // arguments fall through without effect.
                            if (j == 0) dest.UpdateRate = uint.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 7:
                            if (j == 0) dest.line_cfg = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 8:
                            if (j == 0) dest.mcm = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 9:
                            if (j == 0) dest.mft_offset = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 10:
                            if (j == 0) dest.msq_offset = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 11:
                            if (j == 0) dest.ownership = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 12:
                            // uint is needed because this value can exceed the byte range, up to
                            // 4095.
                            if (j == 0) dest.prt_addr_max = uint.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 13:
                            if (j == 0) dest.reply_to = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;

                        case 14:
                            // Index 14 is the last handled command. Commands at index 15 or higher
                            // are walked through but change nothing.
                            if (j == 0) dest.ts_type = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                            break;
                    }
                }
            }
        }
    }
}
