using System;
using System.IO;
using RENLEZA.Win.UI.AC800PEC;
using Xunit;

namespace Configurator.Tests
{
    [Collection("StandIn")] // console output is captured one test at a time
    public class CommandLineTests
    {
        internal static string Run(params string[] arguments)
        {
            var output = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main(arguments);
            }
            finally
            {
                Console.SetOut(previous);
            }
            return output.ToString();
        }

        [Fact]
        public void WrongArgumentsPrintTheUsage()
        {
            Assert.Contains("Incorrect use of the command line interface.", Run("-upload", "172.16.4.10", "a.zip"));
            Assert.Contains("Correct usage:", Run("-download", "172.16.4.10", "a.zip", "-useipfromarchive"));
        }

        [Fact]
        public void UnreachableControllerIsPrintedNotThrown()
        {
            var zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");

            var output = Run("-backup", "127.0.0.3", zip);

            Assert.Contains("Backing up archive from 127.0.0.3", output);
            Assert.Contains("not available", output);
            Assert.False(File.Exists(zip));
        }

        [Fact]
        public void UnreachableControllerEndsWithAFailingExitCode()
        {
            var zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            Environment.ExitCode = 0;
            try
            {
                Run("-backup", "127.0.0.3", zip);

                Assert.Equal(1, Environment.ExitCode);
            }
            finally
            {
                Environment.ExitCode = 0;
            }
        }
    }
}
