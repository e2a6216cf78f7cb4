/*
 * Wraps an object holding a data point id and turns that id into display text and validation
 * state. When the id or device manager changes, UpdateText asks the device manager's data provider
 * for the descriptor and sets DataPointDescriptor, Text and IsValidDataPointDefined together. An
 * unknown id or an uninitialized device leaves the descriptor null and shows the number instead of
 * a name. The IDataErrorInfo indexer checks only the Text property, using the descriptor found and
 * the validator. Dispose detaches from the model's PropertyChanged event.
 */
using System;
using System.ComponentModel;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Win.UI.Common.ViewModels
{
    /// <summary>
    /// View model that represents IDataPointIdDescriptor. Exposes properties required for UI element binding.
    /// </summary>
    public class DataPointViewModel : DataErrorInfoViewModel, IDataPointIdDescriptor, ITextBoxViewModel
    {
        private readonly IDataPointIdDescriptor _model;
        /// <summary>
        /// Not readonly, because the DeviceManager setter replaces it and recomputes the text.
        /// </summary>
        private IDeviceManager _deviceManager;
        private readonly IDataPointValidator _validator;
        private IDataPointDescriptor _dataPointDescriptor;
        private string _text;
        private bool _isValidDataPointDefined;

        /// <summary>
        /// Data point Id
        /// </summary>
        /// <see cref="IDataPointIdDescriptor"/>
        public int? Id
        {
            get { return _model.Id; }
            set { _model.Id = value; }
        }

        /// <summary>
        /// Gets DataPointDescriptor for this.Id.
        /// </summary>
        public IDataPointDescriptor DataPointDescriptor
        {
            get { return _dataPointDescriptor; }
            private set
            {
                // Reference comparison, so assigning the same descriptor again raises no
                // PropertyChanged.
                if (_dataPointDescriptor == value)
                {
                    return;
                }

                _dataPointDescriptor = value;
                OnPropertyChanged("DataPointDescriptor");
            }
        }

        /// <summary>
        /// Text that describes the data point. Either DataPointDescriptor.Name or string representation of DataPointDescriptor.Id if descriptor not found
        /// </summary>
        public string Text
        {
            get { return _text; }
            private set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value;
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Tells whether valid DataPointDescriptor is available for current DataPoint.Id
        /// </summary>
        public bool IsValidDataPointDefined
        {
            get { return _isValidDataPointDefined; }
            // Public, but UpdateText overwrites it on each recalculation, so an outside value
            // lasts only until the id or device manager changes.
            set
            {
                if (_isValidDataPointDefined == value)
                {
                    return;
                }

                _isValidDataPointDefined = value;
                OnPropertyChanged("IsValidDataPointDefined");
            }
        }

        /// <summary>
        /// Initializes a new instance of the DataPointViewModel class.
        /// 
        /// </summary>
        /// <param name="model">Instance of class that implements IDataPointIdDescriptor interface. Acts as backing store for this view model.</param>
        /// <param name="deviceManager">DeviceManager that connects View Model with provider.</param>
        /// <param name="validator">IDataPointValidator instance that will be used to validate descriptors. Can be null.</param>
        /// <example><code language="CS">
        ///  <![CDATA[
        ///     DataPointViewModel viewModel = new DataPointViewModel(new DataPointDescriptor() { Id = 123 }, _deviceManager);
        ///  ]]>
        /// </code></example>
        public DataPointViewModel(IDataPointIdDescriptor model, IDeviceManager deviceManager, IDataPointValidator validator = null)
        {
            // Check constructor arguments
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            else if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            _model = model;
            _deviceManager = deviceManager;
            // Without a validator every found descriptor counts as valid, so only an unknown id
            // produces an error.
            _validator = validator ?? new AlwaysValidValidator();
            // Computed before subscribing, so the initial state reflects the model's current id.
            // The subscription lets the model reference this view model until Dispose.
            UpdateText();
            _model.PropertyChanged += ModelPropertyChanged;
        }

        void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Id")
            {
                return;
            }

            UpdateText();
        }

        /// <summary>
        /// Gets or sets device manager that connects to provider. Changing device manager instance will update Text and all related properties.
        /// </summary>
        public IDeviceManager DeviceManager
        {
            get { return _deviceManager; }
            set
            {
                // The lookup is repeated against the new manager, so Text can switch between a
                // number and a name.
                _deviceManager = value;
                UpdateText();
            }
        }

        /// <summary>
        /// Gets error message for whole object or property.
        /// </summary>
        /// <param name="columnName">Name of the column/property to get error message.</param>
        /// <returns>Returns error message for property or empty string if property has no corresponding error</returns>
        /// <remarks>This calls IDataPointValidator passed in the constructor</remarks>
        /// <exception cref="ArgumentNullException">Thrown when dataPointDescriptor is null.</exception>
        /// <exception cref="ArgumentException">Thrown when dataPointDescriptor has unknown Access.</exception>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Text":
                        // True when exactly one side is missing; after UpdateText, that means an
                        // id is set but no descriptor was found. For Id 42 with no descriptor,
                        // true XOR false returns InvalidDataPointConfigured formatted with 42. For
                        // a null Id with no descriptor, true XOR true gives no error.
                        if ((DataPointDescriptor == null) ^ !Id.HasValue)
                        {
                            return String.Format(Properties.Resources.InvalidDataPointConfigured, Id);
                        }

                        // With a descriptor, the validator's access rules decide, and its
                        // exceptions for unknown access propagate to the caller of the indexer.
                        return DataPointDescriptor != null ? _validator.GetErrorMessage(DataPointDescriptor) : DataErrorInfoViewModel.NoError;
                    default:
                        return DataErrorInfoViewModel.NoError;
                }
            }
        }

        /// <summary>
        /// Returns Descriptor by Id or null if Descriptor was not found
        /// </summary>
        /// <param name="dataPointId">DataPointId to search for</param>
        /// <returns>Found IDataPointDescriptor or null if descriptor was not found</returns>
        private IDataPointDescriptor GetDataPointDescriptor(int dataPointId)
        {
            try
            {
                // Only these two exceptions mean not found; any other exception from the provider
                // propagates out of UpdateText and the constructor.
                return _deviceManager.DataProvider.GetDescriptor(dataPointId);
            }
            catch (InvalidDataPointException)
            {
                return null;
            }
            catch (DeviceNotInitializedException)
            {
                return null;
            }
        }

        private void UpdateText()
        {
            try
            {
                // A cleared id empties both values; Text becomes null, not an empty string.
                if (Id == null)
                {
                    DataPointDescriptor = null;
                    Text = null;
                    return;
                }

                DataPointDescriptor = GetDataPointDescriptor(Id.Value);

                if (DataPointDescriptor == null)
                {
                    // An unknown id still displays, so Id 42 shows "42" and the user sees which id
                    // is unresolved.
                    Text = Id.Value.ToString();
                    return;
                }

                Text = DataPointDescriptor.Name;
            }
            finally
            {
                // In finally so the flag matches DataPointDescriptor on every path, including the
                // early returns and a propagating exception.
                IsValidDataPointDefined = DataPointDescriptor != null;
            }
        }

        public override void Dispose()
        {
            // Removes the handler added in the constructor, so the model no longer holds this view
            // model.
            _model.PropertyChanged -= ModelPropertyChanged;
            base.Dispose();
        }

        private class AlwaysValidValidator : IDataPointValidator
        {
            public string GetErrorMessage(IDataPointDescriptor dataPointDescriptor)
            {
                return DataErrorInfoViewModel.NoError;
            }
        }

    }
}
