/*
 * Checks the first start on a fresh profile: tab one is selected, the program is unregistered, the
 * title carries the unregistered text and ends with version 136, and Options.ini is written under
 * the user's application data.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace oblaria.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTabOneUnregistered()
        {
            string profile = Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var tabs = (TabControl)Harness.Get(form, "tabControl1");
                Assert.Same(Harness.Get(form, "tabPage1"), tabs.SelectedTab);
                Assert.False(form.boolIsProgramRegistered);
                Assert.Contains(form.GS("mdUnregisteredversion"), form.Text);
                Assert.EndsWith("(version 136)", form.Text);
                Assert.True(File.Exists(Path.Combine(Application.UserAppDataPath, "params", "Options.ini")));
                form.Close();
            });
        }
    }
}
