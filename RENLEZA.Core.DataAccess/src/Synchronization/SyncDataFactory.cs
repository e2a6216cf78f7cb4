#region Using Directives

using System.Data.SqlClient;
using System.Data.Common;
using System.Linq.Expressions;
using System.Xml.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;

#endregion

namespace RENLEZA.Core.DataAccess.Synchronization
{
	/// <summary>
	/// Factory class for SyncDpBitField entities.
	/// </summary>
	public class SyncDpBitFieldFactory : DpBitFieldEntityFactory
	{
		private static readonly SyncDpBitFieldFactory instance = new SyncDpBitFieldFactory();

        private SyncDpBitFieldFactory()
        {
        }

		/// <summary>
		/// Gets the factory instance as a singleton.
		/// </summary>
		public static SyncDpBitFieldFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Creates a new SyncDpBitField entity.
		/// </summary>
		/// <returns>A new, empty SyncDpBitFieldEntity entity.</returns>
		public override IEntity2 Create()
		{
			return new SyncDpBitField();
		}

		/// <summary>
		/// Creates a new SyncDpBitField entity, with the specified fields object as the fields object of the entity.
		/// </summary>
		/// <returns>A new SyncDpBitField entity using the passed in fields object.</returns>
		/// <remarks>Used in Queries.</remarks>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new SyncDpBitField(fields);
		}
    }

    /// <summary>
    /// Factory class for DataPoint entities.
    /// </summary>
    public class SyncDataPointFactory : DataPointEntityFactory
    {
        #region Class Member Declarations
        private static readonly SyncDataPointFactory instance = new SyncDataPointFactory();
        #endregion

        /// <summary>
        /// Gets the factory instance as a singleton.
        /// </summary>
        public static SyncDataPointFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Creates a new DataPoint entity.
        /// </summary>
        /// <returns>A new, empty DataPointEntity entity.</returns>
        public override IEntity2 Create()
        {
            return new SyncDataPoint();
        }

        /// <summary>
        /// Creates a new DataPoint entity, with the specified fields object as the fields object of the entity.
        /// </summary>
        /// <returns>A new DataPoint entity using the passed in fields object.</returns>
        /// <remarks>Used in Queries.</remarks>
        public override IEntity2 Create(IEntityFields2 fields)
        {
            return new SyncDataPoint(fields);
        }
    }

    /// <summary>
    /// Factory class for Group entities.
    /// </summary>
    public class SyncGroupFactory : GroupEntityFactory
    {
        #region Class Member Declarations
        private static readonly SyncGroupFactory instance = new SyncGroupFactory();
        #endregion

        /// <summary>
        /// Gets the factory instance as a singleton.
        /// </summary>
        public static SyncGroupFactory Instance
        {
            get { return instance; }
        }
        /// <summary>
        /// Creates a new Group entity.
        /// </summary>
        /// <returns>A new, empty GroupEntity entity.</returns>
        public override IEntity2 Create()
        {
            return new SyncGroup();
        }

        /// <summary>
        /// Creates a new Group entity, with the specified fields object as the fields object of the entity.
        /// </summary>
        /// <returns>A new Group entity using the passed in fields object.</returns>
        /// <remarks>Used in Queries.</remarks>
        public override IEntity2 Create(IEntityFields2 fields)
        {
            return new SyncGroup(fields);
        }
    }

    /// <summary>
    /// Factory class for Event entities.
    /// </summary>
    public class SyncEventFactory : EventEntityFactory
    {
        #region Class Member Declarations
        private static readonly SyncEventFactory instance = new SyncEventFactory();
        #endregion

        /// <summary>
        /// Gets the factory instance as a singleton.
        /// </summary>
        public static SyncEventFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Creates a new Event entity.
        /// </summary>
        /// <returns>A new, empty EventEntity entity.</returns>
        public override IEntity2 Create()
        {
            return new SyncEvent();
        }

        /// <summary>
        /// Creates a new Event entity, with the specified fields object as the fields object of the entity.
        /// </summary>
        /// <returns>A new Event entity using the passed in fields object.</returns>
        /// <remarks>Used in Queries.</remarks>
        public override IEntity2 Create(IEntityFields2 fields)
        {
            return new SyncEvent(fields);
        }
    }

    /// <summary>
    /// Factory class for Unit entities.
    /// </summary>
    public class SyncUnitFactory : UnitEntityFactory
    {
        #region Class Member Declarations
        private static readonly SyncUnitFactory instance = new SyncUnitFactory();
        #endregion
        /// <summary>
        /// Gets the factory instance as a singleton.
        /// </summary>
        public static SyncUnitFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Creates a new Unit entity.
        /// </summary>
        /// <returns>A new, empty UnitEntity entity.</returns>
        public override IEntity2 Create()
        {
            return new SyncUnit();
        }

        /// <summary>
        /// Creates a new Unit entity, with the specified fields object as the fields object of the entity.
        /// </summary>
        /// <returns>A new Unit entity using the passed in fields object.</returns>
        /// <remarks>Used in Queries.</remarks>
        public override IEntity2 Create(IEntityFields2 fields)
        {
            return new SyncUnit(fields);
        }
    }
}
