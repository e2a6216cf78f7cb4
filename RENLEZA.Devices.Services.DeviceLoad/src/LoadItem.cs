/*
 * Carries the measured figures for one item, such as a task or interrupt, identified by ItemId.
 * XmlInclude lets XML serialization handle CoreLoadItem instances held as LoadItem.
 */
using System;
using System.Xml.Serialization;

namespace RENLEZA.Devices.Services.DeviceLoad
{
	[Serializable]
	[XmlInclude(typeof(CoreLoadItem))]
	public class LoadItem
	{
		public int ItemId { get; set; }
		public string Name { get; set; }

		public int ActivationCount { get; set; }

		public double RunningTime { get; set; }

		public double AverageExecutionTime { get; set; }

		public double MaxExecutionTime { get; set; }

		public double MinExecutionTime { get; set; }

		public double ItemLoad { get; set; }

		public LoadItemType ItemType { get; set; }

		public int ItemTypeNumeric
		{
			get { return (int) ItemType; }
		}

		public int Priority { get; set; }

		public LoadItem(int itemId, string name)
		{
			ItemId = itemId;
			Name = name;
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor, and object initializers use it too.
		/// </summary>
		public LoadItem()
		{
		}
	}
}
