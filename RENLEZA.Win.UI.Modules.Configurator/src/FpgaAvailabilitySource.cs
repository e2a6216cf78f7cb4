namespace RENLEZA.Win.UI.Modules.Configurator
{
  using System;

  using RENLEZA.Framework.Plugins.Licensing;

  /// <summary>
  /// Konkrete Klasse welche das Interface <see cref="IFpgaAvailabilitySource"/> implementiert.
  /// Hier wird anhand der Informationsquelle festgelegt, ob Controller, IO-Device und Konfigurationseinträge
  /// bearbeitet werden dürfen.
  /// </summary>
  public class FpgaAvailabilitySource : IFpgaAvailabilitySource
  {
    /// <summary>
    /// Die Informationsquelle welche von Autofac via Dependeny Injection verwaltet und übermittelt wird.
    /// </summary>
    private readonly IAvailabilitySource _availabilitySource;

    /// <summary>
    /// C'tor.
    /// </summary>
    /// <param name="availabilitySource">
    /// Die Informationsquelle welche von Autofac via Dependeny Injection verwaltet und übermittelt wird.
    /// </param>
    public FpgaAvailabilitySource(IAvailabilitySource availabilitySource)
    {
      if (availabilitySource == null)
      {
        throw new ArgumentNullException("availabilitySource");
      }

      _availabilitySource = availabilitySource;
    }

    /// <summary>
    /// Implementiert die abstrakte Methode "CanEditController".
    /// </summary>
    public bool CanEditController()
    {
      return _availabilitySource.IsAvailable("PecTool/Configurator/FpgaConfig/Controller");
    }

    /// <summary>
    /// Implementiert die abstrakte Methode "CanEditIoDevice".
    /// </summary>
    public bool CanEditIoDevice()
    {
      return _availabilitySource.IsAvailable("PecTool/Configurator/FpgaConfig/IoDevice");
    }

    /// <summary>
    /// Implementiert die abstrakte Methode "CanEditConfigurationItems".
    /// </summary>
    public bool CanEditConfigurationItems()
    {
      return _availabilitySource.IsAvailable("PecTool/Configurator/FpgaConfig/ConfigurationItems");
    }
  }
}
