/*
 * Starts an IO update and reboot for the device links selected by a bit mask, then polls the
 * controller until every selected link reports success. Bit i of the mask stands for link i, and
 * each selected link gets its own progress row keyed by the target identification plus the link
 * number. Rows are removed as their links succeed. On timeout or on any exception, the error is
 * stored on the target and written into every selected row.
 */
using System;
using System.Threading;
using LansaLin.DA.PecSoap;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
    internal class UpdateAndRebootIoOperation : FtpPecTargetOperation
    {
        /// <summary>
        /// Only bits 0 to 15 of the mask get status rows; the full mask is still sent to the
        /// target.
        /// </summary>
        private const int MaxDeviceLinks = 16;

        private readonly uint _linkMask;
    
        public UpdateAndRebootIoOperation(IFtpPecTargetInternal pecTarget, uint linkMask) : base(pecTarget)
        {
            _linkMask = linkMask;
        }

        public override void Execute()
        {
            try
            {
                for (var i = 0; i < MaxDeviceLinks; ++i) 
                {
                    // Computes 2 to the power i as an int; for example i = 3 gives 8, so mask 9
                    // selects links 0 and 3.
                    var testVal = (int)Math.Pow(2, i);
                    if ((testVal & _linkMask) > 0) 
                    {
                        var identification = PecTarget.Identification + ", link " + i;
                        var text = "Update and reboot IO device";

                        RaiseStatusControlEvent(StatusControlEventType.Add, identification, text, 0, text, false);
                        RaiseStatusControlEvent(StatusControlEventType.Increase, identification, text, 100, text, false);
                    }
                }

                PecTarget.UpdateAndRebootIo((int)_linkMask);
    
                // Poll the update status up to 100 times, every 5 seconds, until it becomes success
                var bSucceeded = false;
                for (var i = 0; i < 100; ++i)
                {
                    // The wait comes before each check, so the first status is read 5 seconds
                    // after the trigger and the poll lasts at most about 500 seconds in total.
                    Thread.Sleep(5000);
    
                    PecDeviceLinkStatusEntry[] deviceLinkEntries = PecTarget.CheckUpdateStatus();
                    // A null status array counts as not finished, and the next round is tried.
                    if (deviceLinkEntries != null)
                    {
                        var bDone = true;
                        // Entries are indexed by link number, so only selected links that fall
                        // inside the returned array are checked.
                        for (var j = 0; j < deviceLinkEntries.Length; ++j)
                        {
                            var testVal = (int)Math.Pow(2, j);
                            if ((testVal & _linkMask) > 0)
                            {
                                var identification = PecTarget.Identification + ", link " + j;
                                var text = string.Format(
                                    "Reboot and update IO device. Status: {0}, {1}",
                                    deviceLinkEntries[j].LastUpdateResultFieldString,
                                    deviceLinkEntries[j].DeviceLinkStatusField);

                                // A link counts as finished only when its last update result is 0
                                // and its link status is Good; in any other case its row stays
                                // open and shows the current status text.
                                if ((deviceLinkEntries[j].LastUpdateResultField == 0) && (deviceLinkEntries[j].DeviceLinkStatusField == PecDeviceLinkStatus.Good))
                                {
                                    RaiseStatusControlEvent(StatusControlEventType.Remove, identification, null, 0, null, false);
                                }
                                else
                                {
                                    RaiseStatusControlEvent(StatusControlEventType.Update, identification, text, 0, text, false);
                                    bDone = false;
                                }
                            }
                        }
    
                        if (bDone)
                        {
                            // The final status is "success" so we are done
                            bSucceeded = true;
                            break;
                        }
                    }
                }

                if (!bSucceeded)
                {
                    // Thrown inside the try, so it reaches the catch below and is reported like
                    // any other failure.
                    throw new TimeoutException("IO update and reboot did not complete successfully");
                }
            }
            catch (Exception exception)
            {
                // Every exception, including the timeout above, ends up here; the error is written
                // to the target and to the row of each selected link, and nothing is rethrown.
                PecTarget.Exception = exception;
                PecTarget.ErrorStatus = ErrorStatus.Error;

                for (var i = 0; i < MaxDeviceLinks; ++i) 
                {
                    var testVal = (int)Math.Pow(2, i);
                    if ((testVal & _linkMask) > 0) 
                    {
                        var identification = PecTarget.Identification + ", link " + i;
                        var text = "Error during IO update and reboot. Exception: " + exception.Message;

                        RaiseStatusControlEvent(StatusControlEventType.Update, identification, text, 0, text, false);
                    }
                }
            }
        }

        void RaiseStatusControlEvent(StatusControlEventType eventType, string identification, string argText, int argValue, string toolTipText, bool hideProgressBar)
        {
            OnStatusControlEvent(new StatusControlEventArgs(eventType, identification, argValue, argText, toolTipText, hideProgressBar));
        }
    }
}
