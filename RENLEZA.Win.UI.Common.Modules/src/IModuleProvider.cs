namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Defines a member responsible for creating common types of module.
    /// </summary>
    public interface IModuleProvider
    {
        /// <summary>
        /// Gets the a descriptive name (to be) displayed in the module's header.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a descriptive text of the module's purpose and content.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the unique identifier of the module.
        /// </summary>
        string ModuleId { get; }

        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <returns>The module.</returns>
        object GetModule();
    }
}
