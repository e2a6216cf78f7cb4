/*
 * Base for operations that act on one FTP controller target. It keeps a non-null target for
 * subclasses, and subclasses report progress to subscribers through StatusControlEvent.
 */
using System;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download
{
   internal abstract class FtpPecTargetOperation : IOperation
   {
      protected readonly IFtpPecTargetInternal PecTarget;

      public event EventHandler<StatusControlEventArgs> StatusControlEvent;

      public abstract void Execute();

      protected FtpPecTargetOperation(IFtpPecTargetInternal pecTarget)
      {
         if (pecTarget == null)
         {
            throw new ArgumentNullException("pecTarget");
         }

         PecTarget = pecTarget;
      }

      protected void OnStatusControlEvent(StatusControlEventArgs e)
      {
         // Copying the delegate first means a subscriber removed between the null check and the
         // call cannot cause a NullReferenceException.
         var handler = StatusControlEvent;
         if (handler != null)
         {
            handler(this, e);
         }
      }
   }
}
