using System;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// A recorder's configuration clone being edited, with the recorder (its limits) and its manager
    /// (the recordable signals).
    /// </summary>
    public class TrecAdvancedSettingsModel
    {
        public TrecAdvancedSettingsModel(ITrecConfiguration configuration, ITransientRecorder recorder, ITrecManager manager)
        {
            if (configuration == null) throw new ArgumentNullException("configuration");
            if (recorder == null) throw new ArgumentNullException("recorder");
            if (manager == null) throw new ArgumentNullException("manager");
            Configuration = configuration;
            Recorder = recorder;
            Manager = manager;
        }

        public ITrecConfiguration Configuration { get; private set; }

        public ITransientRecorder Recorder { get; private set; }

        public ITrecManager Manager { get; private set; }
    }

    /// <summary>
    /// The configuration clone edited through the item browser of a configurable recorder.
    /// </summary>
    public class TrecRecorderConfiguration : TrecAdvancedSettingsModel
    {
        public TrecRecorderConfiguration(ITransientRecorder recorder, ITrecManager manager, ITrecConfiguration configuration)
            : base(configuration, recorder, manager)
        {
        }
    }
}
