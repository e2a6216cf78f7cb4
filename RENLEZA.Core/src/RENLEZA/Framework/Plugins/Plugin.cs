using Autofac;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Base class of the plugin modules: every non-abstract subclass found in an assembly of the plugin
    /// folder is registered by <see cref="DirectoryRegistrable"/>, which then runs its Load.
    /// </summary>
    public abstract class Plugin : Module
    {
    }
}
