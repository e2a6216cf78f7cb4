/*
 * Maps MVB bus settings between a ProjectConfig and the command and argument tree of a
 * Configuration, in both directions. One Copy rebuilds dest.Commands as eleven fixed slots. Each
 * slot holds one "MVB" group command whose single argument carries the source value as text with
 * its bounds or choices, and slots 4 to 10 are marked hidden. The other Copy reads the tree back,
 * choosing the target field purely by slot index and parsing the argument text into the field's
 * type. Both methods depend on the same index constants, so changing a slot number on one side
 * only breaks the round trip.
 */
using System;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigMvbFileElementsV2
{
    /// <summary>
    /// Holds no instance state; all members are constants or static methods, so calls do not affect
    /// one another.
    /// </summary>
    public class ConfigMvbFileElementsMapV2
    {
        /// <summary>
        /// Command count passed to CreateConfigurationCommands; slots 0 to 10 are assigned directly
        /// by index, so this must stay at least 11.
        /// </summary>
        private const int maxCommands = 11;
        /// <summary>
        /// Group label shared by all eleven commands built here.
        /// </summary>
        private const string grpDesc = "MVB";

        /// <summary>
        /// Slot index, display name and argument index for each command; only the indexes matter
        /// when reading back, the names are never compared.
        /// </summary>
        private const int cmdDataFormatIndex = 0;
        private const string cmdDataFormat = "Format";
        private const int cmdDataFormatArgIndex = 0;
        private const string cmdDataFormatArg = "Data format";

        private const int cmdDeviceAddressIndex = 1;
        private const string cmdDeviceAddress = "Device address";
        private const int cmdDeviceAddressArgIndex = 0;
        private const string cmdDeviceAddressArg = "Address 0";
        /// <summary>
        /// Bounds passed with the address value to CreateArgInt; nothing in the reverse Copy
        /// enforces them, so an out-of-range address stored in the Configuration is copied back as
        /// is.
        /// </summary>
        private const int deviceAddressMin = 0;
        private const int deviceAddressMax = 4095;

        private const int cmdUpdateRateIndex = 2;
        private const string cmdUpdateRate = "Update rate";
        private const int cmdUpdateRateArgIndex = 0;
        private const string cmdUpdateRateArg = "Rate";
        /// <summary>
        /// Unit text used only for the update rate argument; all other arguments get a null unit.
        /// </summary>
        private const string updateRateUnit = "ms";
        /// <summary>
        /// Allowed update rate, 5 to 1025 ms, handed over as the bounds of the rate argument.
        /// </summary>
        private const int updateRateMin = 5;
        private const int updateRateMax = 1025;

        private const int cmdLineConfigIndex = 3;
        private const string cmdLineConfig = "Line config";
        private const int cmdLineConfigArgIndex = 0;
        private const string cmdLineConfigArg = "Channel";
        /// <summary>
        /// Channel bounds 0 to 2; reading back uses byte.Parse, which lets "3" through but throws
        /// OverflowException on "256".
        /// </summary>
        private const int lineConfigMin = 0;
        private const int lineConfigMax = 2;

        private const int cmdMcmIndex = 4;
        private const string cmdMcm = "Memory";
        private const int cmdMcmArgIndex = 0;
        private const string cmdMcmArg = "Config mode";
        private const int mcmMin = 0;
        private const int mcmMax = 4;
        /// <summary>
        /// Hides the config mode command; this slot and slots 5 to 10 all get hidden set to true,
        /// while slots 0 to 3 keep the flag CreateCommand gave them.
        /// </summary>
        private const bool cmdMcmHidden = true;

        private const int cmdMftOffsetIndex = 5;
        private const string cmdMftOffset = "Master frame";
        private const int cmdMftOffsetArgIndex = 0;
        private const string cmdMftOffsetArg = "Table offset";
        private const int mftOffsetMin = 0;
        private const int mftOffsetMax = 3;
        private const bool cmdMftOffsetHidden = true;

        private const int cmdMsqOffsetIndex = 6;
        private const string cmdMsqOffset = "Message queue";
        private const int cmdMsqOffsetArgIndex = 0;
        private const string cmdMsqOffsetArg = "Offset";
        private const int msqOffsetMin = 0;
        private const int msqOffsetMax = 3;
        private const bool cmdMsqOffsetHidden = true;

        private const int cmdOwnershipIndex = 7;
        private const string cmdOwnership = "Ownership";
        private const int cmdOwnershipArgIndex = 0;
        private const string cmdOwnershipArg = "Ownership";
        private const int ownershipMin = 0;
        private const int ownershipMax = 1;
        private const bool cmdOwnershipHidden = true;

        private const int cmdPrtAddrMaxIndex = 8;
        private const string cmdPrtAddrMax = "Port index";
        private const int cmdPrtAddrMaxArgIndex = 0;
        private const string cmdPrtAddrMaxArg = "Max table range";
        private const int prtAddrMaxMin = 0;
        /// <summary>
        /// Upper bound 4095 for the port table range; read back with uint.Parse, the only uint
        /// field in this mapping.
        /// </summary>
        private const int prtAddrMaxMax = 4095;
        private const bool cmdPrtAddrMaxHidden = true;

        private const int cmdReplyToIndex = 9;
        private const string cmdReplyTo = "Reply timeout";
        private const int cmdReplyToArgIndex = 0;
        private const string cmdReplyToArg = "Coefficient";
        private const int replyToMin = 0;
        private const int replyToMax = 3;
        private const bool cmdReplyToHidden = true;

        /// <summary>
        /// Final slot; index 10 is why maxCommands is 11.
        /// </summary>
        private const int cmdTsTypeIndex = 10;
        private const string cmdTsType = "Traffic store type";
        private const int cmdTsTypeArgIndex = 0;
        private const string cmdTsTypeArg = "Type";
        private const int tsTypeMin = 0;
        private const int tsTypeMax = 3;
        private const bool cmdTsTypeHidden = true;

        /// <summary>
        /// Writes source into dest. A null source leaves dest unchanged, existing Commands
        /// included; a null dest throws NullReferenceException as soon as Commands is assigned.
        /// </summary>
        public static void Copy(Configuration dest, ProjectConfig source)
        {
            if (source != null)
            {
                // Overwrites any earlier command array, so nothing previously stored in
                // dest.Commands survives.
                dest.Commands = ConfigFileElementsHelper.CreateConfigurationCommands(maxCommands);

                // Arg[0] is set on the next lines, so the command created here must already have
                // an argument array with a slot at index 0.
                dest.Commands.Command[cmdDataFormatIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdDataFormat, grpDesc, 1);                    
                // Stores the enum by its name, for example BigEndian becomes "BigEndian", together
                // with the two allowed names; the reverse Copy restores it with Enum.Parse.
                ArgEnumeration dataFormatArgEnum = ConfigFileElementsHelper.CreateArgEnum(source.DataFormat.ToString(), new string[] { "BigEndian", "LittleEndian" });
                dest.Commands.Command[cmdDataFormatIndex].Arg[cmdDataFormatArgIndex] = ConfigFileElementsHelper.CreateArg(cmdDataFormatArg, null, dataFormatArgEnum);                                      

                dest.Commands.Command[cmdDeviceAddressIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdDeviceAddress, grpDesc, 1);                    
                // Written as decimal text, for example an address of 12 becomes "12", and restored
                // by ulong.Parse in the reverse Copy.
                ArgInt deviceAddressArgInt = ConfigFileElementsHelper.CreateArgInt(source.DeviceAddress.ToString(), deviceAddressMin, deviceAddressMax);
                dest.Commands.Command[cmdDeviceAddressIndex].Arg[cmdDeviceAddressArgIndex] = ConfigFileElementsHelper.CreateArg(cmdDeviceAddressArg, null, deviceAddressArgInt);
                
                dest.Commands.Command[cmdUpdateRateIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdUpdateRate, grpDesc, 1);
                ArgInt updateRateArgInt = ConfigFileElementsHelper.CreateArgInt(source.UpdateRate.ToString(), updateRateMin, updateRateMax);
                // Only argument given a unit; every other CreateArg call passes null.
                dest.Commands.Command[cmdUpdateRateIndex].Arg[cmdUpdateRateArgIndex] = ConfigFileElementsHelper.CreateArg(cmdUpdateRateArg, updateRateUnit, updateRateArgInt);

                dest.Commands.Command[cmdLineConfigIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdLineConfig, grpDesc, 1);                    
                ArgInt lineConfigArgInt = ConfigFileElementsHelper.CreateArgInt(source.line_cfg.ToString(), lineConfigMin, lineConfigMax);
                dest.Commands.Command[cmdLineConfigIndex].Arg[cmdLineConfigArgIndex] = ConfigFileElementsHelper.CreateArg(cmdLineConfigArg, null, lineConfigArgInt);

                dest.Commands.Command[cmdMcmIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdMcm, grpDesc, 1);                    
                ArgInt mcmArgInt = ConfigFileElementsHelper.CreateArgInt(source.mcm.ToString(), mcmMin, mcmMax);
                dest.Commands.Command[cmdMcmIndex].Arg[cmdMcmArgIndex] = ConfigFileElementsHelper.CreateArg(cmdMcmArg, null, mcmArgInt);
                // The hidden flag goes on after the argument is attached; slots 5 to 10 repeat
                // this command, argument, hidden order.
                dest.Commands.Command[cmdMcmIndex].hidden = cmdMcmHidden;                                      

                dest.Commands.Command[cmdMftOffsetIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdMftOffset, grpDesc, 1);                    
                ArgInt mftOffsetArgInt = ConfigFileElementsHelper.CreateArgInt(source.mft_offset.ToString(), mftOffsetMin, mftOffsetMax);
                dest.Commands.Command[cmdMftOffsetIndex].Arg[cmdMftOffsetArgIndex] = ConfigFileElementsHelper.CreateArg(cmdMftOffsetArg, null, mftOffsetArgInt);
                dest.Commands.Command[cmdMftOffsetIndex].hidden = cmdMftOffsetHidden;                                     

                dest.Commands.Command[cmdMsqOffsetIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdMsqOffset, grpDesc, 1);                    
                ArgInt msqOffsetArgInt = ConfigFileElementsHelper.CreateArgInt(source.msq_offset.ToString(), msqOffsetMin, msqOffsetMax);
                dest.Commands.Command[cmdMsqOffsetIndex].Arg[cmdMsqOffsetArgIndex] = ConfigFileElementsHelper.CreateArg(cmdMsqOffsetArg, null, msqOffsetArgInt);
                dest.Commands.Command[cmdMsqOffsetIndex].hidden = cmdMsqOffsetHidden;                                     

                dest.Commands.Command[cmdOwnershipIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdOwnership, grpDesc, 1);                    
                ArgInt ownershipArgInt = ConfigFileElementsHelper.CreateArgInt(source.ownership.ToString(), ownershipMin, ownershipMax);
                dest.Commands.Command[cmdOwnershipIndex].Arg[cmdOwnershipArgIndex] = ConfigFileElementsHelper.CreateArg(cmdOwnershipArg, null, ownershipArgInt);
                dest.Commands.Command[cmdOwnershipIndex].hidden = cmdOwnershipHidden;                                     

                dest.Commands.Command[cmdPrtAddrMaxIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdPrtAddrMax, grpDesc, 1);                    
                ArgInt prtAddrMaxArgInt = ConfigFileElementsHelper.CreateArgInt(source.prt_addr_max.ToString(), prtAddrMaxMin, prtAddrMaxMax);
                dest.Commands.Command[cmdPrtAddrMaxIndex].Arg[cmdPrtAddrMaxArgIndex] = ConfigFileElementsHelper.CreateArg(cmdPrtAddrMaxArg, null, prtAddrMaxArgInt);
                dest.Commands.Command[cmdPrtAddrMaxIndex].hidden = cmdPrtAddrMaxHidden;
             
                dest.Commands.Command[cmdReplyToIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdReplyTo, grpDesc, 1);                    
                ArgInt replyToArgInt = ConfigFileElementsHelper.CreateArgInt(source.reply_to.ToString(), replyToMin, replyToMax);
                dest.Commands.Command[cmdReplyToIndex].Arg[cmdReplyToArgIndex] = ConfigFileElementsHelper.CreateArg(cmdReplyToArg, null, replyToArgInt);
                dest.Commands.Command[cmdReplyToIndex].hidden = cmdReplyToHidden;

                dest.Commands.Command[cmdTsTypeIndex] = ConfigFileElementsHelper.CreateCommand(null, cmdTsType, grpDesc, 1);                    
                ArgInt tsTypeArgInt = ConfigFileElementsHelper.CreateArgInt(source.ts_type.ToString(), tsTypeMin, tsTypeMax);
                dest.Commands.Command[cmdTsTypeIndex].Arg[cmdTsTypeArgIndex] = ConfigFileElementsHelper.CreateArg(cmdTsTypeArg, null, tsTypeArgInt);
                dest.Commands.Command[cmdTsTypeIndex].hidden = cmdTsTypeHidden;
            }
        }

        /// <summary>
        /// Reads values from source back into dest. Null objects at any level are skipped, and a
        /// field whose slot is missing keeps its earlier value. If a parse throws, the method stops
        /// there and fields set before the failure stay changed.
        /// </summary>
        public static void Copy(ProjectConfig dest, Configuration source)
        {
            if (source != null && source.Commands != null && source.Commands.Command != null)
            {
                // Loops over however many slots the source has; fewer than eleven sets fewer
                // fields, and slots beyond 10 hit no case.
                for (int i = 0; i < source.Commands.Command.Length; i++)  
                {
                    Command command = source.Commands.Command[i];
                    if (command != null && command.Arg != null)
                    {
                        // All arguments are visited, but each case only acts on argument 0, so
                        // additional arguments are ignored.
                        for (int j = 0; j < command.Arg.Length; j++)
                        {
                            Arg arg = command.Arg[j];
                            if (arg != null && arg.Item != null)
                            {
                                // Chooses the field by slot position i, not by command name, so
                                // commands stored in different slots land in the wrong fields or
                                // fail to parse.
                                switch (i)
                                {
                                    case cmdDataFormatIndex:
                                        if (j == cmdDataFormatArgIndex)
                                        {
                                            // Enum.Parse with two arguments is case-sensitive and
                                            // throws ArgumentException on an unknown name; a
                                            // numeric string like "0" is accepted and cast even if
                                            // no member has that value.
                                            dest.DataFormat = (ProjectConfigDataFormat)Enum.Parse(typeof(ProjectConfigDataFormat), ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;
                                    case cmdDeviceAddressIndex:
                                        if (j == cmdDeviceAddressArgIndex)
                                        {
                                            // ulong.Parse rejects non-digits with FormatException
                                            // and negative values with OverflowException; the 0 to
                                            // 4095 range is not checked again.
                                            dest.DeviceAddress = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));                                            
                                        }
                                        break;
                                    case cmdUpdateRateIndex:
                                        if (j == cmdUpdateRateArgIndex)
                                        {
                                            // The 5 to 1025 bounds are not reapplied, so any
                                            // non-negative rate that fits a ulong is copied into
                                            // dest.
                                            dest.UpdateRate = ulong.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;
                                    case cmdLineConfigIndex:
                                        if (j == cmdLineConfigArgIndex)
                                        {
                                            // byte.Parse takes anything from 0 to 255, so a
                                            // channel of 3 passes although outside its bounds,
                                            // while 300 throws OverflowException.
                                            dest.line_cfg = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;
                                    case cmdMcmIndex:
                                        if (j == cmdMcmArgIndex)
                                        {
                                            dest.mcm = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;

                                    case cmdMftOffsetIndex:
                                        if (j == cmdMftOffsetArgIndex)
                                        {
                                            dest.mft_offset = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;


                                    case cmdMsqOffsetIndex:
                                        if (j == cmdMsqOffsetArgIndex)
                                        {
                                            dest.msq_offset = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;


                                    case cmdOwnershipIndex:
                                        if (j == cmdOwnershipArgIndex)
                                        {
                                            dest.ownership = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;


                                    case cmdPrtAddrMaxIndex:
                                        if (j == cmdPrtAddrMaxArgIndex)
                                        {
                                            // Parsed as uint, so values far above the declared
                                            // 4095 maximum, up to 4294967295, are accepted.
                                            dest.prt_addr_max = uint.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;

                                    case cmdReplyToIndex:
                                        if (j == cmdReplyToArgIndex)
                                        {
                                            dest.reply_to = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
                                        break;
                                    case cmdTsTypeIndex:
                                        if (j == cmdTsTypeArgIndex)
                                        {
                                            // Final case; slot indexes without a case drop out of
                                            // the switch and leave dest as it was.
                                            dest.ts_type = byte.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item));
                                        }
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
