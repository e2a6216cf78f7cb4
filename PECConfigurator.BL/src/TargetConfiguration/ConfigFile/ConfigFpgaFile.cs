/*
 * Holds the FPGA configuration file and edits its Commands list. Reading, writing and component
 * handler wiring come from ConfigFileWithComponents, and FpgaConfigDeserializer is supplied here.
 * Each edit copies the command array into a list, changes it, wires or unwires the command's
 * change handler, stores a new array and raises PropertyChangedEvent with null arguments.
 */
using System.Collections.Generic;

using PECConfigurator.BL.TargetConfigurationElements;
using PECConfigurator.BL.TargetConfigurationElements.ConfigFileElementsV1;
using PECConfigurator.BL.TargetConfiguration.Properties;
using PECConfigurator.BL.Validation;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.TargetConfiguration.ConfigFile
{
    /// <summary>
    /// The FPGA file (CAN or MVB).
    /// </summary>
    internal class ConfigFpgaFile : ConfigFileWithComponents, IFpgaConfigFile
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="targetAccess">target access object</param>
        public ConfigFpgaFile(IPecTargetAccess targetAccess, IValidator validator)
            : base(Settings.Default.ConfigFpgaFile, targetAccess, validator)
        {
        }

        /// <summary>
        /// Returns false and changes nothing when HasCommands is false. An index at or past the end
        /// appends: with 3 commands, index 5 puts the new one at position 3. A negative index makes
        /// List.Insert throw.
        /// </summary>
        public bool InsertCommand(Command command, int index)
        {
            if (!HasCommands)
            {
                return false;
            }

            List<Command> commands = new List<Command>(Configuration.Commands.Command);
            if (index < commands.Count)
            {
                commands.Insert(index, command);
            }
            else
            {
                commands.Add(command);
            }

            InstallCommandPropertyChangedEventHandler(command);

            Configuration.Commands.Command = commands.ToArray();
            PropertyChangedEvent(null, null);
            return true;
        }

        public bool RemoveCommand(Command command)
        {
            if (!HasCommands)
            {
                return false;
            }

            List<Command> commands = new List<Command>(Configuration.Commands.Command);
            // List.Remove drops only the first match. When nothing matches, no handler is touched
            // and no event is raised.
            if (!commands.Remove(command))
            {
                return false;
            }

            UninstallCommandPropertyChangedEventHandler(command);

            Configuration.Commands.Command = commands.ToArray();
            PropertyChangedEvent(null, null);
            return true;
        }

        protected override ConfigFileElementsMapV1Deserializer CreateDeserializer()
        {
            return new FpgaConfigDeserializer();
        }
    }
}
