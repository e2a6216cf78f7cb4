namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Provides an interface to mark an entity as editable, so that we can keep track of is is to 
    /// be removed, added or changed.
    /// </summary>
    public interface IEditableEntity
    {
        EntityEditStatus EditStatus { get; }
        EntityEditStatus EditStatusResolved { get; }
    }
}
