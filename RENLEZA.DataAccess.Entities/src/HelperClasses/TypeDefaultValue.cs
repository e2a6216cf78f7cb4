using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Type default value provider. Used for specifing what the default value is for a .NET system type, which is used with 
	/// fields which don't have a default value specified.</summary>
	[Serializable]
	public class TypeDefaultValue : ITypeDefaultValue
	{
		/// <summary>Ctor</summary>
		public TypeDefaultValue()
		{
		}
		
		/// <summary>
		/// Gets the type default value for the type specified. The value will be returned as an object instance of the VCL type. 
		/// Used to meaningfully initialized POJO wrappers and Value types.
		/// </summary>
		/// <param name="defaultValueType">Type of the default value.</param>
		/// <returns>the type's default value</returns>
		public object DefaultValue(Type defaultValueType)
		{
			return GetDefaultValue(defaultValueType);
		}

		
		/// <summary>
		/// Gets the type default value for the type specified. The value will be returned as an object instance of the VCL type. 
		/// Used to meaningfully initialized POJO wrappers and Value types. This method is equal to DefaultValue() but exposed static.
		/// </summary>
		/// <param name="defaultValueType">Type of the default value.</param>
		/// <returns>the type's default value</returns>
		public static object GetDefaultValue(Type defaultValueType)
		{
			object toReturn = null;
			switch(Type.GetTypeCode(defaultValueType))
			{
				case TypeCode.String:
					toReturn = String.Empty;
					break;
				case TypeCode.Boolean:
					toReturn = false;
					break;
				case TypeCode.Byte:
					toReturn = (byte)0;
					break;
				case TypeCode.DateTime:
					toReturn = DateTime.MinValue;
					break;
				case TypeCode.Decimal:
					toReturn = (decimal)0.0;
					break;
				case TypeCode.Double:
					toReturn = 0.0;
					break;
				case TypeCode.Int16:
					toReturn = (Int16)0;
					break;
				case TypeCode.Int32:
					toReturn = 0;
					break;
				case TypeCode.Int64:
					toReturn = (Int64)0;
					break;
				case TypeCode.Object:
					switch(defaultValueType.UnderlyingSystemType.FullName)
					{
						case "System.Guid":
							toReturn = System.Guid.Empty;
							break;
						case "System.Byte[]":
							toReturn = new Byte[]{};
							break;
						default:
							// no default value provider for this type. keep it null
							break;
					}
					break;
				case TypeCode.Single:
					toReturn = (Single)0;
					break;
			}
			return toReturn;
		}
	}
}
