using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Drawing;

using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;

using RENLEZA.Core.Log;
using RENLEZA.Win.UI.Common.MainTabs;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.AC800PEC
{
    public partial class StatusControl : UserControl, IStatusControl
    {
        #region Events

        public event EventHandler StatusWorking;
        public event EventHandler StatusIdle;

        #endregion

        #region Members

        // ToolTip for the StatusControl rows
        private readonly ToolTip _toolTip = new ToolTip();

        #endregion

        #region Construction and destruction

        private StatusControl()
        {
            InitializeComponent();

            listView1.EmbeddedControlEvent += ListViewExEmbeddedControlEvent;
            listView1.SmallImageList = new ImageList { ImageSize = new Size(20, 20) };
        }
        public StatusControl(IStatusNotifier notifier)
            : this()
        {
            if (notifier == null)
            {
                throw new ArgumentNullException("notifier");
            }
            notifier.StatusControlEvent += NavigationControlStatusControlEvent;
        }

        #endregion

        #region Event handling methods

        private void NavigationControlStatusControlEvent(object sender, StatusControlEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<StatusControlEventArgs>(NavigationControlStatusControlEvent), new object[] { sender, e });
                return;
            }

            try
            {
                switch (e.EventType)
                {
                    case StatusControlEventType.Add:

                        AddEntry(e.Identification, e.Value, e.Value, e.InformationText, e.ToolTipText, e.HideProgressControl);
                        break;

                    case StatusControlEventType.Remove:

                        RemoveEntry(e.Identification);

                        break;

                    case StatusControlEventType.Increase:

                        IncreaseMaximum(e.Identification, e.Value);

                        break;

                    case StatusControlEventType.Update:

                        UpdateEntry(e.Identification, e.InformationText);

                        break;

                    case StatusControlEventType.DownloadStarted:
                        // 015 announces a download with reboot; its download and reboot operations add their own entries.
                        break;

                    default:
                        throw new ArgumentException(string.Format("Unrecognized event type: {0}", e.EventType), "e");
                }
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
                MessageBox.Show(@"Status bar error: " + ex.Message, @"Status bar error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ListViewExEmbeddedControlEvent(int index)
        {
            RemoveItemsAt(index);
            Invalidate();
        }

        #endregion

        #region methods

        public void AddEntry(string identification, int progressBarValue, int progressBarMaxValue, string information, string toolTipText, bool hideProgressControl)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string, int, int, string, string, bool>(AddEntry), new object[] { identification, progressBarValue, progressBarMaxValue, information, toolTipText, hideProgressControl });
            }
            else
            {
                if (listView1.Items.Count == 0)
                {
                    OnWorking();
                }

                if (FindExactItem(identification) != null)
                {
                    return;
                }

                var item = listView1.Items.Add(identification);
                item.ToolTipText = toolTipText;
                var subItem = item.SubItems.Add("");

                if (!hideProgressControl)
                {
                    var progressBar1 = new ProgressBar
                                           {
                                               Maximum = progressBarMaxValue,
                                               Value = progressBarValue,
                                               Height = Font.Height,
                                               Visible = true
                                           };
                    listView1.AddEmbeddedControl(progressBar1, subItem, item.Index, DockStyle.None);
                }
                item.SubItems.Add(information);

                subItem = item.SubItems.Add("");
                {
                    var hideButton = new Button
                                         {
                                             Text = Properties.Resources.HideStatusText,
                                             Height = Convert.ToInt32(Font.Height * 1.5),
                                             BackColor = SystemColors.Control
                                         };
                    _toolTip.SetToolTip(hideButton, Properties.Resources.HideButtonToolTip);
                    listView1.AddEmbeddedControl(hideButton, subItem, item.Index, DockStyle.None);
                    Refresh();
                }
            }
        }

        public void RemoveEntry(string identification)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(RemoveEntry), new object[] { identification });
            }
            else
            {
                ProcessItem(identification, delegate(ListViewItem lvi)
                {
                    RemoveItemsAt(lvi.Index);
                    _toolTip.RemoveAll();
                });
            }
        }

        public void UpdateEntry(string identification, string information)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string, string>(UpdateEntry), new object[] { identification, information });
            }
            else
            {
                ProcessItem(identification, delegate(ListViewItem lvi)
                {
                    (lvi.SubItems[2]).Text = information;
                    listView1.IncreaseValue(lvi.SubItems[1]);
                    Refresh();
                });
            }
        }

        public void IncreaseMaximum(string identification, int value)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string, int>(IncreaseMaximum), new object[] { identification, value });
            }
            else
            {
                ProcessItem(identification, delegate(ListViewItem lvi)
                {
                    listView1.IncreaseMaximum(lvi.SubItems[1], value);
                });
            }
        }

        private void ProcessItem(string identification, Action<ListViewItem> action)
        {
            var lvi = FindExactItem(identification);
            if (lvi == null)
            {
                return;
            }

            action(lvi);
        }

        private ListViewItem FindExactItem(string identification)
        {
            return listView1.Items.Cast<ListViewItem>().FirstOrDefault(lvi => lvi.Text == identification);
        }

        #endregion

        #region event invocation

        private void OnWorking()
        {
            if (StatusWorking != null)
            {
                StatusWorking(this, null);
            }
        }

        private void OnIdle()
        {
            if (StatusIdle != null)
            {
                StatusIdle(this, null);
            }
        }

        #endregion

        #region Destruction

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusControl));
            listView1 = new RENLEZA.Win.UI.AC800PEC.ListViewEx();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListView1ColumnClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // StatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "StatusControl";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private RENLEZA.Win.UI.AC800PEC.ListViewEx listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        #endregion
    }
}
