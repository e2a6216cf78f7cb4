/*
 * Shows a fading splash window on its own STA thread with its own WPF Application.
 * ShowSplashScreen starts the thread and blocks until the SplashScreen instance, whose WinForms
 * timer drives the fade, exists. The thread then creates a window of the given type at opacity
 * zero and runs it. Each tick raises the opacity; CloseSplashScreen or ActivateOrClose flips the
 * step negative, so the window fades out and closes, ending Run. All state is static, so only one
 * splash at a time is tracked.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Util.SplashScreen
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : System.Windows.Application
    {
        private const double OpacityIncrement = 0.05;
        private const double OpacityDecrement = -0.08;
        private const int TimerInterval = 35;
        private static bool _isHidden;
        private static readonly object Lock = new object();
        private double _currentOpacityFactor = OpacityIncrement;
        private static double _opacity;
        private static Type _splashWindowType;
        private static SplashScreen _splashApp;
        private static SplashScreenViewModel _viewModel;
        private readonly System.Windows.Forms.Timer _timer;

        private SplashScreen()
        {
            this.InitializeComponent();
            _opacity = 0;

            _timer = new System.Windows.Forms.Timer { Interval = TimerInterval };
            _timer.Tick += dispatcherTimer_Tick;
            _timer.Start();
        }

        public static void ShowSplashScreen(Type windowType)
        {
            if (windowType == null)
            {
                throw new ArgumentNullException("windowType");
            }

            _splashWindowType = windowType;

            Thread thread;

            lock (Lock)
            {
                thread = new Thread(ShowSplashScreenThread);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // The thread starts while Lock is held, so its own lock cannot be entered until
                // Wait releases Lock. The pulse therefore cannot be missed, and this returns only
                // after _splashApp is assigned.
                Monitor.Wait(Lock);
            }
        }

        [STAThread]
        private static void ShowSplashScreenThread(object threadData)
        {

            _splashApp = new SplashScreen();

            lock (Lock)
            {
                Monitor.Pulse(Lock);
            }

            var splashScreenWindow = (Window)Activator.CreateInstance(_splashWindowType);

            splashScreenWindow.Opacity = 0;
            splashScreenWindow.Closing += WindowOnClosing;

            _splashApp.InitializeComponent();
            _splashApp.Run(splashScreenWindow);
        }

        private static void WindowOnClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            cancelEventArgs.Cancel = true; //Prevent closing SplashScreen before it fades out.
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            UpdateOpacity();

            // Once fading out, the Closing guard is removed so the Close below is not cancelled;
            // removing an already removed handler on later ticks does nothing.
            if (_currentOpacityFactor < 0)
            {
                _splashApp.MainWindow.Closing -= WindowOnClosing;
            }

            if (_isHidden && _splashApp.MainWindow.IsVisible)
            {
                _splashApp.MainWindow.Hide();
            }

            // Fade-in adds 0.05 every 35 ms, about 20 ticks or 0.7 s to reach 1. Fade-out
            // subtracts 0.08, about 13 ticks from 1 to just below 0, after which the timer stops
            // and the window closes.
            if (_currentOpacityFactor < 0 && _opacity <= 0)
            {
                _timer.Stop();
                _splashApp.MainWindow.Close();
            }
        }

        private void UpdateOpacity()
        {
            if (_currentOpacityFactor > 0)
            {
                if (_opacity < 1)
                {
                    _opacity += _currentOpacityFactor;
                }
            }
            else
            {
                if (_opacity > 0)
                {
                    _opacity += _currentOpacityFactor;
                }
            }

            _splashApp.MainWindow.Opacity = _opacity;
        }

        public static void CloseSplashScreen()
        {
            lock (Lock)
            {
                if (_splashApp != null)
                {
                    _splashApp._currentOpacityFactor = OpacityDecrement;
                }
            }
        }

        public static void HideSplashScreen(Form parentForm)
        {
            if (parentForm == null)
            {
                throw new ArgumentNullException("parentForm");
            }

            parentForm.Activate();
            parentForm.Show();
            _isHidden = true;
        }

        public static void ActivateOrClose(Form parentForm)
        {
            if (_isHidden)
            {
                // Acts only after HideSplashScreen has run; otherwise the splash keeps its current
                // fade and only the form is activated.
                _splashApp._currentOpacityFactor = OpacityDecrement;
            }

            if (parentForm != null)
            {
                parentForm.Activate();
            }
        }
    }
}
