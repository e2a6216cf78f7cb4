using System;

namespace RENLEZA.Win.UI.Common.MainTabs
{
    /// <summary>
    /// The main window's status panel: one entry (text, progress, tooltip) per running operation, keyed by id.
    /// StatusWorking is raised when the first entry comes, StatusIdle when the last one goes.
    /// </summary>
    public interface IStatusControl
    {
        event EventHandler StatusWorking;

        event EventHandler StatusIdle;

        void AddEntry(string id, int value, int max, string info, string tooltip, bool hideProgress);

        void RemoveEntry(string id);

        void UpdateEntry(string id, string info);

        void IncreaseMaximum(string id, int value);
    }
}
