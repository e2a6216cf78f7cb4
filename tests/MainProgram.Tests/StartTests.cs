using RENLEZA.Win.UI.AC800PEC;
using Xunit;

namespace MainProgram.Tests
{
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class StartTests
    {
        // Program.Main: the bootstrapper's container (program services and the plug-ins found) gives the main window
        [Fact]
        public void BootstraperContainerResolvesMainForm()
        {
            var bootstraper = new Bootstraper();
            try
            {
                bootstraper.Init();
                using (var mainForm = bootstraper.Resolve<MainForm>())
                {
                    Assert.NotNull(mainForm);
                }
            }
            finally
            {
                bootstraper.Dispose();
            }
        }
    }
}
