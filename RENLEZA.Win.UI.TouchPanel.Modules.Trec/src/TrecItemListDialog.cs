using System;
using System.Windows.Forms;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    /// <summary>
    /// Lists the fixed signals of a recorder; its sample count, interval, pre-trigger and trigger/cancel
    /// signals are edited through the advanced settings button.
    /// </summary>
    internal class TrecItemListDialog : ItemListDialog
    {
        public TrecItemListDialog(TrecAdvancedSettingsModel model, IEditorProvider editorProvider)
        {
            if (model == null) throw new ArgumentNullException("model");
            if (editorProvider == null) throw new ArgumentNullException("editorProvider");

            var advanced = new Button { Text = Resources.AdvancedSettings, AutoSize = true };
            advanced.Click += delegate
            {
                using (var dialog = new TrecConfigurationDialog(model, editorProvider))
                    dialog.ShowDialog(this);
            };
            flowLayoutPanel1.Controls.Add(advanced);
        }
    }
}
