using System;
using System.IO;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;
using RENLEZA.Win.UI.ViewCommon.ViewModels;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Plugins.Environment;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels
{
    /// <summary>
    /// Recorder Info for single Trec.
    /// </summary>
    public class TrecRecorderInfo : ViewModelBase
    {
        private const string AutoReadFolder = "Auto-Read";
        private readonly ITransientRecorder _recorder;
        private readonly ITrecManager _trecManager;
        private readonly AppEnvironmentSettingsProvider _environmentSettings;

        private int _files;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrecRecorderInfo"/> class.
        /// </summary>
        /// <param name="recorder">Recorder to set.</param>
        /// <param name="trecManager">The manager for the transient recorder.</param>
        /// <param name="environmentSettings">The Environment settings.</param>
        public TrecRecorderInfo(ITransientRecorder recorder, ITrecManager trecManager, AppEnvironmentSettingsProvider environmentSettings)
        {
            if (recorder == null)
            {
                throw new ArgumentNullException("recorder");
            }

            if (trecManager == null)
            {
                throw new ArgumentNullException("trecManager");
            }

            if (environmentSettings == null)
            {
                throw new ArgumentNullException("environmentSettings");
            }

            this._recorder = recorder;
            this._trecManager = trecManager;
            this._environmentSettings = environmentSettings;
        }

        /// <summary>
        /// Gets the ID of the recorder.
        /// </summary>
        public int RecorderId
        {
            get { return this._recorder.RecorderId; }
        }

        /// <summary>
        /// Gets the name of the recorder.
        /// </summary>
        public string RecorderName
        {
            get { return this._recorder.Name; }
        }

        /// <summary>
        /// Gets the storage mode of the recorder.
        /// </summary>
        public StorageMode Storage
        {
            get { return this._recorder.StorageMode; }
        }

        /// <summary>
        /// Gets the number of files that the recorder has.
        /// </summary>
        public int FilesCount
        {
            get { return this._files; }
            set
            {
                if (this.FilesCount == value)
                {
                    return;
                }

                this._files = value;
                OnPropertyChanged("FilesCount");
            }
        }

        /// <summary>
        /// Gets or sets, if auto read is true for the recorder.
        /// </summary>
        public bool AutoRead
        {
            get
            {
                return this._recorder.AutoRead;
            }
            set
            {
                this.ChangeAutoReadStatus(value);
                this.OnPropertyChanged("AutoRead");
            }    
        }

        /// <summary>
        /// Gets a value indicating whether the recorder is configurable.
        /// </summary>
        public bool Configurable
        {
            get { return this._recorder.ConfigurationMode == ConfigurationMode.Configurable; }
        }

        /// <summary>
        /// Gets a value indicating the max number of samples.
        /// </summary>
        public int MaxNumber
        {
            get { return this._recorder.MaxNumberOfSamples; }
        }

        /// <summary>
        /// Gets the actual recorder.
        /// </summary>
        public ITransientRecorder Recorder
        {
            get { return this._recorder; }
        }

        /// <summary>
        /// Provides a value indicating whether to recorder is usable for DRAVEVIO Eyes only purposes.
        /// </summary>
        public bool IsForDravevioOnly
        {
            get { return this._recorder.IsForDravevioEyesOnly; }
        }

        /// <summary>
        /// Change the Auto Read Status of a recorder.
        /// </summary>
        /// <param name="value">Value to change to.</param>
        private void ChangeAutoReadStatus(bool value)
        {
            if (value == this._recorder.AutoRead)
            {
                return;
            }

            if (this._recorder.AutoRead)
            {
                this._trecManager.StopAutoRead(this._recorder.RecorderId);
            }
            else
            {
                string folder = this._environmentSettings.GetAppDataFolder();
                folder = Path.Combine(folder, "Transient Recorder");
                folder = Path.Combine(folder, AutoReadFolder);

                this._trecManager.StartAutoRead(this._recorder.RecorderId, folder);
            }
        }
    }
}
