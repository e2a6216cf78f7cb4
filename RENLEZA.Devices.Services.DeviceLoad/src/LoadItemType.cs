/*
 * Kinds of load item; LoadItem exposes the numeric value through ItemTypeNumeric.
 */
namespace RENLEZA.Devices.Services.DeviceLoad
{
	public enum LoadItemType
	{
		Undefined = 0,
		Task = 1,
		Interrupt = 2,
	}
}
