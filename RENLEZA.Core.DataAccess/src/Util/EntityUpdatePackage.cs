using System.Collections.Generic;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.Util;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Util
{
	///<summary>
	/// Contains the entities that were changed, inserted or deleted by an operation.
	///</summary>
	public class EntityUpdatePackage
	{
		///<summary>
		/// The <see cref="GroupEntity"/>s that changed because of the relevant operation.
		///</summary>
		public List<GroupEntity> ChangedGroups
		{
			get { return changedGroups; }
		}

		///<summary>
		/// The <see cref="GroupEntity"/>s that were inserted because of the relevant operation.
		///</summary>
		public List<GroupEntity> InsertedGroups
		{
			get { return insertedGroups; }
		}

		///<summary>
		/// The <see cref="GroupEntity"/>s that were deleted because of the relevant operation.
		///</summary>
		public List<GroupEntity> DeletedGroups
		{
			get { return deletedGroups; }
		}

		///<summary>
		/// The <see cref="DataPointEntity"/>s that changed because of the relevant operation.
		///</summary>
		public List<DataPointEntity> ChangedDataPoints
		{
			get { return changedDataPoints; }
		}

		///<summary>
		/// The <see cref="DataPointEntity"/>s that were inserted because of the relevant operation.
		///</summary>
		public List<DataPointEntity> InsertedDataPoints
		{
			get { return insertedDataPoints; }
		}

		///<summary>
		/// The <see cref="DataPointEntity"/>s that were deleted because of the relevant operation.
		///</summary>
		public List<DataPointEntity> DeletedDataPoints
		{
			get { return deletedDataPoints; }
		}

		///<summary>
		/// The <see cref="UnitEntity"/>s that changed because of the relevant operation.
		///</summary>
		public List<UnitEntity> ChangedUnits
		{
			get { return changedUnits; }
		}

		///<summary>
		/// The <see cref="UnitEntity"/>s that were inserted because of the relevant operation.
		///</summary>
		public List<UnitEntity> InsertedUnits
		{
			get { return insertedUnits; }
		}

		///<summary>
		/// The <see cref="UnitEntity"/>s that were deleted because of the relevant operation.
		///</summary>
		public List<UnitEntity> DeletedUnits
		{
			get { return deletedUnits; }
		}

		///<summary>
		/// The <see cref="EventEntity"/>s that changed because of the relevant operation.
		///</summary>
		public List<EventEntity> ChangedEvents
		{
			get { return changedEvents; }
		}

		///<summary>
		/// The <see cref="EventEntity"/>s that were inserted because of the relevant operation.
		///</summary>
		public List<EventEntity> InsertedEvents
		{
			get { return insertedEvents; }
		}

		///<summary>
		/// The <see cref="EventEntity"/>s that were deleted because of the relevant operation.
		///</summary>
		public List<EventEntity> DeletedEvents
		{
			get { return deletedEvents; }
		}

		private readonly List<GroupEntity> changedGroups = new List<GroupEntity>();
		private readonly List<GroupEntity> insertedGroups = new List<GroupEntity>();
		private readonly List<GroupEntity> deletedGroups = new List<GroupEntity>();

		private readonly List<DataPointEntity> changedDataPoints = new List<DataPointEntity>();
		private readonly List<DataPointEntity> insertedDataPoints = new List<DataPointEntity>();
		private readonly List<DataPointEntity> deletedDataPoints = new List<DataPointEntity>();

		private readonly List<UnitEntity> changedUnits = new List<UnitEntity>();
		private readonly List<UnitEntity> insertedUnits = new List<UnitEntity>();
		private readonly List<UnitEntity> deletedUnits = new List<UnitEntity>();

		private readonly List<EventEntity> changedEvents = new List<EventEntity>();
		private readonly List<EventEntity> insertedEvents = new List<EventEntity>();
		private readonly List<EventEntity> deletedEvents = new List<EventEntity>();

		private readonly List<IEntityTag> deletedTags = new List<IEntityTag>();
		///<summary>
		/// Contains a list of tags that were just removed from the database.
		///</summary>
		public List<IEntityTag> DeletedTags
		{
			get { return deletedTags; }
		}

		private readonly List<Pair<SyncDataPoint, DPEnumerationEntity>> deletedEnums =
			new List<Pair<SyncDataPoint, DPEnumerationEntity>>();
		///<summary>
		/// Contains a list of enumerations that were just removed from the database as a result of some operation.
		///</summary>
		public List<Pair<SyncDataPoint, DPEnumerationEntity>> DeletedEnums
		{
			get { return deletedEnums; }
		}

		private readonly List<Pair<SyncDataPoint, DpBitFieldEntity>> _deletedBitFields = new List<Pair<SyncDataPoint, DpBitFieldEntity>>();
		///<summary>
		/// The bit fields that were just deleted.
		///</summary>
		public List<Pair<SyncDataPoint, DpBitFieldEntity>> DeletedBitFields
		{
			get { return _deletedBitFields; }
		}

		private readonly List<DpBitFieldLocalizedEntity> _deletedBitFieldsLocalized = new List<DpBitFieldLocalizedEntity>();
		///<summary>
		/// The localized variant of the bit fields that were just deleted.
		///</summary>
		public IList<DpBitFieldLocalizedEntity> DeletedBitFieldLocalized
		{
			get { return _deletedBitFieldsLocalized; }
		}

		private readonly List<Pair<EnumEntity, DPEnumerationEntity>> _deletedDpEnumerations = new List<Pair<EnumEntity, DPEnumerationEntity>>();
		///<summary>
		/// Enumerations that were just deleted.
		///</summary>
		public List<Pair<EnumEntity, DPEnumerationEntity>> DeletedDpEnumerations
		{
			get { return _deletedDpEnumerations; }
		}
	}
}
