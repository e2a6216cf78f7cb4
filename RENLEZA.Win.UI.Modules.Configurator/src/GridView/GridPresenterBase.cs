namespace RENLEZA.Win.UI.Modules.Configurator.GridView
{
  using PECConfigurator.BL.Core.Target;

  /// <summary>
  /// Abstrakte Basisklasse für Grid-Presenter.
  /// </summary>
  public abstract class GridPresenterBase
  {
    /// <summary>
    /// Das aktuell dargestellte Target.
    /// </summary>
    protected IPecTarget CurrentPecTarget;

    /// <summary>
    /// Die zugehörige Grid-Ansicht.
    /// </summary>
    protected readonly IGrid GridView;

    /// <summary>
    /// C'tor.
    /// </summary>
    /// <param name="gridView">
    /// Die zugehörige Grid-Ansicht.
    /// </param>
    protected GridPresenterBase(IGrid gridView)
    {
      this.GridView = gridView;
    }

    /// <summary>
    /// Merkt sich das Target und setzt die Datenquelle der Grid-Ansicht zurück.
    /// </summary>
    /// <param name="pecTarget">
    /// Das neu darzustellende Target.
    /// </param>
    protected void BeginUpdate(IPecTarget pecTarget)
    {
      this.CurrentPecTarget = pecTarget;
      this.GridView.DataSource = null;
    }
  }
}
