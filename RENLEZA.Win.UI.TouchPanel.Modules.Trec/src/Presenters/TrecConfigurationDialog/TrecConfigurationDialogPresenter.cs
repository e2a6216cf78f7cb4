using System;
using System.Globalization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters.TrecConfigurationDialog
{
    /// <summary>
    /// Logic of the recorder settings dialog: sample count, sampling interval and pre-trigger count are
    /// checked against the recorder's limits; trigger and cancel signals are picked from the recordable
    /// signals; Save writes all of them to the configuration clone.
    /// </summary>
    internal class TrecConfigurationDialogPresenter : ISamplesCountContainer
    {
        private readonly TrecAdvancedSettingsModel _model;
        private readonly TrecConfigurationValidator _validator;
        private readonly IntegerTextBoxPresenter _samplesCount;
        private readonly IntegerTextBoxPresenter _samplingInterval;
        private readonly IntegerTextBoxPresenter _pretrigger;
        private readonly SignalPresenter _triggerSignal;
        private readonly SignalPresenter _cancelSignal;
        private ITrecConfigurationDialog _view;

        public TrecConfigurationDialogPresenter(TrecAdvancedSettingsModel model)
        {
            if (model == null) throw new ArgumentNullException("model");
            _model = model;
            ITransientRecorder recorder = model.Recorder;
            ITrecConfiguration configuration = model.Configuration;
            _validator = new TrecConfigurationValidator(configuration.DeviceId, recorder.RecorderId, recorder.MinSamplingInterval, recorder.MaxSamplingInterval);
            _samplesCount = new IntegerTextBoxPresenter((uint)configuration.LogSize, 1, (uint)recorder.MaxNumberOfSamples, v => _validator.ValidateLogSize(v).IsValid);
            _samplingInterval = new IntegerTextBoxPresenter((uint)configuration.SamplingInterval, (uint)recorder.MinSamplingInterval, (uint)recorder.MaxSamplingInterval, v => _validator.ValidateSamplingInterval((int)v).IsValid);
            _pretrigger = new IntegerTextBoxPresenter((uint)configuration.PreTriggerItemCount, 0, (uint)recorder.MaxNumberOfSamples, v => v <= SamplesCount && _validator.ValidatePreTriggerItemCount(v).IsValid);
            _triggerSignal = new SignalPresenter(configuration.TriggerSignal);
            _cancelSignal = new SignalPresenter(configuration.CancelSignal);
        }

        public long SamplesCount
        {
            get { return _samplesCount.Value; }
        }

        public void Init(ITrecConfigurationDialog view)
        {
            if (view == null) throw new ArgumentNullException("view");
            _view = view;
            view.Title = string.Format(Resources.ConfigureRecorder0, _model.Recorder.Name);
            view.IsEditable = _model.Configuration.ConfigurationMode == ConfigurationMode.Configurable;
            _samplesCount.Init(view.SampleCountTextBox, view.ShowIntegerEditDialog);
            _samplingInterval.Init(view.SamplingIntervalTextBox, view.ShowIntegerEditDialog);
            _pretrigger.Init(view.PretriggerTextBox, view.ShowIntegerEditDialog);
            _triggerSignal.Init(view.TriggerSignalTextBox, SelectSignal);
            _cancelSignal.Init(view.CancelSignalTextBox, SelectSignal);
            UpdateOkButton();
        }

        private IDataPointDescriptor SelectSignal()
        {
            return _view.SelectDataPoint(_model.Configuration.DeviceId, _model.Manager.GetRecordableItems());
        }

        public void ValidateSamplesCount()
        {
            _samplesCount.Validate();
            _pretrigger.Validate();
            UpdateOkButton();
        }

        public void ValidateSamplingInterval()
        {
            _samplingInterval.Validate();
            UpdateOkButton();
        }

        public void ValidatePretrigger()
        {
            _pretrigger.Validate();
            UpdateOkButton();
        }

        public void EditSampleCount()
        {
            _samplesCount.Edit();
            ValidateSamplesCount();
        }

        public void EditSamplingInterval()
        {
            _samplingInterval.Edit();
            ValidateSamplingInterval();
        }

        public void EditPretrigger()
        {
            _pretrigger.Edit();
            ValidatePretrigger();
        }

        public void EditTriggerSignal()
        {
            _triggerSignal.Edit();
        }

        public void ResetTriggerSignal()
        {
            _triggerSignal.Reset();
        }

        public void EditCancelSignal()
        {
            _cancelSignal.Edit();
        }

        public void ResetCancelSignal()
        {
            _cancelSignal.Reset();
        }

        /// <summary>
        /// Writes the edited values to the configuration clone.
        /// </summary>
        public void Save()
        {
            ITrecConfiguration configuration = _model.Configuration;
            configuration.LogSize = _samplesCount.Value;
            configuration.SamplingInterval = (int)_samplingInterval.Value;
            configuration.PreTriggerItemCount = _pretrigger.Value;
            configuration.TriggerSignal = _triggerSignal.Descriptor;
            configuration.CancelSignal = _cancelSignal.Descriptor;
        }

        private void UpdateOkButton()
        {
            _view.IsOkButtonEnabled = _samplesCount.IsValid && _samplingInterval.IsValid && _pretrigger.IsValid;
        }
    }

    /// <summary>
    /// An unsigned number in a text box, valid within its range and rule, editable through the number editor.
    /// </summary>
    internal class IntegerTextBoxPresenter : IIntegerTextBoxPresenter, IIntegerTextBoxPresenterProvider
    {
        private readonly uint _initialValue;
        private readonly Range<uint> _minMax;
        private readonly Func<uint, bool> _rule;
        private ITextBox _textBox;
        private Func<uint, uint, uint, uint?> _showEditDialog;

        public IntegerTextBoxPresenter(uint initialValue, uint min, uint max, Func<uint, bool> rule)
        {
            _initialValue = initialValue;
            _minMax = new Range<uint>(min, Math.Max(min, max));
            _rule = rule;
        }

        public bool IsValid { get; private set; }

        /// <summary>
        /// The number in the text box; 0 while it holds no number.
        /// </summary>
        public uint Value
        {
            get
            {
                uint value;
                return _textBox != null && uint.TryParse(_textBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) ? value : 0;
            }
        }

        public void Init(ITextBox textBox, Func<uint, uint, uint, uint?> showEditDialog)
        {
            _textBox = textBox;
            _showEditDialog = showEditDialog;
            textBox.Text = GetInitialValue().ToString(CultureInfo.CurrentCulture);
            Validate();
        }

        public void Validate()
        {
            if (_textBox == null) return; // not set up yet: the samples box's first text re-validates the pretrigger box
            uint value;
            IsValid = uint.TryParse(_textBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) && IsValueValid(value);
            _textBox.IsValid = IsValid;
        }

        public void Edit()
        {
            Range<uint> minMax = GetMinMax();
            uint? value = _showEditDialog(Math.Min(Math.Max(Value, minMax.Start), minMax.End), minMax.Start, minMax.End);
            if (value.HasValue)
            {
                _textBox.Text = value.Value.ToString(CultureInfo.CurrentCulture);
                Validate();
            }
        }

        public uint GetInitialValue()
        {
            return _initialValue;
        }

        public bool IsValueValid(uint value)
        {
            return value >= _minMax.Start && value <= _minMax.End && _rule(value);
        }

        public Range<uint> GetMinMax()
        {
            return _minMax;
        }
    }

    /// <summary>
    /// A data point named in a text box, picked through the view or cleared.
    /// </summary>
    internal class SignalPresenter : ISignalPresenter
    {
        private ITextBox _textBox;
        private Func<IDataPointDescriptor> _getDataPoint;

        public SignalPresenter(IDataPointDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public IDataPointDescriptor Descriptor { get; private set; }

        public void Init(ITextBox signalTextBox, Func<IDataPointDescriptor> getDataPoint)
        {
            _textBox = signalTextBox;
            _getDataPoint = getDataPoint;
            _textBox.Text = Descriptor == null ? string.Empty : Descriptor.Name;
        }

        public void Edit()
        {
            IDataPointDescriptor descriptor = _getDataPoint();
            if (descriptor == null)
            {
                return;
            }

            Descriptor = descriptor;
            _textBox.Text = descriptor.Name;
        }

        public void Reset()
        {
            Descriptor = null;
            _textBox.Text = string.Empty;
        }
    }
}
