/*
 * Static helpers that load every row of the source, tag or locale table through the given LLBLGen
 * DataAccessAdapter into a new entity collection, with no filter.
 */
using RENLEZA.DataAccess.Entities.DatabaseSpecific;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Util
{
    public static class ReadOnlyEntityUtil
    {
        public static EntityCollection<AppSourceEntity> ReadSources(DataAccessAdapter adapter)
        {
            SortExpression sortExpression = new SortExpression { AppSourceFields.SourceName | SortOperator.Ascending };
            IEntityFactory2 entityFactory = new AppSourceEntityFactory();
            EntityCollection<AppSourceEntity> collection = new EntityCollection<AppSourceEntity>(entityFactory);
            // A null filter and a maximum of 0 items fetch every row, sorted by source name in
            // ascending order.
            adapter.FetchEntityCollection(collection, null, 0, sortExpression);
            return collection;
        }

        public static EntityCollection<AppTagEntity> ReadTags(DataAccessAdapter adapter, Context context)
        {
            var collection = new EntityCollection<AppTagEntity>(new AppTagEntityFactory());

            // Adding the collection to the context before the fetch makes the fetched entities
            // part of that context; with a null context the collection is loaded on its own.
            if (context != null)
                context.Add(collection);

            adapter.FetchEntityCollection(collection, null);
            return collection;
        }

        public static EntityCollection<AppLocaleEntity> ReadLocales(DataAccessAdapter adapter)
        {
            // Sorted by locale id in ascending order; ReadLocalesUnsorted fetches the same rows
            // with no sort.
            SortExpression sortExpression = new SortExpression { AppLocaleFields.LocaleId | SortOperator.Ascending };
            var collection = new EntityCollection<AppLocaleEntity>(new AppLocaleEntityFactory());
            adapter.FetchEntityCollection(collection, null, 0, sortExpression);
            return collection;
        }

        public static EntityCollection<AppLocaleEntity> ReadLocalesUnsorted(DataAccessAdapter adapter)
        {
            var collection = new EntityCollection<AppLocaleEntity>();
            adapter.FetchEntityCollection(collection, null);
            return collection;
        }
    }
}
