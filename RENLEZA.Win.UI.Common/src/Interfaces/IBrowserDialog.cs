/*
 * Disposable modal dialog that exposes the data point group the user selected.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface IBrowserDialog : IDisposable
    {
        DialogResult ShowDialog();

        DataPointGroup SelectedItems { get; }
    }
}
