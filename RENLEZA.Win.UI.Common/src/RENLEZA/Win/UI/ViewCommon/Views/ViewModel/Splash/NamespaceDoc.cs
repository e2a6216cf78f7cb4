namespace RENLEZA.Win.UI.ViewCommon.Views.ViewModel.Splash
{
    /// <summary>
    /// Namespace imported by the splash window, which uses no type of it yet; this type keeps the namespace present.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
