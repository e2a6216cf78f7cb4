namespace RENLEZA.Framework.Plugins.ResourceAccessAssessors
{
    /// <summary>
    /// Decides whether the current user may access a resource (e.g. see a data point).
    /// </summary>
    public interface IResourceAccessAssessor<in T>
    {
        bool CanAccess(T resource);
    }
}
