using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RENLEZA.Win.UI.AC800PEC.Licensing
{
    /// <summary>
    /// The dialog over <see cref="FeatureListsManagementViewModel"/>: the controller's feature lists, with
    /// add, get and delete of the selected one.
    /// </summary>
    internal class FeatureListsManagementView : Window
    {
        public FeatureListsManagementView()
        {
            Title = "Feature lists"; Width = 400; Height = 300;
            var list = new ListBox();
            list.SetBinding(ItemsControl.ItemsSourceProperty, "FeatureLists");
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var command in new[] { "AddFeatureList", "GetFeatureList", "DeleteFeatureList" })
            {
                var button = new Button { Content = command.Replace("FeatureList", ""), Margin = new Thickness(4) };
                button.SetBinding(Button.CommandProperty, command);
                button.SetBinding(Button.CommandParameterProperty, new Binding("SelectedItem") { Source = list });
                buttons.Children.Add(button);
            }
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(list);
            Content = panel;
        }
    }
}
