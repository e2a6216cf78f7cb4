/*
 * Contract for a mode of a parameters tab: Init receives the tab, State is an untyped value open
 * to get and set, ModeId names the mode, and ParameterValueUpdated is its one event.
 */
using System;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
    public interface IParametersTabMode
    {
        void Init(IParametersTab module);

        void RefreshUi();

        void CleanUp();

        object State { get; set; }

        string ModeId { get; }

        event EventHandler ParameterValueUpdated;
    }
}
