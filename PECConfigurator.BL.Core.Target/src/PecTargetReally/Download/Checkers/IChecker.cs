using RENLEZA.Framework.Plugins.Validators;

namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Checkers
{
  /// <summary>Checks some issue in an archive</summary>
  internal interface IChecker
  {
    ValidationResult Check();
  }
}
