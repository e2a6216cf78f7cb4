/*
 * Brings the target's enumerations in line with the source's when the context enables it. Enums
 * are matched by name, and any the target lacks are created and registered; their fields are
 * copied except EnumId. Enum values are matched by index and locale and then updated or added, and
 * target values with no source counterpart are flagged as deleted. Values are added or deleted
 * only when their locale is one of the context's synchronization cultures.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using System.Linq;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    public class EnumSynchronizer : EntitySynchronizerBase<EntityCollection<EnumEntity>,IDataPointSynchronizerContext,IWriteableDataEntityProvider>
    {
        public override void RunSynchronization(EntityCollection<EnumEntity> source, EntityCollection<EnumEntity> target,
                                                IWriteableDataEntityProvider targetProvider,
                                                IDataPointSynchronizerContext context)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (target == null)
                throw new ArgumentNullException("target");
            if (context == null)
                throw new ArgumentNullException("context");
            if (!context.SynchronizeEnums) return;
            

            foreach (var sourceEnum in source)
            {
                // SingleOrDefault throws if the target holds two enums of the same name.
                var targetEnum = target.SingleOrDefault(p => p.Name == sourceEnum.Name);
                if (targetEnum == null)
                {
                    targetEnum = new EnumEntity {Name = sourceEnum.Name};
                    targetProvider.RegisterEnum(targetEnum);
                }
                SynchronizeEntityFields(sourceEnum, targetEnum,_ignoredEnumProperties);

                foreach (var sourceValue in sourceEnum.DPEnumeration)
                {
                    var targetValues = targetEnum.DPEnumeration;
                    var targetValue = targetValues.SingleOrDefault(p => AreEnumValuesEqual(p,sourceValue));
                    if (targetValue == null)
                    {
                        targetValue = new DPEnumerationEntity();
                        var cultures = context.SynchronizationCultures;
                        var targetCulture = cultures.SingleOrDefault(locale => locale.Name == sourceValue.Locale);
                        // A value in a culture outside the synchronization set still gets its
                        // fields copied below, but into an entity that is never added to the
                        // target.
                        if (targetCulture != null)
                            targetEnum.DPEnumeration.Add(targetValue);
                    }
                    SynchronizeEntityFields(sourceValue, targetValue,_ignoredEnumProperties);
                }
                foreach (var targetValue in targetEnum.DPEnumeration)
                {
                    var sourceValues = sourceEnum.DPEnumeration;
                    var sourceValue = sourceValues.SingleOrDefault(p => AreEnumValuesEqual(p, targetValue));
                    // Values are flagged, not removed. For example, take cultures {en} and a
                    // target holding index 2 in en and de, while the source has only en: the en
                    // value is updated and the de value stays. With cultures {en, de}, the de
                    // value is marked deleted.
                    if (sourceValue == null && context.SynchronizationCultures.Any(locale => locale.Name == targetValue.Locale))
                        targetValue.IsDeleted = true;
                }


            }

        }
        
        static bool AreEnumValuesEqual(DPEnumerationEntity first, DPEnumerationEntity second)
        {
            return first.EnumIndex == second.EnumIndex &&
                   first.Locale == second.Locale;
        }

        readonly List<string> _ignoredEnumProperties = new List<string> {"EnumId"};
    }
}
