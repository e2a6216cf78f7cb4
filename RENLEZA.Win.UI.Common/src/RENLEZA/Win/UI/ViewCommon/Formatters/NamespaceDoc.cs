namespace RENLEZA.Win.UI.ViewCommon.Formatters
{
    /// <summary>
    /// Namespace imported by the text boxes, which uses no type of it yet; this type keeps the namespace present.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
