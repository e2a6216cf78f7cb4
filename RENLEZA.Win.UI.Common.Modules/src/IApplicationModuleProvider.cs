namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Defines a member responsible for creating Application.UI modules.
    /// </summary>
    public interface IApplicationModuleProvider
    {
        /// <summary>
        /// Gets the collection of module information associated with the provider.
        /// </summary>
        ModuleInfoCollection Modules { get; }

        /// <summary>
        /// Loads and returns a module.
        /// </summary>
        /// <param name="info">The module info for which to load the module.</param>
        /// <returns>The module.</returns>
        object LoadModule(ModuleInfo info);
    }
}
