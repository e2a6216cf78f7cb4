/*
 * Creates upload operations that copy the files of a live PEC into a zip archive target and then
 * save the archive. If the archive already has a configuration, the files it lists are removed
 * first; if it has none, the PEC's folder tree under flash is recreated. After the PEC files, a
 * hardware.xml taken from resources by controller type is written. The archive is then saved, and
 * it is disposed even when a step throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Platform._Model;
using RENLEZA.Framework.Plugins.Validators;
using PECConfigurator.BL.Core.Properties;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.Services;
using LansaLin.DA.PeldaTra;

namespace PECConfigurator.BL.Core.Target.PecTargetReally
{
    internal class PecUploadService : ImmortalService, IUploadService
    {
        public IOperation Upload(IZipPecTarget selectedArchive)
        {
            return new UploadOperation(PecTarget, selectedArchive);
        }

        /// <summary>
        /// Copy operation with the PEC as source and the archive as target; progress is reported
        /// through the base class's increase and update events.
        /// </summary>
        private class UploadOperation : FileCopyOperation<IFtpPecTarget, IZipPecTarget>
        {
            private const string HardwareFileName = "hardware.xml";

            protected override string Name
            {
                get { return "Upload"; }
            }

            public UploadOperation(IFtpPecTarget source, IZipPecTarget target) : base(source, target)
            {
            }

            protected override ValidationResult ExecuteInternal()
            {
                try
                {
                    // delete files and copy them again from the PEC to the archive
                    RaiseIncreaseEvent(3);
                    Source.TargetAccess.SetDir();

                    string[] pecFilenames = GetFilenames(Source);
                    // The progress range grows by one step for each PEC file, each archive file
                    // removed and each directory created.
                    RaiseIncreaseEvent(pecFilenames.Length);

                    // if uploaded to non-empty archive, then update only the existing files (including folders)
                    if (Target.Configuration != null)
                    {
                        // Every name returned for the archive is removed before the PEC files are
                        // copied in below.
                        string[] archiveFilenames = GetFilenames(Target);
                        RaiseIncreaseEvent(archiveFilenames.Length);

                        RemoveFilesFromArchive(archiveFilenames);
                    }
                    else
                    {
                        // if uploaded from PEC to empty archive,
                        // then copy the whole directory structure (including empty folders) to the archive
                        IList<string> directories = new List<string>{"flash\\"};
                        // The list starts with flash\\ itself, and GetDirectories adds the folders
                        // found below it on the PEC; its returned list replaces the local one.
                        directories = GetDirectories(Source, "flash\\", directories);
                        var directoriesString = new string[directories.Count];
                        directories.CopyTo(directoriesString, 0);

                        RaiseIncreaseEvent(directoriesString.Length);

                        RaiseUpdateEvent(Resources.CreateDirectories);

                        foreach (var s in directoriesString)
                        {
                            RaiseUpdateEvent(String.Format(Resources.CreateDirectory, s));
                            Target.TargetAccess.CreateDirectory(s);
                        }
                    }

                    UploadFilesToArchive(pecFilenames);

                    RaiseUpdateEvent(String.Format("Compressing file: {0}", Target.Identification));
                    Target.LockUpdateFlag = true; 
                    Target.TargetAccess.Save();
                    return ValidationResult.NoErrors;
                }
                finally
                {
                    // Runs on both success and failure, so the archive target object is disposed
                    // after every run of this operation.
                    Target.Dispose();
                }
            }

            private void RemoveFilesFromArchive(IEnumerable<string> archiveContent)
            {
                foreach (var fileInArchive in archiveContent)
                {
                    RaiseUpdateEvent("Removing file: " + fileInArchive);
                    Target.TargetAccess.RemoveFile(fileInArchive);
                }

                // remove the hardware.xml as well - it will be overwritten during upload..
                RaiseUpdateEvent("Removing file: " + HardwareFileName);
                Target.TargetAccess.RemoveFile(HardwareFileName);
            }

            private void UploadFilesToArchive(IEnumerable<string> pecContent)
            {
                foreach (var fileInPec in pecContent)
                {
                    RaiseUpdateEvent("Uploading file: " + fileInPec);
                    // Each PEC path is mapped to the same relative path under the archive root.
                    Source.TargetAccess.CopyFileFromTarget(fileInPec, Target.TargetAccess.CreateChildPath(Target.TargetAccess.RootDir, fileInPec), false);

                    // While the PEC is offline, a one-second pause follows each file copy.
                    if (Source.OnlineStatus == OnlineStatus.Offline)
                    {
                        Thread.Sleep(1000);
                    }
                }

                // Upload hardware.xml 
                UploadHardwareFile();
            }

            private void UploadHardwareFile()
            {
                RaiseUpdateEvent("Uploading file: " + HardwareFileName);

                string hardwareFile = GetHardwareFile();

                using (var hardwareFileStream = new MemoryStream())
                {
                    using (var streamWriter = new StreamWriter(hardwareFileStream))
                    {
                        streamWriter.Write(hardwareFile);
                        streamWriter.Flush();

                        // Rewinds after the flush so the copy reads from the first byte. The copy
                        // stays inside the writer's using block because disposing the StreamWriter
                        // also closes the memory stream.
                        hardwareFileStream.Seek(0, SeekOrigin.Begin);
                        Target.TargetAccess.CopyFileToTarget(hardwareFileStream, HardwareFileName, false, true);
                    }
                }
            }

            private string GetHardwareFile()
            {
                var targetControllerType = GetControllerType();

                // Only these three controller type strings have hardware files. Any other value,
                // null included, throws and aborts the upload before Save.
                switch (targetControllerType)
                {
                    case "PEC80":
                        return Resources.PEC80Hardware;
                    case "PEC800":
                        return Resources.PEC800Hardware;
                    case "PP E100/E101":
                        return Resources.PEC_PP_E100_E101Hardware;
                    default:
                        throw new InvalidOperationException("Not supported controller type:" + targetControllerType);
                }
            }

            private string GetControllerType()
            {
                var selectedControllerType = Source.TargetAccess.ControllerType;

                // The same fallback as in the download check: when the live target reports no
                // controller type, a temporary FTP-only target is asked.
                if (selectedControllerType == null)
                {
                    var ftpOnlyTarget = PecTargetFactory.PecTargetFactory.CreateFtpOnlyPecTarget(Source.Identification);
                    selectedControllerType = ftpOnlyTarget.TargetAccess.GetControllerType();
                }

                return selectedControllerType;
            }
        }
    }
}
