using Autofac;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Service locator over the application's container.
    /// </summary>
    public class Locator
    {
        private readonly IComponentContext _context;

        public Locator(IComponentContext context)
        {
            _context = context;
        }

        public T Resolve<T>()
        {
            return _context.Resolve<T>();
        }
    }
}
