using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Container for the fields used in a resultset (and its source and aliases)</summary>
	[ Serializable ]
	public class ResultsetFields : EntityFields2, ISerializable
	{
		/// <summary>Initializes a new instance with the number of fields specified.</summary>
		/// <param name="amountFields">The number of fields in the resultset.</param>
		public ResultsetFields(int amountFields) : base(amountFields, InheritanceInfoProviderSingleton.GetInstance(), null)
		{
		}

		/// <summary>
		/// Constructor used by deserialization for restoring the instance from a persisted datastream.
		/// </summary>
		/// <param name="info">SerializationInfo object raised for the serialization of the instance.</param>
		/// <param name="context">StreamingContext object raised for the serialization of the instance.</param>
		protected ResultsetFields(SerializationInfo info, StreamingContext context)
            : base(info.GetInt32("_amountFields"), InheritanceInfoProviderSingleton.GetInstance(), null)
		{
			List<IEntityField2> fields = (List<IEntityField2>)info.GetValue("_fields", typeof(List<IEntityField2>));
			for(int i=0;i<fields.Count;i++)
			{
				this[i] = fields[i];
			}
		}

		/// <summary>
		/// Serializes this instace to the passed in serialization info object.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_amountFields", base.Count);
			List<IEntityField2> fields = new List<IEntityField2>(this.Count);
			for(int i=0;i<base.Count;i++)
			{
				fields.Add(base[i]);
			}
			info.AddValue("_fields", fields, typeof(List<IEntityField2>));
		}
	}
}
