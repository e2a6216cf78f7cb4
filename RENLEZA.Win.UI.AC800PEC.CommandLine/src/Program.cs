/*
 * Reads the program arguments as an operation, a target address, a path and optional flags, and
 * dispatches backup, archive download, base firmware download or Simulink-only download to
 * CommandLineInterface. Main checks the argument count and picks a handler by matching the first
 * argument with IsCommand. Each handler then checks its own argument count and trailing flags
 * before passing argument 1, argument 2 and flag booleans on. Unrecognised operations or flag
 * combinations print the usage text, and exceptions are reported by Main.
 */
using RENLEZA.Core.Log;

namespace RENLEZA.Win.UI.AC800PEC
{

  public class Program
  {
    private const string BackupString = "backup";
    private const string DownloadString = "download";
    private const string DownloadFirmwareString = "downloadbasefirmware";
    private const string SimulinkDownloadString = "simulinkdownload";

    private const string RebootString = "reboot";

    /// <summary>
    /// Flag is compared case-insensitively, so the usage text's "useIpFromArchive" matches this
    /// lowercase constant.
    /// </summary>
    private const string UseipfromarchiveString = "useipfromarchive";

    public static void Main(string[] arguments)
    {
      try
      {

        // Every operation needs an operation, an address and a path, so fewer than three arguments
        // stop here; extra arguments are judged by each handler.
        if (arguments.Length < 3)
        {
          CorrectMessage();
          return;
        }

        var operation = arguments[0];

        if (IsCommand(operation, BackupString))
        {
          BackUp(arguments);
        }
        else if (IsCommand(operation, DownloadString))
        {
          Download(arguments);
        }
        else if(IsCommand(operation, DownloadFirmwareString))
        {
          DownloadFirmware(arguments);
        }
        else if (IsCommand(operation, SimulinkDownloadString))
        {
          SimulinkDownload(arguments);
        }
        else
        {
          CorrectMessage();
        }

      }
      catch (System.Exception exception)
      {
        // Exceptions from any handler, including CommandLineInterface calls, end up here: the
        // message goes to the console and to the log, and the exit code becomes 1 so calling
        // scripts can detect the failure.
        System.Console.WriteLine(exception.Message);
        CTLog.Instance.Log(exception.Message);
        System.Environment.ExitCode = 1;
      }
    }

    private static void SimulinkDownload(string[] arguments)
    {
      if (arguments.Length == 3)
      {
        System.Console.WriteLine("Downloading simulink application from {0} to {1} and not rebooting afterwards ...", arguments[2], arguments[1]);

        CommandLineInterface.DownloadSimulinkOnly(arguments[1], arguments[2], false);
        return;
      }
      else if (arguments.Length == 4)
      {
        // A fourth argument is accepted only if it is the reboot flag; anything else prints usage
        // and returns without downloading.
        var rebootstring = arguments[3];

        if (IsCommand(rebootstring, RebootString))
        {
          System.Console.WriteLine("Downloading simulink application from {0} to {1} and rebooting afterwards ...", arguments[2], arguments[1]);

          CommandLineInterface.DownloadSimulinkOnly(arguments[1], arguments[2], true);
        }
        else
        {
          CorrectMessage();
        }
        return;
      }
      else
      {
        CorrectMessage();
      }
    }

    private static void DownloadFirmware(string[] arguments)
    {
      if (arguments.Length == 3)
      {
        System.Console.WriteLine("Downloading firmware from {0} to {1} and not rebooting afterwards ...", arguments[2], arguments[1]);
        CommandLineInterface.DownloadFirmware(arguments[1], arguments[2], false);
        return;
      }

      // Only the reboot flag is accepted as a fourth argument; any other fourth argument, or a
      // fifth one, falls through to the usage text.
      if (arguments.Length == 4 && IsCommand(arguments[3], RebootString))
      {
        System.Console.WriteLine("Downloading firmware from {0} to {1} and rebooting afterwards ...", arguments[2], arguments[1]);
        CommandLineInterface.DownloadFirmware(arguments[1], arguments[2], true);
        return;
      }
      CorrectMessage();
    }

    private static void Download(string[] arguments)
    {
      if (arguments.Length == 3)
      {
        System.Console.WriteLine("Downloading archive from {0} to {1} using the target ip configuration and not rebooting afterwards ...", arguments[2], arguments[1]);
        CommandLineInterface.Download(arguments[1], arguments[2], false, false);
        return;
      }

      if (arguments.Length == 4)
      {
        var rebootString = arguments[3];
        if (IsCommand(rebootString, RebootString))
        {
          System.Console.WriteLine("Downloading archive from {0} to {1} using the target ip configuration and rebooting afterwards ...", arguments[2], arguments[1]);
          CommandLineInterface.Download(arguments[1], arguments[2], true, false);
        }
        else
        {
          CorrectMessage();
        }
        return;
      }

      // With five arguments, the flags must appear in exactly this order: reboot, then
      // useipfromarchive. So "-useipfromarchive -reboot" prints usage, and the archive's IP
      // settings can only be used together with a reboot.
      if (arguments.Length == 5)
      {
        if (IsCommand(arguments[3], "reboot") && 
            IsCommand(arguments[4], UseipfromarchiveString))
        {
          System.Console.WriteLine("Downloading archive from {0} to {1}  using the archive ip configuration and rebooting afterwards ...", arguments[2], arguments[1]);
          CommandLineInterface.Download(arguments[1], arguments[2], true, true);
          return;
        }
      }

      CorrectMessage();
    }


    /// <summary>
    /// No argument count is checked here beyond Main's minimum of three, so any arguments after the
    /// destination are ignored.
    /// </summary>
    private static void BackUp(string[] arguments)
    {
      System.Console.WriteLine("Backing up archive from {0} to {1} ...", arguments[1], arguments[2]);
      CommandLineInterface.Backup(arguments[1], arguments[2]);
    }

    /// <summary>
    /// Returns true only for a dash-prefixed argument whose remainder equals the command, ignoring
    /// case. For example, "–Reboot" matches "reboot", but "reboot" without a dash, or a lone "-",
    /// does not.
    /// </summary>
    private static bool IsCommand(string argument, string command)
    {
      if (string.IsNullOrEmpty(argument) || argument.Length == 1)
      {
        return false;
      }

      switch (argument[0])
      {
        case '-':
        // Accepts an en dash as well as a hyphen, so a prefix typed as an en dash, like the one in
        // the usage text, still matches.
        case '–':
          {
            return string.Compare(argument.Substring(1), command, System.StringComparison.InvariantCultureIgnoreCase) == 0;
          }
      }

      return false;
    }

    /// <summary>
    /// Prints usage and returns normally, so the exit code is not changed for incorrect arguments.
    /// </summary>
    private static void CorrectMessage()
    {
      System.Console.WriteLine(@"Incorrect use of the command line interface.
Correct usage:
    '–backup + IP adress + Destination' 
    '–download + IP adress + Path'
    '–simulinkdownload + IP adress + Path'
                                
In addition:
    '–reboot' can be used with '–download' or '-simulinkdownload'
    '–useIpFromArchive' can be used with '–download'
                                
Example: –download 172.16.4.10 C:\backup.zip –reboot");
    }
  }
}
