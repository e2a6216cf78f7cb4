/*
 * Runs each collection task in turn, waits for it to reach a terminal status, then zips the
 * temporary output directory into the target file and deletes that directory. Execute first
 * ensures the zip's parent folder exists, announces the number of progress steps and creates the
 * temp folder before any task runs. A stop event polled after each task ends the loop early, but
 * compression still runs on whatever is in the folder. Errors are logged and shown as status text
 * rather than thrown to the caller.
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using ICSharpCode.SharpZipLib.Zip;
    using PECConfigurator.BL.Core;

    public class SaveRuntimeDataOperation : DataProcessingOperation
    {
        private readonly string _targetPathZipFile;
        private readonly IEnumerable<ICollectionTask> _tasks;
        /// <summary>
        /// Polled without blocking after each task finishes; once set, the remaining tasks are
        /// skipped.
        /// </summary>
        private readonly EventWaitHandle _stoppedEvent;
        private readonly string _tempOutputDirectory;

        public SaveRuntimeDataOperation(string identification, string targetPathZipFile, IEnumerable<ICollectionTask> tasks, EventWaitHandle stoppedEvent, string tempOutputDirectory)
            : base(identification)
        {
            if (targetPathZipFile == null)
            {
                throw new ArgumentNullException("targetPathZipFile");
            }

            if (tasks == null)
            {
                throw new ArgumentNullException("tasks");
            }

            if (stoppedEvent == null)
            {
                throw new ArgumentNullException("stoppedEvent");
            }

            if (tempOutputDirectory == null)
            {
                throw new ArgumentNullException("tempOutputDirectory");
            }

            _targetPathZipFile = targetPathZipFile;
            _tasks = tasks;
            _stoppedEvent = stoppedEvent;
            _tempOutputDirectory = tempOutputDirectory;
        }

        public override void Execute()
        {
            try
            {
                CreateDestinationDirectoryIfDoesNotExist();
                AddStatus("Collecting data...");
                // One step per task plus one for compression, e.g. three tasks give four steps.
                RaiseIncreaseEvent(_tasks.Count() + 1, Identification);
                
                Thread.Sleep(250);

                Directory.CreateDirectory(_tempOutputDirectory);

                // Auto-reset, so each WaitOne consumes the signal and the next task's wait starts
                // unsignalled.
                var taskFinishedEvent = new AutoResetEvent(false);
                var finishedHandler = new EventHandler<StatusChangedEventArgs>((sender, e) =>
                {
                    // Intermediate status changes are ignored so the waiting loop resumes only
                    // when the task has ended.
                    if (!e.Status.IsTerminal())
                    {
                        return;
                    }

                    try
                    {
                        if (e.Status == TaskStatus.Failed)
                        {
                            var task = (ICollectionTask)sender;
                            Log(string.Format("{0} collection failed: {1}", task.Name, task.TextStatus));
                        }
                    }
                    finally
                    {
                        // Set in finally so the loop is released even if logging throws; otherwise
                        // WaitOne would block forever.
                        taskFinishedEvent.Set();
                    }
                });

                foreach (var task in _tasks)
                {
                    try
                    {
                        task.StatusChanged += finishedHandler;

                        UpdateStatus(string.Format("Saving data: {0}", task.Name), Identification);

                        task.Run();
                        // Blocks without a timeout; if Run throws instead, the catch logs the
                        // error and the loop moves on to the next task.
                        taskFinishedEvent.WaitOne();

                        var stopped = _stoppedEvent.WaitOne(0);
                        if (stopped)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log(ex);
                    }
                    finally
                    {
                        // Detaching keeps later status changes of this task from signalling the
                        // event while another task is being waited on.
                        task.StatusChanged -= finishedHandler;
                    }
                }

                taskFinishedEvent.Dispose();

                UpdateStatus(string.Format("Compressing data file: {0}", _targetPathZipFile), Identification);
                
                var fastZip = new FastZip();
                // Recursive, with an empty file filter.
                fastZip.CreateZip(_targetPathZipFile, _tempOutputDirectory, true, string.Empty);

                // Reached only on success; on failure the error message stays as the status.
                RemoveStatus();
            }
            catch (Exception ex)
            {
                Log(ex);
                UpdateStatus("Saving runtime data failed. See log for details", Identification);
            }
            finally
            {
                try
                {
                    // Cleanup runs after both success and failure, and a failed delete is only
                    // logged.
                    if (Directory.Exists(_tempOutputDirectory))
                    {
                        Directory.Delete(_tempOutputDirectory, recursive: true);
                    }
                }
                catch (Exception ex)
                {
                    Log(ex, Identification);
                }
            }
        }

        private void CreateDestinationDirectoryIfDoesNotExist()
        {
            string outputPath = Path.GetDirectoryName(_targetPathZipFile);

            // Null here means the target is a root path.
            if (outputPath == null)
            {
                throw new InvalidOperationException("Output path is in incorrect format");
            }

            // An empty result means a bare file name, which is left to the current directory.
            if (outputPath.Length == 0 || Directory.Exists(outputPath))
            {
                return;
            }

            Directory.CreateDirectory(outputPath);
        }
    }
}
