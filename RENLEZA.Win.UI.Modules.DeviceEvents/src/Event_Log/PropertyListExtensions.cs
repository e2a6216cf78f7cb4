using RENLEZA.Core.Util.Properties;
using RENLEZA.Win.UI.Editors.TouchPanel;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log
{
    /// <summary>
    /// The calls the event details dialog makes on its property list (018's <see cref="PropertyList"/>).
    /// </summary>
    internal static class PropertyListExtensions
    {
        public static void MoveUp(this PropertyList propertyList)
        {
            propertyList.ItemHandler.MoveSelectionUp();
        }

        public static void MoveDown(this PropertyList propertyList)
        {
            propertyList.ItemHandler.MoveSelectionDown();
        }

        public static void SetProperties(this PropertyList propertyList, CTPropertyCollection properties)
        {
            propertyList.ItemHandler.BindItems(properties);
        }
    }
}
