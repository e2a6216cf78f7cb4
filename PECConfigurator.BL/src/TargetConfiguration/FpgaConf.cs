/*
 * Keeps an FPGA configuration file together with a list of FPGA image files in the target's flash
 * config directory, keyed by target path. Reading loads the file through the base class, then
 * lists that directory and parses a header for each file whose extension matches. Edits mark
 * entries as Add or Remove and insert or change commands of components FPGA_PM, FPGA_IO and
 * FPGA_REMOTE. Writing saves the file first, then deletes entries marked Remove from flash and
 * copies entries marked Add. Validation checks each command whose file has a parsed header against
 * the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PECConfigurator.BL.TargetConfigurationElements;
using LansaLin.DA.PeldaTra;


namespace PECConfigurator.BL.TargetConfiguration
{
    internal sealed class FpgaConf : SingleFileConfigurationWithComponents<IFpgaConfigFile>, IFpgaConfigurationInternal
    {


        /// <summary>
        /// Exposes the live list, so callers that change it skip the HasChanged bookkeeping of the
        /// add and remove methods.
        /// </summary>
        public SortedList<string, FileEntry> Files { get { return _files; } }
        private readonly SortedList<string, FileEntry> _files = new SortedList<string, FileEntry>();

        /// <summary>
        /// Number of low bits of an FPGA_IO link mask that Validate checks, bits 0 to 15.
        /// </summary>
        private const int MaxDeviceLinks = 16;

        private readonly IPecTargetAccess _targetAccess;

        private readonly string _identification;

        private readonly string _fpgaFileDirectory;
        /// <summary>
        /// Matched against the lower-cased extension of each listed file, so ".FPF" also counts.
        /// </summary>
        private readonly string[] _fpgaFileExtension;
        private readonly IFpgaHeaderFactory _headerFactory;
      

        public FpgaConf(IPecTargetAccess targetAccess, string identification, IWritableMessagesContainer messagesContainer, IFpgaConfigFile configFile)
            : base(identification, messagesContainer, configFile)
        {
			_targetAccess = targetAccess;
			_identification = identification;
            _fpgaFileExtension = new [] { ".fpf", ".fpz", ".tar", ".tgz" };
            _fpgaFileDirectory = "/flash/sys/config/";
            _headerFactory = new FpgaHeaderFactory();


		}

		/// <summary>
		/// Change the file entry of "command" to "fileTarget".
		/// </summary>
		public bool ChangeFileOfFpgaCommand(Command command, string fileTarget)
		{
			// Returns false without change unless the first argument is an ArgString with a value;
			// only the command text is changed, not the file list.
			if (command != null && command.Arg != null
				&& command.Arg.Length > 0 && command.Arg[0] != null)
			{
				var arg = command.Arg[0].Item as ArgString;
				if (arg != null)
				{
					if (arg.Value != null && arg.Value.Value != null)
					{
						arg.Value.Value = fileTarget;
						return true;
					}
				}
			}
			return false;
		}

        internal bool AddNewFileToList(string fileHost, string fileTarget, bool compressFile)
		{
			// Set even when the file is already listed, because its host path or compression may
			// differ.
			HasChanged = true;

			// find it, already?
			FileEntry f = FindInFileList(fileTarget);

			if (f == null)
			{
				// not there -- add it
                var fileEntry = new FileEntry(fileHost, fileTarget, compressFile);
                // The key equals FileTarget, which is the value FindInFileList searches for, so
                // the two stay consistent.
                _files.Add(fileEntry.FileTarget, fileEntry);


				return true;
			}

			// it was there, already, let's just change the
			// remote file to "Add"
			 
			f.FileHost = fileHost;

			// Re-marking as Add makes WriteInternal copy the file again, even one marked Remove or
			// already on the target.
			f.FileAction = FileAction.Add;
            f.CompressFile = compressFile;

			// Both paths return true, so callers that test the result always go on.
			return true;
		}

        internal bool AddExistingFileToList(string fileTarget)
		{
			// prevent exact-duplicate entries:
            if (FindInFileList(fileTarget) != null) { return false; }

            // Built from the target path alone, since the file was found on the target during
            // reading.
            var fileEntry = new FileEntry(fileTarget);
            _files.Add(fileEntry.FileTarget, fileEntry);

			return true;
		}

		public void RemoveFileFromList(string fileTarget)
		{
			FileEntry f = FindInFileList(fileTarget);

			if (f == null)
			{
				return;
			}

			// A file already on flash is only marked and deleted by WriteInternal; a file never
			// written is simply dropped from the list.
			if (f.ExistsOnTarget)
			{
				f.FileAction = FileAction.Remove;
			}
			else
			{
                _files.Remove(f.FileTarget);
			}

			// Not reached when the file is unknown, so removing an absent file changes nothing.
			HasChanged = true;
		}

		public FileEntry FindInFileList(string fileTarget)
		{
            // A linear scan over the values comparing FileTarget rather than a key lookup; returns
            // null when absent.
            return _files.Values.FirstOrDefault(fileEntryElement => fileEntryElement.FileTarget == fileTarget);
		}

		public bool RemoveFpgaCommand(Command command)
		{
			// Returns false when the file has no command list to remove from.
			if (ConfigFile.Configuration != null
				&& ConfigFile.Configuration.Commands != null
				&& ConfigFile.Configuration.Commands.Command != null)
			{
				return ConfigFile.RemoveCommand(command);
			}

			return false;
		}

		/// <summary>
		/// ORs the Link masks of all executed FPGA_IO commands; for example masks 0x3 and 0x4 give
		/// 0x7.
		/// </summary>
		public uint GetAllActiveDeviceLinks()
		{
			uint flags = 0;

			foreach (Command cmd in ConfigFile.Configuration.Commands.Command)
			{
				// Needs at least two arguments, because the link mask is the second one.
				if (cmd != null && cmd.Arg != null && cmd.Arg.Length > 1 && cmd.Execute.Value == true)
				{
					switch (cmd.Component.Value)
					{
						case "FPGA_PM":
							break;

						case "FPGA_IO":
							// This cast throws if the second argument is not an integer argument.
							ArgInt arg2 = (ArgInt)cmd.Arg[1].Item;
							uint deviceLinks = (uint)arg2.Value.Value;
							flags |= deviceLinks;
							break;

						case "FPGA_REMOTE":
							break;
					}
				}
			}
			return flags;
		}

		/// <summary>
		/// Returns the file of the first executed FPGA_PM command whose file has a header and whose
		/// action matches, or any such file once the config file has changed; null otherwise.
		/// </summary>
		public string GetModifiedPmFpgaFile(FileAction fileAction)
		{
			foreach (Command cmd in ConfigFile.Configuration.Commands.Command)
			{
				FileEntry fe = TryGetFpgaFileEntry(cmd);
				if (fe != null)
				{
					if (cmd.Component.Value == "FPGA_PM")
					{
						if (fe.FileAction == fileAction || ConfigFile.HasChanged)
						{
							if (cmd.Execute.Value == true)
							{
								return fe.FileTarget;
							}
						}
					}
				}
			}

			return null;
		}

		#region private functions
		/// <summary>
		/// Returns null unless the first argument names a listed file whose header was parsed, so
		/// commands with unreadable files are skipped by its callers.
		/// </summary>
		private FileEntry TryGetFpgaFileEntry(Command command)
		{
			if (command == null
				|| command.Arg == null
				|| command.Arg.Length <= 0)
			{
				return null;
			}
			var arg0 = command.Arg[0].Item as ArgString;
			if (arg0 == null)
			{
				return null;
			}

			string fileName = arg0.Value.Value;
			FileEntry fe = FindInFileList(fileName);
			if (fe == null || fe.FpgaHeader==null)
			{
				return null;
			}

			return fe;
		}
		#endregion private functions

		#region commands

		#region FPGA_DownloadTask


		public void AddNewFpgaFileToList(string fileHost, string fileTarget, bool compressFile)
		{
			// If we can add to the list
            if (AddNewFileToList(fileHost, fileTarget, compressFile))
			{
				// Get the file entry
				FileEntry fileEntry = FindInFileList(fileTarget);

                // Guards the header read below if the entry cannot be found again.
                if (fileEntry == null)
                {
                    return;
                }

			    // The header is read from the host copy, since the file is not on the target until
			    // WriteInternal.
			    using (var targetFileSystem = new FileSystemAccess(Path.GetDirectoryName(fileHost)))
                {
                    using (var fileStream = targetFileSystem.GetStreamForReading(Path.GetFileName(fileHost)))
                    {
                        fileEntry.FpgaHeader = _headerFactory.CreateFpgaHeader(fileTarget, fileStream);
                    }
                }

			}
		}

	    /// <summary>
	    /// Inserts right after the last FPGA_PM command, or if none, after the last command with
	    /// routine SCF_LoadModule; for example with FPGA_PM at indexes 1 and 3 the new command goes
	    /// to index 4.
	    /// </summary>
	    public Command InsertFpgaPmCommand(string fileTarget)
		{
		    if (ConfigFile.Configuration == null
                || ConfigFile.Configuration.Commands == null
                || ConfigFile.Configuration.Commands.Command == null)
			{
				return null;
			}
            
            int index = 0;
			int positionToInsert = -1;

            foreach (var command in ConfigFile.Configuration.Commands.Command)
            {
                if (command.Component.Value == "FPGA_PM")
                {
                    positionToInsert = index;
                }

                index++;
            }


	        if (positionToInsert < 0)
	        {
                index = 0;
                foreach (var command in ConfigFile.Configuration.Commands.Command)
                {
                    if (command.Routine != null && command.Routine.Value != null
                        && command.Routine.Value == "SCF_LoadModule")
                    {
                        positionToInsert = index;
                    }

                    index++;
                }

	        }


			if (positionToInsert < 0)
			{
                // Neither anchor found, so there is no place for the command.
                throw new Exception("FPGA configuration file is not valid");
			}

			// Create elements
			var arg1File = ConfigFileElementsHelper.CreateArgString(fileTarget);
			var arg1 = ConfigFileElementsHelper.CreateArg("File", null, arg1File);

			// Create command
			var cmd = ConfigFileElementsHelper.CreateCommand("FPGA_program", "Program PM FPGA", "FPGA_PM", 1);
			// The command is created with one argument slot, filled here with the file name.
			cmd.Arg[0] = arg1;
            
			// Insert the new command
			if (!ConfigFile.InsertCommand(cmd, ++positionToInsert))
			{
				return null;
			}

		    return cmd;
		}

	    /// <summary>
	    /// Inserts after the last FPGA_IO command, or if none, just before the last
	    /// FPGA_DownloadTask or FPGA_ActivateDeviceLinks routine.
	    /// </summary>
	    public Command InsertFpgaIoCommand(string fileTarget)
		{
            if (ConfigFile.Configuration == null
                || ConfigFile.Configuration.Commands == null
                || ConfigFile.Configuration.Commands.Command == null)
		    {
		        return null;
		    }

            int index = 0;
			int positionToInsert = -1;

            foreach(var command in ConfigFile.Configuration.Commands.Command)
            {
                if (command.Component.Value == "FPGA_IO")
                {
                    positionToInsert = index;
                }

                index++;
            }
            
            if (positionToInsert < 0)
            {
                index = 0;
                foreach (var command in ConfigFile.Configuration.Commands.Command)
                {
                    if (command.Routine != null && command.Routine.Value != null)
                    {
                        if (command.Routine.Value == "FPGA_DownloadTask"
                            || command.Routine.Value == "FPGA_ActivateDeviceLinks")
                        {
                            positionToInsert = index;
                            // Subtracting one lets the later increment land on the anchor's own
                            // index; for example an anchor at 5 gives 4, the command goes to 5 and
                            // the anchor moves to 6. An anchor at index 0 gives -1 and the
                            // exception below.
                            positionToInsert--;
                        }
                    }

                    index++;
                }
                
            }


			if (positionToInsert < 0)
			{
                throw new Exception("FPGA configuration file is not valid");
			}

			// Create elements
			var arg1File = ConfigFileElementsHelper.CreateArgString(fileTarget);
			var arg1 = ConfigFileElementsHelper.CreateArg("File", null, arg1File);

			// Link mask argument, read back by GetAllActiveDeviceLinks and Validate as the second
			// argument.
			var arg2Link = ConfigFileElementsHelper.CreateArgInt(0, 0, 0xFFFFFFFF);
			var arg2 = ConfigFileElementsHelper.CreateArg("Link", null, arg2Link);

			var arg3NotRebootable = ConfigFileElementsHelper.CreateArgInt(0, 0, 0xFFFFFFFF);
			var arg3 = ConfigFileElementsHelper.CreateArg("Not rebootable", null, arg3NotRebootable);

			// Three slots, matching the three arguments set below.
			var cmd = ConfigFileElementsHelper.CreateCommand("FPGA_RegisterFileToDeviceLinkMapping", "Update IO FPGA", "FPGA_IO", 3);
			cmd.Arg[0] = arg1;
			cmd.Arg[1] = arg2;
			cmd.Arg[2] = arg3;

			if (!ConfigFile.InsertCommand(cmd, ++positionToInsert))
			{
				return null;
			}

		    return cmd;
		}

		/// <summary>
		/// Uses the same placement as InsertFpgaIoCommand, but keyed on FPGA_REMOTE commands.
		/// </summary>
		public Command InsertFpgaRemoteCommand(string fileTarget)
		{
            if (ConfigFile.Configuration == null
                || ConfigFile.Configuration.Commands == null
                || ConfigFile.Configuration.Commands.Command == null)
            {
                return null;
            }

            int index = 0;
			int positionToInsert = -1;

            foreach (var command in ConfigFile.Configuration.Commands.Command)
            {
                if (command.Component.Value == "FPGA_REMOTE")
                {
                    positionToInsert = index;
                }

                index++;
            }

            if(positionToInsert < 0)
            {
                index = 0;
                foreach (var command in ConfigFile.Configuration.Commands.Command)
                {
                    if (command.Routine != null && command.Routine.Value != null)
                    {
                        if (command.Routine.Value == "FPGA_DownloadTask"
                            || command.Routine.Value == "FPGA_ActivateDeviceLinks")
                        {
                            positionToInsert = index;
                            // Moves the position one before the anchor so the new command ends up
                            // in front of it.
                            positionToInsert--;
                        }
                    }

                    index++;
                }
            }

			if (positionToInsert < 0)
			{
                throw new Exception("FPGA configuration file is not valid");
			}

			// Create elements
			var arg1File = ConfigFileElementsHelper.CreateArgString(fileTarget);
			var arg1 = ConfigFileElementsHelper.CreateArg("File", null, arg1File);

			var arg2Link = ConfigFileElementsHelper.CreateArgInt(0, 0, 0xFFFFFFFF);
			var arg2 = ConfigFileElementsHelper.CreateArg("Link", null, arg2Link);

			// Two slots: the file and the link mask.
			var cmd = ConfigFileElementsHelper.CreateCommand("FPGA_download", "Download FPGA", "FPGA_REMOTE", 2);
			cmd.Arg[0] = arg1;
			cmd.Arg[1] = arg2;

			if (!ConfigFile.InsertCommand(cmd, ++positionToInsert))
			{
				return null;
			}

		    return cmd;
		}

		#endregion FPGA_DownloadTask
		#endregion commands

		protected override void ReadInternal()
		{
			// The config file is read first, so its commands are available when the file list is
			// built.
			base.ReadInternal();

			// List all files in the FPGA file directory

			var filenames = _targetAccess.ListFiles(_fpgaFileDirectory);

			foreach (string filename in filenames)
			{
				// Only files with the known FPGA extensions are listed; entries are stored with
				// the full directory path.
				if (_fpgaFileExtension.Contains(Path.GetExtension(filename).ToLower()))
				{
                    AddExistingFileToList(_fpgaFileDirectory + filename);


					// A header that cannot be read is logged and the entry kept without one, so
					// validation and the PM lookup ignore it.
					try
					{
						FileEntry fileEntry = FindInFileList(_fpgaFileDirectory + filename);
						using (Stream fileStream = _targetAccess.GetStreamForReading(_fpgaFileDirectory + filename))
						{
							fileEntry.FpgaHeader = _headerFactory.CreateFpgaHeader(filename, fileStream);
						}
					}
					catch (Exception ex)
					{
						RENLEZA.Core.Log.CTLog.Instance.Log(_identification, ex);
					}
				}
			}
		}

		protected override void WriteInternal()
		{
            // The config file is written before the flash files are changed.
            base.WriteInternal();

		    // Handle FPGA files
            List<string> filesToRemove  = new List<string>();
            // Snapshotted with ToArray, and removals are collected to run after the loop, so the
            // dictionary is not changed while it is enumerated.
            var filesToDelete = _files.Values.Where(f => f.FileAction == FileAction.Remove).ToArray();
            foreach (var fileEntry in filesToDelete)
            {
                RENLEZA.Core.Log.CTLog.Instance.Log(_identification, "Delete file from flash " + fileEntry.FileTarget);
                _targetAccess.RemoveFile(fileEntry.FileTarget);

                // update file states
                fileEntry.ExistsOnTarget = false;
                // Reset before RemoveFileFromList runs; since ExistsOnTarget is now false, that
                // call drops the entry instead of marking it Remove again.
                fileEntry.FileAction = FileAction.Nothing;
                filesToRemove.Add(fileEntry.FileTarget);
            }
            filesToRemove.ForEach(RemoveFileFromList);

            var filesToAdd = _files.Values.Where(f => f.FileAction == FileAction.Add).ToArray();
			foreach (FileEntry fileEntry in filesToAdd)
			{
				RENLEZA.Core.Log.CTLog.Instance.Log(_identification, "Copy file to flash " + fileEntry.FileTarget);
                // After this the entry counts as present on flash, so a later remove marks it
                // instead of dropping it.
                _targetAccess.CopyFileToTarget(fileEntry.FileHost, fileEntry.FileTarget, fileEntry.CompressFile, true);
                // update file states
                fileEntry.ExistsOnTarget = true;
                fileEntry.FileAction = FileAction.Nothing;
			}
		}

		protected override void ClearInternal()
		{
            // Clears the file list before the base class releases the config file.
            _files.Clear();
            base.ClearInternal();
		}

		public override void Validate(bool validateChangesOnly, Predicate<string> componentExists)
		{
			// Reports commands whose component does not exist before checking the FPGA files.
			base.Validate(validateChangesOnly, componentExists);

		    _targetAccess.GetControllerType();

			// Verify the FPGA commands
            foreach (Command cmd in ConfigFile.Configuration.Commands.Command)
			{
				try
				{
					FileEntry fe = TryGetFpgaFileEntry(cmd);
					// Commands without a listed file that has a parsed header are skipped.
					if (fe == null)
					{
						continue;
					}

					switch (cmd.Component.Value)
					{
						case "FPGA_PM":
                            // With validateChangesOnly set, only files marked Add are checked.
                            if (validateChangesOnly && fe.FileAction != FileAction.Add)
							{
								break;
							}
                            
							// -1 is passed as the link for the PM FPGA, which has no link mask.
							fe.FpgaHeader.Validate(_targetAccess, -1, MessagesContainer);                            
							break;

						case "FPGA_IO":

							if (!validateChangesOnly || fe.FileAction == FileAction.Add)
							{
								ArgInt arg2 = (ArgInt)cmd.Arg[1].Item;
								// The header is validated once for each set bit among the low 16
								// bits; for example mask 0x5 checks links 0 and 2.
								var flags = (long)arg2.Value.Value;

								for (int bit = 0; bit < MaxDeviceLinks; ++bit)
								{
									var mask = (int)Math.Pow(2, bit);
									var result = flags & mask;

									if (result == mask)
									{								
										fe.FpgaHeader.Validate(_targetAccess, bit, MessagesContainer);
									}
								}
							}

							break;

						case "FPGA_REMOTE":
                            break;
					}
				}
                catch (Exception ex)
                {
                    // A failure in one command becomes an error message and the loop goes on with
                    // the next command.
                    MessagesContainer.AddErrorMessage(ex.Message);
                }
			}
		}
	}
}
