using System.Xml.Linq;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
    /// <summary>
    /// Represents settings for a chart Y axis.
    /// </summary>
    /// <remarks>
    /// This class is designed for internal use only. Please do not use it outside the Trending Module.
    /// </remarks>
    public class XScalingSettings : Hardcodet.XItems.XItem
    {
        /// <summary>
        /// 'Trending/Scaling' element name.
        /// </summary>
        public new const string RootElementName = "Scaling";

        /// <summary>
        /// 'Trending/Scaling/@ScaleMode' attribute name.
        /// </summary>
        private const string ScaleModeAttribute = "ScaleMode";

        /// <summary>
        /// 'Trending/Scaling/@ScalingMin' attribute name.
        /// </summary>
        private const string ScalingMinAttribute = "ScalingMin";

        /// <summary>
        /// 'Trending/Scaling/@ScalingMax' attribute name.
        /// </summary>
        private const string ScalingMaxAttribute = "ScalingMax";

        /// <summary>
        /// Gets/sets the scaling mode.
        /// </summary>
        public ScaleMode ScaleMode
        {
            get { return GetAttributeValue(ScaleModeAttribute, ScaleMode.Automatic); }
            set { SetAttributeValue(ScaleModeAttribute, ScaleModeAttribute, value); }
        }

        /// <summary>
        /// Gets/sets the scaling minimum value.
        /// </summary>
        public double Minimum
        {
            get { return GetAttributeValue(ScalingMinAttribute, double.NaN); }
            set { SetAttributeValue("Minimum", ScalingMinAttribute, value); }
        }

        /// <summary>
        /// Gets/sets the scaling maximum value.
        /// </summary>
        public double Maximum
        {
            get { return GetAttributeValue(ScalingMaxAttribute, double.NaN); }
            set { SetAttributeValue("Maximum", ScalingMaxAttribute, value); }
        }

        public XScalingSettings(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public XScalingSettings()
            : base(RootElementName)
        {
        }
    }
}
