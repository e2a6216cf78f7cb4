using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.LinqSupportClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.FactoryClasses;
using RENLEZA.DataAccess.Entities;
using RENLEZA.DataAccess.Entities.FactoryClasses;

namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>
	/// Non-generic collection class for holding entities
	/// </summary>
	[Serializable]
	public class EntityCollection : EntityCollectionNonGeneric
	{	
		/// <summary>Initializes a new instance of the <see cref="EntityCollection"/> class. This is the default CTor.</summary>
		public EntityCollection()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="EntityCollection"/> class. </summary>
		/// <param name="entityFactoryToUse">The factory to use when an entity object is instantiated by the collection.</param>
		public EntityCollection(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="EntityCollection"/> class.</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected EntityCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}



namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Typed collection class for holding entities of the type TEntity</summary>
	[Serializable]
	public class EntityCollection<TEntity> : EntityCollectionBase2<TEntity>
		where TEntity : EntityBase2, IEntity2
	{	

		/// <summary>Initializes a new instance of the <see cref="EntityCollection{TEntity}"/> class.</summary>
		public EntityCollection()
			: base((IEntityFactory2)null)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="EntityCollection{TEntity}"/> class.</summary>
		/// <param name="entityFactoryToUse">The factory to use when an entity object is instantiated by the collection.</param>
		public EntityCollection(IEntityFactory2 entityFactoryToUse)
			: base(entityFactoryToUse)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="EntityCollection{TEntity}"/> class.</summary>
		/// <param name="initialContents">The initial contents.</param>
		public EntityCollection(IEnumerable<TEntity> initialContents)
			: base(initialContents)
		{
		}


		/// <summary>Initializes a new instance of the <see cref="EntityCollection{TEntity}"/> class.</summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected EntityCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}


	}
}
