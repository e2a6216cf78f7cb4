/*
 * Shows the settings editor providers as a two-level tree: one top node per category, with one
 * child per provider that holds the provider in its Tag. Selecting a child raises EditorRequested
 * with that provider. BeforeSelect refuses to move away from a provider whose editor is not valid.
 * Category nodes have no Tag, so selecting one raises no event and leaves the current editor in
 * place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Settings.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
    /// <summary>
	/// UI control that let the user select a settings editor
	/// </summary>
    public class SettingsMenu : UserControl
    {
        /// <summary>
        /// Kept from the last ListProviders call; at selection time the tree nodes supply the
        /// provider references themselves.
        /// </summary>
        private IList<ISettingsEditorProvider> providers;
        private ISettingsEditorProvider shownProvider;
        private IContainer components;
        private TreeView _treeView;

        /// <summary>
        /// Settings editor change notification
        /// </summary>
        public event EventHandler<SettingsEditorEventArgs> EditorRequested;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsMenu"/> class.
        /// </summary>
        public SettingsMenu()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Lists the editors.
        /// </summary>
        /// <param name="editorProviders">The editor providers.</param>
        /// <exception cref="System.ArgumentNullException">When editorProviders is <c>null</c></exception>
        public void ListProviders(IList<ISettingsEditorProvider> editorProviders)
        {
            if (editorProviders == null)
            {
                throw new ArgumentNullException("editorProviders");
            }

            providers = editorProviders;

            // Rebuilding from scratch lets ListProviders be called again with a new list without
            // keeping old nodes.
            _treeView.Nodes.Clear();
            foreach (ISettingsEditorProvider editorProvider in providers)
            {
                string category = editorProvider.Category;
                // Providers with a null or empty Category are grouped under the general category
                // name from resources.
                if (string.IsNullOrEmpty(category))
                {
                    category = Resources.GeneralSettingsCategoryName;
                }

                // Category nodes use the category text as both key and label, so providers that
                // share a category end up under a single node.
                if (!_treeView.Nodes.ContainsKey(category))
                {
                    _treeView.Nodes.Add(category, category);
                }

                // The child key is the provider's full type name and the label is its Title; the
                // Tag is what AfterSelect reads to raise the event.
                var node = _treeView.Nodes[category].Nodes.Add(editorProvider.GetType().FullName, editorProvider.Title);
                node.Tag = editorProvider;
            }

            // All categories start collapsed, so the user expands a category to reach its pages.
            _treeView.CollapseAll();
        }

        #region Private members

        /// <summary>
        /// Handles the BeforeSelect event of the _treeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewCancelEventArgs"/> instance containing the event data.</param>
        private void _treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // While BeforeSelect runs, SelectedNode is still the old node. If nothing was
            // selected, or no editor has been shown yet, there is no editor to check.
            TreeNode node = _treeView.SelectedNode;
            if (node == null)
            {
                return;
            }
            var currentProvider = shownProvider;
            if (currentProvider == null)
            {
                return;
            }

            TreeNode newNode = e.Node;
            // Moving to a node without a provider, such as a category, is never blocked.
            if (newNode == null || newNode.Tag == null || newNode.Tag == currentProvider)
            {
                return;
            }

            // Only an invalid current editor stops the move. The error is shown, and e.Cancel
            // keeps the old node selected, so AfterSelect does not fire and no new editor is
            // swapped in.
            if (currentProvider.IsEditorValid())
            {
                return;
            }

            string message = Resources.EditorSettingsInvalid;
            Dialogs.ShowError(message);
            e.Cancel = true;
        }

        /// <summary>
        /// Handles the AfterSelect event of the _treeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void _treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Without a subscriber there is nothing to show the editor, so the selection has no
            // effect.
            if (EditorRequested == null)
            {
                return;
            }
            // A category node has no Tag, so clicking it leaves the current editor in place.
            var provider = (ISettingsEditorProvider)e.Node.Tag;
            if (provider == null)
                return;
            var evt = new SettingsEditorEventArgs(provider);
            EditorRequested(this, evt);
            shownProvider = provider;
        }

        #endregion

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsMenu));
            this._treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // _treeView
            // 
            resources.ApplyResources(this._treeView, "_treeView");
            this._treeView.Name = "_treeView";
            this._treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeView_AfterSelect);
            this._treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._treeView_BeforeSelect);
            // 
            // SettingsMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._treeView);
            this.Name = "SettingsMenu";
            this.ResumeLayout(false);

        }
    }
}
