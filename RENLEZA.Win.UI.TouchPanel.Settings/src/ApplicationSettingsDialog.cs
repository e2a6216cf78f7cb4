/*
 * Hosts the settings window. SettingsMenu lists the editor providers in a tree, and when the user
 * picks one, that provider's editor control is docked into editorPanel in place of the previous
 * one. The provider picked last is kept in _currentEditorProvider. The undo and reset-to-default
 * actions work on that provider only, while apply collects changed configurations from every
 * provider and saves them through the environment. Import and export both go through SettingsList,
 * where the user checks which configurations take part, and both start in the export folder from
 * the application environment settings. The dialog owns the providers and disposes them in
 * CleanUp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.Environment;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Settings.Properties;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
    /// <summary>
    /// Generic dialog for editing the settings.
    /// </summary>
    public class ApplicationSettingsDialog : CTForm
    {
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly ICTEnvironment _environment;
        /// <summary>
        /// Null until the menu raises its first EditorRequested, so every action below checks it
        /// before use.
        /// </summary>
        private ISettingsEditorProvider _currentEditorProvider;
        /// <summary>
        /// A list copied from the constructor argument, so the tree, Commit and import all iterate
        /// the same fixed set of providers.
        /// </summary>
        private readonly IList<ISettingsEditorProvider> _editorProviders;
        private readonly HashSet<ISettingsEditorProvider> _shownEditorProviders = new HashSet<ISettingsEditorProvider>();

        private IContainer components;
        private SettingsMenu menu;
        private System.Windows.Forms.Panel editorPanel;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btApply;
        private System.Windows.Forms.ToolStripButton tsbImport;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbRevert;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolTip _toolTip;

        /// <summary>
        /// Gets the editor providers.
        /// </summary>
        /// <value>The editor providers.</value>
        public IList<ISettingsEditorProvider> EditorProviders
        {
            get { return _editorProviders; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationSettingsDialog"/> class.
        /// </summary>
        private ApplicationSettingsDialog()
        {
            // InitializeComponent creates menu and the other controls; the public constructor
            // chains here so menu exists before ListProviders runs.
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationSettingsDialog"/> class.
        /// </summary>
        /// <param name="settingsEditorProviders">The settings editor providers.</param>
        /// <param name="appEnvironmentSettings">The application environment settings.</param>
        /// <param name="environment">The environment.</param>
        /// <exception cref="System.ArgumentNullException">If one or more parameters is null
        /// </exception>
        public ApplicationSettingsDialog(IEnumerable<ISettingsEditorProvider> settingsEditorProviders, AppEnvironmentSettingsProvider appEnvironmentSettings, ICTEnvironment environment)
            : this()
        {
            if (settingsEditorProviders == null)
            {
                throw new ArgumentNullException("settingsEditorProviders");
            }
            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }
            if (environment == null)
            {
                throw new ArgumentNullException("environment");
            }
            _appEnvironmentSettings = appEnvironmentSettings;
            _environment = environment;
            // ToList enumerates the argument once and keeps its own list, so later changes to the
            // caller's collection do not alter what the dialog shows or saves.
            _editorProviders = settingsEditorProviders.ToList();
            // Fills the tree; selecting a page there raises EditorRequested, which
            // menu_EditorRequested handles.
            menu.ListProviders(_editorProviders);
        }

        /// <summary>
        /// Override function to override cleanup logic and
        /// release any and all resources.<para></para>
        /// <para></para>
        /// This should be implemented to support 
        /// IDisposable in all derived classes.
        /// </summary>
        /// <remarks>Remember to call the base class' CleanUp function in Dispose, to clean up
        /// the object completely</remarks>
        protected override void CleanUp()
        {
            base.CleanUp();
            // Each provider is disposed together with the dialog, so callers must not reuse the
            // provider instances after the dialog is cleaned up.
            foreach (ISettingsEditorProvider provider in _editorProviders)
            {
                provider.Dispose();
            }
        }

        /// <summary>
        /// Handles the EditorRequested event of the menu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SettingsEditorEventArgs"/> instance containing the event data.</param>
        private void menu_EditorRequested(object sender, SettingsEditorEventArgs e)
        {
            // Layout is suspended so that removing the old editor and docking the new one cause a
            // single layout pass at ResumeLayout(true).
            this.editorPanel.SuspendLayout();
            Control ctrl;
            if (_currentEditorProvider != null)
            {
                ctrl = _currentEditorProvider.GetSettingsEditor();
                // Setting Parent to null removes the control from editorPanel without disposing
                // it; this detaches the shown editor when the provider returns the same control it
                // returned before.
                ctrl.Parent = null;
            }
            _currentEditorProvider = e.EditorProvider;
            _shownEditorProviders.Add(e.EditorProvider);
            ctrl = e.EditorProvider.GetSettingsEditor();
            editorPanel.Controls.Add(ctrl);
            // Fill docking makes the editor take up all of editorPanel's client area.
            ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPanel.ResumeLayout(true);
        }

        /// <summary>
        /// Handles the Click event of the btnApply control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Commit();
        }

        /// <summary>
        /// Import runs in four steps, and the user can abort at any of them: choose a file, choose
        /// which configurations in it to apply, confirm, then import and save. Nothing in the
        /// environment changes before the confirmation.
        /// </summary>
        private void ImportSettings(object sender, EventArgs e)
        {
            string exportFolder = _appEnvironmentSettings.GetExportFolder();

            string importPath;
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.RestoreDirectory = true;
                openDialog.DefaultExt = ".xml";
                openDialog.Filter = Resources.SettingsImportExtensionFilter;
                openDialog.InitialDirectory = exportFolder;
                DialogResult result = openDialog.ShowDialog(this);

                if (result != DialogResult.OK)
                {
                    return;
                }
                importPath = openDialog.FileName;
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The file is parsed here only to list its entries in SettingsList; the import itself
            // receives the path, not this document.
            doc.Load(importPath);

            TaldazaConfigurationCollection filteredItems;
            using (SettingsList dlg = new SettingsList())
            {
                dlg.btnOk.Text = "Apply Settings";
                // A row is checked only when the running environment has a configuration with the
                // same id that supports migration, so CheckedItems returns the environment's own
                // configurations, not data from the file.
                dlg.ListItems(doc, _environment.Configuration.Configurations);

                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                filteredItems = dlg.CheckedItems;
            }

            string message = Resources.Confirmation_PerformSettingsImport;
            if (Dialogs.ShowYesNo(message, System.Windows.Forms.MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return;
            }

            // The imported values are then saved for exactly the configurations the user checked,
            // with the same true flag that Commit passes.
            _environment.Configuration.ImportSettings(importPath, filteredItems);

            _environment.Configuration.Save(filteredItems, true);

            // Reset is the same call Undo uses to discard edits. Here it runs on every provider,
            // so no editor keeps values entered before the import.
            foreach (ISettingsEditorProvider provider in _editorProviders)
            {
                provider.Reset();
            }
        }

        /// <summary>
        /// Export asks for the configurations first, so cancelling that list leaves the export
        /// folder untouched.
        /// </summary>
        private void ExportSettings(object sender, EventArgs e)
        {
            TaldazaConfigurationCollection filteredItems;
            using (SettingsList dlg = new SettingsList())
            {
                // With onlyExportable true, configurations that do not support migration are left
                // out of the list entirely.
                dlg.ListItems(_environment.Configuration.Configurations, true);

                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                filteredItems = dlg.CheckedItems;
            }

            string exportFolder = _appEnvironmentSettings.GetExportFolder();
            // The folder is created when it is missing, so the proposed Settings.xml path points
            // into an existing directory.
            if (!Directory.Exists(exportFolder))
            {
                Directory.CreateDirectory(exportFolder);
            }

            // This is the proposed default: an export folder X gives X\Settings.xml, and the user
            // may pick any other name in the save dialog.
            string exportPath = Path.Combine(exportFolder, "Settings.xml");

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.RestoreDirectory = true;
                saveDialog.DefaultExt = ".xml";
                saveDialog.Filter = Resources.SettingsImportExtensionFilter;
                saveDialog.InitialDirectory = exportPath;
                saveDialog.FileName = exportPath;
                DialogResult result = saveDialog.ShowDialog();

                if (result != DialogResult.OK)
                {
                    return;
                }
                exportPath = saveDialog.FileName;
            }

            // Only the checked configurations are written, and the message that follows shows the
            // final path the user chose.
            _environment.Configuration.ExportSettings(exportPath, filteredItems);

            string message = string.Format(Resources.Status_SettingsExported, exportPath);
            Dialogs.ShowInformation(message);
        }

        /// <summary>
        /// Restores defaults only on the page being shown; other pages keep their edits. Does
        /// nothing before a page has been chosen.
        /// </summary>
        private void ResetToDefault(object sender, EventArgs e)
        {
            if (_currentEditorProvider != null)
            {
                _currentEditorProvider.ResetToDefault();
            }
        }

        /// <summary>
        /// Discards the unsaved edits of the shown page only; import calls the same Reset on every
        /// provider.
        /// </summary>
        private void Undo(object sender, EventArgs e)
        {
            if (_currentEditorProvider != null)
            {
                _currentEditorProvider.Reset();
            }
        }

        /// <summary>
        /// Commits the changes made by the user.
        /// </summary>
        private void Commit()
        {
            // If no page was ever opened, there is nothing to validate, so the dialog simply
            // closes with OK.
            if (_currentEditorProvider == null)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            // Every editor shown so far is validated, since edits on pages visited earlier are saved
            // too. When one fails, the error is shown and the dialog stays open with nothing saved.
            if (_shownEditorProviders.Any(provider => !provider.IsEditorValid()))
            {
                string message = Resources.EditorSettingsInvalid;
                Dialogs.ShowError(message);
                return;
            }

            List<ITaldazaConfiguration> configurations = new List<ITaldazaConfiguration>();
            // Changes are collected from every provider, not just the shown one, so edits made on
            // pages visited earlier are saved too. Example: providers returning 2, 0 and 1
            // configurations give one Save call with 3.
            foreach (ISettingsEditorProvider editorProvider in EditorProviders)
            {
                configurations.AddRange(editorProvider.UpdateSettings());
            }

            // When no provider reports a change, Save is skipped, but the dialog still closes with
            // OK.
            if (configurations.Count > 0)
            {
                _environment.Configuration.Save(configurations, true);
            }

            // Setting DialogResult closes the modal dialog; btApply has no DialogResult of its
            // own, so this is how apply ends it.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip; it is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSettingsDialog));
            System.Windows.Forms.SplitContainer SplitContainer;
            this.editorPanel = new System.Windows.Forms.Panel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbRevert = new System.Windows.Forms.ToolStripButton();
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menu = new RENLEZA.Win.UI.TouchPanel.Settings.SettingsMenu();
            SplitContainer = new System.Windows.Forms.SplitContainer();
            SplitContainer.Panel1.SuspendLayout();
            SplitContainer.Panel2.SuspendLayout();
            SplitContainer.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // editorPanel
            // 
            resources.ApplyResources(this.editorPanel, "editorPanel");
            this.editorPanel.Name = "editorPanel";
            // 
            // _splitContainer
            // 
            resources.ApplyResources(SplitContainer, "_splitContainer");
            SplitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            SplitContainer.Panel1.Controls.Add(this.menu);
            // 
            // _splitContainer.Panel2
            // 
            SplitContainer.Panel2.Controls.Add(this.btCancel);
            SplitContainer.Panel2.Controls.Add(this.btApply);
            SplitContainer.Panel2.Controls.Add(this._toolStrip);
            SplitContainer.Panel2.Controls.Add(this.editorPanel);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImport,
            this.tsbExport,
            this.tsbRevert,
            this.tsbReset});
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.Name = "_toolStrip";
            // 
            // tsbImport
            // 
            this.tsbImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImport.Image = global::RENLEZA.Win.UI.TouchPanel.Settings.Properties.Resources.Open;
            resources.ApplyResources(this.tsbImport, "tsbImport");
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Click += new System.EventHandler(this.ImportSettings);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = global::RENLEZA.Win.UI.TouchPanel.Settings.Properties.Resources.Save;
            resources.ApplyResources(this.tsbExport, "tsbExport");
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Click += new System.EventHandler(this.ExportSettings);
            // 
            // tsbRevert
            // 
            this.tsbRevert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRevert.Image = global::RENLEZA.Win.UI.TouchPanel.Settings.Properties.Resources.Undo;
            resources.ApplyResources(this.tsbRevert, "tsbRevert");
            this.tsbRevert.Name = "tsbRevert";
            this.tsbRevert.Click += new System.EventHandler(this.Undo);
            // 
            // tsbReset
            // 
            this.tsbReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReset.Image = global::RENLEZA.Win.UI.TouchPanel.Settings.Properties.Resources.Reset;
            resources.ApplyResources(this.tsbReset, "tsbReset");
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Click += new System.EventHandler(this.ResetToDefault);
            // 
            // menu
            // 
            this.menu.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.menu, "menu");
            this.menu.Name = "menu";
            this.menu.EditorRequested += new System.EventHandler<RENLEZA.Win.UI.TouchPanel.Settings.SettingsEditorEventArgs>(this.menu_EditorRequested);
            // 
            // ApplicationSettingsDialog
            // 
            this.AcceptButton = this.btApply;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(SplitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ApplicationSettingsDialog";
            SplitContainer.Panel1.ResumeLayout(false);
            SplitContainer.Panel2.ResumeLayout(false);
            SplitContainer.Panel2.PerformLayout();
            SplitContainer.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
