using System;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	/// <summary>Common base class of all entities of this project.</summary>
	[Serializable]
	public abstract partial class CommonEntityBase : EntityBase2
	{
		protected CommonEntityBase(string name) : base(name)
		{
		}

		protected CommonEntityBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>Marks the entity for deletion on the next write-back (IWriteableEntity); the row stays until then.</summary>
		public virtual bool IsDeleted { get; set; }

		/// <summary>Returns the 1:m (or m:n) collection in <paramref name="collection"/>, creating it on first use. An owned 1:m collection keeps the
		/// <paramref name="navigatorName"/> navigator of the entities added to it pointing at this entity.</summary>
		protected EntityCollection<TElement> GetOrCreateEntityCollection<TElement, TElementFactory>(string navigatorName, bool setContainingEntityInfo, bool forMN, ref EntityCollection<TElement> collection)
			where TElement : EntityBase2, IEntity2
			where TElementFactory : IEntityFactory2
		{
			if(collection == null)
			{
				collection = new EntityCollection<TElement>(EntityFactoryCache2.GetEntityFactory(typeof(TElementFactory)));
				if(setContainingEntityInfo)
				{
					collection.SetContainingEntityInfo(this, navigatorName);
				}
				collection.IsReadOnly = forMN;
			}
			return collection;
		}
	}
}
