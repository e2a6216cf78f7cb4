/*
 * XML-backed annotations for one chart mode. It stores the mode as a value that defaults to Merged
 * and exposes a collection of area annotations built over an Areas child element.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Hardcodet.XItems;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    /// <summary>
    /// Annotations for front end project.
    /// </summary>
    public class ModeAnnotations : XItem
    {
        private const string AreasElement = "Areas";
        private const string ModeItem = "Mode";
        internal const string AreaElement = "Area";
        
        private readonly ICollection<AreaAnnotation> _areaAnnotations;

        /// <summary>
        /// Starts from a fresh element named by XAnnotations.ChartMode, so a new instance has no
        /// stored mode and reads as Merged.
        /// </summary>
        public ModeAnnotations() : this(new XElement(XAnnotations.ChartMode))
        {
        }

        public ModeAnnotations(XElement element) : base(element)
        {
            // An existing Areas child is reused, or one is added if absent. Each child element is
            // wrapped as an AreaAnnotation by the lambda.
            _areaAnnotations = new XCollection<AreaAnnotation>(GetOrCreateChildElement(AreasElement), e => new AreaAnnotation(e));
        }

        /// <summary>
        /// Gets /sets chart mode at this annotations.
        /// </summary>
        public ChartMode Mode
        {
            get
            {
                return GetAttributeValue(ModeItem, ChartMode.Merged);
            }
            set
            {
                SetAttributeValue(ModeItem, ModeItem, value);
            }
        }

        /// <summary>
        /// Gets colleciton of area annotations.
        /// </summary>
        public ICollection<AreaAnnotation> AreaAnnotations
        {
            get
            {
                // Returns the same collection instance created in the constructor on every call.
                return _areaAnnotations;
            }
        }
    }
}
