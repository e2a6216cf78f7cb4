/*
 * Declares a service that is initialised with a target of type T and raises SupportedChanged
 * events.
 */
using System;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
  internal interface IPecService<T> : IService where T : class, IPecTarget
  {
    event EventHandler<SupportedChangedEventArgs> SupportedChanged;
    void Init(T pecTarget);
  }
}
