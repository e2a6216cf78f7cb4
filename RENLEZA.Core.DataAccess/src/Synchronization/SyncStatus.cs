/*
 * Lists the synchronization states of an item. Each member carries a Description attribute with
 * readable text, and the members from Undefined through MovedAndChanged take the values 0 to 6 in
 * order.
 */
namespace RENLEZA.Core.DataAccess.Synchronization
{
    public enum SyncStatus
    {
        /// <summary>
        /// Undefined is 0, so it is the default value of an unset SyncStatus.
        /// </summary>
        [System.ComponentModel.Description("No sychronization status has been defined.")]
        Undefined,
        [System.ComponentModel.Description("Local and target data are properly synchronized.")]
        Synced,
        [System.ComponentModel.Description("The item exists in both data stores, but some properties do not match.")]
        Changed,
        [System.ComponentModel.Description("The data item only exists on the synchronization source - it will be imported during sychronization.")]
        New,
        [System.ComponentModel.Description("The data item exists only locally - no corresponding data was found on the synchronization source")]        
        Local,
        [System.ComponentModel.Description("The item exists both locally and on the target, but in different places of the data tree")]
        Moved,
        [System.ComponentModel.Description("Item exists but in different location and some properties does not match")] 
        MovedAndChanged,        
        /// <summary>
        /// ChangedDescendant is set to 12, while EntityEditStatus.ChangedDescendant is 13, so
        /// casting between the two enums by number does not map one ChangedDescendant onto the
        /// other.
        /// </summary>
        [System.ComponentModel.Description("The item is synchronized, but an descendent of the item isn't.")]
        ChangedDescendant = 12
    }
}
