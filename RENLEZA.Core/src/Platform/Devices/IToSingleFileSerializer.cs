namespace RENLEZA.Core.Platform.Devices
{
  /// <summary>
  /// Delegate for device time read callback
  /// </summary>
  /// <param name="deviceInfo">Device Information</param>
  /// <param name="deviceTime">Readed Devices DateTime</param>
  public delegate void ReadDeviceTimeCallbackHandler(IDeviceInformation deviceInfo, System.DateTime deviceTime);

  /// <summary>
  /// Delegate for Store Signals on flash callback.
  /// </summary>
  /// <param name="result">true if successful, false otherwise</param>
  public delegate void StoreSignalsAnswerCallbackHandler(bool result);

  /// <summary>
  /// Delegate for device time write callback
  /// </summary>
  public delegate void WriteDeviceTimeCallbackHandler();



  /// <summary>
  /// Interface to summarize offline file serializers
  /// for Snapshot, Archive or other
  /// </summary>
  public interface IToSingleFileSerializer
  {
    /// <summary>
    /// Equivalent to Serialize but creates a CSV file 
    /// 
    /// </summary>
    /// <param name="fileName">Complete relative or absolute path name to the to be created snapshot file</param>
    /// <remarks>
    /// </remarks>
    void WriteCsvData(string fileName);

    /// <summary>
    /// Equivalent to Serialize but creates a Snapshot file (gzip compressed)
    /// </summary>
    /// <param name="fileName">Complete relative or absolute path name to the to be created snapshot file</param>
    /// <remarks>
    /// The according Deserializer takes an entire Model as systematic factors like gain, zero (et al) are to be handled in Model only
    /// </remarks>
    void Serialize(string fileName);
  } 
}
