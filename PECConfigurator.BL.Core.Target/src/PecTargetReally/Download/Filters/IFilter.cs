/*
 * Declares a string predicate, where IsValid decides whether one input passes.
 */
namespace PECConfigurator.BL.Core.Target.PecTargetReally.Download.Filters
{
  internal interface IFilter
  {
    bool IsValid(string input);
  }
}
