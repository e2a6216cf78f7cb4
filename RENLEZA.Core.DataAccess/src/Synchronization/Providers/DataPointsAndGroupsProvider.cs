using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Providers
{
    /// <summary>
    /// Provides <see cref="SyncGroup"/>s and underlying <see cref="SyncDataPoint"/>s found in the data entity provider.
    /// </summary>
    public class DataPointsAndGroupsProvider : IDataPointsAndGroupsProvider
    {
        #region Private fields

        private readonly IDataEntityProvider _baseProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new provider instance.
        /// </summary>
        /// <param name="baseProvider">A provider that will be used as a base source for other returned data.</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="baseProvider"/> is <see langword="null"/>.</exception>
        public DataPointsAndGroupsProvider(IDataEntityProvider baseProvider)
        {
            if (baseProvider == null)
            {
                throw new ArgumentNullException("baseProvider");
            }

            _baseProvider = baseProvider;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns all the data points in the underlying data entity provider.
        /// </summary>
        /// <returns>A collection of found data points.</returns>
        public IEnumerable<SyncDataPoint> GetAllDataPoints()
        {
            return from r in _baseProvider.GetRootGroups()
                   from g in r.RecursiveList
                   from p in g.SyncDataPoints
                   select p;
        }

        /// <summary>
        /// Returns all the groups (recursively) in the underlying data entity provider.
        /// </summary>
        /// <returns>A collection of found groups.</returns>
        public IEnumerable<SyncGroup> GetAllGroups()
        {
            return _baseProvider.GetGroups();
        }

        /// <summary>
        /// Returns the root groups in the underlying data entity provider.
        /// </summary>
        /// <returns>A collection of found root groups.</returns>
        public IEnumerable<SyncGroup> GetRootGroups()
        {
            return _baseProvider.GetRootGroups();
        }

        public DataPointEntity TryGetDataPoint(string qualifiedName)
        {
            return GetAllDataPoints().SingleOrDefault(p => p.QualifiedName == qualifiedName);
        }
        #endregion
    }
}
