// Stand-in for RestartNotification.exe, the helper program the main program starts while it restarts with another
// project configuration: the real one only tells the user of the restart, so this one ends at once.
namespace RestartNotification
{
    internal static class Program
    {
        private static void Main()
        {
        }
    }
}
