using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.DataAccess.Entities.EntityClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.Core.DataAccess.Synchronization
{
	/// <summary>
	/// Entity class for a device event taking part in synchronization
	/// </summary>
	public class SyncEvent : EventEntity, ISynchronizable<SyncEvent>, IUserColumnsEntity
	{
		#region Class Member Declarations
		private SyncStatus _syncStatus;
		private SyncEvent _syncItem;

		private ColumnValueEditor _columnValueEditor;
		#endregion

		#region Fields

		/// <summary>
		/// Synchronization status of the device event entity
		/// </summary>
		public SyncStatus SyncStatus
		{
			get { return _syncStatus; }
			set { _syncStatus = value; OnPropertyChanged("SyncStatus"); }
		}

		/// <summary>
		/// Gets or sets the synchronization item associated with this entity
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public SyncEvent SyncItem
		{
			get { return _syncItem; }
			set { _syncItem = value; OnPropertyChanged("SyncItem"); }
		}

		[System.ComponentModel.Browsable(false)]
		public ISynchronizableEntity SyncedEntity
		{
			get { return _syncItem; }
		}

		#region Edit status

		public EntityEditStatus EditStatus
		{
			get
			{
				if (IsDeleted) return EntityEditStatus.Deleted;
				if (IsNew) return EntityEditStatus.New;

				return (IsDirty || EntityUtil.CheckIfDirty(Localizations) 
					|| EntityUtil.CheckIfDirty(Tags)) ? 
					EntityEditStatus.Changed : EntityEditStatus.Unchanged;
			}
		}

		public EntityEditStatus EditStatusResolved
		{
			get { return EditStatus; }
		}
		#endregion

		#endregion

		#region IUserColumnsEntity members

		public ReadOnlyCollection<UserDefinedColumnValue> ColumnsList
		{
			get
			{
				//If no sync item return status for the entity
				if (_syncItem == null)
					return LocalColumnsList;

				//List to return
				var returnValue = new List<UserDefinedColumnValue>(LocalColumnsList);

				//Go over columns if any are not in the list
				foreach (var localValue in _syncItem.LocalColumnsList)
				{
					var value = localValue;
					if (!returnValue.Any(c => c.Name == value.Name))
						returnValue.Add(localValue);
				}

				//Return
				return new ReadOnlyCollection<UserDefinedColumnValue>(returnValue);
			}
		}

		public ReadOnlyCollection<UserDefinedColumnValue> LocalColumnsList
		{
			get { return _columnValueEditor.Columns; }
		}

		#endregion

		#region Class Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SyncEvent()
		{
		}

		/// <summary>
		/// Initializes the class with empty data, using supplied id for initialization.
		/// </summary>
		/// <param name="eventId">The eventId to initialize this entity</param>
		/// <exception cref="LLBLGenEntityValidationException">eventId has a value which violates a new constraint introduced with v2.5</exception>
		public SyncEvent(int eventId) : base(eventId)
		{
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		internal SyncEvent(IEntityFields2 fields) : base(fields)
		{
		}

		#endregion

		protected override void OnInitialized()
		{
			base.OnInitialized();

			//Add events to the child collections
			Localizations.ListChanged += (a,c) =>
			                             	{
				                             	DelegatePropertyChanged("EditStatus");
												DelegatePropertyChanged("EditStatusResolved");
												DelegatePropertyChanged("Localizations");
			                             	};
			Tags.ListChanged += (a, c) =>
			                    	{
				                    	DelegatePropertyChanged("EditStatus");
										DelegatePropertyChanged("EditStatusResolved");
										DelegatePropertyChanged("Tags");
			                    	};

			_columnValueEditor = new ColumnValueEditor(
					newValue => UserDefinedColumns = newValue,
					() => UserDefinedColumns
				);
		}

		public void RegisterNewValue(UserDefinedColumnValue createValueInstance)
		{
			_columnValueEditor.AddNewColumn(createValueInstance);
		}

		private void DelegatePropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
		}

		#region Changes propagation

		/// <summary>
		/// Gets the resolved synchronization status of this instance.
		/// </summary>
		public SyncStatus SyncStatusResolved
		{
			get { return _syncStatus; }
		}

		/// <summary>
		/// Determines whether this instance is deleted.
		/// </summary>
		public bool IsDeletedResolved
		{
			get { return IsDeleted; }
		}

		public void ResetSynchronizationLinks(SyncStatus defaultStatus)
		{
			if (SyncItem != null)
				SyncItem.SyncItem = null;
			SyncItem = null;

			SyncStatus = defaultStatus;
			foreach (var userColumn in ColumnsList)
			{
				userColumn.SyncStatus = defaultStatus;
			}
		}


		#endregion

		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			base.OnPropertyChanged("EditStatus");
			base.OnPropertyChanged("EditStatusResolved");

			if (propertyName != "SyncStatus")
				base.OnPropertyChanged("SyncStatus");
		}

		public void DeleteColumnValue(string toDeleteColumnName)
		{
			_columnValueEditor.RemoveColumn(toDeleteColumnName);
		}

		public void ChangeColumnName()
		{
			_columnValueEditor.UpdateColumnValues();
		}
	}
}
