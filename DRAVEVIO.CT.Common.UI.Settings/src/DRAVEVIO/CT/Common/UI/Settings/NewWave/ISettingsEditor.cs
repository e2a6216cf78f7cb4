/*
 * Declares an editor that supplies its UI control and reports its validity.
 */
using System;
using System.Windows.Forms;

namespace DRAVEVIO.CT.Common.UI.Settings.NewWave
{
	public interface ISettingsEditor : IDisposable
	{
		Control UiControl { get; }
	    bool IsValid();
	}
}
