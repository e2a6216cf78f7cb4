using RENLEZA.Core.Platform;

namespace RENLEZA.Core.Devices.DataAccess
{
  /// <summary>
  /// Handler methods that define a refresh interval must implement this handler to provide refresh durations given specific priorities (eg. OPC group update rates or RPP threshold times).
  /// </summary>
  /// <param name="priority"></param>
  /// <returns></returns>
  public delegate double IntervalHandler(SubscriptionPriority priority);

}
