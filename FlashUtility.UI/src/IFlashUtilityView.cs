/*
 * Contract the flash utility presenters use to drive the screen: setter-only members push enabled
 * and checked states into the view, getters read the entered project path and path history, and
 * the methods show messages, switch the cursor, open a folder picker and persist the history. Init
 * hands the view its presenter.
 */
using System;
using RENLEZA.Win.UI.Common.MainTabs;
using FlashUtility.UI.Presenters;

namespace FlashUtility.UI
{
    internal interface IFlashUtilityView
    {
        IStatusControl StatusControl { get; }
        bool IsRebootChecked { set; }
        bool IsDownloadOpcChecked { set; }
        bool IsDownloadOpcEnabled { set; }
        string ControlBuilderProjectPath { get; }
        bool IsControlBuilderProjectPathEnabled { set; }
        bool DownloadAppButtonEnabled { set; }
        bool DeleteButtonEnabled { set; }
        bool MainPanelEnabled { set; }
        bool IsBrowseButtonEnabled { set; }
        int ItemsInHistoryCount { get; }
        string FirstItemInHistory { get; }

        void Init(FlashUtilityPresenter presenter);
        void AddControlBuilderProjectPath(string path);
        void ShowMessage(string message);
        void ShowErrorMessage(string message, string title);
        void SetHistoryFilePath(string path);
        void SaveHistory();
        void UpdateCursor(bool busy);
        string GetPath(Environment.SpecialFolder rootFolder, string initalPath);
    }
}
