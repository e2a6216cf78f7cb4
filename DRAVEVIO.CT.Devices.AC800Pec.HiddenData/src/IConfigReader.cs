/*
 * Supplies the hidden section's Data and Hash values to store readers.
 */
namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{
	public interface IConfigReader
	{
		HiddenSectionNodes GetSerializedHiddenData();
	}
}
