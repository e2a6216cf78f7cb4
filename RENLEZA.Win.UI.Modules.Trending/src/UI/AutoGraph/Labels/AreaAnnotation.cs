using System.Collections.Generic;
using System.Xml.Linq;
using Hardcodet.XItems;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    /// <summary>
    /// This class represents an area annotations.
    /// </summary>
    public class AreaAnnotation : XItem
    {
        internal const string SignalElement = "Signal";
        
        private const string LabelElement = "Label";
        private const string LabelsElement = "Labels";

        private const string AreaIdElement = "Id";

        /// <summary>
        /// Get /sets collection of annotations that are part of this area annotation.
        /// </summary>
        public ICollection<Annotation> Annotations { get; private set; }

        /// <summary>
        /// Gets/sets Id of area that this annotations belongs to.
        /// </summary>
        public int AreaId 
        { 
            get
            {
                return GetAttributeValue(AreaIdElement, -1);
            }
            private set
            {
                SetAttributeValue(AreaIdElement, AreaIdElement, value);
            }
        }

        public AreaAnnotation(XElement element) : base(element)
        {
            Annotations = new XCollection<Annotation>(GetOrCreateChildElement(LabelsElement), e => new Annotation(e));
        }

        public AreaAnnotation(int areaId) : this(new XElement(ModeAnnotations.AreaElement))
        {
            AreaId = areaId;
        }
    }
}
