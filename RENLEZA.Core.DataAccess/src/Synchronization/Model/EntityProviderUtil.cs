/*
 * Extension checks that tell which model an entity provider offers by testing its runtime type; a
 * null provider gives false for both.
 */
namespace RENLEZA.Core.DataAccess.Synchronization.Model
{
    public static class EntityProviderUtil
    {
        public static bool ProvidesEventModel(this IEntityProvider provider)
        {
            return provider is IEventEntityProvider;
        }

        public static bool ProvidesDataModel(this IEntityProvider provider)
        {
            return provider is IDataEntityProvider;
        }
    }
}
