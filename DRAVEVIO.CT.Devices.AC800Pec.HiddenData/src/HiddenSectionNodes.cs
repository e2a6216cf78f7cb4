namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{
	/// <summary>
	/// The Data and Hash sections read from the hidden XML.
	/// </summary>
	public class HiddenSectionNodes
	{
		public string Data { get; set; }

		public string Hash { get; set; }
	}
}
