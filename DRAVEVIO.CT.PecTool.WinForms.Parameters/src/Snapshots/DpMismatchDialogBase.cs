/*
 * Shared base for the mismatch dialogs. The three radio buttons set the inherited Filter and call
 * ShowItemValues, which each subclass overrides to rebuild the grid from its own list of differing
 * items. Subclasses set the caption through LabelText, fill the Value2Column cells with the second
 * value, and can call SaveCsv to export whatever rows the current filter shows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Plugins.Editors;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ItemGridUtil = RENLEZA.Win.UI.Common.Controls.ItemGridUtil;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    internal partial class DpMismatchDialogBase : ItemListDialogBase
    {
        /// <summary>
        /// Supplies the export folder that SaveCsv opens the save dialog in.
        /// </summary>
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;

        public DpMismatchDialogBase(SnapshotImporterBase importer, AppEnvironmentSettingsProvider appEnvironmentSettings)
            : base(importer)
        {
            _appEnvironmentSettings = appEnvironmentSettings;
            InitializeComponent();
        }

        /// <summary>
        /// Write-only, so subclasses can set the caption above the grid without reaching the
        /// private label1.
        /// </summary>
        protected string LabelText
        {
            set { label1.Text = value; }
        }

        #region Item filters handlers
        /// <summary>
        /// The three text overrides let the inherited dialog code read and set the radio button
        /// captions.
        /// </summary>
        protected override string ShowAllText
        {
            get
            {
                return rbShowAll.Text;
            }
            set
            {
                rbShowAll.Text = value;
            }
        }

        protected override string ShowReadOnlyText
        {
            get
            {
                return rbShowReadOnly.Text;
            }
            set
            {
                rbShowReadOnly.Text = value;
            }
        }

        protected override string ShowWritableText
        {
            get
            {
                return rbShowWritable.Text;
            }
            set
            {
                rbShowWritable.Text = value;
            }
        }

        /// <summary>
        /// Checked is not tested here, so this also runs when the button loses its check.
        /// </summary>
        private void RbShowAllCheckedChanged(object sender, EventArgs e)
        {
            Filter = AccessFilter.All;
            ShowItemValues();
        }

        private void RbShowReadOnlyCheckedChanged(object sender, EventArgs e)
        {
            Filter = AccessFilter.ReadOnly;
            ShowItemValues();
        }

        private void RbShowWritableCheckedChanged(object sender, EventArgs e)
        {
            Filter = AccessFilter.Writeable;
            ShowItemValues();
        }
        #endregion

        /// <summary>
        /// Writes the rows currently in the grid, so the active access filter decides what is
        /// exported. Fields are separated by ';' and follow a fixed seven-column header.
        /// </summary>
        protected void SaveCsv()
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.RestoreDirectory = true;
                sfd.DefaultExt = ".csv";
                sfd.Filter = "Comma separated values(*.csv)|*.csv|All files (*.*)|*.*";
                sfd.InitialDirectory = _appEnvironmentSettings.GetExportFolder();
                sfd.FileName = Strings.DifferentSnapshotItemValuesFileName;

                // A cancelled dialog returns before any file is opened or written.
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The writer owns the stream from OpenFile, so disposing it closes the chosen
                // file.
                using (StreamWriter sw = new StreamWriter(sfd.OpenFile()))
                {
                    UltraGrid grid = itemListControl.GridControl;
                    sw.WriteLine("{0};{1};{2};{3};{4};{5};{6}", "Name", "Qualified Name", "Value 1", "Value 2", "Unit", "Min", "Max");
                    foreach (UltraGridRow row in grid.Rows)
                    {
                        // Each row must be bound to a descriptor that implements IQualifiedItem,
                        // or the explicit cast throws.
                        var qName = ((IQualifiedItem)ItemGridUtil.GetBoundDescriptor(row)).QualifiedName;

                        // "Value" holds the first side and Value2Column the second, which matches
                        // the "Value 1" and "Value 2" headers.
                        var secondValue = row.Cells[Value2Column].Value;
                        var firstValue = row.Cells["Value"].Value;
                        var name = row.Cells["Name"].Value;
                        var unit = row.Cells["Unit"].Value;
                        var min = row.Cells["Min"].Value;
                        var max = row.Cells["Max"].Value;

                        // Values are formatted without quoting, and a null cell becomes an empty
                        // field. For example, a row with name P1, values 10 and 12 and no unit is
                        // written as P1;qname;10;12;;min;max.
                        sw.WriteLine("{0};{1};{2};{3};{4};{5};{6}", name, qName, firstValue, secondValue, unit, min, max);
                    }
                }
            }
        }
    }
}
