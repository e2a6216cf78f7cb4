/*
 * Composite renderer that holds a set of single-series renderers and renders a time range by
 * passing it to each one in enumeration order. Derived classes reach the set through Renderers and
 * override Render to add steps around the base call.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers
{
    internal class RendererBase : ILogRenderer
    {
        protected IEnumerable<SingleSeriesRenderer> Renderers
        {
            get
            {
                return _renderers;
            }
        }

        public RendererBase(IEnumerable<SingleSeriesRenderer> renderers)
        {
            if (renderers == null)
            {
                throw new ArgumentNullException("renderers");
            }
            // The given sequence is held by reference and enumerated again on every Render.
            _renderers = renderers;
        }

        public virtual void Render(IRange<DateTime> range)
        {
            foreach (var renderer in _renderers)
            {
                renderer.Render(range);
            }
        }

        private readonly IEnumerable<SingleSeriesRenderer> _renderers;
    }
}
