/*
 * Base classes for a configuration stored in one config file, such as FpgaConf. Reading loads the
 * file and subscribes to its change event so edits set HasChanged, and writing saves the file only
 * when it reports a change. In both cases the file's error message is passed to the messages
 * container. Commands and components are exposed as sequences that are empty whenever any level of
 * the parsed document is missing. Validation reports each command whose component the caller's
 * predicate rejects.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using PECConfigurator.BL.TargetConfigurationElements;
using LansaLin.DA.PeldaTra;
using RENLEZA.Core.Log;

namespace PECConfigurator.BL.TargetConfiguration
{
    internal class SingleFileConfiguration<TConfigFile> : PecConfigurationBase, ISingleFileConfiguration, ICommandsContainer
        where TConfigFile : class, IConfigFile
    {
        #region properties

        private readonly string _identification;

        private readonly IWritableMessagesContainer _messagesContainer;


        protected IWritableMessagesContainer MessagesContainer { get { return _messagesContainer; } }


        private readonly TConfigFile _configFile;
        protected TConfigFile ConfigFile { get { return _configFile; } }

        #endregion properties

        #region constructor

        public SingleFileConfiguration(string identification, IWritableMessagesContainer messagesContainer, TConfigFile configFile)
        {
            // Both are used without null checks later, so they are rejected here.
            if (messagesContainer == null)
            {
                throw new ArgumentNullException("messagesContainer");
            }

            if (configFile == null)
            {
                throw new ArgumentNullException("configFile");
            }

		    _identification = identification;
            _messagesContainer = messagesContainer;
            _configFile = configFile;
        }

        #endregion constructor

        protected override void ReadInternal()
        {
            try
            {
                CTLog.Instance.Log(_identification, "Read file " + _configFile.Filename);
                // Unsubscribing before subscribing keeps repeated reads from attaching the handler
                // twice.
                _configFile.Read();
                ((IConfigFile)_configFile).ConfigFileChanged -= ConfigFileChanged;
                ((IConfigFile)_configFile).ConfigFileChanged += ConfigFileChanged;
            }
            catch (Exception ex)
            {
                // A failed read is only logged; the file's own error message is still reported
                // below.
                CTLog.Instance.Log(ex);
            }
            finally
            {
                // Runs after both success and failure, so any error the file recorded reaches the
                // user.
                if (_configFile.ErrorMessage != null)
                {
                    MessagesContainer.AddErrorMessage(_configFile.ErrorMessage);
                }
            }
        }

        private void ConfigFileChanged(IConfigFile configFile)
        {
            HasChanged = true;
        }

        protected override void WriteInternal()
        {
            // Uses the file's own change flag, not this object's HasChanged.
            if (!_configFile.HasChanged)
            {
                return;
            }

            CTLog.Instance.Log(_identification, "Write file " + _configFile.Filename);

            try
            {
                // Exceptions are swallowed; the error is passed on through ErrorMessage in the
                // finally block.
                _configFile.Write();
            }
            catch
            {
                // Message already written to log
            }
            finally
            {
                if (_configFile.ErrorMessage != null)
                {
                    MessagesContainer.AddErrorMessage(_configFile.ErrorMessage);
                }
            }
        }

        protected override void ClearInternal()
        {
            ((IConfigFile)_configFile).ConfigFileChanged -= ConfigFileChanged;
            // Unsubscribes first, so the cleared file no longer sets HasChanged.
            base.ClearInternal();
        }

        public IEnumerable<Command> Commands
        {
            get
            {
                // Callers can enumerate without null checks; a missing level yields an empty
                // sequence.
                if (RawConfiguration == null || RawConfiguration.Commands == null)
                {
                    return Enumerable.Empty<Command>();
                }

                var commands = RawConfiguration.Commands.Command;
                if (commands == null)
                {
                    return Enumerable.Empty<Command>();
                }

                return commands;
            }
        }

        public Configuration RawConfiguration
        {
            get { return _configFile.Configuration; }
        }

        /// <summary>
        /// Validate.
        /// </summary>
        /// <param name="validateChangesOnly">
        /// Validate only changes to the system.
        /// </param>
        public virtual void Validate(bool validateChangesOnly, Predicate<string> componentExists)
        {
            ValidateCommandComponent(componentExists);
        }

        private void ValidateCommandComponent(Predicate<string> componentExists)
        {
            int idxCommand = 0;

            foreach (Command cmd in Commands)
            {
                // Commands without a component are not reported; the index counts every entry,
                // null ones included, so it matches the command's position in the file.
                if (cmd != null && cmd.Component != null && !componentExists(cmd.Component.Value))
                {
                    // Produces messages such as "name.xml, Command[2]: Undefined component X",
                    // with the file name and no directory.
                    var errorMessage = string.Format("{0}, Command[{1}]: Undefined component {2}",
                                                    Path.GetFileName(_configFile.Filename),
                                                    idxCommand,
                                                    cmd.Component.Value);

                    _messagesContainer.AddErrorMessage(errorMessage);
                }

                idxCommand++;
            }
        }
    }

    internal abstract class SingleFileConfigurationWithComponents<TConfigFile>
        : SingleFileConfiguration<TConfigFile>, IComponentsContainer
            where TConfigFile : class, IConfigFile
    {
        /// <summary>
        /// Adds a Components view to the single-file base without changing reading or writing.
        /// </summary>
        protected SingleFileConfigurationWithComponents(string identification, IWritableMessagesContainer messagesContainer, TConfigFile configFile)
            : base(identification, messagesContainer, configFile) { }

        public IEnumerable<Component> Components
        {
            get
            {
                // Same null handling as Commands: any missing level gives an empty sequence.
                if (RawConfiguration == null || RawConfiguration.Components == null)
                {
                    return Enumerable.Empty<Component>();
                }

                var components = RawConfiguration.Components.Component;
                if (components == null)
                {
                    return Enumerable.Empty<Component>();
                }

                return components;
            }
        }
    }
}
