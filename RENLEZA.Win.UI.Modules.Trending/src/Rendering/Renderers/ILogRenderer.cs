/*
 * Contract for a renderer that draws log data over a DateTime range.
 */
using System;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Modules.Trending.Rendering.Renderers
{
  internal interface ILogRenderer
  {
    void Render(IRange<DateTime> range);
  }
}
