/*
 * Base for typed editors over one data point. The shared descriptor view model owns the value, and
 * both Value and EditorValue read and write it, so every editor built on the same instance sees
 * the same data. Read-only state is fixed at construction from the descriptor's access mode. Init
 * is a separate step that the constructor does not run. It rejects unsupported data types through
 * the subclass check, then writes the subclass's converted value back, so afterwards the stored
 * object has the editor's own form.
 */
using System;
using System.ComponentModel;

using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Interfaces;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public abstract class BaseEditorViewModel<T> : ViewModelBase, IEditorViewModel, IEditor
    {
        private readonly IDataPointDescritorViewModel _dataPointDescriptorViewModel;

        private readonly bool _isReadOnly;

        protected BaseEditorViewModel(IDataPointDescritorViewModel dataPointDescriptorViewModel)
        {
            if (dataPointDescriptorViewModel == null)
            {
                throw new ArgumentNullException("dataPointDescriptorViewModel");
            }

            _dataPointDescriptorViewModel = dataPointDescriptorViewModel;
            IDataPointDescriptor descriptor = _dataPointDescriptorViewModel.DataPointDescriptor;
            // Only ReadWrite and ReadCacheOnly count as writable; any other access value makes the
            // editor read-only.
            _isReadOnly = (descriptor.Access != DPAccess.ReadWrite && descriptor.Access != DPAccess.ReadCacheOnly);
        }

        public abstract string ToolTip { get; }

        public object Value
        {
            get { return _dataPointDescriptorViewModel.Value; }
            set { _dataPointDescriptorViewModel.Value = value; }
        }

        protected IDataPointDescritorViewModel DataPointDescritorViewModel => _dataPointDescriptorViewModel;

        public bool IsReadOnly => _isReadOnly;

        public abstract string HeaderFile { get; }

        public virtual T EditorValue
        {
            get
            {
                // This is an unboxing cast, so it throws InvalidCastException unless the stored
                // object is exactly a boxed T; after Init's conversion the stored value is a T.
                return (T)_dataPointDescriptorViewModel.Value;
            }

            set
            {
                _dataPointDescriptorViewModel.Value = value;
            }
        }

        public abstract bool CanSave { get; }

        public void Init()
        {
            IDataPointDescriptor descriptor = _dataPointDescriptorViewModel.DataPointDescriptor;
            if (!this.IsDataTypeCorrect(descriptor.DataType))
            {
                throw new InvalidEnumArgumentException("DataType");
            }

            EditorValue = ConvertObjectToEditorValue(_dataPointDescriptorViewModel.Value);
        }

        protected abstract T ConvertObjectToEditorValue(object value);

        protected abstract bool IsDataTypeCorrect(CTDataType dataType);
    }
}
