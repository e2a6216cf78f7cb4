/*
 * Styles the pending alarms and faults panel. The panel, both title labels and the grid and row
 * backgrounds are transparent, the borders gray, and the alarm and fault cell colors come from
 * application settings.
 */
using System.Drawing;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
  /// <summary>
  /// Shows pending alarms and faults in two read-only, single-column grids, built by the designer
  /// layout and then recolored. The constructor runs the layout first and the color pass second,
  /// and the color pass changes properties on the Appearance objects the layout has just assigned.
  /// </summary>
  public sealed class PecToolPendingEventList : PendingEventList
  {
    /// <summary>
    /// The designer's layout, then the colors over it (the base class set them before the layout).
    /// </summary>
    public PecToolPendingEventList()
    {
      InitializeComponent();
      // Must follow InitializeComponent, which assigns new Appearance objects to each grid's
      // layout, cell and row appearances and so would discard any colors set earlier.
      ConfigureColors();
    }

    /// <summary>
    /// Alarm and fault cells take their background from the AlarmColor and FaultColor settings, so
    /// both can be changed without touching code.
    /// </summary>
    protected override void ConfigureColors()
    {
      this.BackColor = System.Drawing.Color.Transparent;
      lblAlarmsTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
      lblAlarmsTitle.Appearance.ForeColor = System.Drawing.Color.Black;
      lblAlarmsTitle.Appearance.BorderColor = System.Drawing.Color.Gray;
      lblFaultsTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
      lblFaultsTitle.Appearance.ForeColor = System.Drawing.Color.Black;
      lblFaultsTitle.Appearance.BorderColor = System.Drawing.Color.Gray;
      this.alarmsGrid.DisplayLayout.Appearance.BackColor = System.Drawing.Color.Transparent;
      // Replaces the orange that InitializeComponent gave the alarm grid's cells with the
      // configured setting.
      this.alarmsGrid.DisplayLayout.Override.CellAppearance.BackColor = Properties.Settings.Default.AlarmColor;
      // Transparent rows let the panel show through instead of the designer's row color, while the
      // gray border keeps rows visually separated.
      this.alarmsGrid.DisplayLayout.Override.RowAppearance.BackColor = System.Drawing.Color.Transparent;
      this.alarmsGrid.DisplayLayout.Override.RowAppearance.BorderColor = System.Drawing.Color.Gray;
      // Same treatment as the alarm grid, replacing the designer's crimson fault cells with the
      // configured color.
      this.faultsGrid.DisplayLayout.Override.CellAppearance.BackColor = Properties.Settings.Default.FaultColor;
      this.faultsGrid.DisplayLayout.Override.RowAppearance.BackColor = System.Drawing.Color.Transparent;
      this.faultsGrid.DisplayLayout.Override.RowAppearance.BorderColor = System.Drawing.Color.Gray;
      this.faultsGrid.DisplayLayout.Appearance.BackColor = System.Drawing.Color.Transparent;
    }
    
    /// <summary>
    /// Lays out both grids as read-only, single-column lists without headers, row selectors or
    /// selection. Alarm cells start orange and fault cells crimson, with scroll bars that stop at
    /// the last row.
    /// </summary>
    private void InitializeComponent()
    {
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand(
            "Band 0", -1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn alarmColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn(
            "Alarm");
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof (PecToolPendingEventList));
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook9 =
            new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand(
            "Band 0", -1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn faultColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn(
            "Alarm");
        Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook10 =
            new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
        Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
        ((System.ComponentModel.ISupportInitialize) (this.alarmsGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.faultsGrid)).BeginInit();
        this.SuspendLayout();
        // 
        // alarmsGrid
        // 
        appearance1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (138)))), ((int) (((byte) (138)))),
            ((int) (((byte) (127)))));
        this.alarmsGrid.DisplayLayout.Appearance = appearance1;
        this.alarmsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
        ultraGridBand1.ColHeadersVisible = false;
        appearance2.BackColor = System.Drawing.Color.Orange;
        appearance2.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (249)))),
            ((int) (((byte) (218)))));
        resources.ApplyResources(appearance2, "appearance2");
        alarmColumn.CellAppearance = appearance2;
        alarmColumn.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
        alarmColumn.DefaultCellValue = "";
        alarmColumn.Header.VisiblePosition = 0;
        alarmColumn.Width = 176;
        ultraGridBand1.Columns.AddRange(new object[] {alarmColumn});
        resources.ApplyResources(ultraGridBand1, "ultraGridBand1");
        this.alarmsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
        this.alarmsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        this.alarmsGrid.DisplayLayout.InterBandSpacing = 10;
        this.alarmsGrid.DisplayLayout.MaxRowScrollRegions = 1;
        this.alarmsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
        appearance3.BackColor = System.Drawing.Color.Orange;
        resources.ApplyResources(appearance3, "appearance3");
        this.alarmsGrid.DisplayLayout.Override.CellAppearance = appearance3;
        this.alarmsGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
        this.alarmsGrid.DisplayLayout.Override.CellPadding = 3;
        this.alarmsGrid.DisplayLayout.Override.CellSpacing = 6;
        appearance4.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (138)))), ((int) (((byte) (138)))),
            ((int) (((byte) (127)))));
        appearance4.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (249)))),
            ((int) (((byte) (218)))));
        this.alarmsGrid.DisplayLayout.Override.RowAppearance = appearance4;
        this.alarmsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.alarmsGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
        this.alarmsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
        this.alarmsGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
        appearance13.BackColor = System.Drawing.Color.NavajoWhite;
        scrollBarLook9.ButtonAppearance = appearance13;
        scrollBarLook9.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
        this.alarmsGrid.DisplayLayout.ScrollBarLook = scrollBarLook9;
        this.alarmsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
        // 
        // faultsGrid
        // 
        appearance14.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (138)))), ((int) (((byte) (138)))),
            ((int) (((byte) (127)))));
        this.faultsGrid.DisplayLayout.Appearance = appearance14;
        this.faultsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
        ultraGridBand2.ColHeadersVisible = false;
        appearance15.BackColor = System.Drawing.Color.Crimson;
        appearance15.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (249)))),
            ((int) (((byte) (218)))));
        resources.ApplyResources(appearance15, "appearance7");
        faultColumn.CellAppearance = appearance15;
        faultColumn.Header.VisiblePosition = 0;
        faultColumn.Width = 176;
        ultraGridBand2.Columns.AddRange(new object[] {faultColumn});
        resources.ApplyResources(ultraGridBand2, "ultraGridBand2");
        this.faultsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
        this.faultsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        this.faultsGrid.DisplayLayout.InterBandSpacing = 10;
        this.faultsGrid.DisplayLayout.MaxRowScrollRegions = 1;
        this.faultsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
        this.faultsGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
        this.faultsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
        appearance16.BackColor = System.Drawing.Color.Crimson;
        resources.ApplyResources(appearance16, "appearance8");
        this.faultsGrid.DisplayLayout.Override.CellAppearance = appearance16;
        this.faultsGrid.DisplayLayout.Override.CellPadding = 3;
        this.faultsGrid.DisplayLayout.Override.CellSpacing = 6;
        appearance17.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (138)))), ((int) (((byte) (138)))),
            ((int) (((byte) (127)))));
        appearance17.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (245)))), ((int) (((byte) (249)))),
            ((int) (((byte) (218)))));
        this.faultsGrid.DisplayLayout.Override.RowAppearance = appearance17;
        this.faultsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.faultsGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
        this.faultsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
        this.faultsGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
        appearance18.BackColor = System.Drawing.Color.LightCoral;
        scrollBarLook10.ButtonAppearance = appearance18;
        scrollBarLook10.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
        this.faultsGrid.DisplayLayout.ScrollBarLook = scrollBarLook10;
        this.faultsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
        // 
        // $this
        // 
        resources.ApplyResources(this, "$this");
        this.Name = "PecToolPendingEventList";
        ((System.ComponentModel.ISupportInitialize) (this.alarmsGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.faultsGrid)).EndInit();
        this.ResumeLayout(false);
    }
  }
}
