using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.WorkSpace.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Built commands followed on the running program (issues 12 and 13), each found by name as the program finds it.
    /// </summary>
    public class S7_FollowedCommandsTests
    {
        [Fact]
        public void AboutCommand_ShowsTheAboutWindowWithItsPicture()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            bool pictureShown = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form about = Application.OpenForms.OfType<AboutForm>().FirstOrDefault(f => f.Visible);
                if (about == null) return;
                timer.Stop();
                pictureShown = about.Controls.OfType<PictureBox>().Single().Image != null;
                about.Close();
            };
            timer.Start();
            CommandsTests_h1.AppCommand("关于").PerformAction(app);
            timer.Dispose();

            Assert.True(pictureShown);
        }
    }
}
