/*
 * Holds one FieldInfoProviderCore for the whole AppDomain and hands it out as an
 * IFieldInfoProvider through GetInstance.
 */
using System.Reflection;

namespace RENLEZA.DataAccess.Entities
{
	/// <summary>singleton implementation to create instance of FieldInfoProvider</summary>
	internal static class FieldInfoProviderSingleton
	{
		// provider instance
		private static readonly SD.LLBLGen.Pro.ORMSupportClasses.IFieldInfoProvider _providerInstance;

		/// <summary>CTor</summary>
		static FieldInfoProviderSingleton()
		{
			// The explicit static constructor runs once per AppDomain, before the first use of the
			// class, and the runtime makes that run thread-safe, so no lock is needed.
			_providerInstance = new RENLEZA.DataAccess.Entities.HelperClasses.FieldInfoProviderCore();
		}

		/// <summary>Gets the singleton instance of the FieldInfoProviderCore</summary>
		/// <returns>Instance of the FieldInfo provider.</returns>
		public static SD.LLBLGen.Pro.ORMSupportClasses.IFieldInfoProvider GetInstance()
		{
			return _providerInstance;
		}
	}
}
