using System;
using System.IO;
using RENLEZA.Core.Log;
using RENLEZA.Core.Util;
using Xunit;

namespace Core.Tests
{
    // A line logged through CTLog lands in the log file the program's "View > Log file" opens.
    public class CoreLogTests
    {
        [Fact]
        public void LoggedLineReachesTheProgramLogFile()
        {
            string message = "core-log-test " + Guid.NewGuid().ToString("N");

            CTLog.Instance.Log("CoreLogTests", message);

            string logFile = FileUtil.GetConfigurationFilePath("PecTool.log");
            Assert.Contains("CoreLogTests: " + message, File.ReadAllText(logFile));
        }
    }
}
