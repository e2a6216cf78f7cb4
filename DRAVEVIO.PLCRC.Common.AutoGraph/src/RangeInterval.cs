/*
 * A Range with an added increment step; Empty builds a new zero-range, zero-increment instance on
 * every call.
 */
namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
  public class RangeInterval : Range
  {
    private double inc;

    public RangeInterval(double minmum, double maximum, double inc)
      : base(minmum, maximum)
    {
      Inc = inc;
    }

    public double Inc
    {
      get { return inc; }
      set { inc = value; }
    }

    public static RangeInterval Empty
    {
      get { return new RangeInterval(0, 0, 0); }
    }

  }
}
