/*
 * Holds the settings for a set of rolling log files: the folder, the file body name, the
 * extension, the maximum items per file, how many files roll, a queue processing interval, a
 * buffer threshold and an ordering flag. The public constructor checks the two required values,
 * and each checked setter throws on values below its minimum. Clone builds a copy through a
 * private constructor that runs the same checks again. GetFileName joins the body name, a
 * zero-padded index and the extension.
 */
using System;
using System.IO;

namespace Evolve.Util.IO.LogRecorder
{
    [Serializable]
    public class RecorderConfiguration: ICloneable
    {
        readonly string _fileBodyName = string.Empty;
        readonly DirectoryInfo _logFolder;
        string _fileExtension = "txt";
        int _maxFileItems = 5000;
        int _maxRollingFiles = 10;
        int _queueProcessingInterval = 100;

        public RecorderConfiguration(DirectoryInfo logFolder, string fileBodyName)
        {
            if (logFolder == null)
            {
                throw new ArgumentNullException("logFolder");
            }

            if (string.IsNullOrEmpty(fileBodyName))
            {
                throw new ArgumentException(ExceptionMessages.InvalidEmptyParameter, "fileBodyName");
            }
            _logFolder = logFolder;
            _fileBodyName = fileBodyName;
        }

        /// <summary>
        /// Chaining to the public constructor checks the folder and body name again, and the values
        /// are then copied through the property setters, so each copied value passes its range
        /// check once more.
        /// </summary>
        private RecorderConfiguration(RecorderConfiguration source):
            this(source.LogFolder, source.FileBodyName)
        {
            this.FileExtension = source.FileExtension;
            this.MaxFileItems = source.MaxFileItems;
            this.MaxRollingFiles = source.MaxRollingFiles;
            this.ForceConsistentOrder = source.ForceConsistentOrder;
            this.BufferThreshold = source.BufferThreshold;
            this.QueueProcessingInterval = source.QueueProcessingInterval;
        }

        public DirectoryInfo LogFolder
        {
            get { return _logFolder; }
        }

        public string FileBodyName
        {
            get { return this._fileBodyName; }
        }

        public string FileExtension
        {
            get { return _fileExtension; }
            // The private copy constructor is the only code that calls this setter, so outside a
            // clone the extension stays "txt".
            private set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(ExceptionMessages.InvalidEmptyParameter, "value");
                }
                // Each listed character becomes an underscore, so "lo:g" is stored as "lo_g";
                // because "_" is itself allowed, cleaning a value twice gives the same result.
                _fileExtension = RemoveInvalidChars(value, "_");
            }
        }

        public int MaxFileItems
        {
            get { return _maxFileItems; }
            set
            {
                // Values below 20 are rejected, so each file can hold at least 20 items.
                if (value < 20)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _maxFileItems = value;
            }
        }

        public int MaxRollingFiles
        {
            get { return _maxRollingFiles; }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _maxRollingFiles = value;
            }
        }

        public bool ForceConsistentOrder { get; set; }

        public int QueueProcessingInterval
        {
            get { return _queueProcessingInterval; }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException();
                }
                _queueProcessingInterval = value;
            }
        }

        public int BufferThreshold { get; set; }

        public string GetFileName(int fileIndex)
        {
            // The pad width is the number of decimal digits in _maxRollingFiles, which is 1 +
            // floor(log10). With 10 files the width is 2, so index 3 with body "app" gives
            // "app.03.txt"; with 9 files the width is 1, giving "app.3.txt".
            string indexFormat = "{0:D" + (1 + (int)Math.Log10(_maxRollingFiles)) + "}";
            string paddedIndex = string.Format(indexFormat, fileIndex);
            return  string.Format("{0}.{1}.{2}", this._fileBodyName, paddedIndex, _fileExtension); 
        }

        private static string RemoveInvalidChars(string fileName, string replacement)
        {
            // Every occurrence of each of these nine strings is replaced in turn.
            string[] invalidChars = new[] { "/", "\\", "*", "\"", ":", "?", "<", ">", "|" };
            foreach (var invalidChar in invalidChars)
            {
                fileName = fileName.Replace(invalidChar, replacement);
            }
            return fileName;
        }

        #region ICloneable Members

        public object Clone()
        {
            return new RecorderConfiguration(this);
        }

        #endregion
    }
}
