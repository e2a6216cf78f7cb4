/*
 * Drives the parameters tab for a live data provider. It wires toolbar buttons to user-group
 * editing, builds the access rules for editing values, and keeps the group tree and the parameters
 * list in step. A tree selection is not shown at once: it goes through RunDelayedAction, which
 * waits 300 ms on a thread-pool thread and drops the request if a newer one arrives, so fast
 * clicking loads only the last group. ParametersService may be set before or after Init, and each
 * path hands the data provider to the parts that exist at that time. State is captured into
 * ParametersTabState when read and replayed by RestoreState.
 */
using System;
using System.Threading;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;
using System.Collections.Generic;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
    public abstract partial class ActiveParametersTabMode : ParametersTabModeCommon
    {
        /// <summary>
        /// Quiet period, in milliseconds, that a tree selection must survive before the list loads
        /// it; see RunDelayedAction.
        /// </summary>
        private const int LoadParametersListDelayInMiliseconds = 300;

        /// <summary>
        /// Serializes the delayed list loads. Workers wait and pulse on it so a newer request
        /// cancels an older one, and CleanUp pulses it to cancel them all.
        /// </summary>
        private readonly object _loadParametersListLock = new object();
        /// <summary>
        /// Sequence number of the latest delayed request; each worker compares its own number
        /// against it to learn whether it was superseded.
        /// </summary>
        private int _lastDelayedAction;
        /// <summary>
        /// Its DataPointsUpdated is forwarded as ParameterValueUpdated, and the same instance is
        /// handed to ParametersViewController.
        /// </summary>
        private readonly IDataPointGroupMonitor _dataPointMonitor = new ParametersListDataPointMonitor();
        /// <summary>
        /// Selects the stricter snapshot edit rule in Init.
        /// </summary>
        private readonly bool _isSnapshotMode;

        /// <summary>
        /// Null until assigned through State or created with defaults by RestoreState; SaveState
        /// does nothing while it is null.
        /// </summary>
        private ParametersTabState _state;
        private IUserGroupsEditor _userGroupsEditor;
        private IParametersService _parametersService;
        protected readonly ParametersController ParametersViewController;

        protected ActiveParametersTabMode(IUserGroupHandler userGroups, ParametersCache parametersCache, IDataPointFormatter dataPointFormatter, bool isSnapshotMode) :
            base(userGroups, parametersCache, dataPointFormatter)
        {
            if (dataPointFormatter == null) { throw new ArgumentNullException("dataPointFormatter"); }

            _isSnapshotMode = isSnapshotMode;

            ParametersViewController = new ParametersController(_dataPointMonitor, dataPointFormatter);
        }

        protected IParametersService ParametersService
        {
            get { return _parametersService; }
            // Rejects a null service or one without a data provider; both cases are reported as
            // ArgumentNullException for "value". The user groups editor exists only after Init, so
            // before Init only the monitor and the controller switch to the new provider.
            set
            {
                if (value == null) { throw new ArgumentNullException("value"); }
                if (value.DataProvider == null) { throw new ArgumentNullException("value"); }

                if (_userGroupsEditor != null)
                {
                    _userGroupsEditor.UserRootGroup = UserGroups.TryGetUserGroup(value.DataProvider);
                }
                
                _dataPointMonitor.Stop(); // its subscription belongs to the data provider it started on
                _dataPointMonitor.DataProvider = value.DataProvider;
                ParametersViewController.DataProvider = value.DataProvider;

                _parametersService = value;
            }
        }

        protected abstract bool UseAlternativeDisplayMode { get; }

        /// <summary>
        /// Reading first saves the current tree selection, tag filter and data point filter into
        /// the state object, so the caller gets a current snapshot. Setting accepts only
        /// ParametersTabState or null, since the cast throws for anything else.
        /// </summary>
        public override object State
        {
            get
            {
                SaveState();
                return _state;
            }
            set { _state = (ParametersTabState)value; }
        }

        public override void Init(IParametersTab module)
        {
            base.Init(module);


            // The two DisplayedGroupChanged handlers keep tree and list in step; each checks
            // whether the other side already shows the group, so the mutual updates stop after one
            // round.
            ListController.DisplayedGroupChanged += ListControllerDisplayedGroupChanged;
            TreeController.DisplayedGroupChanged += TreeControllerDisplayedGroupChanged;
            _dataPointMonitor.DataPointsUpdated += MonitoredValueChanged;

            // These assessors are joined conjunctively below, so editing requires the write
            // assessor and the role rule to grant access together.
            var assessors = new List<IResourceAccessAssessor<IDataPointDescriptor>>
            {
                new DatapointWriteAssessor()
            };

            // In snapshot mode a user needs the edit role and must not hold the
            // write-snapshot-without-editing role; in normal mode the edit role alone is added
            // next to the write assessor.
            if (_isSnapshotMode)
            {
                // additional role access required for snapshots
                var snapsotWithoutEditAssessors = new ConjunctiveResourceAccessAssessor<IDataPointDescriptor>
                (
                    new UserRoleAccessAssessor<IDataPointDescriptor>(UserManager, "Parameters: Edit Parameter Values"),
                    new UserNotInRoleAccessAssessor<IDataPointDescriptor>(UserManager, "Parameters: Write Snapshot Without Editing")
                );
                
                assessors.Add(snapsotWithoutEditAssessors);
            }
            else
            {
                // normal access
                assessors.Add(new UserRoleAccessAssessor<IDataPointDescriptor>(UserManager, "Parameters: Edit Parameter Values"));
            }

            var compositeAssessor = new ConjunctiveResourceAccessAssessor<IDataPointDescriptor>(assessors.ToArray());

            var editor = new RevertibleParametersEditor(ParametersCache, compositeAssessor)
            {
                CacheId = ModeId
            };

            // The service is wrapped lazily, so the controller reads whichever ParametersService
            // is set when it first needs it, even if that happens after Init.
            ParametersViewController.Init(module.ParametersView, ListController, editor, ModuleUi.UserManager, new Lazy<IParametersService>(() => ParametersService));
            _userGroupsEditor = module.GetUserGroupsEditor();

            // Without a service yet, the editor's data provider and the user root group are not
            // set here.
            if (ParametersService == null) { return; }

            editor.DataProvider = ParametersService.DataProvider;
            _userGroupsEditor.UserRootGroup = UserGroups.TryGetUserGroup(ParametersService.DataProvider);
        }


        /// <summary>
        /// Forwards every monitor update as ParameterValueUpdated without looking at which points
        /// changed.
        /// </summary>
        private void MonitoredValueChanged(object sender, EventArgs e)
        {
            OnParameterValueUpdated();
        }

        protected override void InitInternal()
        {
            TreeController.Tree.AllowDrop = true;
        }

        protected override void BindEventHandlers()
        {
            base.BindEventHandlers();

            ModuleUi.ParametersView.ShowBookmarkButton.Click += ModuleShowBookmarkButtonClicked;
            ModuleUi.ManageGroupsButton.Click += ModuleManageGroupsButtonClicked;
            ModuleUi.RemoveDataPointFromUserGroupButton.Click += RemoveDataPointFromUserGroupButtonClick;
            ModuleUi.CreateNewUserGroupButton.Click += CreateNewUserGroupButtonClick;
            ModuleUi.CreateNewSeparatorButton.Click += CreateNewSeparatorButtonClick;
            ModuleUi.DeleteUserGroupButton.Click += DeleteUserGroupButtonClick;
            ModuleUi.EditUserGroupButton.Click += RenameUserGroupButtonClick;
            ListController.SelectedItemChanged += ParametersListSelectedItemChanged;
        }

        private void ParametersListSelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            UpdateItemButtons();
        }

        private void RenameUserGroupButtonClick(object sender, EventArgs e)
        {
            // Assumes a group is selected; UpdateTreeCommandButtons enables this button only for a
            // non-root, non-separator user group.
            TreeController.Tree.BeginNodeEdit(TreeController.SelectedGroup.GroupId);
        }

        private void CreateNewSeparatorButtonClick(object sender, EventArgs e)
        {
            if (TreeController.Tree != null)
            {
                TreeController.Tree.CreateSeparator();
            }
        }

        private void DeleteUserGroupButtonClick(object sender, EventArgs e)
        {
            // The parent is read before DeleteGroup, then refreshed recursively and selected, so
            // the selection lands on the parent of the removed group.
            var group = TreeController.SelectedGroup;

            var parent = group.ParentGroup;

            _userGroupsEditor.DeleteGroup(group);
            var tree = TreeController.Tree;
            tree.RefreshGroupRecursively(parent);
            tree.SelectNode(parent.GroupId);
        }

        private void CreateNewUserGroupButtonClick(object sender, EventArgs e)
        {
            TreeController.Tree.CreateNewNode();
        }

        private void RemoveDataPointFromUserGroupButtonClick(object sender, EventArgs e)
        {
            // Uses the list's selected item and the tree's selected group; UpdateItemButtons
            // enables this button only when a data point is selected and that group is a user
            // group.
            var dataPoint = ListController.SelectedItem.DataPointDescriptor;
            _userGroupsEditor.RemoveDataPoint(TreeController.SelectedGroup, dataPoint);
        }

        /// <summary>
        /// Example: a separator that IsUserGroup accepts keeps Manage and (if not the root) Delete
        /// enabled, but disables New Group, New Separator and Rename. The user root itself enables
        /// Manage, New Group and New Separator, and disables Delete and Rename.
        /// </summary>
        protected virtual void UpdateTreeCommandButtons()
        {
            var selectedGroup = TreeController.SelectedGroup;

            var isUserGroup = _userGroupsEditor.IsUserGroup(selectedGroup);
            ModuleUi.ManageGroupsButton.Enabled = isUserGroup;

            var isSeparator = _userGroupsEditor.IsSeparator(selectedGroup);
            ModuleUi.CreateNewUserGroupButton.Enabled = isUserGroup && !isSeparator;
            ModuleUi.CreateNewSeparatorButton.Enabled = isUserGroup && !isSeparator;

            var isRoot = selectedGroup == TreeController.Tree.UserGroup;
            var enableDeleteButton = isUserGroup && !isRoot;
            ModuleUi.DeleteUserGroupButton.Enabled = enableDeleteButton;
            ModuleUi.EditUserGroupButton.Enabled = enableDeleteButton && !isSeparator;
        }

        /// <summary>
        /// Leaves ManageGroupsButton as it is, unlike UpdateTreeCommandButtons.
        /// </summary>
        protected void DisableTreeCommandButtons()
        {
            ModuleUi.CreateNewUserGroupButton.Enabled = false;
            ModuleUi.DeleteUserGroupButton.Enabled = false;
            ModuleUi.EditUserGroupButton.Enabled = false;
            ModuleUi.CreateNewSeparatorButton.Enabled = false;
        }

        /// <summary>
        /// Must mirror BindEventHandlers exactly; any handler added there and not removed here
        /// stays attached after CleanUp.
        /// </summary>
        protected override void UnbindEventHandlers()
        {
            base.UnbindEventHandlers();

            ModuleUi.ParametersView.ShowBookmarkButton.Click -= ModuleShowBookmarkButtonClicked;
            ModuleUi.ManageGroupsButton.Click -= ModuleManageGroupsButtonClicked;
            ModuleUi.RemoveDataPointFromUserGroupButton.Click -= RemoveDataPointFromUserGroupButtonClick;
            ModuleUi.CreateNewUserGroupButton.Click -= CreateNewUserGroupButtonClick;
            ModuleUi.CreateNewSeparatorButton.Click -= CreateNewSeparatorButtonClick;
            ModuleUi.DeleteUserGroupButton.Click -= DeleteUserGroupButtonClick;
            ModuleUi.EditUserGroupButton.Click -= RenameUserGroupButtonClick;
            ListController.SelectedItemChanged -= ParametersListSelectedItemChanged;
        }

        public override void RefreshUi()
        {
            // Set before base.RefreshUi, so the list refresh inside it already uses the mode's
            // display setting.
            ModuleUi.ParametersView.ParametersList.UseAlternativeDisplayMode = UseAlternativeDisplayMode;
            base.RefreshUi();
        }

        protected override void UpdateItemButtons()
        {
            // Adding to a group needs only a selected data point; removing also needs the tree to
            // show a user group.
            var dataPointIsSelected = ParametersViewController.IsDataPointSelected;
            ModuleUi.AddToGroupMenuItem.Enabled = dataPointIsSelected;
            ModuleUi.RemoveDataPointFromUserGroupButton.Enabled = dataPointIsSelected && _userGroupsEditor.IsUserGroup(TreeController.SelectedGroup);
        }

        protected override void UpdateTreeAndList()
        {
            // Requires ParametersService to be set, since _parametersService is dereferenced
            // directly. The user group is applied before the virtual root is set.
            var userGroup = UserGroups.TryGetUserGroup(_parametersService.DataProvider);
            TreeController.SetUserGroup(userGroup);
            ModuleUi.UpdateUserGroup(userGroup);


            var root = _parametersService.DataProvider.GetVirtualRootGroup();
            TreeController.SetRootGroup(root, false, false);
        }

        protected override void UpdateGeneralButtons()
        {
            base.UpdateGeneralButtons();

            ModuleUi.ParametersView.TagFilterButton.Enabled = true;
            ModuleUi.ParametersView.ToggleDataPointFilterButton.Enabled = true;

            // ApplyRoleToButton can only disable, so MyGroupsMenu keeps its earlier Enabled value
            // for users who hold the role.
            ApplyRoleToButton(ModuleUi.MyGroupsMenu, "Parameters: Manage \"My Groups\"");
        }

        protected override void ModuleAuthenticationChanged(object sender, Evolve.Security.Users.AuthenticationEventArgs e)
        {
            base.ModuleAuthenticationChanged(sender, e);
            // After the base class recomputes the buttons for the new user, the list is refreshed
            // as well.
            ListController.Refresh();
        }

        private void TreeControllerDisplayedGroupChanged(object sender, SelectedGroupChangedEventArgs e)
        {
            // Skipped when the list already shows this group; this ends the echo started when
            // ListControllerDisplayedGroupChanged selects that group in the tree.
            if (ListController.DisplayedGroup != null && 
                ListController.DisplayedGroup.GroupId == e.SelectedGroup.GroupId)
            {
                return;
            }
            
            UpdateTreeCommandButtons();

            // Buttons update at once, but the list loads only after the quiet period, and only if
            // no newer selection follows.
            RunDelayedAction(() => ListController.DisplayGroup(e.SelectedGroup));
        }

        /// <summary>
        /// Debounces work. Each call takes a new sequence number and queues a worker. The worker
        /// gives up if a newer number exists; otherwise it pulses to wake and cancel an older
        /// waiting worker, then waits up to 300 ms. A pulse from a newer worker or from CleanUp
        /// ends the wait early without running the action. Example: calls at 0 ms and 100 ms:
        /// worker 1 waits, worker 2 pulses it at 100 ms so it exits, and worker 2 times out at 400
        /// ms and runs its action. The action runs on the thread-pool thread with the lock held.
        /// </summary>
        private void RunDelayedAction(Action delayedAction)
        {
            int action = Interlocked.Increment(ref _lastDelayedAction);
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    Monitor.Enter(_loadParametersListLock);
                    if (action != _lastDelayedAction)
                    {
                        // a newer action was queued
                        return;
                    }
                    Monitor.PulseAll(_loadParametersListLock);
                    // Wait releases the lock while waiting and retakes it before returning, so a
                    // newer worker can enter and pulse; true means a pulse arrived before the
                    // timeout.
                    if (Monitor.Wait(_loadParametersListLock, LoadParametersListDelayInMiliseconds))
                    {
                        // new action was executed
                        return;
                    }

                    delayedAction();
                }
                finally
                {
                    Monitor.Exit(_loadParametersListLock);
                }
            });
        }

        private void ListControllerDisplayedGroupChanged(object sender, SelectedGroupChangedEventArgs e)
        {
            // Skipped when the tree already has this group selected, so the tree's own
            // DisplayedGroupChanged does not bounce back again.
            if (TreeController.SelectedGroup.GroupId == e.SelectedGroup.GroupId) { return; }

            TreeController.SelectGroup(e.SelectedGroup);
        }

        private void ModuleManageGroupsButtonClicked(object sender, EventArgs e)
        {
            var userRoot = TreeController.Tree.UserGroup;
            var selectedGroup = TreeController.SelectedGroup;
            // Edits the selected group's subtree when it lies under the user root; otherwise it
            // edits the whole user root.
            var selectedIsUserGroup = selectedGroup.IsChildOf(userRoot);
            var rootOfGroupToManage = selectedIsUserGroup ? selectedGroup : userRoot;

            // Nothing changes unless the dialog closes with OK.
            if (ModuleUi.ShowGroupsEditor(rootOfGroupToManage) != System.Windows.Forms.DialogResult.OK) { return; }

            ModuleUi.UpdateUserGroup(userRoot);
            TreeController.RefreshGroup(userRoot);

            // If the selected user group has no parent after editing, the selection moves to the
            // user root. Otherwise a selected user group, or the user root itself, is passed to
            // SelectGroup again after the refresh. Selections outside the user groups are left
            // alone.
            if (selectedIsUserGroup && selectedGroup.ParentGroup == null)
            {
                TreeController.SelectGroup(userRoot);
            }
            else if(selectedIsUserGroup || TreeController.SelectedGroup == userRoot)
            {
                TreeController.SelectGroup(TreeController.SelectedGroup);
            }
        }


        /// <summary>
        /// Holds what RestoreState replays when the tab is shown again; the group is stored as an
        /// object but restored by its GroupId.
        /// </summary>
        public class ParametersTabState
        {
            public IDataPointGroup SelectedGroup { get; set; }
            public ICollection<string> Tags { get; set; }
            public bool IsDataPointFilterEnabled { get; set; }
        }


        #region UI Events handling

        private void ModuleShowBookmarkButtonClicked(object sender, EventArgs e)
        {
            ModuleUi.ShowMyGroupsMenu();
        }

        #endregion

        #region Tab state

        /// <summary>
        /// Saves the information between different runs of the module within
        /// one login session by combining it in State property.
        /// </summary>
        private void SaveState()
        {
            if (_state == null) { return; } // return if not created

            _state.SelectedGroup = TreeController.SelectedGroup;
            _state.Tags = ParametersViewController.TagFilter.Tags;
            _state.IsDataPointFilterEnabled = ParametersViewController.IsDataPointFilterEnabled;
        }

        /// <summary>
        /// A default state selects the user root and carries null tags and a disabled data point
        /// filter. The saved group is looked up by GroupId in the current tree, not reused as an
        /// object.
        /// </summary>
        protected override void RestoreState()
        {
            // if not defined create a default state
            if (_state == null)
            {
                _state = new ParametersTabState
                {
                    SelectedGroup = TreeController.Tree.UserGroup
                };
            }

            if (_state.SelectedGroup != null)
            {
                TreeController.TrySelectGroup(_state.SelectedGroup.GroupId);
            }


            ParametersViewController.Restore(_state.Tags, _state.IsDataPointFilterEnabled);
        }

        #endregion

        /// <summary>
        /// Pulses the delay lock first so any waiting worker returns without running its list load.
        /// The controller handlers are removed here rather than in UnbindEventHandlers.
        /// base.CleanUp runs last because it unbinds the controllers that are used just above.
        /// </summary>
        public override void CleanUp()
        {
            try
            {
                Monitor.Enter(_loadParametersListLock);
                Monitor.PulseAll(_loadParametersListLock);
            }
            finally
            {
                Monitor.Exit(_loadParametersListLock);
            }
            
            ListController.DisplayedGroupChanged -= ListControllerDisplayedGroupChanged;
            _dataPointMonitor.DataPointsUpdated -= MonitoredValueChanged;
            _dataPointMonitor.Stop();

            TreeController.ClearTree();
            TreeController.DisplayedGroupChanged -= TreeControllerDisplayedGroupChanged;

            ParametersViewController.Unbind();

            base.CleanUp();
        }
    }
}
