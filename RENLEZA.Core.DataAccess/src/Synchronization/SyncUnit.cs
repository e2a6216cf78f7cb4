/*
 * Unit entity with a synchronization status that raises a property-changed notification on each
 * set; its constructors only forward to the base entity.
 */
using RENLEZA.DataAccess.Entities.EntityClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
	public class SyncUnit : UnitEntity
	{
		private SyncStatus syncStatus;

		public SyncStatus SyncStatus
		{
			get { return syncStatus; }
			set
			{
				syncStatus = value;
				OnPropertyChanged("SyncStatus");
			}
		}

		public SyncUnit()
		{
		}

		public SyncUnit(short unitId) : base(unitId)
		{
		}

		internal SyncUnit(IEntityFields2 fields) : base(fields)
		{
		}
	}
}
