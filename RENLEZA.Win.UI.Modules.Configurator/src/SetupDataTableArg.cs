/*
 * Holds a PEC target and a component name. Both are set only in the constructor and cannot be
 * changed afterwards, because the setters are private.
 */
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.Modules.Configurator
{
    internal class SetupDataTableArg
    {
        public IPecTarget PecTarget { get; private set; }
        public string Component { get; private set; }
        public SetupDataTableArg(IPecTarget pecTarget, string component)
        {
            PecTarget = pecTarget;
            Component = component;
        }
    }
}
