namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// The device a control works on by default.
    /// </summary>
    public enum DefaultProcessingTarget
    {
        None,
        ActiveDevice,
        ActiveUnitItem
    }
}
