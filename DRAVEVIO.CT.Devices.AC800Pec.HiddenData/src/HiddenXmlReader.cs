/*
 * Extracts the Data and Hash text from a Base64-encoded XML document whose root element is
 * HiddenRoot. The input is decoded as UTF-8 before parsing. Empty input or a missing root yields
 * an empty HiddenSectionNodes, and a missing child gives an empty string.
 */
using System;
using System.Text;
using System.Xml;

namespace DRAVEVIO.CT.Devices.AC800Pec.HiddenData.Common
{
	public class HiddenXmlReader
	{
		public const string HiddenDataRootNodeName = "HiddenRoot";
		public const string HashNodeName = "Hash";
		public const string DataNodeName = "Data";

		public HiddenSectionNodes GetHiddenData(string hiddenXml)
		{
			if (string.IsNullOrEmpty(hiddenXml))
			{
				return new HiddenSectionNodes();
			}
			
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(FromBase64String(hiddenXml));
			// On the document, a bare name matches only a root element with that name.
			XmlNode root = xmlDocument.SelectSingleNode(HiddenDataRootNodeName);
			if (root == null)
			{ 
				return new HiddenSectionNodes();
			}

			XmlNode data = root.SelectSingleNode(DataNodeName);
			XmlNode hash = root.SelectSingleNode(HashNodeName);

			HiddenSectionNodes hiddenSectionNodes = new HiddenSectionNodes();
			hiddenSectionNodes.Data = data == null ? string.Empty : data.InnerText;
			hiddenSectionNodes.Hash = hash == null ? string.Empty : hash.InnerText;

			return hiddenSectionNodes;
		}

		internal static string FromBase64String(string encodedText)
		{
			// Invalid Base64 throws FormatException, which GetHiddenData does not catch.
			byte[] toDecodeText = Convert.FromBase64String(encodedText);
			return Encoding.UTF8.GetString(toDecodeText);
		}
	}
}
