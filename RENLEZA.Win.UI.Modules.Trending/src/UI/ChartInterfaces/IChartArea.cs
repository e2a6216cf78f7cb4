/*
 * One plotting area of a chart. It holds series created from descriptors, and labels added from
 * signal annotations or plain annotations. Its Y axis is set by one of four methods: automatic,
 * automatic within a minimum and maximum, logarithmic, or bitwise. The area also has visibility,
 * grid and name settings.
 */
using System.Collections.Generic;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels;

namespace RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces
{
  public interface IChartArea
  {
    IEnumerable<ISeries> Series { get; }

    LabelController LabelController { get; }

    bool IsVisible { get; set; }

    bool IsGridVisible { get; set; }

    string Name { get; set; }

    bool IsNameVisible { get; set; }

    void SetAutomaticYAxis();

    void SetLimitedAutomaticYAxis(double minimum, double maximum);

    void SetLogarythmicYAxis();

    void SetBitwiseYAxis();

    ISeries CreateSeries(ISeriesDescriptor descriptor);

    void RemoveAllSeries();

    void AddLabels(IEnumerable<SignalAnnotation> annotation);

    void AddLabels(IEnumerable<Annotation> annotations);

    void Invalidate();
  }
}
