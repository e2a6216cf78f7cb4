using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Hardcodet.XItems;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
  /// <summary>
  /// Configuration settings <see cref="Legend"/> UserControl.
  /// </summary>
  public class XLegendSettings : XItem
  {
    /// <summary>
    /// 'Trending/Legend' element name.
    /// </summary>
    internal new const string RootElementName = "Legend";

    /// <summary>
    /// 'Trending/Legend/Orientation' element name.
    /// </summary>
    private const string OrientationElement = "Orientation";

    /// <summary>
    /// 'Trending/Legend/ShowGroupName' element name.
    /// </summary>
    private const string ShowGroupNameElement = "ShowGroupName";

    /// <summary>
    /// 'Trending/Legend/Size' element name.
    /// </summary>
    private const string SizeElement = "Size";

    /// <summary>
    /// 'Trending/Legend/IsEnabled' element name.
    /// </summary>
    private const string IsEnabledElement = "IsEnabled";

    private const Orientation DefaultOrientation = Orientation.Horizontal;

    private static readonly Size DefaultSize = new Size(0, 0);

    private const bool ShowGroupNameByDefault = false;

    private const bool IsEnabledByDefault = true;

    /// <summary>
    /// Gets/sets the legend orientation.
    /// </summary>
    public Orientation Orientation
    {
      get { return GetElementValue(OrientationElement, DefaultOrientation); }
      set { SetElementValue(OrientationElement, OrientationElement, value); }
    }

    /// <summary>
    /// Gets/sets the legend show group name.
    /// </summary>
    public bool ShowGroupName
    {
      get { return GetElementValue(ShowGroupNameElement, ShowGroupNameByDefault); }
      set { SetElementValue(ShowGroupNameElement, ShowGroupNameElement, value); }
    }

    public Size Size
    {
      get { return GetElementValue(SizeElement, DefaultSize); }
      set { SetElementValue(SizeElement, SizeElement, value.ToXString()); }
    }

    public bool IsEnabled
    {
      get { return GetElementValue(IsEnabledElement, IsEnabledByDefault); }
      set { SetElementValue(IsEnabledElement, IsEnabledElement, value); }
    }

    public XLegendSettings(XElement element) : base(element)
    {
    }

    /// <summary>
    /// Creates a default instance.
    /// </summary>
    public XLegendSettings()
      : this(new XElement(RootElementName))
    {
    }
  }
}
