/*
 * Chooses the editors offered for one data point. It adds an enum editor when the descriptor is an
 * enum with at least one value and a bit-field editor when it is a bit field; only if neither
 * applies does it add the editors for the data type. Editors from CreateExtraEditors are appended
 * in every case. Subclasses supply each concrete editor through the abstract factory methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Interfaces;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    /// <summary>
    /// This controls factory produces Wpf view models based on CT data points from Core.
    /// </summary>
    public abstract class EditorViewModelsProviderBase : IEditorControlsProvider
    {
        public IEnumerable<IEditorViewModel> CreateEditors(IDataPointDescritorViewModel dataPoint)
        {
            IDataPointDescriptor descriptor = dataPoint.DataPointDescriptor;
            var result = new List<IEditorViewModel>();

            // Set when a flag-based editor was added, which suppresses the type-based editors. For
            // example, an Int32 bit field gets only its bit-field editor plus extras, while a
            // plain Int32 gets numeric and bit-field editors.
            bool addExtraEditors = false;
            // An enum flag with a null or empty value list falls through to the type-based
            // editors.
            if (descriptor.IsEnum && descriptor.EnumerationValues != null && descriptor.EnumerationValues.Any())
            {
                result.Add(CreateEnumEditor(dataPoint));
                addExtraEditors = true;
            }

            if (descriptor.IsBitField)
            {
                result.Add(CreateBitFieldEditor(dataPoint));
                addExtraEditors = true;
            }

            if (!addExtraEditors)
            {
                result.AddRange(GetEditorByCtDataType(dataPoint));
            }

            // Materialized once so the override runs a single time, even though the sequence is
            // checked and then added.
            IEnumerable<IEditorViewModel> extraEditors = CreateExtraEditors(dataPoint).ToList();
            if (extraEditors.Any())
            {
                result.AddRange(extraEditors);
            }

            return result.ToArray();
        }

        protected abstract IEditorViewModel CreateBoolEditor(IDataPointDescritorViewModel dataPoint);

        protected abstract IEditorViewModel CreateDataTimeEditor(IDataPointDescritorViewModel dataPoint);

        protected abstract IEditorViewModel CreateTextEditor(IDataPointDescritorViewModel dataPoint);

        protected abstract IEditorViewModel CreateNumericEditor(IDataPointDescritorViewModel dataPoint);

        protected abstract IEditorViewModel CreateBitFieldEditor(IDataPointDescritorViewModel dataPoint);

        protected abstract IEditorViewModel CreateEnumEditor(IDataPointDescritorViewModel dataPoint);
        
        protected virtual IEnumerable<IEditorViewModel> CreateExtraEditors(IDataPointDescritorViewModel dataPoint)
        {
            return new IEditorViewModel[0];
        }

        private IEnumerable<IEditorViewModel> GetEditorByCtDataType(IDataPointDescritorViewModel dataPoint)
        {
            CTDataType type = dataPoint.DataPointDescriptor.DataType;
            switch (type)
            {
                case CTDataType.Byte:
                case CTDataType.SByte:
                case CTDataType.Int16:
                case CTDataType.UInt16:
                case CTDataType.Int32:
                case CTDataType.UInt32:
                case CTDataType.Int64:
                case CTDataType.UInt64:
                    // Every integer type also gets a bit-field editor as a second tab.
                    return new IEditorViewModel[] { CreateNumericEditor(dataPoint), CreateBitFieldEditor(dataPoint) };
                case CTDataType.Single:
                case CTDataType.Double:
                    return new IEditorViewModel[] { CreateNumericEditor(dataPoint) };
                case CTDataType.String:
                    return new IEditorViewModel[] { CreateTextEditor(dataPoint) };
                case CTDataType.DateTime:
                    return new IEditorViewModel[] { CreateDataTimeEditor(dataPoint) };
                case CTDataType.Boolean:
                    return new IEditorViewModel[] { CreateBoolEditor(dataPoint) };
                // Struct and any other unlisted type throw ArgumentException naming the type. A
                // descriptor that is neither an enum nor a bit field must therefore have one of
                // the listed types.
                default:
                    var message = "Data type '{0}' is currently not supported - no editor available.";
                    message = string.Format(message, type);
                    throw new ArgumentException(message, "dataPoint");
            }
        }
    }
}
