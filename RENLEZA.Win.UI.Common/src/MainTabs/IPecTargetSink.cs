namespace RENLEZA.Win.UI.Common.MainTabs
{
    /// <summary>
    /// A main tab's control that shows the target selected in the project tree.
    /// </summary>
    public interface IPecTargetSink<T>
    {
        void UpdateView(T target);
    }
}
