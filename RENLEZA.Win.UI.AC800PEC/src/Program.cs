/*
 * Starts the Windows Forms application. It sets visual styles and the UI culture, attaches global
 * exception handlers, shows a splash screen, then builds the container and resolves the main form
 * before running the message loop. If building or resolving fails, the error is logged and shown
 * in a message box, the splash is closed and Main returns without running a form. After the
 * message loop ends, the splash is closed and the container is disposed.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using RENLEZA.Core.Log;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common.Util.SplashScreen;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.AC800PEC 
{
  public static class Program 
  {
    [STAThread]
    public static void Main()
    {
      Application.EnableVisualStyles();
      // This must run before any window is created, so it comes before the splash and the main
      // form.
      Application.SetCompatibleTextRenderingDefault(false);

      SetUICulture();
      Application.ThreadException += OnApplicationThreadException;
      AppDomain.CurrentDomain.UnhandledException += OnUnhandledDomainException;
      // CatchException sends UI-thread exceptions to OnApplicationThreadException instead of
      // ending the process; the handlers are attached before startup so failures there are
      // reported too.
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      Splash(() => SplashScreen.ShowSplashScreen(typeof(PecToolSplashScreen)));
      MainForm mainForm = null;
      Bootstraper MyContainer = new Bootstraper();
      try
      {
        MyContainer.Init();
        MyContainer.Resolve<ITaldazaConfigurationManager>();
        mainForm = MyContainer.Resolve<MainForm>();
      }
      catch (ReflectionTypeLoadException ex)
      {
        CTLog.Instance.Log(ex);
        // LoaderExceptions holds the individual type-load failures that the outer exception's
        // message does not show, so each one is logged on its own.
        foreach (var exception in ex.LoaderExceptions)
        {
          CTLog.Instance.Log(exception);
        }
        ShowExceptionMessage(ex);
        // The splash stays open while the error box is shown and closes only just before
        // returning.
        Splash(() => SplashScreen.CloseSplashScreen());
        return;
      }
      catch (Exception e)
      {
        CTLog.Instance.Log(e);
        ShowExceptionMessage(e);
        Splash(() => SplashScreen.CloseSplashScreen());
        return;
      }
      try
      {
        Application.Run(mainForm);
      }
      finally
      {
        // The finally block closes the splash and disposes the container even if Run throws.
        Splash(() => SplashScreen.CloseSplashScreen());
        MyContainer.Dispose();
      }
    }

    // The splash screen is WPF, which Mono lacks: its types fail to load when the lambda is compiled.
    internal static void Splash(Action call)
    {
      try { call(); } catch (System.IO.FileNotFoundException) { } catch (TypeLoadException) { }
    }

    private static void ShowExceptionMessage(Exception e)
    {
      MessageBox.Show(string.Format("Init taldaza error: toString(){0}\nInnerException:{1}\nStackTrace:{2}\nTargertSite:{3}", e, e.InnerException, e.StackTrace, e.TargetSite), "Init error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private static void OnApplicationThreadException(object sender, ThreadExceptionEventArgs e)
    {
      CTLog.Instance.Log(e.Exception);
      MessageBox.Show(Resources.ApplicationError + ": " + e.Exception.Message, Resources.ApplicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private static void OnUnhandledDomainException(object sender, UnhandledExceptionEventArgs e)
    {
      // ExceptionObject is typed as object; anything that is not an Exception is only logged, with
      // no dialog.
      if (e.ExceptionObject is Exception)
      {
        var ex = (Exception)e.ExceptionObject;
        CTLog.Instance.Log(ex);
        MessageBox.Show(Resources.ApplicationError + ex.Message, Resources.ApplicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        CTLog.Instance.Log("Unhandled exception");
      }
    }

    private static void SetUICulture()
    {
      var applicationCulture = Properties.Settings.Default.ApplicationCulture;
      CultureInfo cultureInfo;
      try
      {
        // An unknown culture name throws here, and the catch below falls back to InvariantCulture.
        cultureInfo = new CultureInfo(applicationCulture);
        // Workaround for mono on Linux. On WindowsOS this should work without 
        // (from documentation: "This property returns CultureInfo.InvariantCulture on platforms that do not support user overrides.")
        if (cultureInfo.IsNeutralCulture && CultureInfo.InstalledUICulture.Parent.Equals(cultureInfo))
        {
          cultureInfo = CultureInfo.InstalledUICulture;
        }
      }
      catch (Exception ex)
      {
        CTLog.Instance.Log(ex);
        cultureInfo = CultureInfo.InvariantCulture;
      }
      // Only the UI culture of the current thread is set; CurrentCulture, which governs
      // formatting, is left unchanged.
      Thread.CurrentThread.CurrentUICulture = cultureInfo;
    }
  }
}
