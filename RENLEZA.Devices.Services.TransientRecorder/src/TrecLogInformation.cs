using System;

namespace RENLEZA.Devices.Services.TransientRecorder
{
  /// <summary>
  /// Provides useful information and identification information for a log.
  /// </summary>
  [Serializable()]
  public class TrecLogInformation : ITrecLogInformation
  {
    #region private data members (8)

    private string deviceId;
    private int recorderId;
    private int fileId;
    private DateTime firstTimestamp;
    private DateTime lastTimestamp;
    private long logSize;
    private int samplingInterval;
    private DateTime triggerTime;

    #endregion private data members
    #region public interface (8)

    /// <summary>
    /// Gets or sets the device id.
    /// </summary>
    /// <value>The device id.</value>
    public string DeviceId
    {
      get
      {
        return deviceId;
      }
      set
      {
        deviceId = value;
      }
    }

    /// <summary>
    /// Gets or sets the recorder id.
    /// </summary>
    /// <value>The recorder id.</value>
    public int RecorderId
    {
      get
      {
        return recorderId;
      }
      set
      {
        recorderId = value;
      }
    }

    /// <summary>
    /// Gets or sets the file id.
    /// </summary>
    /// <value>The file id.</value>
    public int FileId
    {
      get
      {
        return fileId;
      }
      set
      {
        fileId = value;
      }
    }

    /// <summary>
    /// Gets or sets the first timestamp.
    /// </summary>
    /// <value>The first timestamp.</value>
    public DateTime FirstTimestamp
    {
      get
      {
        return firstTimestamp;
      }
      set
      {
        firstTimestamp = value;
      }
    }

    /// <summary>
    /// Gets or sets the last timestamp.
    /// </summary>
    /// <value>The last timestamp.</value>
    public DateTime LastTimestamp
    {
      get
      {
        return lastTimestamp;
      }
      set
      {
        lastTimestamp = value;
      }
    }

    /// <summary>
    /// Gets or sets the size of the log.
    /// </summary>
    /// <value>The size of the log.</value>
    public long LogSize
    {
      get
      {
        return logSize;
      }
      set
      {
        logSize = value;
      }
    }

    /// <summary>
    /// Gets or sets the sample interval in ms.
    /// </summary>
    /// <value>The sampling interval.</value>
    public int SamplingInterval
    {
      get
      {
        return samplingInterval;
      }
      set
      {
        samplingInterval = value;
      }
    }

    /// <summary>
    /// Gets or sets the time of trigger.
    /// </summary>
    /// <value>The time of trigger.</value>
    public DateTime TriggerTime
    {
      get
      {
        return triggerTime;
      }
      set
      {
        triggerTime = value;
      }
    }

    #endregion public interface
  }
}
