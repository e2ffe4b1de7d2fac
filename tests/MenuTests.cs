/*
 * Drives the main form's menus from start to finish, each test in a profile of its own from
 * Harness.NewProfile, so settings written by one test do not reach the next. A test arms the
 * answer to each modal dialog first, then clicks the menu item, which it finds by field name. It
 * then checks the ini files in the params folder, or starts a new MainForm in the same profile to
 * see what the next start reads. The help-link test puts a script ahead of the real xdg-open on
 * PATH. The script writes each address it gets to a file, and the test reads them back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace oblaria.Tests
{
    /// <summary>The menu jobs: options, language, registration, updates, help links, exit.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Path of a settings file such as Options.ini or InitParams.ini in the params folder of
        /// the user data path.
        /// </summary>
        static string ParamsFile(string name) => Path.Combine(Application.UserAppDataPath, "params", name);

        /// <summary>
        /// The item is found by its field name. PerformClick runs its Click handlers as a user's
        /// click would. If the handler opens a modal dialog, this call blocks until that dialog
        /// closes, so any answer has to be armed before it.
        /// </summary>
        static void Click(MainForm form, string item) => ((ToolStripItem)Harness.Get(form, item)).PerformClick();

        [Fact]
        public void OptionsAreSavedAndResetTheLibraryAndExitSavesWhatTheNextStartReads()
        {
            // The profile path is kept so that a second folder can be made inside it for the
            // base-folder option.
            string profile = Harness.NewProfile();
            string other = Directory.CreateDirectory(Path.Combine(profile, "other base")).FullName;
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                DataModel_Local1 before = form.dm_local;
                // Options is modal, so the answer is armed before the click. The timer finds the
                // dialog, sets its values and closes it while the click is still waiting.
                Harness.AnswerNext<Options>(d =>
                {
                    // 95 is the JPEG quality a fresh profile starts with.
                    Assert.Equal(95, d.colorSlider2.Value);
                    d.colorSlider2.Value = 70;
                    d.checkBox_profeatures.Checked = true;
                    // radioButton2 chooses the folder in the label over the default base folder.
                    // After the restart this shows as IsBaseFolderSelectedByDefault being false.
                    d.radioButton2.Checked = true;
                    d.label_SelectedFolder.Text = other;
                }, DialogResult.OK);
                Click(form, "toolStripMenuItem1");
                Assert.Contains("intOutputJPEGQuality=70", File.ReadAllText(ParamsFile("Options.ini")));
                // Accepting the options replaces the data model object.
                Assert.NotSame(before, form.dm_local);

                // This is set directly, with no export, to check that exit writes it to the
                // settings.
                form.global_strLastSelectedFolderForExport = other;
                Click(form, "menuItemExit");
                Assert.True(form.IsDisposed);

                // A second start in the same profile must read back every value saved above.
                form = Harness.StartMainForm();
                Assert.Equal(70, form.intOutputJPEGQuality);
                Assert.True(form.profeatures);
                Assert.False(form.IsBaseFolderSelectedByDefault);
                Assert.Equal(other, form.strBaseFolderOther);
                Assert.Equal(other, form.global_strLastSelectedFolderForExport);
                form.Close();

                // A settings file not made yet is made by the first value written to it.
                string fresh = ParamsFile("New.ini");
                new IniFileWorker(fresh).IniWriteValue("Options", "intTypeOfColorization", "2");
                Assert.Equal("2", new IniFileWorker(fresh).ReadValue("Options", "intTypeOfColorization"));
            });
        }

        [Fact]
        public void ALanguagePackBesideTheExeIsListedChosenAndUsedAtTheNextStart()
        {
            Harness.NewProfile();
            // The pack goes beside the exe, where the language menu looks for packs. It is a copy
            // of English.xml with a new name, a new long name and a changed Help caption, so the
            // second start can show that this pack's strings are in use.
            string pack = Path.Combine(Harness.ExeFolder, "Testish.xml");
            File.WriteAllText(pack, File.ReadAllText(Path.Combine(Harness.ExeFolder, "English.xml"))
                .Replace("name=\"English\" LongName=\"English\"", "name=\"Testish\" LongName=\"Testish tongue\"")
                .Replace("<mm1Help>Help</mm1Help>", "<mm1Help>Hulp</mm1Help>"));
            // The exe folder is shared by all tests, so the pack is deleted even if the test
            // fails.
            try
            {
                Harness.OnSta(() =>
                {
                    MainForm form = Harness.StartMainForm();
                    var menu = (ToolStripMenuItem)Harness.Get(form, "languageЯзыкToolStripMenuItem");
                    // The menu lists the LongName. Single fails if the pack is listed twice or not
                    // at all.
                    ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Testish tongue");
                    Assert.NotNull(item.Image);
                    // The close notice is answered with Abort. After that the chosen name must
                    // already be in InitParams.ini.
                    Harness.AnswerNext<ChangeLanguageCloseNotify>(null, DialogResult.Abort);
                    item.PerformClick();
                    Assert.Contains("Name=Testish", File.ReadAllText(ParamsFile("InitParams.ini")));
                    form.Close();

                    form = Harness.StartMainForm();
                    Assert.Equal("Hulp", ((ToolStripItem)Harness.Get(form, "helpToolStripMenuItem")).Text);
                    form.Close();
                });
            }
            finally
            {
                File.Delete(pack);
            }
        }

        [Fact]
        public void ARegistrationKeyIsRefusedAndTheProgramStaysUnregistered()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                // The DropDownOpening handler is called directly because clicking an item does not
                // open its parent menu. It is this handler that sets the Enabled state checked
                // next.
                Harness.Call(form, "helpToolStripMenuItem_DropDownOpening", form, EventArgs.Empty);
                Assert.True(((ToolStripItem)Harness.Get(form, "toolStripMenuItem10")).Enabled);

                bool warned = false, stayedOpen = false;
                // Both timers are armed before the click. Each stops after its first match. Inside
                // the key dialog's answer, pressing OK brings up the warning box, which the first
                // timer answers while OK's handler is still running. Afterwards the key dialog
                // must still be open with no result.
                Harness.AnswerNext<CustomMessageBox>(m => warned = true, DialogResult.OK);
                Harness.AnswerNext<EnterRegistrationKey>(d =>
                {
                    ((TextBox)Harness.Get(d, "textBox_Key")).Text = "ABCD-1234-EFGH-5678";
                    ((Button)Harness.Get(d, "button_OK")).PerformClick();
                    stayedOpen = d.Visible && d.DialogResult == DialogResult.None;
                }, DialogResult.Cancel);
                Click(form, "toolStripMenuItem10");
                Assert.True(warned);
                Assert.True(stayedOpen);
                Assert.False(form.boolIsProgramRegistered);
                Assert.Equal("", form.license_key);
                form.Close();
            });
        }

        [Fact]
        public void TheHelpMenuLinksHandTheirAddressesToXdgOpen()
        {
            string profile = Harness.NewProfile();
            string opened = Path.Combine(profile, "opened");
            // Stands in for xdg-open: notes each address it is given.
            File.WriteAllText(Path.Combine(profile, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            // File.WriteAllText does not set the execute bit, and without it the script cannot
            // run.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(profile, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The profile folder goes first on PATH, so it is searched before the system folders.
            // PATH belongs to the whole process, so it is restored in the finally block.
            Environment.SetEnvironmentVariable("PATH", profile + ":" + path);
            try
            {
                Harness.OnSta(() =>
                {
                    MainForm form = Harness.StartMainForm();
                    // Five items, so five lines are expected in the file.
                    foreach (string item in new[] { "MenuItemHelp", "toolStripMenuItem2", "evlalinHomePagewwwevlalincomToolStripMenuItem", "toolStripMenuItem5", "viewTheTutorialVideoToolStripMenuItem" })
                    {
                        Click(form, item);
                    }
                    // Each address is written by a separate process, so the lines arrive later and
                    // the test pumps until all five are there.
                    Assert.True(Harness.PumpUntil(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 5));
                    string[] lines = File.ReadAllLines(opened);
                    Assert.Contains("http://www.photocollage-com.example/collagemaker/help/main_help.php", lines);
                    // Only the start of each address is compared, because the text after "?V" is
                    // not fixed here.
                    foreach (string page in new[] { "photobases.php?V", "index.php?V", "purchase.php?V", "ViewTheTuturial.php" })
                    {
                        Assert.Contains(lines, l => l.StartsWith("http://www.photocollage-com.example/collagemaker/" + page));
                    }
                    // An accepted update hands on the product page and the installer, the
                    // installer over https, and the program closes.
                    Harness.AnswerNext<UpdateForm>(null, DialogResult.OK);
                    Click(form, "toolStripMenuItem8");
                    // Accepting the update adds two more addresses, for seven lines in all, and
                    // hides the main form.
                    Assert.True(Harness.PumpUntil(() => File.ReadAllLines(opened).Length == 7));
                    Assert.Contains(File.ReadAllLines(opened), l => l.StartsWith("https://www.vendor.example/product/download/product-setup.exe?V"));
                    Assert.False(form.Visible);
                    form.Close();
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void TheWeeklyUpdateCheckGetsNoAnswerShowsNothingAndTheProgramGoesOn()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                // A first start and close runs in this profile before the start that is checked.
                Harness.StartMainForm().Close();
                bool shown = false;
                // The flag records whether the update form ever appears. With no answer from the
                // server, it must not.
                Harness.AnswerNext<UpdateForm>(f => shown = true, DialogResult.Cancel);
                MainForm form = Harness.StartMainForm();
                Assert.True(Harness.PumpUntil(() => form.bool_isUpdateUatoChecked));
                // The check records the current week number, as GetWeekNumber gives it, in
                // Options.ini.
                Assert.Contains("AutoUpdateWeek=" + MainForm.GetWeekNumber(DateTime.Now), File.ReadAllText(ParamsFile("Options.ini")));
                Assert.False(shown);
                Assert.True(form.Visible);
                form.Close();
            });
        }
    }
}
