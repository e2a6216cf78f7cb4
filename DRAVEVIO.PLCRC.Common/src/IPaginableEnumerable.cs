namespace DRAVEVIO.PLCRC.Common
{
    /// <summary>
    /// Implement this interface to have an enumerable that can be
    /// paginated. This means that you have a collections whose items
    /// can be provided by chunks.
    /// To implement this interface you need to take care of the items
    /// cache and implement a the data paging.
    /// if the boolean IsPageSource is true you will need to make the
    /// LoadMoreData get more chunks.
    /// </summary>
    public interface IPaginableEnumerable
    {
        /// <summary>
        /// Total number of items in the page, if this instance
        /// is a clear list it will return the total numbers of
        /// items. Also if it is a page source it will count the
        /// all precached items plus the not yet retrieved.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns if the data source have no more data to retrieve
        /// </summary>
        bool EndOfData { get; }

        /// <summary>
        /// Begins an asynchronous page request.
        /// </summary>
        void BeginLoadNextPage();

        /// <summary>
        /// Loads the next page
        /// </summary>
        void LoadNextPage();

        /// <summary>
        /// Ends an asynchronous page request (used to build by UI mechanism).
        /// </summary>
        void EndLoadNextPage();

        /// <summary>
        /// Returns if this object is just a list or if it is a cache of
        /// data that load them by chunks.
        /// If it is a page source we will use other interface to provide
        /// the data. It this doesn't not exist it will need to use delegates.
        /// </summary>
        bool IsPageSource { get; }
    }
}
