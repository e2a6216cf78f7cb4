/*
 * Chart label held as an XML element. Its id, text, position and frame flag are stored through the
 * XItem base's attribute helpers, so the object acts as a view over that element. One constructor
 * fills a new element with the given values and turns the frame on. The other wraps an existing
 * element as it is, so unset values fall back to the getters' defaults.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using Hardcodet.XItems;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    /// <summary>
    /// This class represent one annotation (label).
    /// </summary>
    public class Annotation : XItem
    {
        /// <summary>
        /// Element name passed to the base for newly created labels.
        /// </summary>
        private const string Label = "Label";

        private const string XPositionElement = "X-Position";
        private const string YPositionElement = "Y-Position";

        private const string TextElement = "Text";
        private const string IdElement = "Id";

        private const string IsFramedElement = "IsFramed";

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public Annotation(string id, string text, double xPosition, double yPosition) : base(Label)
        {
            Id = id;
            Text = text;

            XPosition = xPosition;
            YPosition = yPosition;
            
            // New labels start framed, matching the default used when the value is missing.
            IsFramed = true;           
        }

        /// <summary>
        /// Creates new instance from Xml element.
        /// </summary>
        public Annotation(XElement element) : base(element)
        {
        }


        /// <summary>
        /// Gets/sets annotation position.
        /// </summary>
        public DataPoint Position
        {
            get
            {
                // Composed from the two stored coordinates; the setter writes XValue and YValue as
                // separate values.
                return new DataPoint(XPosition, YPosition);
            }
            set
            {
                XPosition = value.XValue;
                YPosition = value.YValue;
            }
        }

        private double XPosition
        {
            get
            {
                // A missing value reads as 0.0, which also applies to YPosition.
                return GetAttributeValue(XPositionElement, 0.0d);
            }
            set
            {
                SetAttributeValue(XPositionElement, XPositionElement, value);
            }
        }

        private double YPosition
        {
            get
            {
                return GetAttributeValue(YPositionElement, 0.0d);
            }
            set
            {
                SetAttributeValue(YPositionElement, YPositionElement, value);
            }
        }



        /// <summary>
        /// Gets text of annotation.
        /// </summary>
        public string Text
        {
            get
            {
                // A missing text reads as an empty string, never null from this default.
                return GetAttributeValue(TextElement, "");
            }

            internal set
            {
                SetAttributeValue(TextElement, TextElement, value);
            }
        }

        /// <summary>
        /// Gets Id of annotation.
        /// </summary>
        public string Id
        {
            get
            {
                // The default is a newly generated Guid string. It is computed on every read, even
                // when an Id is stored.
                return GetAttributeValue(IdElement, Guid.NewGuid().ToString());
            }
            private set
            {
                SetAttributeValue(IdElement, IdElement, value);
            }
        }

        /// <summary>
        /// Gets/sets if label will be framed (border).
        /// </summary>
        public bool IsFramed
        {
            get 
            {
                // A missing value reads as framed, consistent with the first constructor.
                return GetAttributeValue(IsFramedElement, true);
            }
            set 
            {
                SetAttributeValue(IsFramedElement, IsFramedElement, value);
            }
        }
    }
}
