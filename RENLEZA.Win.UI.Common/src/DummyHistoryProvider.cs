namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// History provider for callers that keep no history: reads an empty history, stores nothing.
    /// </summary>
    public class DummyHistoryProvider<TDataType> : IHistoryProvider<TDataType> where TDataType : System.IEquatable<TDataType>
    {
        public void Store(IHistory<TDataType> history)
        {
        }

        public IHistory<TDataType> Read()
        {
            return new LeastRecentlyUsedHistory<TDataType>(0);
        }
    }
}
