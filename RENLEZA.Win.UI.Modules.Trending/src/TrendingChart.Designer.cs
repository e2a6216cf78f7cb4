namespace RENLEZA.Win.UI.Modules.Trending
{
	partial class TrendingChart
	{
		private System.ComponentModel.IContainer components = null;
		protected DRAVEVIO.PLCRC.Common.AutoGraph.NAutoGraph dataPointChart;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendingChart));
			this.dataPointChart = new DRAVEVIO.PLCRC.Common.AutoGraph.NAutoGraph();
			this.SuspendLayout();
			this.Controls.Add(this.dataPointChart);
			this.Name = "TrendingChart";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
