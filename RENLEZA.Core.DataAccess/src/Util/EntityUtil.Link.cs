using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Util
{
    public static partial class EntityUtil
    {
        /// <summary>
        /// Links the groups read flat from the database to their parent groups.
        /// </summary>
        /// <param name="groups">All groups.</param>
        /// <returns>The root groups.</returns>
        public static List<SyncGroup> LinkGroups(EntityCollection<SyncGroup> groups)
        {
            var byId = groups.ToDictionary(GetGroupId);
            foreach (var group in groups.Where(g => g.ParentGroupId != null).ToList())
                group.ParentGroup = byId[group.ParentGroupId.Value];
            return groups.Where(g => g.ParentGroupId == null).ToList();
        }

        /// <summary>
        /// Links the data points to the units they refer to.
        /// </summary>
        /// <param name="dataPoints">Data points.</param>
        /// <param name="units">Units.</param>
        public static void LinkDataPointUnits(IEnumerable<SyncDataPoint> dataPoints, EntityCollection<SyncUnit> units)
        {
            var byId = units.ToDictionary(GetUnitId<SyncDataPoint, SyncUnit>);
            foreach (var dataPoint in dataPoints.Where(dp => dp.UnitId != null && byId.ContainsKey(dp.UnitId.Value)).ToList())
                dataPoint.Unit = byId[dataPoint.UnitId.Value];
        }
    }
}
