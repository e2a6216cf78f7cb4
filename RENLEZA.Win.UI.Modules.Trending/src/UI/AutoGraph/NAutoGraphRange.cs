namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph
{
    /// <summary>
    /// A start and an end of an axis range, as the axis held it at one moment.
    /// </summary>
    public class NAutoGraphRange<T>
    {
        public T Start { get; private set; }

        public T End { get; private set; }

        public NAutoGraphRange(T start, T end)
        {
            Start = start;
            End = end;
        }
    }

    /// <summary>
    /// An axis range kept in the zoom history, with the kind of zoom that left it.
    /// </summary>
    public class NAutoGraphHistoryRange<T> : NAutoGraphRange<T>
    {
        public ZoomType ZoomType { get; private set; }

        public NAutoGraphHistoryRange(ZoomType zoomType, T start, T end) : base(start, end)
        {
            ZoomType = zoomType;
        }
    }
}
