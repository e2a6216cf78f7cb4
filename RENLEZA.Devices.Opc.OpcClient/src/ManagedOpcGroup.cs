using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.Opc.OpcClient.Opc.Da;

namespace RENLEZA.Devices.Opc.OpcClient
{
	public class ManagedOpcGroup : OpcItemCollection
	{
        #region Private Data
        private readonly Subscription _subscription;
	    #endregion

	    #region Internal Properties
	    internal Subscription Subscription
		{
			get { return _subscription; }
		}
	    #endregion

        #region Public Properties

	    public string GroupName
		{
			get { return _subscription.Name; }
		}

	    public bool Active
		{
			set { _subscription.Active = value; }
		}

	    public int UpdateRate
		{
			set { _subscription.UpdateRate = value; }
		}
        #endregion

        #region Public Methods
		internal ManagedOpcGroup ( Subscription group )
        {
            _subscription = group;
        }

	    /// <summary>
		/// Adds an item (point) to the current Opc Da Subscription.
		/// </summary>
		/// <param name="descriptor">Descriptor of the point to add</param>
		/// <exception cref="SubscriptionException">Thrown when the item was added unsuccessfully</exception>
		public void AddItem ( IDataPointDescriptor descriptor )
		{
			var itemDef = new ItemDef( descriptor.QualifiedName, true, descriptor.DataPointId );

            var addedItem = AddItems( new[] { itemDef } ).Single();

			if (Equals( addedItem.IsError, true ))
			{
				var error = String.Format( Properties.Resources.AddItemToOpcGroupFailure,
					addedItem.Error,
					descriptor.QualifiedName, "", this.GroupName );
				throw new SubscriptionException( error );
			}
		}

		internal OpcItemCollection AddItems ( ICollection<ItemDef> itemDefinitions )
		{
			var items = itemDefinitions.ToArray();

			var addedItems = _subscription.AddItems( items );
			var added = new OpcItemCollection();

			for (int i = 0; i < addedItems.Length; i++)
			{
				var addedItem = addedItems[ i ];
                added.Add(addedItem);
                if (this.Contains(addedItem.ItemId))
                {
                    String message = Properties.Resources.ManagedOpcGroupDuplicate;  //"AddItems: Replacing item {0} (client id {1}) with (client id {2})
                    Int32 oldClientId = this[addedItem.ItemId].ClientHandle;
                    Int32 newClientId = addedItem.ClientHandle;
                    message = String.Format(message, addedItem.ItemId, oldClientId, newClientId);
                    CTLog.Instance.Log(message, System.Diagnostics.TraceEventType.Verbose);
                    Remove( addedItem.ItemId );
                }
				Add( addedItem );
			}

			return added;
		}

		/// <summary>
		/// Removes the item with the specified item ID.
		/// </summary>
		public void RemoveItem ( string itemId )
		{
            try
            {
                var item = this[itemId];
                Remove(item);
                _subscription.RemoveItems(new[] { item });
            }
            catch (Exception ex)
            {
                string error = (Properties.Resources.OpcRemoveSubscriptionError_General);
                error = String.Format(error, itemId, "");
                throw new SubscriptionException(error, ex);
            }
		}

		/// <summary>
		/// Removes all items and resets the Opc Subscription
		/// </summary>
		public void ClearGroup()
		{
			var itemsToRemove = this.Items.ToArray();

			Clear();

			_subscription.RemoveItems( itemsToRemove );
		}

		/// <summary>
		/// Writes the values for the specified <see cref="OpcItem" />s.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <param name="values">The values.</param>
		/// <returns>Array of Opc result codes</returns>
		public int[] WriteItems ( IList<OpcItem> items, IList<object> values )
		{
			if (items == null)
			{
				throw new ArgumentNullException( "items" );
			}
			if (values == null)
			{
				throw new ArgumentNullException( "values" );
			}
			if (items.Count == 0)
			{
				throw new ArgumentOutOfRangeException( "items" );
			}
			if (items.Count != values.Count)
			{
				throw new ArgumentOutOfRangeException( "values" );
			}

			//To array (necessary for conversion in OpcSubscription)
			var valuesArray = values.ToArray();

			//No null values
			foreach (var i in Enumerable.Range( 0, values.Count ))
			{
				if (values[ i ] == null)
				{
					var message = String.Format(Strings.NullValuesNotSupported, items[ i ].ItemId);
					throw new InvalidOperationException( message );
				}
			}

			//Write and return results
			return _subscription.Write( items.ToArray(), valuesArray );
		}


		/// <summary>
		/// Reads the specified items.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <param name="fromDevice">if set to <c>true</c> read directly from device otherwise from OPC server.</param>
		public IList<ManagedItemState> ReadItems ( IList<OpcItem> items, Boolean fromDevice )
		{
			if (items == null)
			{
				throw new ArgumentNullException( "items" );
			}
			if (items.Count == 0)
			{
				throw new ArgumentOutOfRangeException( "items" );
			}

			return _subscription.Read( fromDevice, items.ToArray() );
		}

		/// <summary>
		/// Refreshes this group on the OPC server.
		/// The OpcItemSubscription.DataChanged event will get called with the items in this set.
		/// </summary>
		public void Refresh()
		{
			_subscription.Refresh();
		}

        #endregion

        #region Private Methods

        private event EventHandler<ManagedDataChangeEventArgs> DataChangedInternal;

        /// <summary>
        /// Occurs when values of items changes.
        /// </summary>
        public event EventHandler<ManagedDataChangeEventArgs> DataChanged
		{
			add
			{
				if (DataChangedInternal == null)
				{
					//Hook the Da event into me
					_subscription.DataChanged += SubscriptionDataChanged;
				}

				//Add the caller to the local DataChanged
				DataChangedInternal += value;
			}
			remove
			{
				DataChangedInternal -= value;
				if (DataChangedInternal == null)
				{
					//No sense in holding on to the Da event when noone cares
					_subscription.DataChanged -= SubscriptionDataChanged;
				}
			}
		}

		/// <summary>
		/// Handles a data change on the internal Opc subscription. Rebubbles the event
		/// to listeners with a cleaner set of event args.
		/// </summary>
		private void SubscriptionDataChanged(object sender, ManagedDataChangeEventArgs managedDataChangeEventArgs)
		{
            EventHandler<ManagedDataChangeEventArgs> Evnt = DataChangedInternal;
			if (Evnt == null) return;

			Evnt( this, managedDataChangeEventArgs );
		}

        #endregion
    }
}
