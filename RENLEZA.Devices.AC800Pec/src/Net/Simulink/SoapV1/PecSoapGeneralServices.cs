using System;
using System.Diagnostics;
using System.Collections.Generic;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
  public class PecSoapGeneralServices : PecSoapBase
  {
    /// <summary>
    /// Main constructor of the pec Soap general services.
    /// </summary>
    /// <param name="pecManager"></param>
    public PecSoapGeneralServices(PecManager pecManager) : base(pecManager)
    {
    }

    /// <summary>
    /// Runs soap actions
    /// </summary>
    private void ExecuteSoapGeneral(bool useManagerPort, Action<SOAPInterfaceV1> specificAction)
    {
      using (SOAPInterfaceV1 pecSoap = CreateSoapInterface(useManagerPort))
      {
        specificAction(pecSoap);
      }
    }

    /// <summary>
    /// Creates Soap Interface.
    /// </summary>
    /// <param name="useManagerPort">Defines if the manager's port is used.</param>
    /// <returns>The created SoapInterface.</returns>
    private SOAPInterfaceV1 CreateSoapInterface(bool useManagerPort)
    {
      return useManagerPort ? this.CreateKeepAliveSoapInterface() : SoapInterfaceCreator.CreateSoapInterface(new Uri(this.GetNonKeepAliveSoapUrl()));
    }

    /// <summary>
    /// Gets the current Soap URL, but changed so that the Port used for non-KeepAlive SOAP calls is used.
    /// That is the manager's port - 1.
    /// </summary>
    /// <returns>the non-KeepAlive Soap URL</returns>
    private string GetNonKeepAliveSoapUrl()
    {
      Uri soapUrl = this.PecManager.SoapUrl;
      return "http://" + soapUrl.Host + ":" + (soapUrl.Port - 1);
    }

    /// <summary>
    /// Starts the asynchronous call to the device to get the release information about the pec software.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void GetRelease(ReleaseAnswerCallbackHandler callbackHandler, bool useManagerPort)
    {
      ExecuteSoapGeneral(useManagerPort, (pecSoap) =>
      {
        // Callback when the call is completed
        pecSoap.GetReleaseCompleted += (sender, e) => 
        {
          if (e.Error != null)
          {
            this.AnalyzeError(e.Error);
            if (callbackHandler != null)
            {
              callbackHandler.Invoke("");
            }
            return;
          }

          if (e.Cancelled)
          { 
            return;
          }

          if (e.Result == null)
          {
            OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
            return;
          }

          OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
          if (callbackHandler != null)
          {
            callbackHandler.Invoke(e.Result);
          }
        };

        // Start the async call
        pecSoap.GetReleaseAsync(callbackHandler);
      });
    }

    /// <summary>
    /// Starts the asynchronous call to the device.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void GetApplicationInfo(ApplicationInfoAnswerCallbackHandler callbackHandler, bool useManagerPort)
    {
      ExecuteSoapGeneral(useManagerPort, (pecSoap) =>
      {
        pecSoap.GetApplicationInfoCompleted += (sender, e) =>
        {
          if (e.Error != null)
          {
            this.AnalyzeError(e.Error);
            if (callbackHandler != null)
            {
              callbackHandler.Invoke(new ApplicationInfo { CAInfo = new CAInfo { Description = "", Version = "" } });
            }
            return;
          }

          if (e.Cancelled)
          {
            return;
          }

          if (e.Result == null)
          {
            OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
            return;
          }

          OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
          if (callbackHandler != null)
          {
            callbackHandler.Invoke(e.Result);
          }
        };

        // Start the async call
        pecSoap.GetApplicationInfoAsync(callbackHandler);
      });
    }

    /// <summary>
    /// Starts the asynchronous call to the device.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void GetResourceInfo(ResourceInfoAnswerCallbackHandler callbackHandler)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.GetResourceInfoCompleted += (sender, e) =>
        {
          CheckForErrors(e, () =>
          {
            if (e.Result == null)
            {
              OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
              return;
            }

            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
            if (callbackHandler != null)
            {
              callbackHandler.Invoke(e.Result, e.DiscInfo);
            }
          });
        };

        // Start the async call
        pecSoap.GetResourceInfoAsync(callbackHandler);
      });
    }

    /// <summary>
    /// Starts the asynchronous call to the device to get the controller type.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void GetControllerType(ControllerTypeAnswerCallbackHandler callbackHandler, bool useManagerPort)
    {
      ExecuteSoapGeneral(useManagerPort, (pecSoap) =>
      {
        pecSoap.GetControllerTypeCompleted += (sender, e) =>
        {
          if (e.Error != null)
          {
            this.AnalyzeError(e.Error);
            if (callbackHandler != null)
            {
              callbackHandler.Invoke("");
            }
            return;
          }

          if (e.Cancelled)
          {
            return;
          }

          if (e.Result == null)
          {
            OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
            return;
          }

          OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
          if (callbackHandler != null)
          {
            callbackHandler.Invoke(e.Result);
          }
        };

        // Start the async call
        pecSoap.GetControllerTypeAsync(callbackHandler);
      });
    }

    /// <summary>
    /// Starts the asynchronous call to the device to get the SOAP information.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void GetSoapInfo(GetSoapInfoAnswerCallbackHandler callbackHandler, bool useManagerPort)
    {
      ExecuteSoapGeneral(useManagerPort, (pecSoap) =>
      {
        // Callback when the call is completed
        pecSoap.GetSoapInfoCompleted += (sender, e) =>
        {
          if (e.Error != null)
          {
            this.AnalyzeError(e.Error);

            GetSoapInfoAnswerCallbackHandler answerCallback = null;
            try
            {
              answerCallback = e.UserState as GetSoapInfoAnswerCallbackHandler;
            }
            catch (Exception exception)
            {
              CTLog.Instance.Log(exception);// We don't want to crash because of that, so just log it
            }

            if (answerCallback != null)
            {
              answerCallback("", 0, 0);
            }

            return;
          }

          if (e.Cancelled)
          {
            return;
          }

          if (e.Result == null)
          {
            OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
            return;
          }

          OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

          GetSoapInfoAnswerCallbackHandler callback = e.UserState as GetSoapInfoAnswerCallbackHandler;
          if (callback != null)
          {
            callback.Invoke(e.Result, e.iNumberOfSockets, e.iTimeout);
          }
        };

        // Start the async call
        pecSoap.GetSoapInfoAsync(callbackHandler);
      });
    }


    /// <summary>
    /// Get Interrupt Alias
    /// </summary>
    /// <param name="interrupt"></param>
    /// <returns></returns>
    private string GetInterruptAlias(string interrupt)
    {
      var deviceInformation = (DeviceInformation)PecManager.GetDeviceInformation();
      string pecType = deviceInformation.ControllerType;

      switch (pecType)
      {
        case "PEC800":
          switch (interrupt)
          {
            case "INT24":
              return "Interrupt A";
            case "INT25":
              return "Interrupt B";
            case "INT26":
              return "Interrupt C";
            default:
              return interrupt;
          }

        case "PEC80":
          switch (interrupt)
          {
            case "INT49":
              return "Interrupt A";
            case "INT33":
              return "Interrupt B";
            case "INT34":
              return "Interrupt C";
            default:
              return interrupt;
          }

        case "PP E100/E101":
          switch (interrupt)
          {
            case "isr1":
              return "Interrupt A";
            case "isr2":
              return "Interrupt B";
            case "isr3":
              return "Interrupt C";
            default:
              return interrupt;
          }
      }
      return interrupt;
    }

    /// <summary>
    /// Starts the asynchronous call to the device.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callbackHandler">Method to call when the call is completed.</param>
    public void GetControllerLoad(GetControllerLoadAnswerCallbackHandler callbackHandler)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.GetControllerLoadCompleted += (sender, e) =>
        {
          CheckForErrors(e, () =>
          {
            if (e.Result == null)
            {
              OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
              return;
            }

            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
            var result = e.Result;

            UpdateInterrupts(result.intStatistics);
            UpdateInterrupts(result.taskStatistics);

            if (callbackHandler != null)
            {
              callbackHandler.Invoke(result);
            }
          });
        };

        // Start the async call
        pecSoap.GetControllerLoadAsync(callbackHandler);
      });
    }

    /// <summary>
    /// Starts the asynchronous call to the device.
    /// Callback returns the result when the call is completed.
    /// </summary>
    /// <param name="callback">Method to call when the call is completed.</param>
    public void GetControllerLoadV2(GetControllerLoadV2AnswerCallbackHandler callback)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.GetControllerLoadV2Completed += (sender, e) =>
        {
          CheckForErrors(e, () =>
          {
            if (e.Result == null)
            {
              OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
              return;
            }

            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
            var result = e.Result;

            UpdateInterrupts(result.intStatistics);
            UpdateInterrupts(result.taskStatistics);
            if (callback != null)
            {
              callback.Invoke(result);
            }
          });
        };

        // Start the async call
        pecSoap.GetControllerLoadV2Async(callback);
      });
    }

    private void UpdateInterrupts(IEnumerable<ContextStatistics> statistics)
    {
      if (statistics == null)
      {
        return;
      }
      foreach (var stats in statistics)
      {
        stats.name = GetInterruptAlias(stats.name);
      }
    }

    public void SetControllerLoadDuration(int duration)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.ConfigLoadMeasurementDurationCompleted += this.ConfigLoadMeasurementCompleted;
        pecSoap.ConfigLoadMeasurementDurationAsync(duration);
      });
    }

    public void SetControllerLoadInterval(int interval)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.ConfigLoadMeasurementIntervalCompleted += this.ConfigLoadMeasurementCompleted;
        pecSoap.ConfigLoadMeasurementIntervalAsync(interval);
      });
    }

    private void ConfigLoadMeasurementCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        this.AnalyzeError(e.Error);
      }
    }

    public void TriggerControllerLoad(TriggerLoadMeasurementCallbackHandler callback)
    {
      ExecuteSoap((pecSoap) =>
      {
        pecSoap.TriggerLoadMeasurementCompleted += (sender, e) =>
        {
          this.CheckForErrors(e, () =>
          {
            PecSoapBase.ReturnOnNullCallback(callback, () => callback(e.Result));
          });
        };
        pecSoap.TriggerLoadMeasurementAsync(callback);
      });
    }

    public Modules GetModuleInfo()
    {
      // Check if Monitor/Simulink conenction is ok. 
      // No SOAP calls will be executed if Monitor/Simulink conenction is not ok.
      if (this.PecManager.GetConnectionStatus("M/S") == ConnectionStatus.Disconnected)
      {
        return null;
      }

      try
      {
        return this.ExecuteSoap<Modules>(pecSoap =>
        {
          return pecSoap.GetModuleInfo();
        });
      }
      catch (Exception exception)
      {
        CTLog.Instance.Log(exception);
        return null;
      }
    }

    public void GetModuleInfo(GetModuleInfoCallbackHandler callback)
    {
      this.ExecuteSoap((pecSoap) =>
      {
        pecSoap.GetModuleInfoCompleted += (sender, e) =>
        {
          this.CheckForErrors(e, () =>
          {
            PecSoapBase.ReturnOnNullCallback(callback, () => callback(e.Result));
          });
        };
        pecSoap.GetModuleInfoAsync(callback);
      });
    }

    public void ReadLogBuffer(ReadLogBufferCallbackHandler callback)
    {
      this.ExecuteSoap((pecSoap) =>
      {
        pecSoap.ReadLogBufferCompleted += (sender, e) =>
        {
          this.CheckForErrors(e, () =>
          {
            PecSoapBase.ReturnOnNullCallback(callback, () => callback(e.Result));
          });
        };
        pecSoap.ReadLogBufferAsync(callback);
      });
    }

    public void ReadTargetTimeUtc(ReadDeviceTimeCallbackHandler callback)
    {
      this.ExecuteSoap((pecSoap) =>
      {
        pecSoap.GetSystemTimeUTCCompleted += (sender, e) =>
        {
          this.CheckForErrors(e, () =>
          {
            PecSoapBase.ReturnOnNullCallback(callback, () =>
            {
              DateTime time;
              try
              {
                time = PecDateTimeConverter.BaseTime.AddSeconds(e.Result);
              }
              catch (ArgumentOutOfRangeException)
              {
                CTLog.Instance.Log(string.Format(Strings.InvalidSoapDpTimestamp, e.Result, 0d), TraceEventType.Error);
                return;
              }

              callback(this.PecManager.GetDeviceInformation(), time);
            });
          });
        };

        pecSoap.GetSystemTimeUTCAsync(callback);
      });
    }

    public void WriteTargetTimeUtc(WriteDeviceTimeCallbackHandler callback, DateTime time)
    {
      this.ExecuteSoap((pecSoap) => 
      {
        double unixTime = PecDateTimeConverter.LocalTimeToPecTimestamp(time);

        pecSoap.SetSystemTimeUTCCompleted += (sender, e) =>
        {
          this.CheckForErrors(e, () =>
          {
            PecSoapBase.ReturnOnNullCallback(callback, () => callback());
          });
        };

        pecSoap.SetSystemTimeUTCAsync(unixTime, callback);
      });
    }
  }
}
