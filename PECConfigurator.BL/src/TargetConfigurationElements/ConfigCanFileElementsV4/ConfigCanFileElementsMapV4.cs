/*
 * Writes the CAN settings of a project configuration as twelve configuration-file commands for one
 * component, and reads them back. Compared with a plain layout, slot 2 holds a two-argument "Node
 * address FPGA" command with a register address and an index array, which pushes data format and
 * every later setting one slot further. Writing fixes each setting's command and argument position
 * and attaches choices or ranges. Reading relies solely on those positions to map argument text
 * onto ProjectConfig properties. Any failure while reading is rethrown as TargetInternalException
 * with the original message.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using LansaLin.DA.PeldaTra;
using System.Globalization;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.TargetConfigurationElements.ConfigCanFileElementsV4
{
    public class ConfigCanFileElementsMapV4 
    {
        /// <summary>
        /// Replaces dest.Commands with twelve new commands built from source. When source is
        /// non-null, dest and targetAccess are used unchecked, so both must be non-null.
        /// </summary>
        public static void Copy(Configuration dest, ProjectConfig source, IPecTargetAccess targetAccess, int componentNumber)
        {
            // A null source leaves dest as it was.
            if (source != null)
            {
                //generate cmpt name for object library access
                string component = "CAN" + componentNumber.ToString();

                //create command space
                dest.Commands = ConfigFileElementsHelper.CreateConfigurationCommands(12); //max 11

                //Baudrate
                dest.Commands.Command[0] = ConfigFileElementsHelper.CreateCommand(null, "Baudrate", component, 1);
                // Both branches assign this; the choice depends on the controller type from
                // targetAccess.
                ArgEnumeration enumBaudrate = null;
                //split baudrate Pec80 ==> second device on left side
                if (targetAccess.ControllerType == "PEC80")
                {
                    // Only an exact "PEC80" gets this list, with 800 but without 10, 20 or 50.
                    enumBaudrate = ConfigFileElementsHelper.CreateArgEnum(source.Baudrate.ToString(),
                                            new string[] { "100", "125", "250", "500", "800", "1000" });
                }
                else
                {
                    // All other controller types get the eight values from 10 to 1000.
                    enumBaudrate = ConfigFileElementsHelper.CreateArgEnum(source.Baudrate.ToString(),
                                           new string[] { "10", "20", "50", "100","125", "250", "500", "1000" });
                }
                dest.Commands.Command[0].Arg[0] = ConfigFileElementsHelper.CreateArg("Baudrate", "KBaud", enumBaudrate);

                //Nodeaddress
                dest.Commands.Command[1] = ConfigFileElementsHelper.CreateCommand(null, "Node address", component, 1);
                // Node addresses are limited to 0 through 127.
                ArgInt intId = ConfigFileElementsHelper.CreateArgInt(source.Nodeaddress.ToString(), 0, 127);
                dest.Commands.Command[1].Arg[0] = ConfigFileElementsHelper.CreateArg("Address", null, intId);

                //Nodeaddress index
                dest.Commands.Command[2] = ConfigFileElementsHelper.CreateCommand(null, "Node address FPGA", component, 2);
                // Slot 2 carries two arguments. The register address may be any Int32, and the
                // index array is passed as one string, unchanged.
                ArgInt intNodeAddrIndexRegAddr = ConfigFileElementsHelper.CreateArgInt(source.NodeAddrIdxRegAddr, Int32.MinValue, Int32.MaxValue);
                ArgString nodeAddrIdxArr = ConfigFileElementsHelper.CreateArgString(source.NodeAddrIdx);
                // Restore reads Arg[0] as the register address and Arg[1] as the index array, so
                // this order must stay.
                dest.Commands.Command[2].Arg[0] = ConfigFileElementsHelper.CreateArg("Register address", null, intNodeAddrIndexRegAddr);
                dest.Commands.Command[2].Arg[1] = ConfigFileElementsHelper.CreateArg("Index array", null, nodeAddrIdxArr);

                //format
                dest.Commands.Command[3] = ConfigFileElementsHelper.CreateCommand(null, "Format", component, 1);
                // From here on every setting sits one slot later, so data format is command 3 and
                // restore must use case 3 for it.
                ArgEnumeration enumDataFormat = ConfigFileElementsHelper.CreateArgEnum(source.DataFormat.ToString(),
                                                new string[] { "BigEndian", "LittleEndian" });
                dest.Commands.Command[3].Arg[0] = ConfigFileElementsHelper.CreateArg("Data format", null, enumDataFormat);

                //product code
                dest.Commands.Command[4] = ConfigFileElementsHelper.CreateCommand(null, "Product code", component, 1);
                // Product code, revision and serial number allow the full Int32 range.
                ArgInt intProductCode = ConfigFileElementsHelper.CreateArgInt(source.ProductCode, Int32.MinValue, Int32.MaxValue);
                dest.Commands.Command[4].Arg[0] = ConfigFileElementsHelper.CreateArg("Code", null, intProductCode);

                //revision
                dest.Commands.Command[5] = ConfigFileElementsHelper.CreateCommand(null, "Revision", component, 1);
                ArgInt intRevision = ConfigFileElementsHelper.CreateArgInt(source.RevisionNumber, Int32.MinValue, Int32.MaxValue);
                dest.Commands.Command[5].Arg[0] = ConfigFileElementsHelper.CreateArg("Number", null, intRevision);

                //serial number
                dest.Commands.Command[6] = ConfigFileElementsHelper.CreateCommand(null, "Serial number", component, 1);
                ArgInt intSerialNumber = ConfigFileElementsHelper.CreateArgInt(source.SerialNumber, Int32.MinValue, Int32.MaxValue);
                dest.Commands.Command[6].Arg[0] = ConfigFileElementsHelper.CreateArg("Number", null, intSerialNumber);

                //heardbeat
                dest.Commands.Command[7] = ConfigFileElementsHelper.CreateCommand(null, "Heartbeat", component, 2);
                // The producer time is cast to int and limited to 0 through 65000 ms, and it
                // shares command 7 with the consumer ISP switch.
                ArgInt intHeartbeatProducerTime = ConfigFileElementsHelper.CreateArgInt((int)source.HeartbeatProducerTime, 0, 65000);
                ArgEnumeration enumHeartbeatConsumerISP = ConfigFileElementsHelper.CreateArgEnum(source.HeartbeatConsumerISP.ToString(),
                                                new string[] { "enable", "disable" });
                dest.Commands.Command[7].Arg[0] = ConfigFileElementsHelper.CreateArg("Producer time", "ms", intHeartbeatProducerTime);
                dest.Commands.Command[7].Arg[1] = ConfigFileElementsHelper.CreateArg("Consumer ISP", null, enumHeartbeatConsumerISP);

                //sync
                dest.Commands.Command[8] = ConfigFileElementsHelper.CreateCommand(null, "Sync", component, 2);
                // Both sync switches offer only enable or disable.
                ArgEnumeration enumEnableSyncMonitoring = ConfigFileElementsHelper.CreateArgEnum(source.EnableSyncMonitoring.ToString(),
                                                new string[] { "enable", "disable" });
                ArgEnumeration enumSyncConsumerISP = ConfigFileElementsHelper.CreateArgEnum(source.SyncConsumerISP.ToString(),
                                                 new string[] { "enable", "disable" });
                dest.Commands.Command[8].Arg[0] = ConfigFileElementsHelper.CreateArg("Consumer Monitoring", null, enumEnableSyncMonitoring);
                dest.Commands.Command[8].Arg[1] = ConfigFileElementsHelper.CreateArg("Consumer ISP", null, enumSyncConsumerISP);

                //nodeGuarding
                dest.Commands.Command[9] = ConfigFileElementsHelper.CreateCommand(null, "Node guarding", component, 1);
                ArgEnumeration enumNodeGuardingISP = ConfigFileElementsHelper.CreateArgEnum(source.NodeGuardingISP.ToString(),
                                                new string[] { "enable", "disable" });
                dest.Commands.Command[9].Arg[0] = ConfigFileElementsHelper.CreateArg("ISP", null, enumNodeGuardingISP);

                //StateAfterStart
                dest.Commands.Command[10] = ConfigFileElementsHelper.CreateCommand(null, "State after start", component, 1);
                // The start state is command 10 and offers preoperational or operational.
                ArgEnumeration enumStateAfterStart = ConfigFileElementsHelper.CreateArgEnum(source.StateAfterStart.ToString(),
                                                new string[] { "preoperational", "operational" });
                dest.Commands.Command[10].Arg[0] = ConfigFileElementsHelper.CreateArg("State", null, enumStateAfterStart);

                //SDO server
                dest.Commands.Command[11] = ConfigFileElementsHelper.CreateCommand(null, "SDO server", component, 2);
                //Number Of SDO Server
                ArgInt intNumberOfSDOServer = ConfigFileElementsHelper.CreateArgInt(source.NumberOfSDOServer, 1, 10);
                // The COB-ID offsets are passed as one string, and restore stores them back
                // unparsed.
                ArgString arrayCOBIdOffsets = ConfigFileElementsHelper.CreateArgString(source.SDOSvrCOBIdOffsets);
                // Command 11 is the last of the twelve slots; a new command needs a larger count
                // above and a case in the restore switch.
                dest.Commands.Command[11].Arg[0] = ConfigFileElementsHelper.CreateArg("Number of servers", null, intNumberOfSDOServer);
                dest.Commands.Command[11].Arg[1] = ConfigFileElementsHelper.CreateArg("COBId offset", null, arrayCOBIdOffsets);
            }
        }
        #region Restore from file

        /// <summary>
        /// copies all CAN elements from the configuration file to the project configuration
        /// </summary>
        public static void Copy(ProjectConfig dest, Configuration source)
        {
            // The whole restore runs inside this try, so a parse failure becomes
            // TargetInternalException. Fields already assigned before the failure stay set.
            try
            {
                // If the source or its command list is missing, nothing is read and dest keeps its
                // values.
                if (source != null && source.Commands != null && source.Commands.Command != null)
                {
                    //get all configuration commands
                    for (int i = 0; i < source.Commands.Command.Length; i++)
                    {
                        //get all arguments
                        Command cmd = source.Commands.Command[i];
                        // Skipped commands still use up their index, so later slots keep their
                        // meaning.
                        if (cmd != null && cmd.Arg != null)
                        {
                            for (int j = 0; j < cmd.Arg.Length; j++)
                            {
                                //get argument
                                Arg arg = cmd.Arg[j];
                                // A null argument or value leaves the matching property unchanged.
                                if (arg != null && arg.Item != null)
                                {
                                    // The command index alone picks the setting. Cases 0 to 11
                                    // mirror the write order above, and higher indexes are
                                    // ignored.
                                    switch (i)
                                    {
                                        case 0:
                                            // The continue after the if always runs, so only
                                            // argument 0 is used. For example, "125" gives 125,
                                            // while "70000" throws OverflowException and is
                                            // wrapped below.
                                            if (j == 0) dest.Baudrate = ushort.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                        case 1:
                                            if (j == 0) dest.Nodeaddress = ushort.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                        case 2:
                                            // The register address is parsed as Int32; the index
                                            // array is kept as text. Any other argument index
                                            // falls to the break.
                                            switch (j){
                                                case 0: dest.NodeAddrIdxRegAddr = Int32.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                                case 1: dest.NodeAddrIdx = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                            }
                                            break;
                                        case 3:
                                            // Data format is read from command 3, one slot later
                                            // than in a layout without the FPGA command.
                                            if (j == 0) dest.DataFormat = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                        case 4:
                                            if (j == 0) dest.ProductCode = Int32.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                        case 5:
                                            if (j == 0) dest.RevisionNumber = Int32.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                        case 6:
                                            if (j == 0) dest.SerialNumber = Int32.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                        case 7:
                                            // In the nested switches, continue still moves the
                                            // argument loop on, and an argument index other than 0
                                            // or 1 reaches the break.
                                            switch (j)
                                            {
                                                // Parsed as unsigned, so negative text throws.
                                                case 0: dest.HeartbeatProducerTime = UInt32.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item),
                                                                                    CultureInfo.InvariantCulture); continue;
                                                case 1: dest.HeartbeatConsumerISP = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                            }
                                            break;
                                        case 8:
                                            switch (j)
                                            {
                                                case 0: dest.EnableSyncMonitoring = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                                case 1: dest.SyncConsumerISP = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                            }
                                            break;
                                        case 9:
                                            // The node-guarding switch and the start state are
                                            // stored as text, unchecked against their choices.
                                            if (j == 0) dest.NodeGuardingISP = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                        case 10:
                                            if (j == 0) dest.StateAfterStart = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                        case 11:
                                            switch (j)
                                            {
                                                // The server count is parsed without re-checking the
                                                // 1 through 10 limit, so any Int32 text is accepted.
                                                case 0: dest.NumberOfSDOServer = Int32.Parse(ConfigFileElementsHelper.GetStringArg(arg.Item), CultureInfo.InvariantCulture); continue;
                                                case 1: dest.SDOSvrCOBIdOffsets = ConfigFileElementsHelper.GetStringArg(arg.Item); continue;
                                            }
                                            break;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only e.Message reaches the new exception; the original type and stack trace are
                // not passed on.
                throw new TargetInternalException(e.Message);
            }
        }

        #endregion
    }
}
