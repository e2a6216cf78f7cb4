/*
 * Hooks the hosting window once the page has loaded, because the window can only be found then;
 * from that point until the page unloads every key press in that window passes through the handler,
 * which swallows Alt+F4 alone.
 */
namespace DRAVEVIO.Bootstrapper.PecTool
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    ///     Interaction logic for InstallerView.xaml
    /// </summary>
    public partial class InstallerView : Page
    {
        private Window hostWindow;
        /// <summary>
        ///     Initializes a new instance of the <see cref="InstallerView" /> class.
        /// </summary>
        public InstallerView()
        {
            this.InitializeComponent();
            this.Unloaded += this.Page_Unloaded;
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.hostWindow != null)
            {
                this.hostWindow.KeyDown -= this.HandleKeyPress;
                this.hostWindow = null;
            }
        }

        /// <summary>
        ///     Window Loaded event handler
        /// </summary>
        /// <param name="sender">
        ///     Object that is associated with this event
        /// </param>
        /// <param name="e">
        ///     EventArgs with details for event
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Finds the window that contains this page, so keys pressed anywhere in that window
            // are seen, not only keys aimed at the page.
            Window window = Window.GetWindow(this);

            window.KeyDown -= this.HandleKeyPress;
            window.KeyDown += this.HandleKeyPress;
            this.hostWindow = window;
        }

        /// <summary>
        ///     Key press event handler to prevent the Alt-F4 operation
        /// </summary>
        /// <param name="sender">
        ///     Object that is associated with this event
        /// </param>
        /// <param name="e">
        ///     EventArgs with details for event
        /// </param>
        private void HandleKeyPress(object sender, KeyEventArgs e)
        {
            // With Alt held, WPF reports F4 in SystemKey rather than Key; because Alt must be the
            // only modifier, Ctrl+Alt+F4 still passes through.
            if ((Keyboard.Modifiers == ModifierKeys.Alt)
                && (e.SystemKey == Key.F4))
            {
                // Marking it handled stops the window's default close.
                e.Handled = true;
            }
        }
    }
}
