/*
 * Contract for objects that publish status control events to subscribers.
 */
using System;
using PECConfigurator.BL.Core;

namespace DRAVEVIO.CT.PecTool.Core
{
    public interface IStatusNotifier
    {
        event EventHandler<StatusControlEventArgs> StatusControlEvent;
    }
}
