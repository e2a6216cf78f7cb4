using System.Windows;

namespace RENLEZA.Win.UI.TouchPanel.Common
{
    /// <summary>What the on-screen keyboard does when its target loses the focus.</summary>
    public enum VirtualKeyboardHiddenMode
    {
        Hide,
        Keep
    }

    /// <summary>
    /// Attached properties naming the element an on-screen keyboard types into, and whether the keyboard stays shown.
    /// A panel that carries them gives the keyboard focus to its target when it is loaded.
    /// </summary>
    public static class VirtualKeyboard
    {
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.RegisterAttached("Target", typeof(UIElement), typeof(VirtualKeyboard), new PropertyMetadata(null, OnTargetChanged));

        public static readonly DependencyProperty HiddenModeProperty =
            DependencyProperty.RegisterAttached("HiddenMode", typeof(VirtualKeyboardHiddenMode), typeof(VirtualKeyboard), new PropertyMetadata(VirtualKeyboardHiddenMode.Hide));

        public static UIElement GetTarget(DependencyObject element)
        {
            return (UIElement)element.GetValue(TargetProperty);
        }

        public static void SetTarget(DependencyObject element, UIElement value)
        {
            element.SetValue(TargetProperty, value);
        }

        public static VirtualKeyboardHiddenMode GetHiddenMode(DependencyObject element)
        {
            return (VirtualKeyboardHiddenMode)element.GetValue(HiddenModeProperty);
        }

        public static void SetHiddenMode(DependencyObject element, VirtualKeyboardHiddenMode value)
        {
            element.SetValue(HiddenModeProperty, value);
        }

        private static void OnTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as FrameworkElement;
            if (panel != null)
            {
                panel.Loaded += (sender, args) =>
                {
                    var target = GetTarget(panel);
                    if (target != null)
                    {
                        target.Focus();
                    }
                };
            }
        }
    }
}
