namespace RENLEZA.Win.UI.Modules.Configurator
{
  using System;

  using RENLEZA.Framework.Plugins.Licensing;
  using RENLEZA.Win.UI.Common;
  using RENLEZA.Win.UI.Modules.Configurator.Profiles;

  using PECConfigurator.BL.Core;

  /// <summary>
  /// Die Klasse "ConfiguratorProvider" stellt Informationen zum Modul sowie Ereignisbehandlungsroutinen bereit.<br />
  /// Die Schnittstelle der Anwendung zum Plugin wird hier über die von der Plugin-Basisklasse abgeleitete Pluginklasse
  /// geführt.<br />
  /// </summary>
  public class ConfiguratorProvider : IModuleProvider, IPluginTabManagement
  {
    private readonly IAvailabilitySource _informationSource;

    private ConfiguratorControl _configuratorControl;

    /// <summary>
    /// C'tor.
    /// </summary>
    /// <param name="informationSource">
    /// Die Informationsquelle welche von Autofac via Dependeny Injection verwaltet und übermittelt wird.
    /// </param>
    public ConfiguratorProvider(IAvailabilitySource informationSource)
    {
      if (informationSource == null)
      {
        throw new ArgumentNullException("informationSource");
      }

      _informationSource = informationSource;
    }

    /// <summary>
    /// Implementiert die abstrakte Eigenschaft "Name".
    /// </summary>
    public string Name
    {
      get
      {
        return Properties.Resources.Title;
      }
    }

    /// <summary>
    /// Beschreibung Modul.
    /// </summary>
    public string Description
    {
      get
      {
        return "With the Configurator, all settings can be read or edited on the selected target device.";
      }
    }

    /// <summary>
    /// ID Konfigurator.
    /// </summary>
    public string ModuleId
    {
      get
      {
        return "PecTool/Configurator";
      }
    }

    /// <summary>
    /// Das Modul wird durch den Provider einmalig erstellt und danach wiederverwendet.
    /// Dem Modul werden dabei ein <see cref="LicensedMode"/> und eine <see cref="FpgaAvailabilitySource"/>
    /// übergeben, die beide auf der Informationsquelle des Providers beruhen.
    /// </summary>
    /// <returns>
    /// Das erzeugte Modul.
    /// </returns>
    public object GetModule()
    {
      return _configuratorControl ?? (_configuratorControl = new ConfiguratorControl(new LicensedMode(_informationSource), new FpgaAvailabilitySource(_informationSource)));
    }

    /// <summary>
    /// Legt fest, ob das Modul für die angegebene Art des Targets angezeigt wird.
    /// </summary>
    /// <param name="targetType">
    /// Die Art des Targets.
    /// </param>
    /// <param name="majorVersion">
    /// Die Version des Targets.
    /// </param>
    /// <returns>
    /// true, wenn das Modul angezeigt wird, sonst false.
    /// </returns>
    public bool IsPluginVisible(TargetType targetType, int majorVersion)
    {
      switch (targetType)
      {
        case TargetType.FtpTarget:
        case TargetType.FileSystemTarget:
          return true;
        default:
          return false;
      }
    }
  }
}
