/*
 * Lets the user edit scale settings for a default configuration and for each group in a
 * VirtualLogGroupCollection. The dialog works on objects returned by Clone() and stored in each
 * tab's Tag, so nothing reaches the collection until OK. One set of shared controls serves every
 * tab. When the user switches tabs, UpdateCurrentGroup first writes the controls into the tab
 * being left, and then DisplayGroupData shows the newly selected tab's configuration. OK saves the
 * current tab the same way, then copies every tab's configuration back into the collection through
 * Update. Min/max text uses the invariant number format, and empty text stands for NaN, meaning no
 * bound.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.ScalingGroups;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Win.UI.Plugins.Editors;
using Infragistics.Win.UltraWinTabControl;

#endregion

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    /// <summary>
    /// User interface for managing scaling and grouping options of a logs visualization.
    /// </summary>
    public class GroupConfigurationDialog : CTDialog
    {
        #region Fields (3)

        /// <summary>
        /// The collection being edited. Its configurations are read only in InitGroupTabs and
        /// written only in BtnOkClick.
        /// </summary>
        private readonly VirtualLogGroupCollection _userGroups;

        /// <summary>
        /// Comment for <c>components</c> field.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Comment for <c>chkGroupEnabled</c> field.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkGroupEnabled;

        /// <summary>
        /// Comment for <c>lblScalingTitle</c> field.
        /// </summary>
        private Label lblScalingTitle;

        /// <summary>
        /// Comment for <c>groupTabs</c> field.
        /// </summary>
        private UltraTabControl groupTabs;

        /// <summary>
        /// Comment for <c>ultraTabSharedControlsPage1</c> field.
        /// </summary>
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        /// <summary>
        /// Comment for <c>ultraTabPageControl1</c> field.
        /// </summary>
        private UltraTabPageControl ultraTabPageControl1;

        /// <summary>
        /// Comment for <c>label1</c> field.
        /// </summary>
        private Label label1;

        /// <summary>
        /// Comment for <c>scaleModeData</c> field.
        /// </summary>
        private UltraDataSource scaleModeData;

        /// <summary>
        /// Comment for <c>scaleModeGrid</c> field.
        /// </summary>
        private UltraGrid scaleModeGrid;

        /// <summary>
        /// Error provider for scale validation
        /// </summary>
        private ErrorProvider errorProvider1;

        /// <summary>
        /// Cancel button
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnCancel;

        /// <summary>
        /// OK button
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnOk;

        /// <summary>
        /// Maximum scale text box
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMaxScale;
        private Infragistics.Win.Misc.UltraLabel lblMaxScale;

        /// <summary>
        /// Minimum scale text box
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMinScale;
        private Infragistics.Win.Misc.UltraLabel lblMinScale;

        #endregion Fields

        /// <summary>
        /// Maps the active grid row's ListIndex to a ScaleMode and back. Indices 0 to 4 must stay
        /// in the same order as the rows added to scaleModeData in InitializeComponent. The getter
        /// reads ActiveRow, which the setter establishes whenever a tab is displayed.
        /// </summary>
        private ScaleMode ScaleMode
        {
            get
            {
                int row = scaleModeGrid.ActiveRow.ListIndex;
                // fix scale mode ordering
                switch (row)
                {
                    // Any index outside 0 to 4 falls through to the default branch and throws.
                    case 0:
                        return ScaleMode.Automatic;
                    case 1:
                        return ScaleMode.UserDefined;
                    case 2:
                        return ScaleMode.Logarithmic;
                    case 3:
                        return ScaleMode.Boolean;
                    case 4:
                        return ScaleMode.Bitwise;
                    default:
                        throw new NotImplementedException("Missing handling of scale mode option.");
                }
            }
            // Finds the bound row for the mode's list index, so Log selects row 2 and Bitwise
            // selects row 4. Any enum value not listed here throws instead of leaving the previous
            // row selected.
            set
            {
                // fix scale mode ordering
                UltraGridRow row;
                switch (value)
                {
                    case ScaleMode.Automatic:
                        row = GridUtil.FindBoundRowByListIndex(scaleModeGrid, 0);
                        break;
                    case ScaleMode.UserDefined:
                        row = GridUtil.FindBoundRowByListIndex(scaleModeGrid, 1);
                        break;
                    case ScaleMode.Logarithmic:
                        row = GridUtil.FindBoundRowByListIndex(scaleModeGrid, 2);
                        break;
                    case ScaleMode.Boolean:
                        row = GridUtil.FindBoundRowByListIndex(scaleModeGrid, 3);
                        break;
                    case ScaleMode.Bitwise:
                        row = GridUtil.FindBoundRowByListIndex(scaleModeGrid, 4);
                        break;
                    default:
                        var error = string.Format("Missing handling of scale mode {0}.", value);
                        throw new NotImplementedException(error);
                }
                row.Selected = true;
                // Activating the row makes it the ActiveRow that the getter reads back when
                // UpdateCurrentGroup saves the tab.
                row.Activated = true;
            }
        }

        /// <summary>
        /// Constructor that is passed a user group collection
        /// </summary>
        /// <param name="userGroups">Logs group collection</param>
        public GroupConfigurationDialog(VirtualLogGroupCollection userGroups)
        {
            InitializeComponent();
            _userGroups = userGroups;
        }

        /// <summary>
        /// Special handler for On load event on group configuration dialog.
        /// Load all group tabs.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Tabs are built here, after the designer has created tab 0, which becomes the default
            // tab.
            InitGroupTabs();
        }

        /// <summary>
        /// Tab 0 holds the default configuration, and tab i+1 holds group i. Caption numbers are
        /// 1-based, so i = 0 produces a caption formatted with 1. BtnOkClick relies on this
        /// tab-to-group layout when writing back.
        /// </summary>
        private void InitGroupTabs()
        {
            // first is default
            VirtualGroupConfiguration clone = (VirtualGroupConfiguration) _userGroups.DefaultConfiguration.Clone();
            // Tab 0's Tag is filled before any tab is added, because GroupTabsSelectedTabChanged
            // ignores tabs whose Tag is null.
            groupTabs.Tabs[0].Tag = clone;

            for (int i = 0; i < _userGroups.Count; i++)
            {
                var name = string.Format(Resources.GroupAssignmentMenuCaption, i + 1);
                var tab = groupTabs.Tabs.Add(name, name);
                // Every added tab copies the designer tab's width of 80, which keeps the
                // single-row fixed layout uniform.
                tab.FixedWidth = groupTabs.Tabs[0].FixedWidth;
                tab.Tag = _userGroups.GetByIndex(i).Configuration.Clone();
            }

            // enabled field enables and shows scale settings
            chkGroupEnabled.Enabled = false;
            // Tab 0 starts selected, so the default configuration is shown first and the checkbox
            // stays disabled.
            DisplayGroupData(clone);
        }

        /// <summary>
        /// The selected tab's edits are still only in the controls, so they are saved first. On a
        /// parse or range error, the message is shown and DialogResult is left unset, which keeps
        /// the dialog open with nothing written.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            try
            {
                UpdateCurrentGroup();
            }
            catch (Exception ex)
            {
                Dialogs.ShowError(ex.Message);
                return;
            }

            // Update all groups
            VirtualGroupConfiguration clone = (VirtualGroupConfiguration) groupTabs.Tabs[0].Tag;
            _userGroups.DefaultConfiguration.Update(clone);

            // Assumes one tab per group after the default tab, exactly as InitGroupTabs built
            // them. The configuration in tab i+1 is written to the group returned by
            // GetByIndex(i).
            for (int i = 0; i < _userGroups.Count; i++)
            {
                UltraTab tab = groupTabs.Tabs[i + 1];
                VirtualGroupConfiguration configuration = (VirtualGroupConfiguration) tab.Tag;
                VirtualLogGroup group = _userGroups.GetByIndex(i);
                group.Configuration.Update(configuration);
            }

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs after GroupTabsSelectedTabChanging has saved the previous tab. The checkbox is
        /// enabled only for group tabs (index above 0).
        /// </summary>
        private void GroupTabsSelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Tag == null)
            {
                return;
            }

            VirtualGroupConfiguration groupConfiguration = (VirtualGroupConfiguration) e.Tab.Tag;
            // not applicable for first default tab
            chkGroupEnabled.Enabled = e.Tab.Index > 0;

            DisplayGroupData(groupConfiguration);
        }

        /// <summary>
        /// Shows a NaN range end as empty text, the reverse of the parsing in UpdateCurrentGroup.
        /// For example, Start 0 and End NaN display as "0" and "". Assigning ScaleMode selects and
        /// activates the matching grid row.
        /// </summary>
        private void DisplayGroupData(VirtualGroupConfiguration groupConfiguration)
        {
            // Re-bind with current settings.
            double newMin = groupConfiguration.ScaleConfiguration.YAxisRange.Start;
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            txtMinScale.Text = double.IsNaN(newMin) ? string.Empty : newMin.ToString(format);
            double newMax = groupConfiguration.ScaleConfiguration.YAxisRange.End;
            txtMaxScale.Text = double.IsNaN(newMax) ? string.Empty : newMax.ToString(format);

            chkGroupEnabled.Checked = groupConfiguration.Enabled;
            ScaleMode = groupConfiguration.Scale;
        }

        /// <summary>
        /// Saves the controls into the tab being left. On failure it cancels the switch, so the
        /// user stays on the tab whose values are shown in the shared controls.
        /// </summary>
        private void GroupTabsSelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            try
            {
                UpdateCurrentGroup();
            }
            catch (Exception ex)
            {
                Dialogs.ShowError(ex.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Parses both text boxes and checks the range before touching the configuration, so a
        /// failure leaves the tab's Tag unchanged. double.Parse throws on text that is not a
        /// number, and callers show that message. For example, "" and "5" give NaN and 5, which
        /// passes; "10" and "5" throw.
        /// </summary>
        private void UpdateCurrentGroup()
        {
            // Update current group settings
            var tab = groupTabs.SelectedTab;
            if (tab == null || tab.Tag == null)
            {
                return;
            }

            var format = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            var text = txtMinScale.Text;
            double min = string.IsNullOrEmpty(text) ? double.NaN : double.Parse(text, format);
            text = txtMaxScale.Text;
            double max = string.IsNullOrEmpty(text) ? double.NaN : double.Parse(text, format);
            // The range is compared only when both bounds are set, and equal values are rejected
            // as well.
            if (!(double.IsNaN(min) || double.IsNaN(max)) && min >= max)
            {
                throw new ArgumentOutOfRangeException(Resources.Validation_ScalingMinNotBelowMax);
            }

            VirtualGroupConfiguration configuration = (VirtualGroupConfiguration) tab.Tag;
            configuration.Enabled = chkGroupEnabled.Checked;
            configuration.Scale = ScaleMode;
            // NaN is passed through to the range as-is, so an empty box clears that bound.
            configuration.ScaleConfiguration.YAxisRange.Update(min, max);
        }

        /// <summary>
        /// The sender is the text editor whose button was clicked. It is handed to EditNumber with
        /// a Float64 type and the invariant locale, the same locale the parsing uses.
        /// </summary>
        private static void OnEditorButtonClicked(object ctrl, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            IEditorProvider provider = new PecToolEditorProvider();
            ((Control) ctrl).EditNumber(provider, CTDataType.Double, TargetLocale.Invariant);
        }
        /// <summary>
        /// Validating handler for both text boxes. It clears the previous error, and on failure it
        /// marks the sender and cancels so focus stays on that box. The Cancel button has
        /// CausesValidation false, so it can close the dialog despite invalid text.
        /// </summary>
        private void ValidateScale(object sender, CancelEventArgs e)
        {

            errorProvider1.Clear();
            string message;
            if (!ValidateMinMax(out message))
            {
                errorProvider1.SetError((Control)sender, message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the same parse and range rules as UpdateCurrentGroup but returns the message
        /// instead of throwing. Parse exceptions become the message and a false result.
        /// </summary>
        private bool ValidateMinMax(out string message)
        {
            message = null;
            try
            {
                var format = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
                var newText = txtMinScale.Text;
                double min = string.IsNullOrEmpty(newText) ? double.NaN : double.Parse(newText, format);
                newText = txtMaxScale.Text;
                double max = string.IsNullOrEmpty(newText) ? double.NaN : double.Parse(newText, format);
                if (!(double.IsNaN(min) || double.IsNaN(max)) && min >= max)
                {
                    message = Resources.Validation_ScalingMinNotBelowMax;
                    return false;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
            return true;
        }

        #region Dispose (1)


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components holds the data source and the error provider, which are disposed only on
            // an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            components = new Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("Band 0", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("ScaleModeIndex");
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn("ScaleModeText");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            UltraDataColumn ultraDataColumn1 = new UltraDataColumn("ScaleModeIndex");
            UltraDataColumn ultraDataColumn2 = new UltraDataColumn("ScaleModeText");
            UltraTab ultraTab1 = new UltraTab();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupConfigurationDialog));
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.scaleModeGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.scaleModeData = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblScalingTitle = new System.Windows.Forms.Label();
            this.chkGroupEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.groupTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.txtMaxScale = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblMaxScale = new Infragistics.Win.Misc.UltraLabel();
            this.txtMinScale = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblMinScale = new Infragistics.Win.Misc.UltraLabel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleModeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleModeData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTabs)).BeginInit();
            this.groupTabs.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.txtMaxScale);
            this.ultraTabPageControl1.Controls.Add(this.lblMaxScale);
            this.ultraTabPageControl1.Controls.Add(this.txtMinScale);
            this.ultraTabPageControl1.Controls.Add(this.lblMinScale);
            this.ultraTabPageControl1.Controls.Add(this.scaleModeGrid);
            this.ultraTabPageControl1.Controls.Add(this.label1);
            this.ultraTabPageControl1.Controls.Add(this.lblScalingTitle);
            this.ultraTabPageControl1.Controls.Add(this.chkGroupEnabled);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.CausesValidation = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // scaleModeGrid
            // 
            this.scaleModeGrid.DataSource = this.scaleModeData;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.scaleModeGrid.DisplayLayout.Appearance = appearance1;
            this.scaleModeGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 70;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn2.Header.VisiblePosition = 0;
            ultraGridColumn2.Width = 246;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.scaleModeGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.scaleModeGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.scaleModeGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.scaleModeGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.scaleModeGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.scaleModeGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.scaleModeGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.scaleModeGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.scaleModeGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.scaleModeGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.scaleModeGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.scaleModeGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "|FontData";
            this.scaleModeGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.scaleModeGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.scaleModeGrid.DisplayLayout.Override.CellPadding = 0;
            this.scaleModeGrid.DisplayLayout.Override.DefaultRowHeight = 20;
            this.scaleModeGrid.DisplayLayout.Override.FixedRowSortOrder = Infragistics.Win.UltraWinGrid.FixedRowSortOrder.Sorted;
            resources.ApplyResources(appearance8, "appearance8");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "|FontData";
            this.scaleModeGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
            this.scaleModeGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.scaleModeGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.scaleModeGrid.DisplayLayout.Override.RowAlternateAppearance = appearance9;
            this.scaleModeGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.scaleModeGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.scaleModeGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.scaleModeGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.scaleModeGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.scaleModeGrid, "scaleModeGrid");
            this.scaleModeGrid.Name = "scaleModeGrid";
            this.scaleModeGrid.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.DataType = typeof(int);
            this.scaleModeData.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this.scaleModeData.Rows.AddRange(new object[] {
            new UltraDataRow(new object[] {
                        "ScaleModeIndex",
                        0,
                        "ScaleModeText",
                        Resources.GroupConfigurationDialog_InitializeComponent_Automatic_Scaling}),
            new UltraDataRow(new object[] {
                        "ScaleModeIndex",
                        1,
                        "ScaleModeText",
                        Resources.GroupConfigurationDialog_InitializeComponent_User_defined_min___max}),
            new UltraDataRow(new object[] {
                        "ScaleModeIndex",
                        2,
                        "ScaleModeText",
                        Resources.GroupConfigurationDialog_InitializeComponent_Logarithmic_scaling}),
            new UltraDataRow(new object[] {
                        "ScaleModeIndex",
                        3,
                        "ScaleModeText",
                        Resources.GroupConfigurationDialog_InitializeComponent_Stacked_boolean_signals}),
            new UltraDataRow(new object[] {
                        "ScaleModeIndex",
                        4,
                        "ScaleModeText",
                        Resources.GroupConfigurationDialog_InitializeComponent_Bitwise_rendering})});
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Tag = "0";
            // 
            // lblScalingTitle
            // 
            this.lblScalingTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblScalingTitle, "lblScalingTitle");
            this.lblScalingTitle.Name = "lblScalingTitle";
            this.lblScalingTitle.Tag = "0";
            // 
            // chkGroupEnabled
            // 
            this.chkGroupEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkGroupEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkGroupEnabled, "chkGroupEnabled");
            this.chkGroupEnabled.Name = "chkGroupEnabled";
            // 
            // groupTabs
            // 
            this.groupTabs.Controls.Add(this.ultraTabSharedControlsPage1);
            this.groupTabs.Controls.Add(this.ultraTabPageControl1);
            resources.ApplyResources(this.groupTabs, "groupTabs");
            this.groupTabs.Name = "groupTabs";
            this.groupTabs.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.txtMaxScale,
            this.lblMaxScale,
            this.txtMinScale,
            this.lblMinScale,
            this.scaleModeGrid,
            this.label1,
            this.lblScalingTitle,
            this.chkGroupEnabled});
            this.groupTabs.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.groupTabs.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.groupTabs.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixed;
            ultraTab1.FixedWidth = 80;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            this.groupTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            this.groupTabs.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.GroupTabsSelectedTabChanging);
            this.groupTabs.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.GroupTabsSelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.txtMaxScale);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblMaxScale);
            this.ultraTabSharedControlsPage1.Controls.Add(this.txtMinScale);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblMinScale);
            this.ultraTabSharedControlsPage1.Controls.Add(this.scaleModeGrid);
            this.ultraTabSharedControlsPage1.Controls.Add(this.label1);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblScalingTitle);
            this.ultraTabSharedControlsPage1.Controls.Add(this.chkGroupEnabled);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // txtMaxScale
            // 
            resources.ApplyResources(editorButton1, "editorButton1");
            this.txtMaxScale.ButtonsRight.Add(editorButton1);
            resources.ApplyResources(this.txtMaxScale, "txtMaxScale");
            this.txtMaxScale.Name = "txtMaxScale";
            this.txtMaxScale.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateScale);
            this.txtMaxScale.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(OnEditorButtonClicked);
            // 
            // lblMaxScale
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance14, "appearance14");
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            appearance14.ForceApplyResources = "FontData|";
            this.lblMaxScale.Appearance = appearance14;
            resources.ApplyResources(this.lblMaxScale, "lblMaxScale");
            this.lblMaxScale.Name = "lblMaxScale";
            // 
            // txtMinScale
            // 
            resources.ApplyResources(editorButton2, "editorButton2");
            this.txtMinScale.ButtonsRight.Add(editorButton2);
            resources.ApplyResources(this.txtMinScale, "txtMinScale");
            this.txtMinScale.Name = "txtMinScale";
            this.txtMinScale.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateScale);
            this.txtMinScale.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(OnEditorButtonClicked);
            // 
            // lblMinScale
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance13, "appearance13");
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            appearance13.ForceApplyResources = "FontData|";
            this.lblMinScale.Appearance = appearance13;
            resources.ApplyResources(this.lblMinScale, "lblMinScale");
            this.lblMinScale.Name = "lblMinScale";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // GroupConfigurationDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupTabs);
            this.Controls.Add(this.btnOk);
            this.Name = "GroupConfigurationDialog";
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleModeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleModeData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTabs)).EndInit();
            this.groupTabs.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
