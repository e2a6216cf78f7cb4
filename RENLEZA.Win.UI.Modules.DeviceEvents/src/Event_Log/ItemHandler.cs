namespace RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log
{
    /// <summary>
    /// Callback when an item has been selected in grid
    /// </summary>
    public delegate void ItemHandler<T>(T item, int listIndex);
}
