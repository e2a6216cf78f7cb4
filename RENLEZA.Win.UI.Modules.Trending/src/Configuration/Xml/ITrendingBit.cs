/*
 * Describes one trending bit by index, name and visibility, with property-change notifications.
 */
using System.ComponentModel;

namespace RENLEZA.Win.UI.Modules.Trending.Configuration.Xml
{
  public interface ITrendingBit : INotifyPropertyChanged
  {
    int Index { get; set; }

    string Name { get; set; }

    bool Visible { get; set; }
  }
}
