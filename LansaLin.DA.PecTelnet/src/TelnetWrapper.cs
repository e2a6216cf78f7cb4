/*
 * Drives a controller by typing shell function calls into a telnet session and reading the replies
 * off the terminal's virtual screen. Every public operation opens its own session. Connect logs in
 * with the configured credentials, waits for the "->" prompt and suspends tLogTask; the commands
 * then run, and Disconnect resumes tLogTask and closes the terminal. A command either just waits
 * for the prompt or must also show the "value = 0 = 0x0" line, and return codes are parsed from
 * the screen text. The single _telnetClient field holds the current session, so calls on one
 * instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

using LansaLin.DA.TargetAccessException;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace LansaLin.DA.PecTelnet {
    public class TelnetWrapper {
        private readonly string _ipAddress;
        private readonly string _password = Properties.Settings.Default.Password;
        private readonly int _telnetPort = Properties.Settings.Default.Port;
        private readonly int _telnetTimeout = CommonSettings.SettingsManager.TelnetTimeout;
        private readonly string _username = Properties.Settings.Default.Username;
        /// <summary>
        /// Recreated by every Connect; every helper that reads the screen or sends text assumes
        /// Connect has already run for the current operation.
        /// </summary>
        private Telnet.Terminal _telnetClient;

        private const int TelnetVirtualScreenWidth = 80;
        private const int TelnetVirtualScreenHight = 200;

        private const char ResumeCommandType = 'r';
        private const char StopCommandType = 's';

        /// <summary>
        /// Passed as expectedResult, so a call returning anything other than 0 never matches and
        /// ends in a TargetInternalException from WaitForString instead of being parsed.
        /// </summary>
        private const string SuccessString = "value = 0 = 0x0";

        private const string Prompt = "->";
        private const string TelnetReturnValueString = "value = ";

        /// <summary>
        /// Tasks sent ts/tr commands around the image replacement, in this order.
        /// </summary>
        private static readonly IEnumerable<string> ControlCommandsNames = new[]
            {
                "tIB_Save",
                "tEVB_Save",
                "tPSS_Save",
                "tTRS_Save",
                "BtJb",

                "tFtpdTask",
                "tFtpdServ0",
                "tFtpdServ1",
                "tFtpdServ2",
                "tFtpdServ3",

                "tDcacheUpd",
                "SLWT"
            };

        internal TelnetWrapper(string ip) {
            _ipAddress = ip;
        }

        /// <summary>
        /// The steps must run in this order: login prompt, user name, password prompt, password,
        /// then the shell prompt. Suspending tLogTask last means every session starts with that
        /// task paused, and Disconnect reverses it.
        /// </summary>
        internal void Connect() {
            _telnetClient = new Telnet.Terminal(_ipAddress, _telnetPort, _telnetTimeout, TelnetVirtualScreenWidth, TelnetVirtualScreenHight);
            ConnectPrivate();
            WaitForString("login:");
            Send(_username);
            WaitForString("Password:");
            Send(_password);
            WaitForString(Prompt);
            SuspendLogTask();
        }

        internal void Disconnect() {
            // Runs before Close so the tr command still has an open connection; SendCommand
            // silently skips it if the link has already dropped.
            try {
                ResumeLogTask();
            }
            finally {
                _telnetClient.Close();
                _telnetClient.Dispose();
            }
            Thread.Sleep(500); // Wait for a while to ensure a proper client connect
        }

        /// <summary>
        /// Turns any nonzero code into InvalidOperationException; for example, a return of 5 gives
        /// "Failed to execute 'x' command. Return code is: 5".
        /// </summary>
        public void ValidateFunction(string functionName) {
            int returnValue = ExecuteFunction(functionName);
            if (returnValue == 0) {
                return;
            }
            string msg = string.Format("Failed to execute '{0}' command. Return code is: {1}", functionName, returnValue);
            throw new InvalidOperationException(msg);
        }

        public int ExecuteFunction(string functionName) {
            if (functionName == null) {
                throw new ArgumentNullException("functionName");
            }

            try {
                Connect();

                // Clears the screen so the regex below cannot match digits left over from the
                // login exchange.
                _telnetClient.VirtualScreen.CleanScreen();
                Send(functionName);

                // match exactly return value
                string retString = WaitForRegEx(@" [0-9]+ ");

                // The regex needs a space on each side, so the match holds them, and
                // Convert.ToInt32 ignores that surrounding whitespace: " 0 " becomes 0. Only
                // unsigned digit runs can match.
                return Convert.ToInt32(retString);
            }
            catch (TargetInternalException ex)
            {
                // Any TargetInternalException, whether it came from login, sending or waiting, is
                // reported as NotSupportedException, with the original kept as the inner
                // exception.
                var errorMsg = string.Format("Target does not support '{0}' function.", functionName);
                throw new NotSupportedException(errorMsg, ex);
            }
            finally {
                // Runs on success and on failure, so tLogTask is resumed either way.
                Disconnect();
            }
        }

        public string GetControllerType() {

            string retString;

            try {
                Connect();

                // The C# escapes make the shell receive printf("%s\n", getControllerType()), which
                // prints the type on its own line.
                Send("printf(\"%s\\n\", getControllerType())");
                // Returns only the matched text, either "PEC" followed by digits or the literal
                // "PP E100/E101". The prompt wait that follows keeps the session in step before
                // Disconnect.
                retString = WaitForRegEx("PEC[0-9]+|PP E100/E101");
                WaitForString(Prompt);

            }
            finally {
                Disconnect();
            }

            return retString;
        }

        public void Reboot() {
            try {
                Connect();

                Send("reboot()");
                Thread.Sleep(500); // some optimistic time for reboot process to start

            }
            finally {
                // Only Close runs here, so no tr command follows reboot().
                _telnetClient.Close();
                Thread.Sleep(500); // Wait for a while before next command
            }
        }

        internal void RemoveDir(string dir)
        {
            SendCommandAtOnceExpectSuccess("rmdir(\"" + EscapeArgument(dir) + "\")");
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so C:\a"b becomes C:\\a\"b. The other
        /// order would double the backslash just added in front of each quote.
        /// </summary>
        private static string EscapeArgument(string value) {
            if (value == null) {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private void SendCommand(string command, string expectedResult = null) {
            // Returns without sending anything when the connection is closed, so commands on a
            // dropped session are skipped rather than raising.
            if (!_telnetClient.IsOpenConnection()) {
                return;
            }

            _telnetClient.VirtualScreen.CleanScreen();
            Send(command);

            // The result line is printed before the prompt, so it is awaited first.
            if(expectedResult != null)
            {
                WaitForString(expectedResult);
            }
            WaitForString(Prompt);
        }

        /// <summary>
        /// Runs commandCode inside one login session, and Disconnect in the finally block resumes
        /// tLogTask even when a command throws.
        /// </summary>
        private void SendCommandsAtOnce(Action commandCode) {
            try {
                Connect();
                commandCode();
            }
            finally {
                Disconnect();
            }
        }

        /// <summary>
        /// Every command must show the same expectedResult, and the first failed wait stops the
        /// rest.
        /// </summary>
        private void SendCommandsAtOnceInternal(IEnumerable<string> commands, string expectedResult) {
            SendCommandsAtOnce(() => {
                foreach (string c in commands) {
                    SendCommand(c, expectedResult);
                }
            });
        }

        public void SendCommandAtOnce(string command) {
            SendCommandsAtOnce(new[] {command});
        }

        public void SendCommandsAtOnce(IEnumerable<string> commands) {
            SendCommandsAtOnceInternal(commands, null);
        }

        private void SendCommandAtOnceExpectSuccess(string command)
        {
            SendCommandsAtOnceExpectSuccess(new[] { command });
        }

        private void SendCommandsAtOnceExpectSuccess(IEnumerable<string> commands) {
            SendCommandsAtOnceInternal(commands, SuccessString);
        }

        private void ConnectPrivate() {
            try {
                _telnetClient.Connect();
            }
            catch (Exception e) {
                // Any connect error becomes TargetNotAvailableException carrying the IP address.
                throw new TargetNotAvailableException("Target " + _ipAddress + " not available", e);
            }
        }

        private void Send(string toSend) {
            // A false return from SendResponse is turned into TargetInternalException with the
            // text that was being sent.
            if (!_telnetClient.SendResponse(toSend, true)) {
                throw new TargetInternalException("Telnet send error: " + toSend);
            }
        }

        private string WaitForString(string toWaitFor) {
            if (toWaitFor == null) {
                throw new ArgumentNullException("toWaitFor");
            }

            string retStr;
            try {
                retStr = _telnetClient.WaitForString(toWaitFor);
            }
            catch (ArgumentNullException e) {
                // An ArgumentNullException from the terminal is reported as a receive error naming
                // the awaited text.
                throw new TargetInternalException(string.Format("Telnet receive error: {0} {1}", toWaitFor, e.Message), e);
            }

            if (retStr == null) {
                throw new TargetInternalException(string.Format("Telnet receive error: {0}", toWaitFor));
            }

            // Pauses 100 ms after every successful match before the caller continues.
            Thread.Sleep(100);
            return retStr;
        }

        /// <summary>
        /// Clears the screen, then polls once a second up to timeoutSeconds times; with 90 that is
        /// about 90 seconds. On a match it returns the whole trimmed screen, not just the match.
        /// The sleep also runs after a match, so success costs one extra second.
        /// </summary>
        private string WaitForReplaceVxImage(string toWaitFor, int timeoutSeconds) {
            string retStr = null;
            bool isSuccessfulExecution = false;
            int seconds = 0;

            _telnetClient.VirtualScreen.CleanScreen();

            while (seconds++ < timeoutSeconds && !isSuccessfulExecution) {
                var foundLocation = _telnetClient.VirtualScreen.FindOnScreen(toWaitFor, false);
                if (foundLocation != null) {
                    retStr =_telnetClient.VirtualScreen.Hardcopy().Trim();
                    isSuccessfulExecution = true;
                }
                Thread.Sleep(1000);
            }
            if (retStr == null) {
                throw new TargetInternalException("Telnet receive error: " + toWaitFor);
            }

            return retStr;
        }

        private string WaitForRegEx(string toWaitFor) {
            string retStr = _telnetClient.WaitForRegEx(toWaitFor);
            if (retStr == null) {
                throw new TargetInternalException("Telnet receive error: " + toWaitFor);
            }
            return retStr;
        }

        private void SuspendLogTask() {
            SendCommand("ts(\"tLogTask\")", SuccessString);
        }

        private void ResumeLogTask() {
            SendCommand("tr(\"tLogTask\")", SuccessString);
        }

        public void RemoveFiles(params string[] dirs) {
            // Only the prompt is awaited, so xdelete results are never checked.
            SendCommandsAtOnce(dirs.Select(dir => "xdelete(\"" + EscapeArgument(dir) + "\")"));
        }

        public void CreateDirs(string[] dirs) {
            // Each mkdir must print the success line; the first failure stops the remaining ones.
            SendCommandsAtOnceExpectSuccess(dirs.Select(dir => "mkdir(\"" + EscapeArgument(dir) + "\")"));
        }

        /// <summary>
        /// Row i of the n×2 array becomes attrib("file[i,0]", "file[i,1]"), and the replies are not
        /// checked.
        /// </summary>
        public void SetFileAttibs(string[,] file) {
            SendCommandsAtOnce(() => {
                for (int i = 0; i < file.GetLength(0); i++) {
                    SendCommand("attrib(\"" + EscapeArgument(file[i, 0]) + "\", \"" + EscapeArgument(file[i, 1]) + "\")");
                }
            });
        }

        public void SetDir() {
            SendCommandAtOnceExpectSuccess("cd(\"/flash/sys\")");
        }

        /// <summary>
        /// 's' yields ts("tIB_Save") and so on for every listed task, and 'r' yields tr(...). Any
        /// other char throws before anything is sent.
        /// </summary>
        private void SendControlCommands(char commandType) {
            if (commandType != StopCommandType && commandType != ResumeCommandType) {
                throw new ArgumentException("Unknown command type", "commandType");
            }

            string commandTemplate = "t" + commandType + "(\"{0}\")";
            foreach (string taskName in ControlCommandsNames) {
                SendCommand(string.Format(commandTemplate, taskName));
            }
        }

        public void ReplaceVxImage(bool stopTasks)
        {
            SendCommandsAtOnce(() =>
                {
                    try
                    {
                        if (stopTasks)
                        {
                            SendControlCommands(StopCommandType);
                        }
                        Send("replaceVxImage()");
                        string response = WaitForReplaceVxImage(TelnetReturnValueString, 90);

                        // LastIndexOf takes the final "value = " on the screen, which is the
                        // result of replaceVxImage rather than earlier output.
                        int valueStringIndex = response.LastIndexOf(TelnetReturnValueString);
                        if (valueStringIndex == -1)
                        {
                            throw new Exception("Serious problem: replaceVxImage not implemented.");
                        }
                        string valueString = response.Substring(valueStringIndex);
                        // Split() with no arguments splits on whitespace, so "value = 0 = 0x0"
                        // gives [value, =, 0, =, 0x0], and index 2 is the decimal code.
                        string[] valueStringParts = valueString.Split();

                        string returnCode = valueStringParts[2];
                        if (Convert.ToInt64(returnCode) != 0)
                        {
                            string exceptionMsg = "Failed to replace the VxWorks image:\n";
                            // Only the first screen line goes into the failure message.
                            int firstLineEnd = response.IndexOf("\n");
                            exceptionMsg += firstLineEnd >= 0 ? response.Substring(0, firstLineEnd) : response;
                            exceptionMsg += "\nTry download again or check the archive file.";
                            throw new Exception(exceptionMsg);
                        }
                    }
                    catch (System.IO.IOException ex)
                    {
                        // IOException is rewrapped as a plain Exception with its message; other
                        // exceptions pass through, and Disconnect still runs.
                        throw new Exception("Telnet error: \n" + ex.Message + "\n");
                    }
                    finally
                    {
                        if (stopTasks)
                        {
                            SendControlCommands(ResumeCommandType);
                        }
                    }
                });
        }
    }
}
