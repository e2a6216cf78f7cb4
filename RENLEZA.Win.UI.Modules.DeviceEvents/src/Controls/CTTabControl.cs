/*
 * Wraps an Infragistics UltraTabControl behind ITabControl, so callers select, show or hide tabs
 * and read the selection by zero-based index.
 */
using System;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using Infragistics.Win.UltraWinTabControl;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Controls
{
    public class CTTabControl:ITabControl
    {
        private readonly UltraTabControl _propertyTabs;

        public CTTabControl(UltraTabControl propertyTabs)
        {
            _propertyTabs = propertyTabs;
        }

        public void SelectTab(int selectedTabIndex)
        {
            _propertyTabs.Tabs[selectedTabIndex].Selected = true;
        }

        public int SelectedTabIndex
        {
            get
            {
                // With no tab selected this returns -1, so callers must treat -1 as "none".
                if (_propertyTabs.SelectedTab == null)
                    return -1;

                return _propertyTabs.SelectedTab.Index;
            }
        }

        public void ShowTab(int tabIndex)
        {
            SetTabVisibility(tabIndex, true);
        }

        private void SetTabVisibility(int tabIndex, bool tabVisible)
        {
            // An index equal to or above the count throws; with 3 tabs, index 3 fails.
            if (_propertyTabs.Tabs.Count <= tabIndex)
                throw new ArgumentOutOfRangeException("tabIndex");

            // Hidden tabs stay in the collection, so later tab indexes do not shift.
            _propertyTabs.Tabs[tabIndex].Visible = tabVisible;
        }

        public void HideTab(int tabIndex)
        {
            SetTabVisibility(tabIndex, false);
        }
    }
}
