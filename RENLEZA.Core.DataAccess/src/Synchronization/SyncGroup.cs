using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
	public class SyncGroup : GroupEntity, ISynchronizable<SyncGroup>, IUserColumnsEntity
	{
		private readonly System.Threading.Mutex _mutexSyncItem = new System.Threading.Mutex();

		private SyncStatus _syncStatus;
		private SyncGroup _syncItem;

		private Entities.ColumnValueEditor _columnValueEditor;
		
		public override bool IsDeleted {
			get { return base.IsDeleted; }
			set {
				base.IsDeleted = value;
				PropagateStatusChange( EventPropagationDirection.UpDown, "IsDeletedResolved" );
				PropagateStatusChange( EventPropagationDirection.UpDown, "EditStatusResolved" );
			}
		}

		public SyncStatus SyncStatus {
			get { return _syncStatus; }
			set {
				_syncStatus = value;
				// we only need to mark up, not down, for there can be no siblings
				PropagateStatusChange( EventPropagationDirection.Up, "SyncStatus" );
				// mark sync status (as an edit status) dirty (edit status is normally calculated, and the sync status is
				// not a normal property, but requires to be marked as such)
				PropagateStatusChange( EventPropagationDirection.Up, "SyncStatusResolved" );
			}
		}

		public System.Collections.ObjectModel.ReadOnlyCollection<UserDefinedColumnValue> ColumnsList {
			get {
				_mutexSyncItem.WaitOne();
				if ( _syncItem == null ) {
					_mutexSyncItem.ReleaseMutex();
					return LocalColumnsList;
				}
				var local	= new List<UserDefinedColumnValue>(LocalColumnsList);
				foreach ( var item in _syncItem.LocalColumnsList ) {
					var value = item;
					if ( !local.Any( c => c.Name == value.Name ) )
						local.Add( item );
				}
				_mutexSyncItem.ReleaseMutex();
				return new System.Collections.ObjectModel.ReadOnlyCollection<UserDefinedColumnValue>( local );
			}
		}
		
		public System.Collections.ObjectModel.ReadOnlyCollection<UserDefinedColumnValue> LocalColumnsList {
			get { return _columnValueEditor.Columns; }
		}

		public SyncStatus SyncStatusResolved {
			get { return  ResolveSyncStatus( true ); }
		}

		[System.ComponentModel.Browsable( false )]
		public SyncGroup SyncItem {
			get { return _syncItem; }
			set { _mutexSyncItem.WaitOne(); _syncItem = value; _mutexSyncItem.ReleaseMutex(); OnPropertyChanged( "SyncItem" ); }
		}

		[System.ComponentModel.Browsable( false )]
		public ISynchronizableEntity SyncedEntity {
			get { return _syncItem; }
		}

		/// <summary>
		/// It is recommended to use EditStatusResolved instead for most use cases
		/// </summary>
		public EntityEditStatus EditStatus {
			get {
				if ( IsDeleted )
					return EntityEditStatus.Deleted;
				if ( IsNew )
					return EntityEditStatus.New;
				if ( IsDirty || RENLEZA.Core.DataAccess.Util.EntityUtil.CheckIfDirty(Localizations) || RENLEZA.Core.DataAccess.Util.EntityUtil.CheckIfDirty(Tags) )
					return EntityEditStatus.Changed;
				return EntityEditStatus.Unchanged;
			}
		}

		public EntityEditStatus EditStatusResolved {
			get { return ResolveEditStatus( true ); }
		}

		[System.ComponentModel.Browsable( false )]
		public IEnumerable<SyncGroup> RecursiveList {
			get { return BrowseGroups( this ); }
		}

		public SyncGroup() { }
		public SyncGroup( int groupId ) : base( groupId ) { }
		internal SyncGroup( SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 fields ) : base( fields ) { }

		#region Class Members
		protected override void OnInitialized() {
			base.OnInitialized();
			Localizations.ListChanged += (a,c) => {
				DelegatePropertyChanged( "EditStatus" );
				DelegatePropertyChanged( "EditStatusResolved" );
				DelegatePropertyChanged( "Localizations" );
			};
			Tags.ListChanged += (a,c) => {
				DelegatePropertyChanged( "EditStatus" );
				DelegatePropertyChanged( "EditStatusResolved" );
				DelegatePropertyChanged( "Tags" );
			};
			_columnValueEditor	= new Entities.ColumnValueEditor( newValue => UserDefinedColumns = newValue, () => UserDefinedColumns );
		}

		public void RegisterNewValue( Model.UserDefinedColumns.UserDefinedColumnValue createValueInstance ) {
			_columnValueEditor.AddNewColumn( createValueInstance );
		}

		public void ChangeColumnName() {
			_columnValueEditor.UpdateColumnValues();
		}

		/// <summary>
		/// Hack to workaround the problem with the editor not handling changes to children that happen below the root (which is a group in this case)
		/// We clean this up by just forwarding events to the lower group so the editor will now about it!
		/// </summary>
		private void DelegatePropertyChanged( string propertyName ) {
			OnPropertyChanged( propertyName );
		}

		/// <summary>
		/// Special version of the ChildGroups property that will return a dedicated type for the child groups (SyncGroup in this case)
		/// </summary>
		public EntityCollection<SyncGroup> SyncChildGroups {
			get {
				var result = new EntityCollection<SyncGroup>( SyncGroupFactory.Instance );
				foreach ( SyncGroup c in this.ChildGroups )
					result.Add( c );
				return result;
			}
		}

		/// <summary>
		/// Special version of the DataPoints property that will return a dedicated type for the datapoints (SyncDataPoints in this case)
		/// </summary>
		public EntityCollection<Entities.SyncDataPoint> SyncDataPoints {
			get {
				var result = new EntityCollection<Entities.SyncDataPoint>( SyncDataPointFactory.Instance );
				foreach ( Entities.SyncDataPoint c in this.DataPoints )
					result.Add( c );
				return result;
			}
		}

		#endregion

		#region Static Members

		public static IEnumerable<SyncGroup> BrowseGroups( SyncGroup root ) {
			yield return root;
			foreach ( SyncGroup group in root.ChildGroups )
				foreach ( SyncGroup sub in BrowseGroups( group ) )
					yield return sub;
		}

		#endregion

		/// <summary>
		/// Unlike Edit Status, the state of a group will reflect back on its datapoints.
		/// Why IsDeleted and not the Edit Status(which may be marked off as deleted)?
		/// See the comment above IsDeletedResolved below.
		/// If checkParentStatus is set to true, the child will not be able to reach back to its parent
		/// </summary>
		/// <returns>EntityEditStatus</returns>
		public EntityEditStatus ResolveEditStatus( bool checkParentStatus ) {
			if ( this.IsDeleted ) return EntityEditStatus.Deleted;

			EntityEditStatus returnVal = this.EditStatus;
			switch ( returnVal ) {
				case EntityEditStatus.Undefined:
				case EntityEditStatus.New:
				case EntityEditStatus.Changed:
					return returnVal;
			}

			// check up
			if ( checkParentStatus ) {
				SyncGroup parentGroup = ParentGroup as SyncGroup;
				if ( parentGroup != null && parentGroup.IsDeletedResolved ) 
					return EntityEditStatus.DeletedAncestor;
			}

			// check down
			foreach ( var point in this.DataPoints ) {
				var p = (Entities.SyncDataPoint)point;
				switch ( p.EditStatus ) {
					case EntityEditStatus.New:
					case EntityEditStatus.Changed:
					case EntityEditStatus.Deleted:
						return EntityEditStatus.ChangedDescendant;
				}
			}
			foreach ( var childGroup in this.ChildGroups.ToArray() ) {
				SyncGroup g		= (SyncGroup)childGroup;
				EntityEditStatus status	= g.ResolveEditStatus( false );
				switch (status) {
					case EntityEditStatus.New:
					case EntityEditStatus.Changed:
					case EntityEditStatus.Deleted:
					case EntityEditStatus.ChangedDescendant: 
						return EntityEditStatus.ChangedDescendant;
				}
			}

			return returnVal;
		}

		/// <summary>
		/// Resolves the sync status for this group, based on its datapoints, other group's datapoints and child groups.
		/// It is different from the SyncStatus property in that it resolves changed decendant status. This method thus may not be properly used for setting and getting
		/// the sync status, SyncStatus must be used for this (which resolves the value you set it to here)!
		/// </summary>
		public SyncStatus ResolveSyncStatus( bool handleParentGroups ) {

			switch ( _syncStatus ) {
				case SyncStatus.New:
				case SyncStatus.Synced:
				case SyncStatus.Local:
				break;
				default:
					return _syncStatus;
			}

			foreach ( var sp in MergedDataPoints ) {
				switch ( sp.SyncStatus ) {
					// These two specific ones are important special cases
					case SyncStatus.Local:
						if ( _syncStatus != SyncStatus.Local )
							return SyncStatus.ChangedDescendant;
						break;
					case SyncStatus.New:
						if ( _syncStatus != SyncStatus.New )
							return SyncStatus.ChangedDescendant;
						break;
					// This one is okay, we can skip processing it
					case SyncStatus.Synced:
						break;
					default:
						return SyncStatus.ChangedDescendant;
				}
			}
			foreach ( var subGroup in MergedChildGroups ) {
				SyncStatus status = subGroup.ResolveSyncStatus( false );
				switch ( status ) {
					// These two specific ones are important special cases
					case SyncStatus.Local:
						if ( _syncStatus != SyncStatus.Local )
							return SyncStatus.ChangedDescendant;
						break;
					case SyncStatus.New:
						if ( _syncStatus != SyncStatus.New )
							return SyncStatus.ChangedDescendant;
						break;
					// This one is okay, we can skip processing it
					case SyncStatus.Synced:
						break;
					default:
						return SyncStatus.ChangedDescendant;
				}
			}

			return _syncStatus;
		}

		/// <summary>
		/// Why IsDeleted? For a group we need to define a virtual group deletion instead of an editstatus deletion / flag.
		/// The problem with the flagged deletion is that we can't mass-delete group reliably. Each child group that we
		/// actually want to delete also needs to be marked, which may not be the case if we only mass-deleted a group.
		/// The same reasoning applies to the up-going check and the down-going one.
		/// </summary>
		public bool IsDeletedResolved {
			get {
				if ( IsDeleted ) return true;
				SyncGroup parentGroup = ParentGroup as SyncGroup;
				return parentGroup != null && parentGroup.IsDeletedResolved;
			}
		}

		/// <summary>
		/// Retrieves all the child groups of this root, plus the ones in the synchronization item (if defined) that are not present yet
		/// </summary>
		public EntityCollection<SyncGroup> MergedChildGroups {
			get {
				var groups = SyncChildGroups;
				// Merge in the local content
				_mutexSyncItem.WaitOne();
				if ( SyncItem == null ) {
					_mutexSyncItem.ReleaseMutex();
					return groups;
				}
				foreach ( SyncGroup childGroup in SyncItem.ChildGroups ) {
					if ( groups.SingleOrDefault( syncGroup => syncGroup.QualifiedName == childGroup.QualifiedName ) == null )
						groups.Add( childGroup );
				}
				_mutexSyncItem.ReleaseMutex();
				return groups;
			}
		}

		/// <summary>
		/// Retrieves all data points of this group, plus the ones in the synchronization item (if defined) that are not present yet
		/// </summary>
		public EntityCollection<Entities.SyncDataPoint> MergedDataPoints {
			get {
				var mergedChildren = new EntityCollection<Entities.SyncDataPoint>( SyncDataPointFactory.Instance );
				foreach ( var sp in DataPoints )
					mergedChildren.Add( (Entities.SyncDataPoint) sp );
				var syncItem = SyncItem;
				if ( syncItem == null ) return mergedChildren;
				foreach ( Entities.SyncDataPoint childDataPoint in syncItem.DataPoints ) {
					var item = childDataPoint;
					if ( mergedChildren.SingleOrDefault( syncDataPoint => syncDataPoint.Hash == item.Hash ) == null )
						mergedChildren.Add( childDataPoint );
				}
				return mergedChildren;
			}
		}

		/// <summary>
		/// Resets the synchronization links from and to this element
		/// </summary>
		public void ResetSynchronizationLinks( SyncStatus defaultStatus ) {
			foreach ( SyncGroup childGroup in SyncChildGroups ) {
				childGroup.ResetSynchronizationLinks( defaultStatus );
			}
			foreach ( Entities.SyncDataPoint childDataPoint in SyncDataPoints ) {
				childDataPoint.ResetSynchronizationLinks( defaultStatus );
			}
			if ( SyncItem != null )
				SyncItem.SyncItem = null;
			foreach ( UserDefinedColumnValue columnValue in ColumnsList )
				columnValue.SyncStatus = defaultStatus;
			SyncItem = null;
			SyncStatus = defaultStatus;
		}

		/// <summary>
		/// This is to fix a bug with LLBLGen deadlocking when an event handler of PropertyChanged is set
		/// Only useful at the toplevel by any class that is overriding OnPropertyChanged
		/// </summary>
		protected override void OnPropertyChanged( string propertyName ) {
			base.OnPropertyChanged( propertyName );
			// Any time our editstatus might have changed, forward the "change" back onto the group
			base.OnPropertyChanged( "EditStatus" );
			PropagateStatusChange( EventPropagationDirection.Up, "EditStatusResolved" );
		}

		/// <summary>
		/// Will mark up or down this group ( or both ) with a property change event. Useful for handling recursive states (like resolved editstatus)
		/// </summary>
		public void PropagateStatusChange( EventPropagationDirection direction, string propertyName ) {
			bool goUp = false, goDown = false;
			switch ( direction ) {
				case EventPropagationDirection.None:
					return;
				case EventPropagationDirection.Up:
					goUp = true;
					break;
				case EventPropagationDirection.Down:
					goDown = true;
					break;
				case EventPropagationDirection.UpDown:
					goUp = goDown = true;
					break;
				default:
					throw new ArgumentOutOfRangeException( "direction" );
			}

			base.OnPropertyChanged( propertyName );
			if ( goUp && ParentGroup != null )
				((SyncGroup) ParentGroup).PropagateStatusChange( EventPropagationDirection.Up, propertyName ); // group
			if (goDown) {
				foreach ( SyncGroup child in SyncChildGroups )
					child.PropagateStatusChange( EventPropagationDirection.Down, propertyName ); // group
				foreach ( Entities.SyncDataPoint child in SyncDataPoints )
					child.PropagateStatusChange( propertyName ); // dp
			}
		}

		/// <summary>
		/// Deletes the value of a user-defined column by its name
		/// </summary>
		public void DeleteColumnValue( string toDeleteName ) {
			_columnValueEditor.RemoveColumn( toDeleteName );
		}
	}
}
