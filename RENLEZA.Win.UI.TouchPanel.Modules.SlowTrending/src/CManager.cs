/*
 * Keeps the chart's layout, values provider and mode together. Setting a new provider switches
 * back to the default mode. Each mode change hands the provider to the mode and then has the mode
 * update the layout.
 */
namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    internal class CManager
    {
        private IChartLayoutManager _layout;
        private ILogValuesProvider<int> _valuesProvider;
        private IChartMode _mode;
        private static readonly IChartMode DefaultMode;

        public void ChangeValueProvider(ILogValuesProvider<int> valuesProvider)
        {
            _valuesProvider = valuesProvider;
            //now update mode;
            ChangeMode(DefaultMode);
        }

        private void UpdateChart()
        {
            // This is done before UpdateChart so the mode works from the current provider.
            _mode.ValuesProvider = _valuesProvider;
            _mode.UpdateChart(_layout);
        }

        public void ChangeMode(IChartMode mode)
        {
            _mode = mode;
            UpdateChart();
        }
    }
}
