/*
 * Drives the parameters screen by connecting a view, a list controller, a revertible editor and a
 * data point monitor, turning toolbar clicks and list events into filter changes, edits, reverts
 * and info dialogs. Init must run before members that use the view or list: it stores them,
 * installs the default filters and subscribes handlers that Unbind removes. On a group change the
 * view timer is stopped and the monitor restarted for the new group, and each refresh copies the
 * latest monitored values into the list items. Button enablement is recomputed after selection,
 * authentication, edit and revert changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Common.WinForms.Parameters.Filter;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;
using Evolve.Security.Users;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers
{
    /// <summary>
    /// The ParametersController
    /// </summary>
    public class ParametersController
    {
        /// <summary>
        /// Added first to the list's filters by Init. Its Tags set is replaced by the tag dialog
        /// and by Restore.
        /// </summary>
        private readonly TagFilter<IDataPointItem> _tagFilter = new TagFilter<IDataPointItem>();
        /// <summary>
        /// A single instance, so that Filters.Contains and Remove in IsDataPointFilterEnabled find
        /// the same object that was added.
        /// </summary>
        private readonly DataPointFilter _dataPointFilter = new DataPointFilter();
        private readonly IDataPointGroupMonitor _monitor;
        private readonly IDataPointFormatter _dataPointFormatter;
        private IParametersView _view;
        private IRevertibleParametersEditor _dataPointsEditor;
        private IParametersListController _parametersListController;
        private IDeviceDataProvider _dataProvider;
        /// <summary>
        /// Resolved only when an info dialog or value editor is opened.
        /// </summary>
        private Lazy<IParametersService> _parametersService;
        /// <summary>
        /// Guards the timer enable flag and UpdateList, so a refresh cannot run while a group
        /// change is switching the timer.
        /// </summary>
        private readonly object _timerLock = new object();
        private IUserManager _userManager;

        public ParametersController(
            IDataPointGroupMonitor dataPointMonitor,
            IDataPointFormatter dataPointFormatter)
        {
            if (dataPointMonitor == null)
            {
                throw new ArgumentNullException("dataPointMonitor");
            }
            if (dataPointFormatter == null)
            {
                throw new ArgumentNullException("dataPointFormatter");
            }

            _monitor = dataPointMonitor;
            _dataPointFormatter = dataPointFormatter;
        }

        /// <summary>
        /// A null or empty tag set lets every item through TagFilter, so only a non-empty set
        /// counts as enabled.
        /// </summary>
        private bool IsTagFilterEnabled
        {
            get
            {
                return TagFilter.Tags != null && TagFilter.Tags.Count > 0;
            }
        }

        public TagFilter<IDataPointItem> TagFilter
        {
            get { return _tagFilter; }
        }

        public IDeviceDataProvider DataProvider
        {
            get { return _dataProvider; }
            // The provider may be set before or after Init. If the editor already exists it
            // receives the provider now; otherwise Init passes it on.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _dataProvider = value;
                if (_dataPointsEditor != null)
                {
                    _dataPointsEditor.DataProvider = value;
                }
            }
        }

        public bool IsDataPointFilterEnabled
        {
            get { return _parametersListController.Filters.Contains(_dataPointFilter); }
            // Setting true adds the filter only when it is absent, so repeated enables never add
            // it twice. Setting false removes it. Both the getter and the setter need the list
            // controller from Init.
            private set {
                if (value)
                {
                    if (IsDataPointFilterEnabled)
                    {
                        return;
                    }
                    _parametersListController.Filters.Add(_dataPointFilter);
                    return;
                }
                _parametersListController.Filters.Remove(_dataPointFilter);
            }
        }
        
        public bool IsDataPointSelected
        {
            get {
                var selectedItem = _parametersListController.SelectedItem;
                return selectedItem != null && selectedItem.IsDataPoint;
            }
        }

        public void Init(IParametersView view, IParametersListController listController,
            IRevertibleParametersEditor parametersEditor, IUserManager userManager, Lazy<IParametersService> parametersService)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (listController == null)
            {
                throw new ArgumentNullException("listController");
            }
            if (parametersEditor == null)
            {
                throw new ArgumentNullException("parametersEditor");
            }
            if (userManager == null)
            {
                throw new ArgumentNullException("userManager");
            }
            
            _view = view;
            // The timer is enabled only once a group is displayed, in
            // ParametersListControllerDisplayedGroupChanged.
            _view.TimerInterval = 500;
            view.DataPointsEditor = parametersEditor;
            _userManager = userManager;
            _dataPointsEditor = parametersEditor;
            _parametersListController = listController;
            _parametersService = parametersService;

            // Enter opens the editor only for editable items (see EnterItem).
            _parametersListController.EnterDataPointAction = EnterItem;

            // default filters
            _parametersListController.Filters.Clear();
            // Clearing first removes any earlier filters. The tag filter is then added, followed
            // by a roles filter built from the user manager and the ViewDataPoints access role.
            // The data point filter is not added, so it starts off.
            _parametersListController.Filters.Add(TagFilter);
            _parametersListController.Filters.Add(new DataPointDescriptorRolesFilter(new AnyRoleContextualAccessAssessor<IRolesRequiringResource>(userManager, ParametersAccessRoles.ViewDataPoints)));
            // Covers a provider that was assigned before Init, when no editor existed yet to
            // receive it.
            if (_dataProvider != null)
            {
                _dataPointsEditor.DataProvider = _dataProvider;
            }
            // Handlers are attached only after every field they use has been set.
            Bind();
        }
        
        /// <summary>
        /// Each subscription here has a matching removal in Unbind. Adding one here without the
        /// other leaves the controller attached to the view.
        /// </summary>
        private void Bind()
        {
            _parametersListController.DisplayedGroupChanging += ParametersListControllerDisplayedGroupChanging;
            _parametersListController.DisplayedGroupChanged += ParametersListControllerDisplayedGroupChanged;
            _view.RefreshParametersValuesAction = UpdateList;
            _parametersListController.SelectedItemChanged += ParametersListSelectedItemChanged;
            _view.AuthenticationChanged += ViewAuthenticationChanged;
            _view.EditButton.Click += EditButtonClick;
            _view.ShowInfoButton.Click += ShowInfoButtonClick;
            _view.TagFilterButton.Click += TagFilterButtonClick;
            _view.ToggleDataPointFilterButton.Click += ToggleDataPointFilterButtonClick;
            _view.UndoButton.Click += UndoButtonClick;
        }

        /// <summary>
        /// Installed as the view's refresh action. Under the timer lock it writes, for every data
        /// point in the displayed list, the monitor's latest value for that point's id into
        /// RawValue.
        /// </summary>
        private void UpdateList()
        {
            lock (_timerLock)
            {
                // Mono may tick before the timer's disable, posted by the list loading on a pool thread, has run (monitor stopped)
                if (_monitor.SubscriptionGroup == null) return;
                foreach (var dataPointItem in _parametersListController.GetDataPoints())
                {
                    dataPointItem.RawValue = _monitor.SubscriptionGroup.GetLatestValue(dataPointItem.DataPointDescriptor.DataPointId);
                }
            }
        }

        /// <summary>
        /// The timer is disabled under the lock before the monitor stops. No new refresh can start
        /// against a stopping monitor, and a refresh already in progress is waited for.
        /// </summary>
        private void ParametersListControllerDisplayedGroupChanging(object sender, SelectedGroupChangedEventArgs e)
        {
            lock (_timerLock)
            {
                _view.IsTimerEnabled = false;
            }
            _monitor.Stop();
        }

        /// <summary>
        /// This is the reverse of the changing handler: the monitor starts on the new group before
        /// refreshes resume, so the first refresh finds a subscription group.
        /// </summary>
        private void ParametersListControllerDisplayedGroupChanged(object sender, SelectedGroupChangedEventArgs e)
        {
            _monitor.Start(e.SelectedGroup);
            lock (_timerLock)
            {
                _view.IsTimerEnabled = true;
            }
        }

        private void ViewAuthenticationChanged(object sender, AuthenticationEventArgs e)
        {
            UpdateItemButtons();
        }

        /// <summary>
        /// Relies on a selected item, because UpdateItemButtons enables Undo only for a selected
        /// data point that the editor can revert. Revert runs only after the user confirms, and the
        /// buttons are then recomputed because revertibility may have changed.
        /// </summary>
        private void UndoButtonClick(object sender, EventArgs e)
        {
            var selectedItem = _parametersListController.SelectedItem;
            var descriptor = selectedItem.DataPointDescriptor;
            var savedValue = _dataPointsEditor.GetSavedValue(descriptor);
            // A missing live value is passed to the confirmation as null.
            var rawValue = selectedItem.RawValue == null ? null : selectedItem.RawValue.Value;

            if (!_view.IsUndoConfirmed(descriptor, rawValue, savedValue))
            {
                return;
            }

            _dataPointsEditor.Revert(descriptor);
            UpdateItemButtons();
        }

        private void ToggleDataPointFilterButtonClick(object sender, EventArgs e)
        {
            // With no displayed group the click is ignored. Otherwise the filter is flipped, the
            // button's checked state follows it, and the list is refreshed to apply it.
            if (_parametersListController.DisplayedGroup == null)
            {
                return;
            }
            IsDataPointFilterEnabled = !IsDataPointFilterEnabled;
            _view.ToggleDataPointFilterButton.Checked = IsDataPointFilterEnabled;
            _parametersListController.Refresh();
        }

        private void TagFilterButtonClick(object sender, EventArgs e)
        {
            var tagFilterButton = _view.TagFilterButton;
            var previousTags = _tagFilter.Tags;
            // One FilterTag per provider tag, marked included when the current filter holds it.
            // For example, provider tags A, B, C with filter {B} give A off, B on, C off. This
            // requires the editor to have a DataProvider.
            ICollection<FilterTag> filterTags = _dataPointsEditor.DataProvider.Tags
                .Select(tag => new FilterTag(tag, _tagFilter.Tags != null && _tagFilter.Tags.Contains(tag)))
                .ToList();

            if (!_view.IsActiveFiltersSelectionChanged(filterTags))
            {
                return;
            }

            // If the dialog reports a change, the included names become the new filter. The list
            // refreshes only when the new set differs from the old one, with a null old set
            // counted as empty.
            _tagFilter.Tags = filterTags.Where(ft => ft.IsIncluded).Select(ft => ft.TagName).ToList();
            if (!AreTagsEqual(_tagFilter.Tags, previousTags ?? new List<string>()))
            {
                _parametersListController.Refresh();
            }
            tagFilterButton.Checked = IsTagFilterEnabled;
        }

        private void ShowInfoButtonClick(object sender, EventArgs e)
        {
            var selectedItem = _parametersListController.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            // The value is captured before the dialog opens so that ShowInfoDialog can tell
            // whether the dialog wrote a new one.
            var beforeDialogOpenRequestValue = selectedItem.RawValue;
            ShowInfoDialog(selectedItem, beforeDialogOpenRequestValue);
        }

        private void EditButtonClick(object sender, EventArgs e)
        {
            if (_parametersListController.SelectedItem == null)
            {
                return;
            }

            EditParameter(_parametersListController.SelectedItem);
            UpdateItemButtons();
        }

        private void ParametersListSelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            UpdateItemButtons();
        }
        
        /// <summary>
        /// Reapplies saved filter state: first the tag set and its button check, then the data
        /// point filter through its setter, which needs the list controller from Init. The list is
        /// not refreshed here.
        /// </summary>
        public void Restore(ICollection<string> tags, bool isDataPointFilterEnabled)
        {
            TagFilter.Tags = tags;
            _view.TagFilterButton.Checked = IsTagFilterEnabled;
            IsDataPointFilterEnabled = isDataPointFilterEnabled;
        }

        /// <summary>
        /// Edit needs a selected data point that is editable and has a live value. Undo needs a
        /// selected data point the editor can revert. Info needs only a selected data point. The
        /// bookmark button depends on admin or the named role, read from the environment plugin's
        /// user manager rather than the one passed to Init.
        /// </summary>
        private void UpdateItemButtons()
        {
            var selectedItem = _parametersListController.SelectedItem;
            var isDataPointSelected = IsDataPointSelected;

            // The && chain stops at IsDataPointSelected, so selectedItem is never dereferenced
            // when nothing is selected.
            _view.EditButton.Enabled = IsDataPointSelected &&
                                          _dataPointsEditor.IsEditable(selectedItem.DataPointDescriptor) &&
                                          selectedItem.RawValue != null;
            _view.UndoButton.Enabled = isDataPointSelected &&
                                          _dataPointsEditor.CanRevert(selectedItem.DataPointDescriptor);
            _view.ShowBookmarkButton.Enabled = CTEnvironmentPlugin.Instance.UserManager.IsAdminOrInRole("Parameters: Manage \"My Groups\"");
            _view.ShowInfoButton.Enabled = isDataPointSelected;
        }

        /// <summary>
        /// After the dialog closes, the change is recorded in the editor as an edit from the old
        /// value to the new one. This happens only for an editable point that had a value before
        /// the dialog and whose value then differs.
        /// </summary>
        private void ShowInfoDialog(IDataPointItem selectedItem, IDataPointValueItem beforeDialogOpenRequestValue)
        {
            _view.ShowDataPointInformationDialog(selectedItem.DataPointDescriptor, _parametersService.Value, _dataPointFormatter);
            if (!_dataPointsEditor.IsEditable(selectedItem.DataPointDescriptor) || beforeDialogOpenRequestValue == null)
            {
                return;
            }

            var newValue = selectedItem.RawValue;
            if (!ValueChanged(beforeDialogOpenRequestValue, newValue))
            {
                return;
            }

            _dataPointsEditor.EditValue(selectedItem.DataPointDescriptor, newValue.Value, beforeDialogOpenRequestValue.Value);
            UpdateItemButtons();
        }

        /// <summary>
        /// Compares numerically when both values parse as doubles, so "5" and "5.0" count as
        /// unchanged; otherwise it compares their string forms. Parsing and ToString use the
        /// current culture.
        /// </summary>
        private static bool ValueChanged(IDataPointValueItem beforeDialogOpenRequestValue, IDataPointValueItem newValue)
        {
            double newDoubleValue;
            double beforeDoubleValue;
            if (double.TryParse(newValue.Value.ToString(), out newDoubleValue) && double.TryParse(beforeDialogOpenRequestValue.Value.ToString(), out beforeDoubleValue))
            {
                return newDoubleValue != beforeDoubleValue;
            }
            return newValue.Value.ToString() != beforeDialogOpenRequestValue.Value.ToString();
        }

        /// <summary>
        /// Relies on the list controller having a selected item when it invokes this action.
        /// Non-editable items are ignored.
        /// </summary>
        private void EnterItem()
        {
            var selectedItem = _parametersListController.SelectedItem;
            if (!_dataPointsEditor.IsEditable(selectedItem.DataPointDescriptor))
            {
                return;
            }

            EditParameter(selectedItem);
        }

        /// <summary>
        /// Opens the value editor with the live value (null if there is none), the descriptor, the
        /// details repository from the lazily created service, and the editor. The buttons are
        /// refreshed afterwards.
        /// </summary>
        private void EditParameter(IDataPointItem selectedItem)
        {
            var value = selectedItem.RawValue == null ? null : selectedItem.RawValue.Value;
            _view.EditorView.ShowAndEditValueEditor(value, selectedItem.DataPointDescriptor, _parametersService.Value.DataPointDetailsRepository , _dataPointsEditor);
            UpdateItemButtons();
        }

        /// <summary>
        /// The fields keep their references after unbinding, and calling Init again subscribes
        /// everything anew.
        /// </summary>
        public void Unbind()
        {
            _parametersListController.DisplayedGroupChanging -= ParametersListControllerDisplayedGroupChanging;
            _parametersListController.DisplayedGroupChanged -= ParametersListControllerDisplayedGroupChanged;
            _view.RefreshParametersValuesAction = null;
            _parametersListController.SelectedItemChanged -= ParametersListSelectedItemChanged;
            _view.AuthenticationChanged -= ViewAuthenticationChanged;
            _view.EditButton.Click -= EditButtonClick;
            _view.ShowInfoButton.Click -= ShowInfoButtonClick;
            _view.TagFilterButton.Click -= TagFilterButtonClick;
            _view.ToggleDataPointFilterButton.Click -= ToggleDataPointFilterButtonClick;
            _view.UndoButton.Click -= UndoButtonClick;
        }

        /// <summary>
        /// Order is ignored: {A,B} and {B,A} are equal because the counts match and each tag of the
        /// first is found in the second. Neither argument may be null.
        /// </summary>
        private static bool AreTagsEqual(ICollection<string> tags1, ICollection<string> tags2)
        {
            return tags1.Count == tags2.Count && tags1.All(tags2.Contains);
        }
    }
}
