/*
 * Lists the edit states an editable entity reports; ChangedDescendant is 13 and DeletedAncestor
 * 14.
 */
namespace RENLEZA.Core.DataAccess.Synchronization
{
    public enum EntityEditStatus
    {
        Undefined,
        New,
        Unchanged,
        Changed,
        Deleted,
        ChangedDescendant = 13,
        DeletedAncestor
    }
}
