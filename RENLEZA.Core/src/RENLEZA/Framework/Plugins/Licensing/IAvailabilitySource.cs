namespace RENLEZA.Framework.Plugins.Licensing
{
    /// <summary>
    /// Licence check of a feature, e.g. "PecTool/FastTrending".
    /// </summary>
    public interface IAvailabilitySource
    {
        bool IsAvailable(string key);
    }
}
