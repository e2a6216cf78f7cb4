/*
 * Holds a mutable minimum/maximum pair of doubles, compared by value so that equal bounds give
 * equal hash codes.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.AutoGraph
{
  public class Range
  {
    public Range(double minmum, double maximum)
    {
      Minimum = minmum;
      Maximum = maximum;
    }

    public double Maximum { get; set; }

    public double Minimum { get; set; }

    /// <summary>
    /// Anything that is null or not a Range gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      return Equals(obj as Range);
    }

    public bool Equals(Range other)
    {
      if (ReferenceEquals(null, other))
      {
        return false;
      }
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      // double.Equals counts two NaN values as equal.
      return other.Maximum.Equals(Maximum) && other.Minimum.Equals(Minimum);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Unchecked lets the multiply by 397 wrap around on overflow.
        return (Maximum.GetHashCode() * 397) ^ Minimum.GetHashCode();
      }
    }
  }
}
