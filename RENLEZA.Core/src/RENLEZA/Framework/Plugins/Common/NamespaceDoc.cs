namespace RENLEZA.Framework.Plugins.Common
{
    /// <summary>
    /// Namespace imported by callers that use no type of it yet; this type keeps the namespace present.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
