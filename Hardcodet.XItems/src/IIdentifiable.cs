namespace Hardcodet.XItems
{
    /// <summary>
    /// An item that can be referenced through a unique ID.
    /// </summary>
    public interface IIdentifiable
    {
        /// <summary>
        /// Gets the unique ID of the item.
        /// </summary>
        string ItemId { get; }
    }
}
