/*
 * Kinds of target; Undefined is zero, so an unset field defaults to it.
 */
namespace PECConfigurator.BL.Core
{
  public enum TargetType
  {
    Undefined = 0,
    /// <summary>
    /// Members below take 1 through 5 in order, so inserting one renumbers later ones.
    /// </summary>
    FileSystemTarget,
    FtpTarget,
    OfflineTarget,
    VirtualTarget,
    VirtualTargetNode
  }
}
