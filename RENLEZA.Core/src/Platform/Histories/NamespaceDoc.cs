namespace RENLEZA.Core.Platform.Histories
{
    /// <summary>
    /// Namespace of value histories; imported by 104 LogReadWrite, holds no public type yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
