namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Indicates the module's availability to the application.
    /// </summary>
    public enum ModuleAvailability
    {
        /// <summary>
        /// Indicates the module is enabled to be shown.
        /// </summary>
        Enabled = 0,

        /// <summary>
        /// Indicates the module is disabled but shown unselectable.
        /// </summary>
        Disabled,

        /// <summary>
        /// Indicates the module is hidden.
        /// </summary>
        Hidden,

        /// <summary>
        /// Indicates the module is excluded from the application module infos.
        /// </summary>
        Excluded
    }
}
