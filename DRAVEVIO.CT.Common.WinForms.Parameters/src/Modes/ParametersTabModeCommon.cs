/*
 * Base for parameter tab modes. It owns the tree and list controllers, the set of toolbar buttons
 * the mode shows, and the handlers shared by derived modes. Init stores the tab UI, shows the
 * mode's buttons, creates the controllers, then calls BindEventHandlers and InitInternal; CleanUp
 * reverses this. RefreshUi runs the abstract update steps in a fixed order under a read lock. Once
 * the tab raises GuiDisposing, the write lock turns _isUiAvailable off, so later refreshes do
 * nothing.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common.Interfaces;
using Evolve.Security.Users;
using RENLEZA.Core.Util.Snapshots;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
    public abstract class ParametersTabModeCommon : IParametersTabMode
    {
        protected readonly IUserGroupHandler UserGroups;
        protected readonly ParametersCache ParametersCache;

        private readonly IDataPointFormatter _dataPointFormatter;

        /// <summary>
        /// Buttons shown while this mode is active and hidden again by CleanUp; they are filled by
        /// AddCommonButtons plus AddModeSpecificVisibleButtons.
        /// </summary>
        private readonly List<IButton> _visibleButtons = new List<IButton>();
        private IGroupTreeController _treeController;
        private IParametersListController _listController;
        /// <summary>
        /// Guards _isUiAvailable. UI actions take the read lock and GUI disposal takes the write
        /// lock, so disposal waits for a running action and every later action sees the flag.
        /// </summary>
        private readonly System.Threading.ReaderWriterLockSlim _uiLock = new System.Threading.ReaderWriterLockSlim();
        private string _modeId;
        private bool _isUiAvailable;

        protected ParametersTabModeCommon(IUserGroupHandler userGroups, ParametersCache parametersCache, IDataPointFormatter dataPointFormatter)
        {
            if (parametersCache == null) { throw new ArgumentNullException("parametersCache"); }
            if (dataPointFormatter == null) { throw new ArgumentNullException("dataPointFormatter"); }
            if (userGroups == null) { throw new ArgumentNullException("userGroups"); }

            UserGroups = userGroups;
            ParametersCache = parametersCache;
            _dataPointFormatter = dataPointFormatter;
        }

        public abstract object State { get; set; }
        protected abstract void InitInternal();
        protected abstract void UpdateItemButtons();
        protected abstract void LoadSnapshot(XmlSnapshotReader reader);
        protected abstract void UpdateModeInfo();
        protected abstract void UpdateTreeAndList();
        protected abstract void RestoreState();

        protected IParametersTab ModuleUi { get; private set; }

        #region Button Toggling

        private void SetButtonsVisibility(bool visible)
        {
            foreach (var button in _visibleButtons) { button.Visible = visible; }
        }

        private void AddVisibleButton(IButton button)
        {
            _visibleButtons.Add(button);
        }

        protected void AddVisibleButtons(IEnumerable<IButton> buttons)
        {
            _visibleButtons.AddRange(buttons);
        }

        private void AddCommonButtons()
        {
            AddVisibleButton(ModuleUi.AddToGroupMenuItem);
            AddVisibleButton(ModuleUi.CreateNewUserGroupButton);
            AddVisibleButton(ModuleUi.DeleteUserGroupButton);
            AddVisibleButton(ModuleUi.ParametersView.EditButton);
            AddVisibleButton(ModuleUi.ManageGroupsButton);
            AddVisibleButton(ModuleUi.MyGroupsMenu);
            AddVisibleButton(ModuleUi.ReadSnapshotButton);
            AddVisibleButton(ModuleUi.RemoveDataPointFromUserGroupButton);
            AddVisibleButton(ModuleUi.EditUserGroupButton);
            AddVisibleButton(ModuleUi.ParametersView.ShowBookmarkButton);
            AddVisibleButton(ModuleUi.ParametersView.ShowInfoButton);
            AddVisibleButton(ModuleUi.ParametersView.TagFilterButton);
            AddVisibleButton(ModuleUi.ParametersView.ToggleDataPointFilterButton);
            AddVisibleButton(ModuleUi.ParametersView.UndoButton);
        }

        /// <summary>
        /// Hook for derived modes, called during Init after the common buttons. Registering extra
        /// buttons through AddVisibleButtons lets CleanUp hide them too.
        /// </summary>
        protected virtual void AddModeSpecificVisibleButtons()
        {

        }
        #endregion

        #region IModuleMode members
        /// <summary>
        /// ModuleUi must be set first because AddCommonButtons reads it. The controllers are
        /// created before BindEventHandlers and InitInternal, since derived overrides use
        /// ListController and TreeController.
        /// </summary>
        public virtual void Init(IParametersTab module)
        {
            if (module == null) { throw new ArgumentNullException("module"); }

            ModuleUi = module;
            ModuleUi.GuiDisposing += ModuleUiGuiDisposing;
            _isUiAvailable = true;

            AddCommonButtons();
            AddModeSpecificVisibleButtons();
            SetButtonsVisibility(true);

            _treeController = new ParametersGroupTreeController { Tree = module.Tree };
            _listController = new ParametersListController(module.ParametersView.ParametersList, _dataPointFormatter);

            BindEventHandlers();

            InitInternal();
        }

        private void ModuleUiGuiDisposing(object sender, EventArgs e)
        {
            try
            {
                // The write lock waits for any ActOnUi call in progress, so no UI action runs once
                // the flag is false.
                _uiLock.EnterWriteLock();
                _isUiAvailable = false;
            }
            finally
            {
                _uiLock.ExitWriteLock();
            }
        }

        protected virtual void BindEventHandlers()
        {
            ModuleUi.ReadSnapshotButton.Click += ModuleReadSnapshotButtonClick;
            ModuleUi.ModeSwitchRequested += ModuleModeSwitchRequested;
            ModuleUi.AuthenticationChanged += ModuleAuthenticationChanged;
        }

        protected virtual void UnbindEventHandlers()
        {
            ModuleUi.ReadSnapshotButton.Click -= ModuleReadSnapshotButtonClick;
            ModuleUi.ModeSwitchRequested -= ModuleModeSwitchRequested;
            ModuleUi.AuthenticationChanged -= ModuleAuthenticationChanged;
        }

        #region Update buttons

        protected void DisableItemButtons()
        {
            ModuleUi.ParametersView.EditButton.Enabled = false;
            ModuleUi.ParametersView.UndoButton.Enabled = false;
            ModuleUi.ParametersView.ShowBookmarkButton.Enabled = false;
            ModuleUi.ParametersView.ShowInfoButton.Enabled = false;
            ModuleUi.AddToGroupMenuItem.Enabled = false;
            ModuleUi.RemoveDataPointFromUserGroupButton.Enabled = false;
        }

        protected void UpdateSwitchToSnapshotModeButtonAvailability()
        {
            // Enabled only when an alternative mode has been assigned.
            ModuleUi.SwitchToSnapshotModeButton.Enabled = AlternativeMode != null;
        }

        protected virtual void UpdateGeneralButtons()
        {
            ModuleUi.ReadSnapshotButton.Enabled = UserManager.IsAdminOrInRole("Parameters: Open Snapshot");
        }

        #endregion

        private void ModuleReadSnapshotButtonClick(object sender, EventArgs e)
        {
            // A null file name means no file was chosen, and nothing is loaded.
            var fileName = ModuleUi.LoadSnapshotFromFile();
            if (fileName == null) { return; }

            LoadSnapshot(new XmlSnapshotReader(fileName));
        }

        protected virtual void ModuleAuthenticationChanged(object sender, AuthenticationEventArgs e)
        {
            UpdateItemButtons();
            UpdateGeneralButtons();
        }


        private void ModuleModeSwitchRequested(object sender, EventArgs e)
        {
            // AlternativeMode may be null; it is passed to SetMode unchanged.
            ChangeMode(AlternativeMode);
        }

        protected void ChangeMode(IParametersTabMode mode)
        {
            ModuleUi.SetMode(mode);
        }

        public ParametersTabModeCommon AlternativeMode { get; set; }
        #endregion

        public string ModeId
        {
            get { return _modeId; }
            protected set
            {
                // Null is rejected; ActiveParametersTabMode uses this value as the editor's cache
                // id.
                if (value == null) { throw new ArgumentNullException("value"); }

                _modeId = value;
            }
        }

        /// <summary>
        /// Runs the action under the read lock unless the GUI has been disposed, in which case it
        /// returns silently. The lock is created without recursion support, so the action must not
        /// call ActOnUi again on the same thread.
        /// </summary>
        private void ActOnUi(Action action)
        {
            try
            {
                _uiLock.EnterReadLock();
                if (!_isUiAvailable)
                {
                    return;
                }

                action();
            }
            finally
            {
                _uiLock.ExitReadLock();
            }
        }

        public virtual void RefreshUi()
        {
            // Order matters: UpdateTreeAndList fills the tree before RestoreState selects the
            // saved group, and UpdateItemButtons comes last because it depends on that selection.
            ActOnUi(() =>
            {
                UpdateModeInfo();
                UpdateTreeAndList();
                UpdateGeneralButtons();
                RestoreState();
                UpdateItemButtons();
            });
        }

        public event EventHandler ParameterValueUpdated;

        protected IGroupTreeController TreeController { get { return _treeController; } }

        protected IParametersListController ListController { get { return _listController; } }

        /// <summary>
        /// Valid only after Init, because it reads ModuleUi.
        /// </summary>
        protected IUserManager UserManager { get { return ModuleUi.UserManager; } }

        /// <summary>
        /// Disables the button unless the user holds one of the roles.
        /// </summary>
        protected void ApplyRoleToButton(IButton button, params string[] roles)
        {
            // Example: with roles A and B, a user in B leaves the button as it is and a user in
            // neither disables it. With no roles passed, the button is always disabled. This
            // method never enables a button.
            if (!System.Linq.Enumerable.Any(roles, UserManager.IsAdminOrInRole)) { button.Enabled = false; }
        }

        private void UnbindControllers()
        {
            _listController.Unbind();
            _treeController.Unbind();
        }

        protected void OnParameterValueUpdated()
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot lead to invoking null.
            var handler = ParameterValueUpdated;
            if (handler != null) { handler(this, EventArgs.Empty); }
        }


        /// <summary>
        /// Buttons are hidden and the list is cleared, so a later Init starts without duplicates;
        /// UnbindControllers requires that Init has created the controllers.
        /// </summary>
        public virtual void CleanUp()
        {
            UnbindEventHandlers();
            ModuleUi.GuiDisposing -= ModuleUiGuiDisposing;
            SetButtonsVisibility(false);
            _visibleButtons.Clear();
            UnbindControllers();
        }
    }
}
