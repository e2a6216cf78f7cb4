using System;
using System.Xml.Linq;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
  /// <summary>
  /// Represents configuration / settings for a chart X axis.
  /// </summary>
  public class XChartSettings : Hardcodet.XItems.XItem
  {
    /// <summary>
    /// 'Trending/Chart' element name.
    /// </summary>
    public new const string RootElementName = "Chart";

    /// <summary>
    /// 'Trending/Chart/FirstVisibleTimestamp' element name.
    /// </summary>
    private const string FirstVisibleTimestampElement = "FirstVisibleTimestamp";

    /// <summary>
    /// 'Trending/Chart/LastVisibleTimestamp' element name.
    /// </summary>
    private const string LastVisibleTimestampElement = "LastVisibleTimestamp";
		
    /// <summary>
    /// 'Trending/Chart/CursorPosition' element name.
    /// </summary>
    private const string CursorPositionElement = "CursorPosition";

    /// <summary>
    /// 'Trending/Chart/ShowMarkers' element name.
    /// </summary>
    private const string ShowMarkersElement = "ShowMarkers";

    /// <summary>
    /// 'Trending/Chart/ChartMode' element name.
    /// </summary>
    private const string ChartModeElement = "ChartMode";

    /// <summary>
    /// 'Trending/Chart/Annotations' element name.
    /// </summary>
    private const string AnnotationsElement = "Annotations";

    /// <summary>
    /// Gets/sets the timestamp of the first X axis item.
    /// </summary>
    public DateTime FirstVisibleTimestamp
    {
      get { return GetElementValue(FirstVisibleTimestampElement, DateTime.MinValue); }
      set { SetElementValue(FirstVisibleTimestampElement, FirstVisibleTimestampElement, value); }
    }

    /// <summary>
    /// Gets/sets the timestamp of the last X axis item.
    /// </summary>
    public DateTime LastVisibleTimestamp
    {
      get { return GetElementValue(LastVisibleTimestampElement, DateTime.MinValue); }
      set { SetElementValue(LastVisibleTimestampElement, LastVisibleTimestampElement, value); }
    }

    /// <summary>
    /// Gets/sets the cursor timestamp.
    /// </summary>
    public DateTime CursorPosition
    {
      get { return GetElementValue(CursorPositionElement, DateTime.MinValue); }
      set { SetElementValue(CursorPositionElement, CursorPositionElement, value); }
    }

    /// <summary>
    /// Gets/sets flag indicating whether markers are drawn on items in the chart.
    /// </summary>
    public bool ShowMarkers
    {
      get { return GetElementValue(ShowMarkersElement, false); }
      set { SetElementValue(ShowMarkersElement, ShowMarkersElement, value); }
    }

		/// <summary>
		/// Gets/sets chart mode (Individual or Overlaid)
		/// </summary>
    public ChartMode ChartMode
    {
      get { return GetElementValue<ChartMode>(ChartModeElement, ChartMode.Merged); }
      set { SetElementValue(ChartModeElement, ChartModeElement, value); }
    }

    public XAnnotations Annotations
		{
      get { return _annotationses; }
		}

    /// <summary>
    /// Creates an instance using the given xml element.
    /// </summary>
    /// <param name="element">The XElement that is
    /// the xml representation for the derived class.</param>
    public XChartSettings(XElement element)
      : base(element)
    {
      XElement xAnnotationsElement = GetOrCreateChildElement(AnnotationsElement);
      _annotationses = new XAnnotations(xAnnotationsElement);
    }

    /// <summary>
    /// Collection of annotations in the chart.
    /// </summary>
    private readonly XAnnotations _annotationses;
  }
}
