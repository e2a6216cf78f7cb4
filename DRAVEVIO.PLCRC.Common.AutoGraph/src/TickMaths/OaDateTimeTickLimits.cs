/*
 * DateTime tick limits for OA-date values: each tick value is converted with DateTime.FromOADate
 * and labelled through an OaDateTimeFormatter.
 */
using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths
{
  public class OaDateTimeTickLimits : DateTimeTickLimits
  {
    public OaDateTimeTickLimits(Axis axis)
      : base(axis)
    {
    }

    protected override ITickFormatter CreateTickFormatter()
    {
      return new OaDateTimeFormatter(this);
    }

    protected override Tick CreateTick(double value, TickType tickType)
    {
      var element = ResolveElement(value);
      var time = DateTime.FromOADate(value);
      var label = Format(time, element);
      return new Tick(value, label, element, tickType);
    }
  }
}
