using System.Reflection;
using System.Windows.Forms;

namespace Tabs.Tests
{
    // Linked into the other test projects whose tests wait for answers that come back through the UI thread.
    internal static class UiThreadPosts
    {
        /// <summary>
        /// The controller's answers come back through the UI thread's messages, as in the program. Mono's
        /// WindowsFormsSynchronizationContext posts them to one static control made on the first thread that needed it, and
        /// xunit may run each test on another thread: the test that pumps its messages makes that control anew on its own.
        /// </summary>
        internal static void PostsToThisThread()
        {
            FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (invokeControl == null) return; // .NET posts to the thread that made the context
            var control = new Control();
            control.CreateControl();
            invokeControl.SetValue(null, control);
        }
    }
}
