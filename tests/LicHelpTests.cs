using System.Windows.Forms;
using Xunit;

namespace VeldaTix.Tests
{
    public class LicHelpTests
    {
        // Login calls Application.Exit, after which no later message box shows in this process,
        // so this is the only test that logs in.
        [Fact]
        public void LoginIsRefusedWithAMessageAndLogOutReturnsCheckInStatus()
        {
            var help = new LicHelp("polygel");
            string shown = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                if (Application.OpenForms.Count > 0)
                {
                    shown = Application.OpenForms[0].Text;
                    timer.Stop();
                    Application.OpenForms[0].Close();
                }
            };
            timer.Start();

            int status = help.Login();

            Assert.NotEqual(0, status);
            Assert.NotNull(shown);
            Assert.NotEqual(0, help.LogOut());
        }
    }
}
