using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.DatabaseSpecific
{
	/// <summary>Holds the one PersistenceInfoProviderCore (entity to table/column mapping) of the AppDomain.</summary>
	internal static class PersistenceInfoProviderSingleton
	{
		private static readonly IPersistenceInfoProvider _providerInstance = new PersistenceInfoProviderCore();

		public static IPersistenceInfoProvider GetInstance()
		{
			return _providerInstance;
		}
	}
}
