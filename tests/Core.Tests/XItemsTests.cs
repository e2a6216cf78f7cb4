using System;
using System.Linq;
using System.Xml.Linq;
using Hardcodet.XItems;
using Xunit;

namespace Core.Tests
{
    // Objects over XML elements kept in step with their parent element.
    public class XItemsTests
    {
        private class Signal : XItem
        {
            public Signal(XElement element) : base(element)
            {
            }

            public double Max
            {
                get { return GetAttributeValue("max", double.NaN); }
                set { SetAttributeValue("Max", "max", value); }
            }

            public DayOfWeek Day
            {
                get { return GetElementValue("day", DayOfWeek.Monday); }
                set { SetElementValue("day", value); }
            }
        }

        [Fact]
        public void CollectionFollowsItsParentElement()
        {
            var parent = XElement.Parse("<signals><signal max='2.5'><day>Friday</day></signal><signal max='x' /></signals>");
            var signals = new XCollection<Signal>(parent, e => new Signal(e));

            Assert.Equal(2, signals.Count);
            Assert.Equal(2.5, signals[0].Max);
            Assert.Equal(DayOfWeek.Friday, signals[0].Day);
            Assert.True(double.IsNaN(signals[1].Max));

            var added = new Signal(new XElement("signal")) { Max = 7, Day = DayOfWeek.Sunday };
            signals.Add(added);
            Assert.Same(parent, added.Element.Parent);
            Assert.Equal(7, new Signal(parent.Elements().Last()).Max);

            signals.RemoveAt(0);
            Assert.Equal(2, parent.Elements().Count());
            Assert.Equal(DayOfWeek.Sunday, new Signal(parent.Elements().Last()).Day);
        }

        [Fact]
        public void CollectionOfCopiedElementsBuildsOneItemPerElement()
        {
            var parent = XElement.Parse("<signals><signal max='1' /><signal max='2' /></signals>");
            int built = 0;
            var signals = new XCollection<Signal>(parent, e =>
            {
                if (++built > 2) throw new InvalidOperationException("built again from an appended copy");
                return new Signal(new XElement(e));
            });

            Assert.Equal(2, signals.Count);
        }
    }
}
