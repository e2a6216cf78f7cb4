using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins.Validators;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.Core.Target.PecTargetReally
{
    /// <summary>
    /// An operation copying files from one target to another: progress through StatusControlEvent, failures kept in the
    /// target's Exception and ErrorStatus.
    /// </summary>
    internal abstract class FileCopyOperation<TSource, TTarget> : IOperation
        where TSource : class, IPecTarget
        where TTarget : class, IPecTarget
    {
        protected readonly TSource Source;
        protected readonly TTarget Target;

        public event EventHandler<StatusControlEventArgs> StatusControlEvent;

        protected abstract string Name { get; }

        protected abstract ValidationResult ExecuteInternal();

        protected ICTLog Logger { get { return CTLog.Instance; } }

        protected FileCopyOperation(TSource source, TTarget target)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (target == null) throw new ArgumentNullException("target");
            Source = source;
            Target = target;
        }

        public void Execute()
        {
            RaiseStatusControlEvent(StatusControlEventType.Add, Name, 0);
            try
            {
                Target.Exception = null;
                var result = ExecuteInternal();
                if (!result.IsValid)
                {
                    var message = string.Join(Environment.NewLine, result.Errors);
                    Logger.Log(Target.Identification, message);
                    Target.Exception = new TargetException(message);
                    Target.ErrorStatus = ErrorStatus.Error;
                    RaiseStatusControlEvent(StatusControlEventType.Update, message, 0);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Target.Identification, exception);
                Target.Exception = exception;
                Target.ErrorStatus = ErrorStatus.Error;
                RaiseStatusControlEvent(StatusControlEventType.Update, exception.Message, 0);
            }
            finally
            {
                Target.LockUpdateFlag = false;
                RaiseStatusControlEvent(StatusControlEventType.Remove, string.Empty, 0);
            }
        }

        protected void RaiseIncreaseEvent(int steps)
        {
            RaiseStatusControlEvent(StatusControlEventType.Increase, string.Empty, steps);
        }

        protected void RaiseUpdateEvent(string text)
        {
            RaiseStatusControlEvent(StatusControlEventType.Update, text, 0);
        }

        /// <summary>Reports the step, then runs it.</summary>
        protected void RaiseUpdateEvent(string text, Action step)
        {
            RaiseUpdateEvent(text);
            step();
        }

        private void RaiseStatusControlEvent(StatusControlEventType eventType, string text, int value)
        {
            var handler = StatusControlEvent;
            if (handler != null)
            {
                handler(this, new StatusControlEventArgs(eventType, Source.Identification + " -> " + Target.Identification, value, text, string.Empty, false));
            }
        }

        /// <summary>All files under flash\ of the target ("flash\dir\file"), without the download token.</summary>
        protected string[] GetFilenames(IPecTarget target)
        {
            return GetFilenames(target, "flash\\", new List<string>(), true).ToArray();
        }

        protected IList<string> GetFilenames(IPecTarget target, string directory, IList<string> filenames, bool recursive)
        {
            foreach (var file in target.TargetAccess.ListFiles(directory))
            {
                var path = directory + file;
                if (!IsToken(path)) filenames.Add(path);
            }
            if (recursive)
            {
                foreach (var subdirectory in target.TargetAccess.ListDirectories(directory).Where(IsRealDirectory))
                {
                    GetFilenames(target, directory + subdirectory + "\\", filenames, true);
                }
            }
            return filenames;
        }

        /// <summary>Adds the directories under the directory, recursively ("flash\dir\").</summary>
        protected IList<string> GetDirectories(IPecTarget target, string directory, IList<string> directories)
        {
            foreach (var subdirectory in target.TargetAccess.ListDirectories(directory).Where(IsRealDirectory))
            {
                var path = directory + subdirectory + "\\";
                directories.Add(path);
                GetDirectories(target, path, directories);
            }
            return directories;
        }

        private static bool IsRealDirectory(string name)
        {
            return name != "." && name != "..";
        }

        private static bool IsToken(string path)
        {
            return string.Equals(path.Replace('\\', '/'), FtpPecTargetReally.TokenAbsolutePath.TrimStart('/'), StringComparison.OrdinalIgnoreCase);
        }
    }
}
