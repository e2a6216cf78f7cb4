/*
 * A checklist dialog that lets the user choose which configurations take part in an import or
 * export. One ListItems overload reads a parsed XML file, and the other reads the environment's
 * configuration collection. Both store a collection as items and add one checkable row per
 * configuration, keyed by its id. After the dialog closes with OK, CheckedItems maps each checked
 * row's key back into that stored collection. Rows that cannot be migrated are disabled and
 * unchecked.
 */
using System;
using System.ComponentModel;
using System.Linq;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Settings.Properties;
using Infragistics.Win.UltraWinListView;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.TouchPanel.Settings
{
    internal class SettingsList : CTDialog
    {
        private TaldazaConfigurationCollection items;
        private IContainer components;
        protected Infragistics.Win.UltraWinListView.UltraListView configList;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        public Infragistics.Win.Misc.UltraButton btnOk;

        /// <summary>
        /// Builds a new collection on each read. Keys are resolved against the collection passed to
        /// the last ListItems call, so ListItems must run before this is read.
        /// </summary>
        public TaldazaConfigurationCollection CheckedItems
        {
            get
            {
                TaldazaConfigurationCollection collection = new TaldazaConfigurationCollection();
                foreach (UltraListViewItem item in configList.CheckedItems)
                {
                    collection.Add(items[item.Key]);
                }

                return collection;
            }
        }
            
        public SettingsList()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first row starts out active and selected; an empty list is left with nothing
            // selected.
            if (configList.Items.Count > 0)
            {
                configList.Items[0].Activate();
                configList.PerformAction(UltraListViewAction.SelectSingleItem, false, false);
            }
        }

        public void ListItems(System.Xml.XmlDocument source, TaldazaConfigurationCollection target)
        {
            // Clearing first means the list holds only rows from this call, whatever the designer
            // or an earlier call added.
            configList.Items.Clear();
            items = target;
            // The // path finds taldaza-configuration elements at any depth in the file.
            var nodes = source.SelectNodes("//taldaza-configuration");
            foreach (System.Xml.XmlElement node in nodes)
            {
                string name = node.GetAttribute("name");
                string id = node.GetAttribute("id");
                // An id missing from target, or one whose configuration does not support
                // migration, gives a disabled, unchecked row. CheckedItems can therefore only
                // return configurations that exist in target.
                bool enabled = target.Contains(id) && target[id].SupportsMigration;
                CreateItem(enabled, id, name);
            }
        }

        public void ListItems(TaldazaConfigurationCollection items, bool onlyExportable)
        {
            configList.Items.Clear();
            this.items = items;

            foreach (var configuration in items)
            {
                // With onlyExportable false, non-migratable configurations still appear, but
                // disabled and unchecked.
                if (onlyExportable && !configuration.SupportsMigration)
                {
                    continue;
                }
                bool enabled = configuration.SupportsMigration;
                string id = configuration.ConfigurationId;
                string name = configuration.Name;

                CreateItem(enabled, id, name);
            }
        }

        private UltraListViewItem CreateItem(bool enabled, string id, string name)
        {

            // A missing or empty name falls back to the id, so id X with an empty name is shown as
            // X.
            if (string.IsNullOrEmpty(name))
            {
                name = id;
            }
            // The id becomes the row key that CheckedItems later looks up.
            UltraListViewItem item = configList.Items.Add(id, name);
            item.Enabled = enabled;
            item.CheckState = enabled ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            return item;
        }

        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsList));
            this.configList = new Infragistics.Win.UltraWinListView.UltraListView();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.configList)).BeginInit();
            this.SuspendLayout();
            // 
            // configList
            // 
            this.configList.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            new Infragistics.Win.UltraWinListView.UltraListViewItem("abc", null, null),
            new Infragistics.Win.UltraWinListView.UltraListViewItem("def", null, null)});
            this.configList.ItemSettings.HideSelection = false;
            this.configList.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            resources.ApplyResources(this.configList, "configList");
            this.configList.MainColumn.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.True;
            this.configList.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            this.configList.MainColumn.Text = resources.GetString("configList.MainColumn.Text");

            this.configList.MainColumn.Width = 385;
            this.configList.Name = "configList";
            this.configList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.configList.ViewSettingsDetails.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.configList.ViewSettingsDetails.FullRowSelect = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            // 
            // SettingsList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.configList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SettingsList";
            ((System.ComponentModel.ISupportInitialize)(this.configList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
