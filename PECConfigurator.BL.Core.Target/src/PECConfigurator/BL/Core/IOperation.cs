/*
 * Declares an executable operation that raises status-control events, whose kinds are listed in
 * StatusControlEventType.
 */
using System;

namespace PECConfigurator.BL.Core
{
    public interface IOperation
    {
        event EventHandler<StatusControlEventArgs> StatusControlEvent;
        void Execute();
    }


    public enum StatusControlEventType {Add = 0, Remove, Increase, Update, Reset, DownloadStarted }
}
