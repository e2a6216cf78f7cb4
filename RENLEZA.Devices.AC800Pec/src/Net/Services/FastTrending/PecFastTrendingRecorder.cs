/*
 * Runs fast trending for one PEC device recorder: a background reader polls trend buffers over
 * SOAP and the recorder mirrors what arrives into file-backed logs. StartRecorder builds the
 * folder path, creates one log per configured data point, then starts a TrendRecReader on the
 * configuration returned by GetCurrentConfigurationClone. The reader's thread issues read requests
 * while the "M/S" connection is up and chains buffer reads inside the response callback. Each
 * batch it receives is merged into _recordedData under LockLogsCollection. Repeated recorder-id or
 * missing-buffer faults raise FastTrendingStopped, and the recorder answers by disposing itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.Services.FastTrending;
using DRAVEVIO.CT.Trending.ServicesCommon;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Logs;
using RENLEZA.Core.Util;
using RENLEZA.Devices.AC800Pec.Net.Services.FastTrending.Util;
using RENLEZA.Devices.AC800Pec.Net.Services.Resources;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Devices.AC800Pec.Net.Services.FastTrending
{
  public class PecFastTrendingRecorder : FastTrendingRecorderBase, IDisposable
  {
    private PecFastTrendingRecorder.TrendRecReader _dataReader;
    private readonly PecManager _pecManager;
    private LogGroup _recordedData;
    private string _folderName;
    /// <summary>
    /// The setter raises OnIsRecordingChanged only when the reference actually changes, so setting
    /// null twice fires one notification.
    /// </summary>
    private TrendRecReader DataReader
    {
      get
      {
        return _dataReader;
      }
      set
      {
        var oldValue = _dataReader;
        _dataReader = value;
        if (oldValue == _dataReader)
        {
          return;
        }
        OnIsRecordingChanged();
      }
    }

    /// <summary>
    /// Recording means exactly that a reader exists; DisposeCurrentReader sets it back to null.
    /// </summary>
    public override bool IsRecording
    {
      get
      {
        return DataReader != null;
      }
    }

    public IFastTrendingConfiguration ActualConfiguration
    {
      get
      {
        return Configuration;
      }
      set
      {
        Configuration = value;
        // A configuration with no data points stops a running recorder and disposes its logs,
        // because there would be nothing left to record.
        if (IsRecording &&
          value.RecordedDataPoints.Count == 0)
        {
          StopRecorder(true);
        }
      }
    }

    public PecFastTrendingRecorder(PecManager pecManager,
      int recorderId, PecFastTrendingStaticConfiguration staticConfig)
      : this(pecManager, recorderId, null, staticConfig)
    {
    }

    public PecFastTrendingRecorder(PecManager pecManager, int recorderId,
      IFastTrendingConfiguration configuration, PecFastTrendingStaticConfiguration staticConfig) :
        base(pecManager.DeviceId, recorderId, configuration)
    {
      _pecManager = pecManager;
      MaxRecordedDataPoints = staticConfig.MaxMonitoredDataPoints;
      Name = staticConfig.Name;
      // MinRefreshInterval is taken from the static configuration's MaxRefreshInterval.
      MinRefreshInterval = staticConfig.MaxRefreshInterval;
      MinSamplingInterval = staticConfig.MinSamplingInterval;
    }

    public override void StartRecorder(string parentFolder)
    {
      // The order matters: CreateRecordedData needs _folderName set first because CreateLog writes
      // under it, and the logs must exist before the reader can deliver data into them.
      DisposeCurrentReader();
      ClearRecordedData(true);
      // Logs are stored under parentFolder/DeviceName/Name.
      _folderName = Path.Combine(Path.Combine(parentFolder, _pecManager.DeviceName), Name);
      CreateRecordedData();
      CreateAndStartDataReader();
    }

    private void CreateRecordedData()
    {
      _recordedData = new LogGroup();
      for (int i = 0; i < Configuration.RecordedDataPoints.Count; i++)
      {
        var log = CreateDataPointLog(Configuration.RecordedDataPoints[i].MonitoredDataPoint, i);
        _recordedData.Add(log);
      }
    }

    private void CreateAndStartDataReader()
    {
      // The cast throws if GetCurrentConfigurationClone returns any other configuration type. The
      // handlers are attached before Start, so the first response cannot arrive unobserved.
      DataReader = new TrendRecReader(_pecManager,
        (PecFastTrendingConfiguration) GetCurrentConfigurationClone());
      DataReader.LogsReceived += DataReaderLogsReceived;
      DataReader.FastTrendingStopped += DataReaderFastTrendingStopped;
      DataReader.Start();
    }

    public override void StopRecorder(bool disposeLogs)
    {
      // With disposeLogs false, the reader still stops, but _recordedData and its logs stay
      // available through GetRecordedData.
      DisposeCurrentReader();
      ClearRecordedData(disposeLogs);
    }

    private void DisposeCurrentReader()
    {
      if (!IsRecording)
      {
        return;
      }
      // Handlers are detached before Dispose, so a late reader callback no longer reaches this
      // recorder.
      DataReader.LogsReceived -= DataReaderLogsReceived;
      DataReader.FastTrendingStopped -= DataReaderFastTrendingStopped;
      DataReader.Dispose();
      DataReader = null;
    }

    public override LogGroup GetRecordedData()
    {
      return _recordedData;
    }

    private void ClearRecordedData(bool dispose)
    {
      LockLogsCollection(
        () =>
        {
          // With dispose false this leaves everything in place.
          if (_recordedData == null || !dispose)
          {
            return;
          }
          _recordedData.Clear(true);
          _recordedData = null;
        });
    }

    public override IDeviceInformation GetDeviceInformation()
    {
      return _pecManager.GetDeviceInformation();
    }

    private void DataReaderFastTrendingStopped(object sender, FastTrendingStoppedEventArgs e)
    {
      CTLog.Instance.Log(string.Format(Strings.FastTrendingStoppedError, _pecManager.DeviceName, Name),
        TraceEventType.Error);
      // Tears down the reader and the logs; _recordedData still holds the stopped logs afterwards.
      Dispose();
    }

    private void DataReaderLogsReceived(object sender, LogsReceivedEventArgs e)
    {

      // Incoming logs are matched to local ones by position. A different data point id replaces
      // the local log, a matching id gets the new items appended, and surplus incoming logs are
      // added.
      LockLogsCollection(
        () =>
        {
          LogCollection logs = e.Logs;

          for (int i = 0; i < logs.Count; i++)
          {
            if (i < _recordedData.Count)
            {
              if (logs.GetByIndex(i).LoggedDataPoint.DataPointId != _recordedData[i].LoggedDataPoint.DataPointId)
              {
                var newLog = CreateDataPointLog(logs, i);
                RemoveLog(i);
                _recordedData.Add(newLog);
              }
              else
              {
                // Copies Count items starting at the incoming log's first timestamp, which is the
                // whole incoming buffer.
                LogBuffer<IDataPointValueItem> itemsFromLogtoCopy = logs.GetByIndex(i).GetBufferedItems(
                  logs.GetByIndex(i).FirstTimestamp, (int)logs.GetByIndex(i).Count);
                if (itemsFromLogtoCopy != null)
                {
                  _recordedData[i].AddItems(
                    itemsFromLogtoCopy);
                }
              }
            }
            else
            {
              var newLog = CreateDataPointLog(logs, i);
              _recordedData.Add(newLog);
            }
          }
          // Trailing local logs with no incoming counterpart are removed from the end backwards,
          // so indices still to be visited stay valid. For example, 3 local logs and 2 incoming
          // logs removes index 2.
          for (int i = _recordedData.Count - 1; i >= logs.Count; i--)
          {
            RemoveLog(i);
          }
        });
    }

    public void Dispose()
    {
      DisposeCurrentReader();
      // The logs are stopped and disposed but left in _recordedData.
      LockLogsCollection(
        () =>
        {
          if (_recordedData == null)
          {
            return;
          }
          foreach (IDataPointLog log in _recordedData)
          {
            log.Stop();
            log.Dispose();
          }
        });
    }

    private IDataPointLog CreateDataPointLog(LogCollection logs, int index)
    {
      return CreateDataPointLog(
        logs.GetByIndex(index).LoggedDataPoint.Descriptor, index);
    }

    private IDataPointLog CreateDataPointLog(IDataPointDescriptor descriptor, int index)
    {
      IDataPoint dataPoint;
      // Any exception from the provider falls back to a bare DataPoint built from the descriptor,
      // so a log is still created.
      try
      {
        dataPoint = _pecManager.DataProvider.GetDataPoint(descriptor.DataPointId, false);
      }
      catch (Exception)
      {
        dataPoint = new DataPoint(descriptor);
      }
      return CreateLog(dataPoint, index);
    }

    private IDataPointLog CreateLog(IDataPoint dataPoint, int index)
    {
      var directory = new DirectoryInfo(_folderName);
      if (!directory.Exists)
      {
        directory.Create();
      }
      // The file name is the point name with invalid characters replaced by "_", then the channel
      // index, then the current ticks. For example, "Speed_Ch2_<ticks>", so each restart writes a
      // new file.
      var fileName = string.Format("{0}_Ch{1}_{2}", FileUtil.RemoveInvalidChars(dataPoint.Descriptor.Name, "_"), index,
        DateTime.Now.Ticks);
      var filePath = Path.Combine(_folderName, fileName);
      var persistor = PersistorCreator.CreateSingleFilePersistor(dataPoint.Descriptor, filePath, 100000);

      var log = new PersistorBasedLog(dataPoint, persistor);
      log.LogIndex = index;
      // The returned log is the persistor-based log wrapped in ReadWriteLockingLog.
      return new ReadWriteLockingLog(log);
    }

    private void RemoveLog(int index)
    {
      // The log is taken out of the group before it is stopped and disposed.
      IDataPointLog log = _recordedData[index];
      _recordedData.Remove(index);
      log.Stop();
      log.Dispose();
    }

    private class LogsReceivedEventArgs : EventArgs
    {
      public LogCollection Logs
      {
        get;
        set;
      }
    }

    private class FastTrendingStoppedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Owns one background thread that polls a recorder's trend buffers. _allReceived is true when
    /// a new request may be issued. _sendCounter and _receiveCounter count requests and responses
    /// so the thread can detect lost callbacks.
    /// </summary>
    private class TrendRecReader
    {
      private const int MaxSleepTime = 10000; // Maximum sleep time, in ms.
      private const int MinSleepTime = 50; // Minimum sleep time, in ms.

      /// <summary>
      /// This value is also the number of idle passes allowed before the loop starts checking for
      /// lost responses.
      /// </summary>
      private const int MaxSoapErrorCount = 10;

      private readonly PecSoapExceptionCheckNonStatic _exceptionChecker;
      private readonly PecManager _pecManager;
      private readonly PecSoapTrending _pecSoapTrending;
      private readonly PecFastTrendingConfiguration _configuration;
      private readonly Thread _readThread;

      private bool _reading;
      private bool _allReceived;
      private uint _lastReceivedBuffer;
      private int _soapErrorCounter;
      private ulong _sendCounter;
      private ulong _receiveCounter;
      private int _timeoutCounter;

      public event EventHandler<LogsReceivedEventArgs> LogsReceived;
      public event EventHandler<FastTrendingStoppedEventArgs> FastTrendingStopped;

      /// <summary>
      /// Overwritten in the constructor from the device configuration's IsProductionEnvironment.
      /// </summary>
      private readonly bool _useSaveMode = true;

      public TrendRecReader(PecManager pecManager, PecFastTrendingConfiguration configuration)
      {
        if (pecManager == null)
        {
          throw new ArgumentNullException("pecManager");
        }
        if (configuration == null)
        {
          throw new ArgumentNullException("configuration");
        }
        _pecManager = pecManager;
        _configuration = configuration;
        _exceptionChecker = new PecSoapExceptionCheckNonStatic();
        _pecSoapTrending = new PecSoapTrending(pecManager, _exceptionChecker);
        _exceptionChecker.PecSoapExceptionEvent += OnPecSoapExceptionEvent;
        _useSaveMode = pecManager.GetConfiguration().IsProductionEnvironment;
        _allReceived = true;
        _lastReceivedBuffer = 0;
        // The thread is a background thread, so it does not keep the process alive. Its name
        // includes the device and the recorder id, which requires configuration.Recorder to be
        // non-null.
        _readThread = new Thread(ReadTrendingData)
        {
          CurrentCulture = Thread.CurrentThread.CurrentCulture,
          CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
          Name = "ReadTrending " + pecManager.DeviceName + "_" + configuration.Recorder.RecorderId,
          Priority = ThreadPriority.Normal,
          IsBackground = true,
        };
      }

      public void Start()
      {
        // The flag is set before the thread starts, otherwise the loop would exit at once.
        _reading = true;
        _readThread.Start();
      }

      private void Stop()
      {
        // The loop notices this only after its current sleep; the thread is not joined.
        _reading = false;
      }

      private void OnLogsReceived(LogCollection logs)
      {
        var handler = LogsReceived;
        if (null != handler)
        {
          handler.Invoke(this, new LogsReceivedEventArgs
          {
            Logs = logs
          });
        }
      }

      private void OnFastTrendingStopped()
      {
        var handler = FastTrendingStopped;
        if (null != handler)
        {
          handler.Invoke(this, new FastTrendingStoppedEventArgs());
        }
      }

      private void OnPecSoapExceptionEvent(object sender, PecSoapExceptionEventArgs e)
      {
        // Only trend-recorder module errors are handled. Every branch sets _allReceived, so the
        // loop may issue a new request.
        if (e.ErrorCode != ErrorCode.SoapTrendRecModule)
        {
          return;
        }
        switch (e.SubErrorCode)
        {
          case SubErrorCode.SoapTrendRecRecorderIdFault:
          case SubErrorCode.SoapTrendRecReadNoBufferAvailableFault:
            // The buffer position restarts at 0. More than 10 of these faults, net of the
            // decrements from valid responses, raise FastTrendingStopped.
            _lastReceivedBuffer = 0;
            _allReceived = true;
            if (++_soapErrorCounter > MaxSoapErrorCount)
            {
              // Time to stop since PIM fast trending is limited.
              OnFastTrendingStopped();
            }
            break;
          case SubErrorCode.SoapTrendRecReadBufferOverwrittenWhileCopyingFault:
          case SubErrorCode.SoapTrendRecReadBufferNotYetAvailableFault:
          case SubErrorCode.SoapTrendRecReadBufferNoLongerAvailableFault:
            // The buffer position is kept, so the next request asks from the same point.
            _allReceived = true;
            break;
        }
      }

      private void ReadTrendingData()
      {
        while (_reading)
        {
          int diff;
          if (_pecManager.GetConnectionStatus("M/S") ==
              ConnectionStatus.Connected)
          {
            if (_allReceived)
            {
              ReadData();
              _allReceived = false;
              _timeoutCounter = 0;
            }
            else
            {
              // If more than 10 passes go by with no completion and fewer than 3 requests are
              // unanswered, a new request is allowed. Otherwise the loop waits until the pass
              // count exceeds MinSleepTime (50), then writes off the outstanding requests.
              if (++_timeoutCounter > MaxSoapErrorCount)
              {
                //Resolve issue with SoapCallback missing.
                diff = (int)(_sendCounter - _receiveCounter);
                if (diff < 3)
                {
                  _allReceived = true;
                }
                else
                {
                  //Give up on the request and send a new one.
                  if (_timeoutCounter > MinSleepTime)
                  {
                    _receiveCounter = _sendCounter;
                    _allReceived = true;
                  }
                }
              }
            }
          }
          else
          {
            // While disconnected, the counters reset, so stale requests are not counted after
            // reconnecting.
            _sendCounter = 0;
            _receiveCounter = 0;
            _timeoutCounter = 0;
          }
          //Sleep Time is the time that it takes to fill half of a buffer.
          int sleepTime = _configuration.SamplingInterval*_configuration.LogSize/1000;
          // Take half if we're pushing the limits of the log size.
          if (_configuration.LogSize*3 > _configuration.MaxLogSize*2)
          {
            // The sleep is halved when LogSize exceeds two thirds of MaxLogSize. For example,
            // SamplingInterval 100, LogSize 1000 and MaxLogSize 1200 give 100*1000/1000 = 100;
            // since 3000 > 2400 this halves to 50, which is then clamped into the 50 to 10000
            // range.
            sleepTime /= 2;
          }
          if (sleepTime < MinSleepTime)
          {
            sleepTime = MinSleepTime;
          }
          else if (sleepTime > MaxSleepTime)
          {
            sleepTime = MaxSleepTime;
          }
          //Avoid flooding of the network
          Thread.Sleep(sleepTime);
        }
      }


      private void ReadDataResponse(TrendRecBufferNumber buffer,
        TrendRecSampleConfig sampleConfig, LogCollection logcoll)
      {
        // Every response is counted, even an empty one, so the outstanding-request difference in
        // the loop stays accurate.
        _receiveCounter++;
        //if one of them is null, wait for next update
        if (buffer == null || sampleConfig == null || logcoll == null || logcoll.Count == 0)
        {
          //In case of no data. do not lock the recorder!
          _allReceived = true;
          return;
        }

        //if we are here we have valid data.
        if (_soapErrorCounter > 0)
        {
          _soapErrorCounter--;
        }
        _configuration.LogSize = (int) sampleConfig.uiNumSamples;
        // For example, uiNumDec 4 with a MinSamplingInterval of 250 gives a SamplingInterval of
        // 1000. The new LogSize and interval also change the loop's next sleep time.
        _configuration.SamplingInterval = (int)sampleConfig.uiNumDec*_configuration.Recorder.MinSamplingInterval;
        OnLogsReceived(logcoll);
        _lastReceivedBuffer = buffer.uiBufferNumber;
        // While more buffers remain, the next read is requested straight from this callback. Only
        // after the last buffer does the loop get to issue a fresh request.
        if (buffer.uiBufferNumber < buffer.uiBufferNumberMax)
        {
          ReadData();
        }
        else
        {
          _allReceived = true;
        }
      }

      private void ReadData()
      {
        _sendCounter++;
        // Passes the last received buffer number, together with this method as the response
        // callback.
        _pecSoapTrending.ReadTrendingRecorderData((uint) _configuration.RecorderId, _lastReceivedBuffer,
          ReadDataResponse, _useSaveMode);
      }

      public void Dispose()
      {
        // The handler is detached first so that later SOAP faults no longer change the state of a
        // reader that is stopping.
        _exceptionChecker.PecSoapExceptionEvent -= OnPecSoapExceptionEvent;
        Stop();
      }
    }
  }
}
