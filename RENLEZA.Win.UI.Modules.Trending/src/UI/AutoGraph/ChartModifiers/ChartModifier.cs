/*
 * Base for reversible chart changes. Modify captures the current state and applies the state
 * derived from the settings only if it differs, and Undo restores the captured state. Subclasses
 * implement the four abstract steps. Because capture runs before the comparison, the comparison
 * can rely on values that were just captured.
 */
using System;
using RENLEZA.Win.UI.Modules.Trending.Rendering;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers
{
    /// <summary>
    /// Base class for changer of chart elements.
    /// </summary>
    public abstract class ChartModifier<T> : IChartModifier
    {
        protected readonly NAutoGraphChart Chart;
        protected readonly IChartExportSettings Settings;
        /// <summary>
        /// Starts true and is cleared by any Modify that finds nothing to change; after that, Undo
        /// does nothing.
        /// </summary>
        private bool _undoAvailable = true;

        // Should be filled in derived classes
        protected T OriginalState;

        protected ChartModifier(NAutoGraphChart chart, IChartExportSettings settings)
        {
            if (chart == null) throw new ArgumentNullException("chart");
            if (settings == null) throw new ArgumentNullException("settings");

            Chart = chart;
            Settings = settings;
        }

        /// <summary>
        /// Set new chart properties according to Settings State.
        /// </summary>
        public void Modify()
        {
            // Capture must come first: subclasses compare against the values read here and later
            // restore them.
            CreateOriginalState();

            bool differentFromOriginalState = IsDifferentFromOriginalState();
            if (!differentFromOriginalState)
            {
                _undoAvailable = false;
                return;
            }
            var appliedState = CreateAppliedState();
            SetState(appliedState);
        }

        /// <summary>
        /// Undo all applied changes.
        /// </summary>
        public void Undo()
        {
            // Modify has to run before this so that OriginalState holds the captured value.
            if (!_undoAvailable) return;

            SetState(OriginalState);
        }

        protected abstract bool IsDifferentFromOriginalState();
        protected abstract void SetState(T state);
        protected abstract void CreateOriginalState();
        protected abstract T CreateAppliedState();

    }
}
