/*
 * Entry point for preparing OPC data; AutomaticOpcDataHandler implements it.
 */
namespace FlashUtility.BL.UseCases
{
	public interface IOpcDataHandler
	{
		void HandleOpcData();
	}
}
