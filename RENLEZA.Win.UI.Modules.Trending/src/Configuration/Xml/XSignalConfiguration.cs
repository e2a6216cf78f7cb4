using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Hardcodet.XItems;
using RENLEZA.Core.Platform;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
    /// <summary>
    /// Formatting of one signal in the trending configuration file: the displayed name and, for
    /// bitwise signals, the name and visibility of each bit. Identified by the data point name.
    /// </summary>
    public class XSignalConfiguration : XItem, ICloneable
    {
        public const string RootElementName = "SignalConfiguration";
        private const string IdAttribute = "Id";
        private const string DisplayedNameElement = "DisplayedName";
        private const string BitsElement = "Bits";

        public XSignalConfiguration(XElement element) : base(element)
        {
        }

        public XSignalConfiguration(IDataPointDescriptor descriptor) : base(RootElementName)
        {
            Descriptor = descriptor;
            SetAttributeValue(IdAttribute, descriptor.Name);
        }

        public string Id
        {
            get { return GetAttributeValue(IdAttribute, string.Empty); }
        }

        public IDataPointDescriptor Descriptor { get; set; }

        public string DisplayedName
        {
            get { return GetElementValue(DisplayedNameElement, Id); }
            set
            {
                SetElementValue(DisplayedNameElement, value);
                DisplayedNameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler DisplayedNameChanged;

        public event EventHandler<BitsConfigurationChangedEventArgs> BitsConfigurationChanged;

        /// <summary>
        /// The stored bits, else one visible unnamed bit per bit of the data point's type.
        /// </summary>
        public IList<ITrendingBit> BitConfigurations
        {
            get
            {
                var stored = Element.Element(BitsElement);
                if (stored != null)
                {
                    return stored.Elements().Select(e => (ITrendingBit)new XTrendingBit(e)).ToList();
                }
                return Enumerable.Range(0, GetBitCount()).Select(i => (ITrendingBit)new XTrendingBit(new XElement("Bit")) { Index = i, Visible = true }).ToList();
            }
            set
            {
                Element.Elements(BitsElement).Remove();
                Element.Add(new XElement(BitsElement, value.Select(b => new XElement("Bit",
                    new XAttribute("Index", b.Index), new XAttribute("Name", b.Name ?? string.Empty), new XAttribute("Visible", b.Visible)))));
                BitsConfigurationChanged?.Invoke(this, new BitsConfigurationChangedEventArgs());
            }
        }

        private int GetBitCount()
        {
            switch (Descriptor == null ? CTDataType.Undefined : Descriptor.DataType)
            {
                case CTDataType.Boolean: case CTDataType.SByte: case CTDataType.Byte: case CTDataType.BitField_8:
                    return 8;
                case CTDataType.Int16: case CTDataType.UInt16: case CTDataType.BitField_16:
                    return 16;
                case CTDataType.Int64: case CTDataType.UInt64:
                    return 64;
                default:
                    return 32;
            }
        }

        public object Clone()
        {
            return new XSignalConfiguration(new XElement(Element)) { Descriptor = Descriptor };
        }

        private class XTrendingBit : XItem, ITrendingBit
        {
            public XTrendingBit(XElement element) : base(element)
            {
            }

            public int Index
            {
                get { return GetAttributeValue("Index", 0); }
                set { SetAttributeValue("Index", "Index", value); }
            }

            public string Name
            {
                get { return GetAttributeValue("Name", string.Empty); }
                set { SetAttributeValue("Name", "Name", value); }
            }

            public bool Visible
            {
                get { return GetAttributeValue("Visible", true); }
                set { SetAttributeValue("Visible", "Visible", value); }
            }
        }
    }

    public class BitsConfigurationChangedEventArgs : EventArgs
    {
    }
}
