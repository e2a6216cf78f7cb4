/*
 * Supplies the WPF styles that hosted WPF views (inside WinForms element hosts) merge in.
 */
using System.Windows;

namespace DRAVEVIO.CT.WPF.Common.Controls
{
    public interface IElementHostStylesProvider
    {
        ResourceDictionary ResourceDictionary { get; }
    }
}
