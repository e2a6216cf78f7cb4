/*
 * Extends the fast-trending configuration with a LogSize and gives it value equality and cloning.
 * Equals accepts only another PecFastTrendingConfiguration and hands it to IsEqual. IsEqual
 * compares the timing and size settings, the recorder's identity and the recorded data points
 * position by position. IsEqualItems checks only the data points. Clone goes through a private
 * copy constructor, which copies every field that IsEqual compares, so a fresh clone compares
 * equal to its source.
 */
using RENLEZA.Devices.Services.FastTrending;

namespace RENLEZA.Devices.AC800Pec.Net.Services.FastTrending
{
  public class PecFastTrendingConfiguration : FastTrendingConfiguration
  {
    public int LogSize { get; set; }

    public PecFastTrendingConfiguration(IFastTrendingRecorder recorder)
      : base(recorder)
    {
      
    }

    /// <summary>
    /// Items are appended in source order; this matters because IsEqual compares the lists by
    /// index.
    /// </summary>
    private PecFastTrendingConfiguration(PecFastTrendingConfiguration source)
      : base(source.Recorder)
    {
      LogSize = source.LogSize;
      MaxLogSize = source.MaxLogSize;
      RefreshInterval = source.RefreshInterval;
      SamplingInterval = source.SamplingInterval;
      for (int i = 0; i < source.RecordedDataPoints.Count; i++)
      {
        RecordedDataPoints.Add(source.RecordedDataPoints[i]);
      }
    }

    /// <summary>
    /// Determines whether the specified <see cref="T:CT.Devices.Services.FastTrending.FastTrendingConfiguration"/> is equal to the current <see cref="T:CT.Devices.Services.FastTrending.FastTrendingConfiguration"/>.
    /// </summary>
    /// <returns>
    /// true if the specified object  is equal to the current object; otherwise, false.
    /// </returns>
    /// <param name="other">The <see cref="T:CT.Devices.Services.FastTrending.FastTrendingConfiguration"/> to compare with the current <see cref="T:CT.Devices.Services.FastTrending.FastTrendingConfiguration"/>. </param>
    public override bool Equals(IFastTrendingConfiguration other)
    {
      // Returns false for null and for any other configuration type, because the `is` test fails
      // before the cast is reached.
      return other is PecFastTrendingConfiguration && IsEqual((PecFastTrendingConfiguration) other);
    }

    /// <summary>
    /// Checks proceed from cheap scalar fields to the per-item loop and return at the first
    /// difference. Recorder and device ids are compared only when both sides have a recorder.
    /// </summary>
    public bool IsEqual(PecFastTrendingConfiguration compare)
    {
      if (LogSize != compare.LogSize)
      {
        return false;
      }
      if (SamplingInterval != compare.SamplingInterval)
      {
        return false;
      }
      if (RefreshInterval != compare.RefreshInterval)
      {
        return false;
      }
      if (MaxLogSize != compare.MaxLogSize)
      {
        return false;
      }
      if (Recorder == null && compare.Recorder != null)
      {
        return false;
      }
      if (Recorder != null && compare.Recorder == null)
      {
        return false;
      }
      // If both recorders are null, the ids are skipped and the two configurations can still be
      // equal.
      if (Recorder != null && compare.Recorder != null)
      {
        if (this.RecorderId != compare.RecorderId)
        {
          return false;
        }
        if (this.DeviceId != compare.DeviceId)
        {
          return false;
        }
      }
      // Order counts: [A, B] and [B, A] have equal counts but fail in the loop below.
      if (RecordedDataPoints.Count != compare.RecordedDataPoints.Count)
      {
        return false;
      }
      for (int i = 0; i < RecordedDataPoints.Count; i++)
      {
        // A pair where both monitored points are null is treated as matching, and its Index is not
        // compared.
        if (RecordedDataPoints[i].MonitoredDataPoint != null ||
            compare.RecordedDataPoints[i].MonitoredDataPoint != null)
        {
          if (RecordedDataPoints[i].MonitoredDataPoint == null &&
              compare.RecordedDataPoints[i].MonitoredDataPoint != null)
          {
            return false;
          }
          if (RecordedDataPoints[i].MonitoredDataPoint != null &&
              compare.RecordedDataPoints[i].MonitoredDataPoint == null)
          {
            return false;
          }
          // At this point both monitored points are non-null, because the two checks above have
          // already returned on a one-sided null.
          if (RecordedDataPoints[i].MonitoredDataPoint.DataPointId !=
              compare.RecordedDataPoints[i].MonitoredDataPoint.DataPointId)
          {
            return false;
          }
          if (RecordedDataPoints[i].Index != compare.RecordedDataPoints[i].Index)
          {
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Checks only the monitored data point items.
    /// </summary>
    /// <param name="compare">Items to compare with.</param>
    public bool IsEqualItems(PecFastTrendingConfiguration compare)
    {
      if (RecordedDataPoints.Count != compare.RecordedDataPoints.Count)
      {
        return false;
      }
      for (int i = 0; i < RecordedDataPoints.Count; i++)
      {
        if (RecordedDataPoints[i].MonitoredDataPoint.DataPointId !=
            compare.RecordedDataPoints[i].MonitoredDataPoint.DataPointId)
        {
          return false;
        }
        if (RecordedDataPoints[i].Index != compare.RecordedDataPoints[i].Index)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Creates a copy (clone) of this instance.
    /// </summary>
    /// <returns>Copy (clone) of this instance.</returns>
    public override object Clone()
    {
      // Builds the copy through the private copy constructor, which keeps the same recorder rather
      // than creating a new one.
      return new PecFastTrendingConfiguration(this);
    }
  }
}
