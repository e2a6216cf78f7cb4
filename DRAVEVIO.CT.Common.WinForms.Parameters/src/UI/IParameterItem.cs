/*
 * Defines the four item kinds and the read-only, change-notifying shape of a parameter list row.
 * Its display fields, including Value, Unit, Min and Max, are strings, while DataType keeps the
 * typed CTDataType.
 */
using RENLEZA.Core.Platform;
using System;
using System.ComponentModel;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public enum ParameterItemType
    {
        DataPoint,
        EmptyFolder,
        Folder,
        UpFolder
    }

    /// <summary>
    /// Interface for an item in the parameter list.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public interface IParameterItem : INotifyPropertyChanged
    {
        ParameterItemType Type { get; }
        string Id { get; }
        CTDataType DataType { get; }
        bool IsReadOnly { get; }
        string Name { get; }
        string Value { get; }
        string Unit { get; }
        string Min { get; }
        string Max { get; }
    }

}
