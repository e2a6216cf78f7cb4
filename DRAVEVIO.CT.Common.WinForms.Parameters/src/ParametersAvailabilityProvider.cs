using System;

using RENLEZA.Framework.Plugins.Licensing;

namespace DRAVEVIO.CT.Common.WinForms.Parameters
{
  public class ParametersAvailabilityProvider : IParametersAvailabilityProvider
  {
    private readonly IAvailabilitySource availabilitySource;

    public ParametersAvailabilityProvider(IAvailabilitySource availabilitySource)
    {
      if (availabilitySource == null)
      {
        throw new ArgumentNullException("availabilitySource");
      }

      this.availabilitySource = availabilitySource;
    }

    /// <summary>
    /// Check if you have cold retain parameters
    /// </summary>
    /// <returns>If the license for cold retain is available</returns>
    public bool CanStoreColdRetain()
    {
      return availabilitySource.IsAvailable("PecTool/Parameters/ParameterModificationStoreColdRetain");
    }
  }
}
