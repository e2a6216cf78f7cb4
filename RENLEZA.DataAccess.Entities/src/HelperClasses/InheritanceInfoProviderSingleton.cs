using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities.FactoryClasses;
namespace RENLEZA.DataAccess.Entities.HelperClasses
{
	/// <summary>Singleton implementation of the InheritanceInfoProvider</summary>
	public static class InheritanceInfoProviderSingleton
	{
		private static readonly IInheritanceInfoProvider _providerInstance;
		
		/// <summary>Static CTor for setting up all static members</summary>
		static InheritanceInfoProviderSingleton()
		{
			_providerInstance = new InheritanceInfoProviderCore();
		}

		/// <summary>Gets the singleton instance of the InheritanceInfoProviderCore</summary>
		/// <returns>Instance of the InheritanceInfoProvider.</returns>
		public static IInheritanceInfoProvider GetInstance()
		{
			return _providerInstance;
		}
	}
}
