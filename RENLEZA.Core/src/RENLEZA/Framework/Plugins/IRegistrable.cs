using Autofac;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Something that adds its registrations to the container being built.
    /// </summary>
    public interface IRegistrable
    {
        void Register(ContainerBuilder builder);
    }
}
