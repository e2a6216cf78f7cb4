/*
 * Collection of curve styles that rejects null. Add, Insert and the indexer setter all pass
 * through the overridden InsertItem or SetItem, which throw ArgumentNullException for a null
 * style.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves;
using System;
using System.Collections.ObjectModel;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves
{
    public class StyleCollection : Collection<ICurveStyle>
    {
        protected override void SetItem(int index, ICurveStyle item)
        {
            ValidateStyle(item);

            base.SetItem(index, item);
        }

        protected override void InsertItem(int index, ICurveStyle item)
        {
            ValidateStyle(item);

            base.InsertItem(index, item);
        }

        private void ValidateStyle(ICurveStyle style)
        {
            if (style == null)
            {
                throw new ArgumentNullException("Style list can not contain null value");
            }
        }

        public int RemoveAll(Predicate<ICurveStyle> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException("predicate");

            int removed = 0;
            // Walks backwards so RemoveAt does not shift unvisited items; e.g. [A, B, C] with A
            // and B matching removes B, then A, and returns 2.
            for (int i = Count - 1; i >= 0; i--)
            {
                if (predicate(this[i]))
                {
                    RemoveAt(i);
                    removed++;
                }
            }

            return removed;
        }
    }
}
