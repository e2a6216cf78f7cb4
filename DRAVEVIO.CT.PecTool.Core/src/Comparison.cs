/*
 * Builds a list of CompareData rows that set an archive target side by side with a live PEC
 * target, one row per compared item. Compare first makes sure both targets are open and have a
 * configuration loaded. It then adds identification, controller and release rows. Only when both
 * configurations exist does it add configuration checks, per-file FPGA rows merged across both
 * sides, M/S application rows, ControlIT application, cold retain and OPC rows, and a file-system
 * row. File-based checks copy matching files from each target into fresh temp folders, compare
 * them byte by byte and delete the folders afterwards. Several checks change which folders they
 * inspect depending on whether the targets report major release 5 or higher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using LansaLin.DA.PeldaTra;

namespace DRAVEVIO.CT.PecTool.Core
{
    /// <summary>
    /// The only instance state is the fixed pair of application folders, so each Compare call
    /// builds its rows from scratch.
    /// </summary>
    internal class Comparison
    {
        /// <summary>
        /// Remote path of the XML file that GetMsValues reads; it is static readonly, so it is read
        /// from settings once, when the type is initialised.
        /// </summary>
        private static readonly string MicrosoftVersionXml = PECConfigurator.BL.Core.Properties.Settings.Default.MsVersionXml;
        /// <summary>
        /// Remote path of the OPC zip; whether either target has this file decides if an OPC row is
        /// produced at all.
        /// </summary>
        private static readonly string TargetOpcFile = PECConfigurator.BL.Core.Properties.Settings.Default.TargetOpcFile;
        private static readonly string ConfigSoftwareFile = PECConfigurator.BL.Core.Properties.Settings.Default.ConfigSoftwareFile;
        /// <summary>
        /// Both ControlIT application folders, in this order; index 0 alone is used when both
        /// targets are release 5 or later.
        /// </summary>
        private readonly string[] _applicationFolders = new[] { @"/flash/project/ContrIT/1", @"/flash/project/ContrIT/2" };

        /// <summary>
        /// Rows are appended in a fixed order: identification, controller, release, then the
        /// detailed rows, which are added only when both Configuration objects are non-null after
        /// ReadCompareData.
        /// </summary>
        public IEnumerable<PECConfigurator.BL.Core.Target.CompareData> Compare(
            PECConfigurator.BL.Core.Target.IZipPecTarget selectedArchive,
            PECConfigurator.BL.Core.Target.PecTargetReally.IFtpPecTarget selectedPec)
        {
            // Must run first. It opens each target and reads its configuration if missing, and it
            // logs and swallows failures, so a target that failed to load ends up with a null
            // Configuration and the guarded block below is skipped.
            ReadCompareData(selectedArchive, selectedPec);
            var resultData = new List<PECConfigurator.BL.Core.Target.CompareData>();
            // The identification row has an empty item name and is marked equal whatever the two
            // values are, so differing identifications never count as a mismatch.
            var identificationData = new PECConfigurator.BL.Core.Target.CompareData
            {
                ItemToCompare = "",
                ArchiveValue = selectedArchive.Identification,
                TargetValue = selectedPec.Identification,
                EqualArchive = true
            };
            resultData.Add(identificationData);

            var dataController = new PECConfigurator.BL.Core.Target.CompareData
            {
                ItemToCompare = "Controller",
                ArchiveValue = selectedArchive.TargetAccess.ControllerType,
                TargetValue = selectedPec.TargetAccess.ControllerType
            };
            dataController.EqualArchive = dataController.ArchiveValue == dataController.TargetValue;
            resultData.Add(dataController);

            var dataSoftwarerelease = new PECConfigurator.BL.Core.Target.CompareData
            {
                ItemToCompare = "PEC SW Release",
                ArchiveValue = GetRelease(selectedArchive),
                TargetValue = GetRelease(selectedPec)
            };
            dataSoftwarerelease.EqualArchive = dataSoftwarerelease.ArchiveValue == dataSoftwarerelease.TargetValue;
            resultData.Add(dataSoftwarerelease);

            // Everything inside reads the Configuration trees; if either side has none, the result
            // stops at the three rows above.
            if (selectedPec.Configuration != null && selectedArchive.Configuration != null)
            {
                // ArchiveValue and TargetValue hold fixed placeholder text here; the verdict is
                // carried only by EqualArchive and Comment.
                var dataConfigurationController = new PECConfigurator.BL.Core.Target.CompareData
                {
                    ItemToCompare = "Controller Config",
                    ArchiveValue = "Configuration", TargetValue = "Configuration"
                };
                var archiveConfigObject = selectedArchive.Configuration.SoftwareConfiguration.RawConfiguration;
                var targetConfigObject = selectedPec.Configuration.SoftwareConfiguration.RawConfiguration;
                // Equality is left to the raw configuration object's own Equals; on a mismatch the
                // Comment points the user to the Configurator tab.
                dataConfigurationController.EqualArchive = archiveConfigObject.Equals(targetConfigObject);
                if (!dataConfigurationController.EqualArchive)
                {
                    dataConfigurationController.Comment = "Controller configuration does not match. See Configurator tab.";
                }
                resultData.Add(dataConfigurationController);

                var dataConfigurationFpga = new PECConfigurator.BL.Core.Target.CompareData
                {
                    ItemToCompare = "FPGA Config",
                    ArchiveValue = "Configuration",
                    TargetValue = "Configuration"
                };
                // FpgaConfiguration is cast to IRawConfigurationContainer to reach its raw object;
                // the cast throws if either side's FPGA configuration does not implement it.
                var archiveFpgaConfigObject = ((PECConfigurator.BL.TargetConfiguration.IRawConfigurationContainer)selectedArchive.Configuration.FpgaConfiguration).RawConfiguration;
                var targetFpgaConfigObject = ((PECConfigurator.BL.TargetConfiguration.IRawConfigurationContainer)selectedPec.Configuration.FpgaConfiguration).RawConfiguration;
                dataConfigurationFpga.EqualArchive = archiveFpgaConfigObject.Equals(targetFpgaConfigObject);
                if (!dataConfigurationFpga.EqualArchive)
                {
                    dataConfigurationFpga.Comment = "FPGA configuration does not match. See Configurator tab.";
                }
                resultData.Add(dataConfigurationFpga);

                // Each side's FPGA rows carry their own file text in ArchiveValue, and
                // MergeFpgaData then pairs them; the pec-side list is consumed by the merge.
                var dataFpgaMerged = MergeFpgaData(GetFpgaData(selectedArchive), GetFpgaData(selectedPec));
                // Inserting at Count appends the merged FPGA rows after the configuration rows.
                resultData.InsertRange(resultData.Count, dataFpgaMerged);

                // GetMsValues returns two entries, name then release, and fills both with NA on
                // any failure other than an unavailable target, so indexes 0 and 1 always exist.
                var archiveMsValues = GetMsValues(selectedArchive);
                var pecMsValues = GetMsValues(selectedPec);
                var microsoftAppName = new PECConfigurator.BL.Core.Target.CompareData
                {
                    ItemToCompare = "M/S application Name",
                    ArchiveValue = archiveMsValues[0],
                    TargetValue = pecMsValues[0]
                };
                microsoftAppName.EqualArchive = microsoftAppName.ArchiveValue == microsoftAppName.TargetValue;
                resultData.Add(microsoftAppName);
                var microsoftAppRelease = new PECConfigurator.BL.Core.Target.CompareData
                {
                    ItemToCompare = "M/S application Release",
                    ArchiveValue = archiveMsValues[1],
                    TargetValue = pecMsValues[1]
                };
                microsoftAppRelease.EqualArchive = microsoftAppRelease.ArchiveValue == microsoftAppRelease.TargetValue;
                resultData.Add(microsoftAppRelease);

                // Adds the ControlIT application and cold retain rows, plus an OPC row when one
                // applies.
                var dataCitValues = CompareCitValues(selectedArchive, selectedPec);
                resultData.InsertRange(resultData.Count, dataCitValues);

                // The file-system comparison row is always the last row when the detailed block
                // runs.
                var dataFileSystemsComparison = new PECConfigurator.BL.Core.Target.FileSystemsComparer().Compare(selectedArchive, selectedPec);
                resultData.Add(dataFileSystemsComparison);
            }
            return resultData;
        }

        private static string GetRelease(PECConfigurator.BL.Core.Target.IPecTarget selectedTarget)
        {
            return selectedTarget.TargetAccess.ReleaseWithRevision ?? "NA";
        }

        /// <summary>
        /// Produces one row per executed command whose routine is one of the three FPGA routines,
        /// in command order. Each row puts this target's file text in ArchiveValue, whichever side
        /// the target is; MergeFpgaData later moves the pec side's text into TargetValue. A
        /// configured file that is absent from the file list, or not on the target, yields a "not
        /// available" row with a Comment.
        /// </summary>
        private static IList<PECConfigurator.BL.Core.Target.CompareData> GetFpgaData(PECConfigurator.BL.Core.Target.IPecTarget selectedTarget)
        {
            var resultList = new List<PECConfigurator.BL.Core.Target.CompareData>();
            var configObject = ((PECConfigurator.BL.TargetConfiguration.IRawConfigurationContainer)selectedTarget.Configuration.FpgaConfiguration).RawConfiguration;
            var fileList = selectedTarget.Configuration.FpgaConfiguration.Files;
            foreach (var command in configObject.Commands.Command)
            {
                // Commands whose Execute flag is false produce no row.
                if (command.Execute.Value)
                {
                    var programFpgaFilename = new[] { "FPGA_program", "FPGA_download", "FPGA_RegisterFileToDeviceLinkMapping" }.Contains(command.Routine.Value);
                    if (programFpgaFilename)
                    {
                        var dataFpgaSingle = new PECConfigurator.BL.Core.Target.CompareData();
                        // The first argument is expected to be an ArgString holding the file name;
                        // the cast throws for any other argument type.
                        var argument = (PECConfigurator.BL.TargetConfigurationElements.ArgString)command.Arg[0].Item;
                        var filename = argument.Value.Value;
                        // The short-circuit order matters: the indexer is only reached once
                        // ContainsKey has confirmed the key.
                        if (!fileList.ContainsKey(filename) || !fileList[filename].ExistsOnTarget)
                        {
                            dataFpgaSingle.ItemToCompare = "--> FPGA program file";
                            dataFpgaSingle.ArchiveValue = "FPGA file: " + filename + " is configured, but not available.";
                            // The Comment names the target, so in the merged list it is clear
                            // which side lacked the file.
                            dataFpgaSingle.Comment += "FPGA file: " + filename + " is configured, but not available on " + selectedTarget.Identification + "\n";
                        }
                        else
                        {
                            // program shows the description and version, download adds the link
                            // mask, and the update routine also adds the third argument as the
                            // not-rebootable flag.
                            switch (command.Routine.Value)
                            {
                                case "FPGA_program":
                                    dataFpgaSingle.ItemToCompare = "--> FPGA program file";
                                    dataFpgaSingle.ArchiveValue = "Description: " + fileList[filename].FpgaHeader.Description +
                                                                  "Version: " + fileList[filename].FpgaHeader.Version;
                                    break;
                                case "FPGA_download":
                                    dataFpgaSingle.ItemToCompare = "--> FPGA download file";
                                    dataFpgaSingle.ArchiveValue = "Description: " + fileList[filename].FpgaHeader.Description +
                                                                  "Version: " + fileList[filename].FpgaHeader.Version +
                                                                  "\nLinkmask: " + GetLinkMask(command);
                                    break;
                                case "FPGA_RegisterFileToDeviceLinkMapping":
                                    dataFpgaSingle.ItemToCompare = "--> FPGA update file";
                                    dataFpgaSingle.ArchiveValue = "Description: " + fileList[filename].FpgaHeader.Description +
                                                                  "Version: " + fileList[filename].FpgaHeader.Version +
                                                                  "\nLinkmask: " + GetLinkMask(command) +
                                                                  "\nNot rebootable flag: " + command.Arg[2].Item;
                                    break;
                                default:
                                    // Reachable only if a routine passes the name filter above
                                    // without matching a case here, since both use the same three
                                    // names.
                                    throw new LansaLin.DA.TargetAccessException.TargetInternalException("Undefined FPGA Routine.");
                            }
                        }
                        resultList.Add(dataFpgaSingle);
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Pairs archive rows with pec rows whose item name and ArchiveValue text both match,
        /// taking the first match. Each pec row is used at most once because it is removed once
        /// matched. Example: archive [program A, download B] and pec [program A, program C] give
        /// program A equal, download B with target NA, then program C with archive NA. The input
        /// rows are mutated and reused as output.
        /// </summary>
        private static IEnumerable<PECConfigurator.BL.Core.Target.CompareData> MergeFpgaData(
            IEnumerable<PECConfigurator.BL.Core.Target.CompareData> archiveValues,
            IList<PECConfigurator.BL.Core.Target.CompareData> pecValues)
        {
            var resultList = new List<PECConfigurator.BL.Core.Target.CompareData>();
            foreach (var archiveData in archiveValues)
            {
                var valueFound = false;
                foreach (var pecData in pecValues)
                {
                    if (archiveData.ItemToCompare == pecData.ItemToCompare && archiveData.ArchiveValue == pecData.ArchiveValue)
                    {
                        archiveData.TargetValue = pecData.ArchiveValue;
                        archiveData.EqualArchive = true;
                        // The removal is followed at once by break, so enumeration of pecValues
                        // never continues after the list changes.
                        pecValues.Remove(pecData);
                        valueFound = true;
                        break;
                    }
                }
                if (!valueFound)
                {
                    archiveData.TargetValue = "NA";
                    archiveData.EqualArchive = false;
                }
                resultList.Add(archiveData);
            }
            // Pec rows left unmatched are appended after all archive rows and are shown only in
            // the target column.
            foreach (var pecData in pecValues)
            {
                // The text is copied to TargetValue before ArchiveValue is overwritten with NA;
                // reversing these steps would lose it.
                pecData.TargetValue = pecData.ArchiveValue;
                pecData.ArchiveValue = "NA";
                pecData.EqualArchive = false;
                resultList.Add(pecData);
            }
            return resultList;
        }

        /// <summary>
        /// Copies the version XML from the target into a temp file and reads the Description and
        /// Version attributes of the Software/MSApp element under the document root.
        /// </summary>
        private static string[] GetMsValues(PECConfigurator.BL.Core.Target.IPecTarget selectedTarget)
        {
            var xmlDoc = new XmlDocument();
            var result = new string[2];
            var tempFileName = Path.GetTempFileName();
            try
            {
                selectedTarget.TargetAccess.CopyFileFromTarget(MicrosoftVersionXml, tempFileName, true);
                xmlDoc.Load(tempFileName);
                var xmlNode = xmlDoc.DocumentElement.SelectSingleNode("Software").SelectSingleNode("MSApp");
                result[0] = xmlNode.Attributes["Description"].Value;
                result[1] = xmlNode.Attributes["Version"].Value;
            }
            catch (LansaLin.DA.TargetAccessException.TargetNotAvailableException)
            {
                // An unavailable target is rethrown, so the whole comparison fails instead of
                // reporting NA.
                throw;
            }
            catch
            {
                // Any other failure, such as a missing file, element or attribute, yields NA for
                // both values.
                result[0] = "NA";
                result[1] = "NA";
            }
            finally
            {
                // The temp file is deleted on every path, including the rethrow.
                File.Delete(tempFileName);
            }
            return result;
        }

        /// <summary>
        /// Loads the archive first, then the pec; neither call throws, because failures are only
        /// logged.
        /// </summary>
        private static void ReadCompareData(PECConfigurator.BL.Core.Target.IPecTarget selectedArchive, PECConfigurator.BL.Core.Target.IPecTarget selectedPec)
        {
            ReadCompareDataForTarget(selectedArchive);
            ReadCompareDataForTarget(selectedPec);
        }

        /// <summary>
        /// Opens the target only if it is not already open, and reads the configuration only if
        /// none is loaded, so repeated comparisons reuse what is already there. Any exception is
        /// logged and swallowed; Compare then sees a null Configuration and skips its detailed
        /// rows.
        /// </summary>
        private static void ReadCompareDataForTarget(PECConfigurator.BL.Core.Target.IPecTarget pecTarget)
        {
            try
            {
                if (!pecTarget.IsOpen)
                {
                    pecTarget.Open();
                }
                if (pecTarget.Configuration == null)
                {
                    pecTarget.ReadConfig();
                }
            }
            catch (Exception exception)
            {
                global::RENLEZA.Core.Log.CTLog.Instance.Log(string.Format("Reading compare data for {0} failed", pecTarget.Identification), exception);
            }
        }

        /// <summary>
        /// The link mask is the second argument. It is printed as a number only when that
        /// argument's runtime type is named ArgInt; otherwise the text "not available" is returned.
        /// </summary>
        private static string GetLinkMask(PECConfigurator.BL.TargetConfigurationElements.Command command)
        {
            var linkMask = "not available";
            if (command.Arg[1].Item.GetType().Name == "ArgInt")
            {
                var arg = (PECConfigurator.BL.TargetConfigurationElements.ArgInt)command.Arg[1].Item;
                linkMask = arg.Value.Value.ToString();
            }
            return linkMask;
        }

        private IEnumerable<PECConfigurator.BL.Core.Target.CompareData> CompareCitValues(PECConfigurator.BL.Core.Target.IPecTarget selectedArchive, PECConfigurator.BL.Core.Target.IPecTarget selectedPec)
        {
            var resultList = new List<PECConfigurator.BL.Core.Target.CompareData>
            {
                CompareCitApplication(selectedArchive, selectedPec),
                CompareCitColdRetain(selectedArchive, selectedPec)
            };
            // The OPC row is optional; CompareCitOpcFiles returns null when it does not apply.
            var opcCompareResult = CompareCitOpcFiles(selectedArchive, selectedPec);
            if (opcCompareResult != null)
            {
                resultList.Add(opcCompareResult);
            }
            return resultList;
        }

        /// <summary>
        /// Starts as equal and ANDs in each folder's result, so one mismatching folder makes the
        /// whole row unequal. ArchiveValue and TargetValue reflect the last folder processed, while
        /// Comment gains a line for each missing folder.
        /// </summary>
        private PECConfigurator.BL.Core.Target.CompareData CompareCitApplication(PECConfigurator.BL.Core.Target.IPecTarget selectedArchive, PECConfigurator.BL.Core.Target.IPecTarget selectedPec)
        {
            var resultData = new PECConfigurator.BL.Core.Target.CompareData { ItemToCompare = "ControlIT application", EqualArchive = true };
            var fileFilter = new[] { ".BDO", ".TXT", ".BTD", ".BPD", ".BPF", ".dom", ".inf", ".dat" };

            foreach (var sourceFolder in _applicationFolders)
            {

                // New random temp folders on each pass keep the files of the two application
                // folders apart.
                var tempDirPath1 = GetTempDirectory();
                var tempDirPath2 = GetTempDirectory();

                if (!CopyDirectory(selectedArchive, sourceFolder, tempDirPath1, fileFilter))
                {
                    resultData.ArchiveValue = "NA";
                    resultData.Comment += string.Format("Archive: CIT application in folder: {0} missing.\n", sourceFolder);
                }
                else
                {
                    resultData.ArchiveValue = "CIT application files available";
                }
                
                if (!CopyDirectory(selectedPec, sourceFolder, tempDirPath2, fileFilter))
                {
                    resultData.TargetValue = "NA";
                    resultData.Comment += string.Format("PEC: CIT application in folder: {0} missing.\n", sourceFolder);
                }
                else
                {
                    resultData.TargetValue = "CIT application files available";
                }
                
                // A folder missing on both sides still counts as equal, because both temp folders
                // exist but are empty and DirectoryCompare finds zero files in each. A folder
                // present on only one side makes the row unequal.
                resultData.EqualArchive &= DirectoryCompare(tempDirPath1, tempDirPath2);
                Directory.Delete(tempDirPath1, true);
                Directory.Delete(tempDirPath2, true);

                // When both targets are release 5 or later, the loop breaks after the first
                // folder; otherwise both application folders are compared.
                const int firstMajorRelease = 5;
                if (selectedArchive.TargetAccess.MajorRelease >= firstMajorRelease && selectedPec.TargetAccess.MajorRelease >= firstMajorRelease)
                {
                    break;
                }
            }

            return resultData;
        }

        /// <summary>
        /// Compares cold retain files folder by folder and returns at the first mismatch with
        /// EqualArchive false. When both targets are release 5 or later, only the first application
        /// folder is checked. Otherwise four folders are checked: both application folders, then
        /// their cretain subfolders. ArchiveValue and TargetValue describe the last folder
        /// examined.
        /// </summary>
        private PECConfigurator.BL.Core.Target.CompareData CompareCitColdRetain(PECConfigurator.BL.Core.Target.IPecTarget selectedArchive, PECConfigurator.BL.Core.Target.IPecTarget selectedPec)
        {
            var additionalDirectories = new[] { "/flash/project/ContrIT/1/cretain", "/flash/project/ContrIT/2/cretain" };
            string[] directoriesToCheck;
            var fileFilter = new[] { ".BRV", ".chk", ".crv" };
            var resultData = new PECConfigurator.BL.Core.Target.CompareData { ItemToCompare = "ControlIT cold retain" };

            if (selectedArchive.TargetAccess.MajorRelease >= 5 && selectedPec.TargetAccess.MajorRelease >= 5)
            {
                directoriesToCheck = new[] { _applicationFolders[0] };
            }
            else
            {
                // The four slots hold the application folders at indexes 0 and 1 and the cretain
                // subfolders at 2 and 3.
                directoriesToCheck = new string[4];
                _applicationFolders.CopyTo(directoriesToCheck, 0);
                additionalDirectories.CopyTo(directoriesToCheck, 2);
            }

            foreach (var sourceFolder in directoriesToCheck)
            {

                var tempDirPath1 = GetTempDirectory();
                var tempDirPath2 = GetTempDirectory();

                resultData.ArchiveValue = CopyDirectory(selectedArchive, sourceFolder, tempDirPath1, fileFilter)
                                              ? "Cold retain file(s) available"
                                              : "NA";

                resultData.TargetValue = CopyDirectory(selectedPec, sourceFolder, tempDirPath2, fileFilter)
                                             ? "Cold retain file(s) available"
                                             : "NA";

                // Both temp folders are deleted before the early return, so a mismatch leaves no
                // copied files behind.
                if (!DirectoryCompare(tempDirPath1, tempDirPath2))
                {
                    resultData.EqualArchive = false;
                    resultData.Comment = "Cold retain file(s) do not match.";
                    Directory.Delete(tempDirPath1, true);
                    Directory.Delete(tempDirPath2, true);
                    return resultData;
                }

                resultData.EqualArchive = true;
                Directory.Delete(tempDirPath1, true);
                Directory.Delete(tempDirPath2, true);
            }

            return resultData;
        }

        /// <summary>
        /// Returns null, meaning no row, unless at least one target is release 5 or later and at
        /// least one target has the OPC file. These checks use OR, unlike the AND in the ControlIT
        /// checks, so a mixed-release pair still gets an OPC row.
        /// </summary>
        private static PECConfigurator.BL.Core.Target.CompareData CompareCitOpcFiles(PECConfigurator.BL.Core.Target.IPecTarget selectedArchive, PECConfigurator.BL.Core.Target.IPecTarget selectedPec)
        {
            var resultData = new PECConfigurator.BL.Core.Target.CompareData();

            if (selectedArchive.TargetAccess.MajorRelease >= 5 || selectedPec.TargetAccess.MajorRelease >= 5)
            {
                if (selectedArchive.TargetAccess.IsFile(TargetOpcFile)
                    || selectedPec.TargetAccess.IsFile(TargetOpcFile))
                {
                    resultData.ItemToCompare = "ControlIT OPC files";
                    var localOpcFilesLocation1 = GetTempDirectory();
                    var localOpcFilesLocation2 = GetTempDirectory();
                    // A side without the file leaves its temp folder empty; if the other side
                    // extracted files, the file counts differ and the row is unequal.
                    resultData.ArchiveValue = GetOpcFiles(selectedArchive, localOpcFilesLocation1)
                                                  ? "OPC files available"
                                                  : "NA";
                    resultData.TargetValue = GetOpcFiles(selectedPec, localOpcFilesLocation2)
                                                 ? "OPC files available"
                                                 : "NA";
                    if (!DirectoryCompare(localOpcFilesLocation1, localOpcFilesLocation2))
                    {
                        resultData.EqualArchive = false;
                        resultData.Comment = "OPC file does not match.";
                    }
                    else
                    {
                        resultData.EqualArchive = true;
                    }
                    Directory.Delete(localOpcFilesLocation1, true);
                    Directory.Delete(localOpcFilesLocation2, true);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // no opcdata.zip in version 4 controllers
                return null;
            }

            return resultData;
        }

        /// <summary>
        /// Copies the OPC zip into a temp file and extracts it into the given folder with FastZip.
        /// Returns false if the file is absent, or if extraction throws, in which case the error is
        /// logged and shown in a message box. The copy runs outside the try, so an exception from
        /// the copy reaches the caller.
        /// </summary>
        private static bool GetOpcFiles(PECConfigurator.BL.Core.Target.IPecTarget selectedTarget, string localOpcFilesLocation)
        {
            if (!selectedTarget.TargetAccess.IsFile(TargetOpcFile))
            {
                return false;
            }
            
            var tempFile = Path.GetTempFileName();
            var extracted = true;
            selectedTarget.TargetAccess.CopyFileFromTarget(TargetOpcFile, tempFile, false);

            try
            {
                var toUnzip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                toUnzip.ExtractZip(tempFile, localOpcFilesLocation, null);
            }
            catch (Exception exception)
            {
                global::RENLEZA.Core.Log.CTLog.Instance.Log(exception);
                System.Windows.Forms.MessageBox.Show("Not possible to extract file: " + tempFile + ".\n" + exception.Message, @"Extract error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                extracted = false;
            }

            // The temp zip is removed whether or not extraction succeeded.
            File.Delete(tempFile);

            return extracted;
        }

        /// <summary>
        /// Returns true only if at least one file was copied. The local folder is created up front,
        /// so it exists for DirectoryCompare even when nothing is copied. With a filter, only files
        /// whose extension exactly matches an entry are copied; with null, every listed file is
        /// copied.
        /// </summary>
        private static bool CopyDirectory(PECConfigurator.BL.Core.Target.IPecTarget selectedTarget, string sourceFolder, string targetFolder, IEnumerable<string> extensionFilter)
        {
            var result = false;

            Directory.CreateDirectory(targetFolder);
            
            if (!selectedTarget.TargetAccess.IsDirectory(sourceFolder))
            {
                // no such directory on zip/target -> should not break the full comparison 
                return false;
            }

            var filelist = selectedTarget.TargetAccess.ListFiles(sourceFolder);
            if (filelist.Length == 0)
            {
                // no files in directory on zip/target -> no need to break the full comparison
                return false;
            }
            
            foreach (var item in filelist)
            {
                // Both paths are joined with a backslash, including the path on the target side.
                var targetPath = targetFolder + "\\" + item;
                var sourcePath = sourceFolder + "\\" + item;

                if (extensionFilter != null)
                {
                    foreach (var fileExtension in extensionFilter)
                    {
                        // GetExtension returns the extension with its dot, and == is
                        // case-sensitive, so a file ending in .txt does not match the ".TXT"
                        // entry.
                        if (Path.GetExtension(item) == fileExtension)
                        {
                            selectedTarget.TargetAccess.CopyFileFromTarget(sourcePath, targetPath, false);
                            result = true;
                        }
                    }
                }
                else
                {
                    selectedTarget.TargetAccess.CopyFileFromTarget(sourcePath, targetPath, false);
                    result = true;
                }

            }
            return result;
        }

        /// <summary>
        /// Identical path strings count as equal without opening anything. Different lengths return
        /// false at once; otherwise bytes are read in step until they differ or both streams reach
        /// end of file (-1).
        /// </summary>
        private static bool FileCompare(string file1, string file2)
        {
            if (file1 == file2)
            {
                return true;
            }

            var sr1 = new FileStream(file1, FileMode.Open);
            var sr2 = new FileStream(file2, FileMode.Open);

            if (sr1.Length != sr2.Length)
            {
                sr1.Close();
                sr2.Close();
                return false;
            }
            
            int file1Byte;
            int file2Byte;
            do
            {
                file1Byte = sr1.ReadByte();
                file2Byte = sr2.ReadByte();
            } while ((file1Byte == file2Byte) && (file1Byte != -1));

            sr1.Close();
            sr2.Close();

            // Both reads returning -1 give a difference of 0 and true; a differing byte gives a
            // nonzero difference and false.
            return ((file1Byte - file2Byte) == 0);
        }

        /// <summary>
        /// Requires both folders to exist, equal file counts, and for each file in path1 exactly
        /// one same-named file in path2 with identical bytes. Only top-level files are compared;
        /// subfolders are ignored.
        /// </summary>
        private static bool DirectoryCompare(string path1, string path2)
        {
            if (!(Directory.Exists(path1) && Directory.Exists(path2)))
            {
                return false;
            }
            if (Directory.GetFiles(path1).Length != Directory.GetFiles(path2).Length)
            {
                return false;
            }

            foreach (var item in Directory.GetFiles(path1))
            {
                // The file name is the last backslash-separated segment of the full path.
                var pathData = item.Split('\\');
                var fileName = pathData[pathData.Length - 1];
                // The name is passed to GetFiles as a search pattern for path2, and exactly one
                // hit is required.
                var filePath2 = Directory.GetFiles(path2, fileName);
                if (filePath2.Length == 1)
                {
                    if (!FileCompare(item, filePath2.ElementAt(0)))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The folder has a random name under the system temp path and is created at once so
        /// callers can copy into it; callers delete it recursively when they are done.
        /// </summary>
        private static string GetTempDirectory()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);

            return path;
        }
    }
}
