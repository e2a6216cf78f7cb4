/*
 * Reboots the PEC and blocks the calling thread until the processor module answers over SOAP or a
 * pessimistic timeout passes, reporting progress through status events. A TargetException is
 * stored on the target, which is marked as in error; the exception is not rethrown.
 */
using System;
using System.Diagnostics;
using System.Threading;
using LansaLin.DA.TargetAccessException;
using PECConfigurator.BL.Core.Properties;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
    internal class RebootOperation : FtpPecTargetOperation
    {
        /// <summary>
        /// Until this much time has passed since the reboot command, SOAP availability is not
        /// polled.
        /// </summary>
        static readonly TimeSpan OptimisticRebootTime = TimeSpan.FromSeconds(30);

        public RebootOperation(IFtpPecTargetInternal target)
            : base(target)
        {
        }

        public override void Execute()
        {
            try
            {
                RaiseStatusControlEvent(StatusControlEventType.Add, Resources.RebootingProcessorModule, 0);
                // Sets the progress range to the pessimistic timeout in seconds plus two; the loop
                // below raises about one update per second.
                RaiseStatusControlEvent(StatusControlEventType.Increase, "", (int) FtpPecTargetReally._pesimisticRebootTime.TotalSeconds + 2);

                var stopWatch = new Stopwatch();
                PecTarget.Reboot();
                // The stopwatch starts only after Reboot returns, so time spent inside that call
                // is not counted.
                stopWatch.Start();

                // The loop ends either on a successful SOAP check or when the timeout runs out;
                // running out is not treated as an error.
                while (stopWatch.Elapsed < FtpPecTargetReally._pesimisticRebootTime)
                {
                    // Do not check SOAP communication before the optimistic reboot time, the socket might be available after importing the new image. 
                    if ((stopWatch.Elapsed >= OptimisticRebootTime) 
                        && (PecTarget.IsSoapAvailable()))
                    {
                        break;
                    }

                    Thread.Sleep(1000);
                    RaiseStatusControlEvent(StatusControlEventType.Update, Resources.RebootingProcessorModule, 0);
                }

                RaiseStatusControlEvent(StatusControlEventType.Update, Resources.WaitingForProcessorModule, 0);
                RaiseStatusControlEvent(StatusControlEventType.Remove, string.Empty, 0);
            }
            catch (TargetException targetException)
            {
                PecTarget.Exception = targetException;
                PecTarget.ErrorStatus = ErrorStatus.Error;
                RaiseStatusControlEvent(StatusControlEventType.Update, Resources.ErrorDuringReboot, 0);
            }
        }

        void RaiseStatusControlEvent(StatusControlEventType eventType, string argText, int argValue)
        {
            OnStatusControlEvent(new StatusControlEventArgs(eventType, PecTarget.Identification, argValue, argText, string.Empty, false));
        }
    }
}
