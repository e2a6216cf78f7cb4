using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
  /// <summary>
  /// Represents configuration/settings for a specific collection of trending items.
  /// </summary>
  /// <remarks>
  /// This class is designed for internal use only. Please do not use it outside the Trending Module.
  /// </remarks>
  public class XGroupSettings : Hardcodet.XItems.XItem
  {
    /// <summary>
    /// 'Trending/Group' element name.
    /// </summary>
    public new const string RootElementName = "Group";

    /// <summary>
    /// 'Trending/Group/@Index' attribute name.
    /// </summary>
    private const string IndexAttribute = "Index";

    /// <summary>
    /// 'Trending/Group/@IsEnabled' attribute name.
    /// </summary>
    private const string IsEnabledAttribute = "IsEnabled";

    /// <summary>
    /// 'Trending/Group/Indices' element name.
    /// </summary>
    private const string IndicesElement = "Indices";

    /// <summary>
    /// Gets/sets the group index.
    /// </summary>
    public int Index
    {
      get { return GetAttributeValue(IndexAttribute, 0); }
      set { SetAttributeValue(IndexAttribute, IndexAttribute, value); }
    }

    /// <summary>
    /// Gets/sets a flag indicating whether the group is currently shown.
    /// </summary>
    public bool IsEnabled
    {
      get { return GetAttributeValue(IsEnabledAttribute, true); }
      set { SetAttributeValue(IsEnabledAttribute, IsEnabledAttribute, value); }
    }

    /// <summary>
    /// Gets/sets the group scaling settings.
    /// </summary>
    /// <seealso cref="XMainConfiguration.DefaultScaling"/>
    public XScalingSettings Scaling
    {
      get { return _scaling; }
      set 
      { 
        _scaling = value;
        OnPropertyChanged("Scaling");
      }
    }

    /// <summary>
    /// Gets/sets the indices of the items on this group page.
    /// </summary>
    public IEnumerable<int> ItemIndices
    {
      get
      {
        string text = GetElementValue(IndicesElement, string.Empty);
        string[] tokens = text.Split(',');
        return from number in tokens where number.Trim().Length > 0 select int.Parse(number);
      }
      set
			{
        SetElementValue("ItemIndices", IndicesElement, ToCsvList(value));
			}
    }

    /// <summary>
    /// Creates an instance using the given xml element.
    /// </summary>
    /// <param name="element">The XElement that is
    /// the xml representation for the derived class.</param>
    public XGroupSettings(XElement element) : base(element)
    {
      XElement xScalingElement = GetOrCreateChildElement(XScalingSettings.RootElementName);
      _scaling = new XScalingSettings(xScalingElement);
    }

    /// <summary>
    /// Converts all the given items in the <see cref="source"/> into a CSV string representation.
    /// </summary>
    /// <typeparam name="T">Item type.</typeparam>
    /// <param name="source">Items to convert.</param>
    /// <returns>A comma-separated strings representing the list of items.</returns>
    private static string ToCsvList<T>(IEnumerable<T> source)
    {
      StringBuilder builder = new StringBuilder();

      foreach(T item in source) {
        string value = item.ToString();
        builder.Append(",").Append(value);
      }

      if (builder.Length > 0) {
        builder.Remove(0, ",".Length);
      }
      return builder.ToString();
    }

    /// <summary>
    /// Actual scaling values for this group.
    /// </summary>
    private XScalingSettings _scaling;
  }
}
