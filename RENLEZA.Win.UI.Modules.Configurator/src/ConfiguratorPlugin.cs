namespace RENLEZA.Win.UI.Modules.Configurator
{
  using RENLEZA.Framework.Plugins;

  using global::Autofac;

  /// <summary>
  /// Die eigentliche Plugin-Datei, welche von der Plugin-Basisklasse CT.Framework.Plugins.Plugin abgeleitet ist.
  /// </summary>
  public class ConfiguratorPlugin : Plugin
  {
    /// <summary>
    /// Implementiert die abstrakte Methode, welche ihre Ursprung in der Assoziation der Klasse ContainerBuilder der externen
    /// Bibliothek Autofac hat.
    /// Es wurden alle Interfaces welche von der Klasse <see cref="ConfiguratorProvider"/> implementiert werden, registriert
    /// und InstancePerDependency gesetzt. Somit können die Interfaces der Klasse <see cref="ConfiguratorProvider"/>
    /// zu einem späteren Zeitpunkt im Code aufgelöst werden.
    /// </summary>
    /// <param name="builder">
    /// ContainerBuilder der mit RegisterType() es ermöglicht alle abstrakten Funktionen (Interfaces) zu finden und hinzufügen.
    /// </param>
    protected override void Load(ContainerBuilder builder)
    {
      builder.RegisterType<ConfiguratorProvider>().AsImplementedInterfaces().InstancePerDependency();
    }
  }
}
