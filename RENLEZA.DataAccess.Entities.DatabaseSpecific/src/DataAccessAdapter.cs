using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.DatabaseSpecific
{
	/// <summary>Adapter for the CT database (Firebird): fetches and saves the entities through the mapping in PersistenceInfoProviderCore.</summary>
	public class DataAccessAdapter : DataAccessAdapterBase
	{
		public DataAccessAdapter(string connectionString)
			: base(connectionString, PersistenceInfoProviderSingleton.GetInstance())
		{
		}
	}
}
