/*
 * Fills a grid with one row per scanned controller and then checks each listed controller's
 * reachability in the background. SetupDataTable builds the table rows from the IPec array, and
 * SetupGridView adds the Add and Status columns and queues one thread-pool check per row. Each
 * check reports back through SetPecReachable, which switches to the UI thread and updates the row
 * whose hidden Id matches. A shared worker counter, guarded by _workerLocker, lets the last
 * finishing check re-enable the rescan button. Selecting a row copies that controller's non-null
 * network interfaces into the selected-PEC binding source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common.GridView;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.PecScanner.BL;
using LansaLin.DA.IpConfiguration;
using LansaLin.UI.SharedImageList;
using RENLEZA.Win.UI.Common.Util;
using RENLEZA.Core.Log;

namespace RENLEZA.Win.UI.AC800PEC.PecScanner
{
  internal class PecScannerDataGridView : AbstractDataGridView<IPec[]>
  {
    private const string IpAddressColumnKey = "IP Address";
    private const string MacAddressColumnKey = "MAC Address";
    private const string NetmaskColumnKey = "Netmask";
    private const string GatewayColumnKey = "Gateway";
    private const string ControllerColumnKey = "Controller";
    private const string IdColumnKey = "Id";
    private const string NetInterfacesColumnKey = "NetInterfaces";
    private const string StatusText = "Status";
    private const string AddText = "Add";

    private readonly BindingSource _selectedPecBs;
    private readonly object _workerLocker = new object();
    /// <summary>
    /// Count of queued reachability checks that have not finished; only read or changed while
    /// holding _workerLocker.
    /// </summary>
    private int _numberOfWorkersThreads;
    /// <summary>
    /// Called with "Rescan" and true once the last pending check ends.
    /// </summary>
    private readonly Action<string, bool> _updateRescanButton;


    public PecScannerDataGridView(DataGridView gridView, BindingSource selectedPecBs, Action<string, bool> updateRescanButton)
      : base(gridView)
    {

      if (selectedPecBs == null)
      {
        throw new ArgumentNullException("selectedPecBs");
      }
      if (updateRescanButton == null)
      {
        throw new ArgumentNullException("updateRescanButton");
      }

      _selectedPecBs = selectedPecBs;
      _updateRescanButton = updateRescanButton;

      gridView.CurrentCellChanged += new EventHandler(OnRowSelected);
    }

    /// <summary>
    /// Clearing the binding source before the row checks means a row with no data leaves the
    /// selection empty rather than showing the previous controller.
    /// </summary>
    private void OnRowSelected(object sender, EventArgs e)
    {
      if (GridView.CurrentCell == null) { return; }
      int rowIndex = GridView.CurrentCell.RowIndex;

      _selectedPecBs.Clear();

      DataRowView drv = GridView.Rows[rowIndex].DataBoundItem as DataRowView;

      if (drv == null || drv.Row.ItemArray.Length == 0) { return; }
      // Index 6 is the NetInterfaces column, the seventh added by AddColumns; reordering those
      // columns would break this cast.
      var netInterfaces = (PecNetInterface[])drv.Row.ItemArray[6];

      foreach (PecNetInterface ni in from p in netInterfaces where p != null select p)
      {
        _selectedPecBs.Add(ni);
      }
    }

    private void AddColumns()
    {
      AddColumnToDataTable(IpAddressColumnKey, typeof(IPAddress));
      AddColumnToDataTable(MacAddressColumnKey, typeof(string));
      AddColumnToDataTable(NetmaskColumnKey, typeof(IPAddress));
      AddColumnToDataTable(GatewayColumnKey, typeof(IPAddress));
      AddColumnToDataTable(ControllerColumnKey, typeof(string));
      AddColumnToDataTable(IdColumnKey, typeof(int));
      AddColumnToDataTable(NetInterfacesColumnKey, typeof(PecNetInterface[]));
    }

    protected override bool SetupDataTable(IPec[] obj)
    {
      AddColumns();

      // Columns are added even for null input, so the table still has its full schema when false
      // is returned.
      if (obj == null) { return false; }

      var index = 0;
      foreach (var pec in obj)
      {
        // The index counts every input entry, including ones AddRow skips, so Ids can have gaps
        // (e.g. entries 0 and 2 kept, 1 skipped).
        AddRow(pec, index);
        index++;
      }
      return true;
    }

    private void AddRow(IPec pec, int index)
    {
      // Controllers without an active interface get no row and are never checked.
      if (pec.ActiveNetInterface == null)
        return;
      DataRow row = NewRowDataTable();
      IPAddress value;
      // A failed parse sets value to null; each later TryParse overwrites it, so no address
      // carries over between columns.
      IPAddress.TryParse(pec.ActiveNetInterface.IpAddress, out value);
      row[IpAddressColumnKey] = value;
      row[MacAddressColumnKey] = pec.ActiveNetInterface.MacAddress;
      IPAddress.TryParse(pec.ActiveNetInterface.Netmask, out value);
      row[NetmaskColumnKey] = value;
      IPAddress.TryParse(pec.ActiveNetInterface.Gateway, out value);
      row[GatewayColumnKey] = value;
      row[ControllerColumnKey] = pec.Hardware;
      // SetPecReachable finds the row by this Id string, not by its grid position.
      row[IdColumnKey] = index;
      row[NetInterfacesColumnKey] = pec.NetInterfaces;

      AddRowToDataTable(row);
    }

    private void AddStatusAddColumns()
    {
      var statusColumn = new DataGridViewImageColumn();
      var AddColumn = new DataGridViewCheckBoxColumn();

      statusColumn.HeaderText = StatusText;
      statusColumn.Name = StatusText;
      statusColumn.ReadOnly = true;
      AddColumn.HeaderText = AddText;
      AddColumn.ToolTipText = "Add selected PECs to project";
      AddColumn.Name = AddText;

      // Inserted at positions 0 and 1 so Add and Status come before the data-table columns.
      GridView.Columns.Insert(0, AddColumn);
      GridView.Columns.Insert(1, statusColumn);
    }

    private void SetColumnsLook()
    {
      GridView.Columns[MacAddressColumnKey].ReadOnly = true;
      GridView.Columns[MacAddressColumnKey].DefaultCellStyle = CellStyleReadOnly;

      GridView.Columns[IpAddressColumnKey].ReadOnly = true;
      GridView.Columns[IpAddressColumnKey].DefaultCellStyle = CellStyleReadOnly;

      GridView.Columns[NetmaskColumnKey].ReadOnly = true;
      GridView.Columns[NetmaskColumnKey].DefaultCellStyle = CellStyleReadOnly;

      GridView.Columns[IdColumnKey].Visible = false;

      GridView.Columns[ControllerColumnKey].ReadOnly = true;
      GridView.Columns[ControllerColumnKey].DefaultCellStyle = CellStyleReadOnly;

      GridView.Columns[GatewayColumnKey].ReadOnly = true;
      GridView.Columns[GatewayColumnKey].DefaultCellStyle = CellStyleReadOnly;

      //sets image column to fixed size
      GridView.Columns[StatusText].Width = 50;

      GridView.Columns[AddText].Width = 50;

      GridView.Columns[IpAddressColumnKey].Width = 100;

      GridView.AutoResizeColumn(GridView.Columns[MacAddressColumnKey].Index, DataGridViewAutoSizeColumnMode.DisplayedCells);

      GridView.Columns[NetmaskColumnKey].Width = 100;

      GridView.Columns[GatewayColumnKey].Width = 100;

      GridView.Columns[ControllerColumnKey].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    }

    protected override void SetupGridView()
    {
      GridView.RowHeadersVisible = true;
      GridView.AllowUserToOrderColumns = true;
      GridView.AllowUserToResizeColumns = true;

      AddStatusAddColumns();
      SetColumnsLook();

      // Holding the lock for the whole loop keeps workers from decrementing the counter until
      // every item is queued and counted, so it cannot reach zero early.
      lock (_workerLocker)
      for (var index = 0; index < GridView.Rows.Count; index++)
      {
        // The Add cell starts with the read-only style; only a successful check gives it a plain
        // style again.
        GridView[AddText, index].Style = CellStyleReadOnly;
        GridView[StatusText, index].Value = SharedImageList.List.Images["read.png"];
        GridView[StatusText, index].ToolTipText = "Verifying if controller is reachable by TCP/IP";

        // Values are copied into locals here so the pool thread never reads grid cells itself.
        var id = GridView[IdColumnKey, index].Value.ToString();
        var macAddress = GridView[MacAddressColumnKey, index].Value.ToString();
        var ipAddress = GridView[IpAddressColumnKey, index].Value.ToString();

        lock (_workerLocker)
        {
          var callbackSuccessful = ThreadPool.QueueUserWorkItem(delegate
          {
            if (Thread.CurrentThread.Name == null)
            {
              if (Thread.CurrentThread.Name == null) // a pool thread's name can be set once
              Thread.CurrentThread.Name = "CT.Win.UI.AC800PEC.PecScanner.PecScannerDataGridView.ThreadProc";
            }
            var ftpOnly = false;
            try
            {
              // Full check: open the target and read its IP configuration; any exception here,
              // including from Open or GetIpConfig, switches to the FTP-only check.
              var pecTarget = PecTargetFactory.CreateFullFtpPecTarget(ipAddress);
              try
              {
                pecTarget.Open();
                var ipConfig = pecTarget.TargetAccess.GetIpConfig();
                for (var i = 0; i < ipConfig.IpPortConfig.Length; i++)
                {
                  if (ipConfig.IpPortConfig[i].MacAddr == macAddress)
                  {
                    SetPecReachable(id, ipConfig.IpPortConfig[i].MacAddr.Equals(macAddress));
                  }
                }
                // If no port reports this row's MAC address, the controller at that IP is treated
                // as unreachable.
                if (!ipConfig.IpPortConfig.Any(p => p.MacAddr == macAddress))
                {
                  SetPecReachable(id, false);
                }
              }
              finally
              {
                pecTarget.Dispose();
              }
            }
            catch
            {
              ftpOnly = true;
            }

            if (ftpOnly)
            {
              try
              {
                // FTP-only check: being able to open the connection is enough to count as
                // reachable; any failure counts as unreachable.
                var pecTarget = PecTargetFactory.CreateFtpOnlyPecTarget(ipAddress);

                pecTarget.Open();
                pecTarget.Dispose();
                SetPecReachable(id, true);
              }
              catch
              {
                SetPecReachable(id, false);
              }
            }

            lock (_workerLocker)
            {
              _numberOfWorkersThreads--;
              // Wakes one thread waiting on _workerLocker, if any.
              Monitor.Pulse(_workerLocker);
              // Only the check that brings the count to zero updates the button, and it does so on
              // this pool thread.
              if (_numberOfWorkersThreads == 0)
              {
                var parent = GridView.Parent;
                // If the grid, or the control holding it, is no longer parented, the button is
                // left unchanged.
                if (parent == null)
                {
                  return;
                }
                var gridMeta = parent.Parent;

                if (gridMeta == null)
                {
                  return;
                }

                _updateRescanButton("Rescan", true);
              }
            }
          });

          if (callbackSuccessful)
          {
            // Incremented only for work items actually queued, so a failed queue does not leave
            // the counter above zero forever.
            _numberOfWorkersThreads++;
          }
        }
      }
    }

    private void SetPecReachable(string id, bool reachable)
    {
      // Calls from pool threads are re-posted asynchronously to the UI thread, and the worker does
      // not wait for the update.
      if (GridView.InvokeRequired)
      {
        GridView.BeginInvoke(new Action<string, bool>(SetPecReachable), id, reachable);
        return;
      }
      for (int rowIndex = 0; rowIndex < GridView.RowCount; rowIndex++)
      {
        // Every row is scanned and each row whose Id text matches is updated; e.g. id "3" matches
        // the row built from input entry 3.
        if (GridView[IdColumnKey, rowIndex].Value.ToString().Equals(id))
        {
          if (reachable)
          {
            // Replacing the read-only style makes the Add checkbox look editable again only for
            // reachable controllers.
            GridView[AddText, rowIndex].Style = new DataGridViewCellStyle();
            GridView[StatusText, rowIndex].ToolTipText = "Controller is reachable by TCP/IP";
            GridView[StatusText, rowIndex].Value = SharedImageList.List.Images["online.png"];
          }
          else
          {
            GridView[StatusText, rowIndex].ToolTipText = "Controller is not reachable by TCP/IP";
            GridView[StatusText, rowIndex].Value = SharedImageList.List.Images["error.png"];
          }
        }
      }
    }
  }
}
