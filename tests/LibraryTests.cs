/*
 * Drives the real main form through the master-image tab and the tile-photo library. Each test
 * makes a fresh profile and a temp folder of generated photos, then, on the harness's STA thread,
 * clicks menu items and buttons, arming the timer that answers a dialog before the click that
 * opens it. Import is awaited by pumping messages until the Queue table, the pending-file stack,
 * its counter and the worker flag all settle. Assertions read database row counts, cached picture
 * files and controls fetched by reflection. Some tests close and restart the form in the same
 * profile to check what persists.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace oblaria.Tests
{
    /// <summary>Tabs 1 and 2: the master image and the library of tile photos.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// Photo i gets colour i % 5, so a sixth photo would be red again. The white ellipse grows
        /// with i, so photos of the same colour still differ in content.
        /// </summary>
        static readonly Color[] Colours = { Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Purple };

        /// <summary>A folder of small coloured photos, the last one a PNG, the rest JPEGs.</summary>
        static string Photos(int count, int width = 40, int height = 30)
        {
            // A new GUID-named folder per call keeps tests and calls from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "oblaria-photos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < count; i++)
            {
                using (var bmp = new Bitmap(width, height))
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Colours[i % Colours.Length]);
                    // The ellipse sits in the top-left corner, i + 5 pixels across: 5 for photo0,
                    // 6 for photo1. The centre column sampled by the tests stays in the plain
                    // colour.
                    g.FillEllipse(Brushes.White, 0, 0, i + 5, i + 5);
                    // With count 1 the only file is photo0.png, which the tests use as a master
                    // image. Count 0 gives an empty folder.
                    bool png = i == count - 1;
                    bmp.Save(Path.Combine(dir, "photo" + i + (png ? ".png" : ".jpg")), png ? ImageFormat.Png : ImageFormat.Jpeg);
                }
            }
            return dir;
        }

        /// <summary>
        /// The cast throws if the member holds another type.
        /// </summary>
        static T Get<T>(MainForm form, string name) => (T)Harness.Get(form, name);

        static int Rows(MainForm form, string table) => form.dm_local.ReadCountOfAllRows(table);

        /// <summary>Adds a folder through the File menu, answering the folder dialog with it.</summary>
        static void AddFolder(MainForm form, string dir)
        {
            // The value is set before the click, then the answering timer is armed. PerformClick
            // blocks while the folder dialog is modal, and the timer's tick closes that dialog
            // with OK.
            form.global_LastOpenedImagesFolder = dir;
            Harness.AnswerNextOther(DialogResult.OK);
            Get<ToolStripMenuItem>(form, "addFolderToolStripMenuItem").PerformClick();
        }

        /// <summary>Pumps until the queue is empty and the workers are done.</summary>
        static bool Imported(MainForm form)
        {
            // All four conditions must hold in the same check. If they do not within the default
            // 30 seconds, the result is false.
            bool done = Harness.PumpUntil(() => Rows(form, "Queue") == 0 && form.stackForNewAddedFiles.Count == 0
                && form.int_forstatus_N_stackForNewAddedFiles == 0 && !form.bool_Is4ThreadsFinishFlag);
            Harness.PumpUntil(() => false, 300); // timer2's next ticks refresh the list and the tabs
            return done;
        }

        /// <summary>Loads a master image and goes on to tab 2, whose buttons work only while it shows.</summary>
        static void OnTabTwo(MainForm form)
        {
            // The master is a single 300x200 PNG in a folder of its own.
            form.LoadMasterImage(Path.Combine(Photos(1, 300, 200), "photo0.png"));
            Get<Button>(form, "button13").PerformClick();
        }

        [Fact]
        public void DroppedMasterImageShowsAndOpensTabTwo()
        {
            // The profile is switched before the STA thread starts, so the MainForm built there
            // reads the new, empty one.
            Harness.NewProfile();
            string master = Path.Combine(Photos(1, 300, 200), "photo0.png");
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var tabs = Get<TabControl>(form, "tabControl1");
                var board = Get<MyDrawingBoard>(form, "drawingBoard1");
                // The starting image is kept to prove that the drop replaced it.
                Image none = board.Image;
                // Before any master image is loaded, tab 2 is not among the pages.
                Assert.DoesNotContain(Get<TabPage>(form, "tabPage2"), tabs.TabPages.Cast<TabPage>());

                var data = new DataObject(DataFormats.FileDrop, new[] { master });
                // The private drop handler is called directly by reflection, with a FileDrop data
                // object holding the one path and Copy as both allowed and chosen effect.
                Harness.Call(board, "MyDrawingBoard_DragDrop", board, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                Assert.NotSame(none, board.Image);
                // The size is the file length in whole KiB by integer division, so 2500 bytes
                // would give "2".
                Assert.Equal((new FileInfo(master).Length / 1024).ToString(), form.master_image_size);
                // An MD5 hash written in hex is 32 characters long.
                Assert.Equal(32, form.master_image_md5.Length);
                Get<Button>(form, "button13").PerformClick();
                Assert.Same(Get<TabPage>(form, "tabPage2"), tabs.SelectedTab);
                form.Close();
            });
        }

        [Fact]
        public void AddedFolderIsImportedIntoTheLibrary()
        {
            Harness.NewProfile();
            string dir = Photos(5);
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                AddFolder(form, dir);
                Assert.True(Imported(form));

                Assert.Equal(1, Rows(form, "Folders"));
                Assert.Equal(5, Rows(form, "Originals"));
                // Eight CARCI rows per original are expected: 5 × 8 = 40.
                Assert.Equal(5 * 8, Rows(form, "CARCI"));
                foreach (CARCIElement e in form.dm_local.SelectAllCARCIToArrayList())
                {
                    // Every cached "_b" picture must sit under the user app-data index folder and
                    // be more than 10 bytes long.
                    Assert.StartsWith(Path.Combine(Application.UserAppDataPath, "index"), form.GetFullNameOfCashedFile_old(e.MD5, "_b", "qqq", "qqq"));
                    Assert.True(new FileInfo(form.GetFullNameOfCashedFile_old(e.MD5, "_b", "qqq", "qqq")).Length > 10);
                }
                // The list entry joins the folder path with its photo count.
                Assert.Equal(dir + " (5 photos)", Get<CheckedListBox>(form, "checkedListBox1").Items[0].ToString());
                Assert.EndsWith(": 5", Get<ToolStripStatusLabel>(form, "toolStripStatusLabel3").Text);
                form.Close();
            });
        }

        [Fact]
        public void FitModePadsPhotosWithTheBackgroundColourAndCropModeCrops()
        {
            Harness.NewProfile();
            // One green photo of 300x100 in each folder.
            string cropped = Photos(2, 300, 100), fitted = Photos(3, 300, 100);
            // The first folder keeps only photo1.png and the second only photo1.jpg. Both are
            // green at 300x100, so the two import modes can be compared on the same picture.
            File.Delete(Path.Combine(cropped, "photo0.jpg"));
            File.Delete(Path.Combine(fitted, "photo0.jpg"));
            File.Delete(Path.Combine(fitted, "photo2.png"));
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                // The cached picture of the folder's photo, at its top and in its middle.
                Func<int, int, Color> pixel = (item, row) =>
                {
                    // Item indexes follow the order in which folders were added: item 0 is the
                    // crop folder, item 1 the fit folder. A negative row means the middle row.
                    int id = ((FolderNode)Get<CheckedListBox>(form, "checkedListBox1").Items[item]).IdFolders;
                    var e = (CARCIElement)form.dm_local.SelectAllCARCIFromIdFoldersToArrayList(id)[0];
                    using (var b = new Bitmap(form.GetFullNameOfCashedFile_old(e.MD5, "_b", "qqq", "qqq")))
                        return b.GetPixel(b.Width / 2, row < 0 ? b.Height / 2 : row);
                };
                Func<Color, bool> green = c => c.G > 100 && c.R < 60;
                AddFolder(form, cropped);
                Assert.True(Imported(form));
                // In crop mode, the top of the cached picture is already the photo's green.
                Assert.True(green(pixel(0, 2)));

                // The Options dialog opens modally from toolStripMenuItem1, so its answer is armed
                // first. The answer picks fit mode and a red background colour, then confirms with
                // OK.
                Harness.AnswerNext<Options>(d =>
                {
                    ((RadioButton)Harness.Get(d, "radioButton_fit")).Checked = true;
                    d.panel_cropColor.BackColor = Color.FromArgb(255, 0, 0);
                }, DialogResult.OK);
                ((ToolStripItem)Harness.Get(form, "toolStripMenuItem1")).PerformClick();
                // Confirming writes the choice to Options.ini, with intTypeOfImport=1 for fit.
                Assert.Contains("intTypeOfImport=1", File.ReadAllText(Path.Combine(Application.UserAppDataPath, "params", "Options.ini")));
                form.Close();

                // After a restart the dialog is opened only to read the radio button, then
                // cancelled, which shows the setting was reloaded.
                form = Harness.StartMainForm();
                bool fitChecked = false;
                Harness.AnswerNext<Options>(d => fitChecked = ((RadioButton)Harness.Get(d, "radioButton_fit")).Checked, DialogResult.Cancel);
                ((ToolStripItem)Harness.Get(form, "toolStripMenuItem1")).PerformClick();
                Assert.True(fitChecked);
                AddFolder(form, fitted);
                Assert.True(Imported(form));
                Color band = pixel(1, 2);
                // In fit mode the top row is the red padding, while the middle row is the green
                // photo.
                Assert.True(band.R > 200 && band.G < 60 && band.B < 60);
                Assert.True(green(pixel(1, -1)));
                form.Close();
            });
        }

        [Fact]
        public void FoldersAreIncludedExcludedPausedAndRemoved()
        {
            Harness.NewProfile();
            // The first folder has three 40x30 photos and the second two 50x50 photos.
            string first = Photos(3), second = Photos(2, 50, 50);
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                // Tab 2 must show before button3, button12 and button2 can be used.
                OnTabTwo(form);
                var list = Get<CheckedListBox>(form, "checkedListBox1");
                var pause = Get<CheckBox>(form, "checkBox2");
                pause.Checked = true;
                form.global_LastOpenedImagesFolder = first;
                Harness.AnswerNextOther(DialogResult.OK);
                Get<Button>(form, "button3").PerformClick();
                Harness.PumpUntil(() => false, 1000); // a second of timer2 ticks: none starts a worker
                // While paused, the three files wait in the queue and none is imported.
                Assert.Equal(3, Rows(form, "Queue"));
                pause.Checked = false;
                Assert.True(Imported(form));
                AddFolder(form, second);
                Assert.True(Imported(form));
                Get<Button>(form, "button12").PerformClick();
                // The selected-originals count sums the photos of checked folders: 3 + 2 = 5.
                Assert.Equal(5, Get<int>(form, "intnumberOfSelectedOriginals"));

                list.SetItemChecked(0, false);
                // Unchecking the first folder leaves only the second's 2 photos.
                Assert.Equal(2, Get<int>(form, "intnumberOfSelectedOriginals"));
                Get<Button>(form, "button12").PerformClick();
                // Clicking button12 again does not re-check a folder the user unchecked.
                Assert.False(list.GetItemChecked(0));
                list.SetItemChecked(0, true);
                Assert.Equal(5, Get<int>(form, "intnumberOfSelectedOriginals"));

                var preview = Get<CheckBox>(form, "checkBox1");
                // Turning the preview off clears the flag and hides pictureBox1.
                preview.Checked = false;
                Assert.False(form.bool_ShowPreviewThumbnail);
                Assert.False(Get<PictureBox>(form, "pictureBox1").Visible);

                // The second folder's cached file is noted before removal, so its deletion can be
                // checked afterwards.
                int id = ((FolderNode)list.Items[1]).IdFolders;
                string cached = form.GetFullNameOfCashedFile_old(((CARCIElement)form.dm_local.SelectAllCARCIFromIdFoldersToArrayList(id)[0]).MD5, "_b", "qqq", "qqq");
                list.SelectedIndex = 1;
                // The Yes answer is armed for the modal confirmation that button2 opens.
                Harness.AnswerNextOther(DialogResult.Yes);
                Get<Button>(form, "button2").PerformClick();
                Assert.Single(list.Items);
                // Only the first folder is left: 3 originals with 3 × 8 CARCI rows.
                Assert.Equal(3, Rows(form, "Originals"));
                Assert.Equal(3 * 8, Rows(form, "CARCI"));
                Assert.False(File.Exists(cached));
                form.Close();
            });
        }

        [Fact]
        public void LibraryOpensTabThreeAndOutlivesARestart()
        {
            Harness.NewProfile();
            string master = Path.Combine(Photos(1, 300, 200), "photo0.png");
            // Forty 600x400 photos make this import slow enough to be cut short by closing the
            // form.
            string dir = Photos(2), later = Photos(40, 600, 400);
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                form.LoadMasterImage(master);
                AddFolder(form, dir);
                Assert.True(Imported(form));
                var tabs = Get<TabControl>(form, "tabControl1");
                // Tab 3 appears only once there is both a master image and a library, so the test
                // waits up to 2 seconds for it.
                Assert.True(Harness.PumpUntil(() => tabs.TabPages.Contains(Get<TabPage>(form, "tabPage3")), 2000));
                Get<Button>(form, "button13").PerformClick();
                Get<Button>(form, "button15").PerformClick();
                Assert.Same(Get<TabPage>(form, "tabPage3"), tabs.SelectedTab);

                // An import cut short by closing the program goes on at the next start, with the
                // library and the master image of the last session.
                AddFolder(form, later);
                // Waiting for more than the first folder's 2 originals means some of the 40 are
                // in, but most are still queued when the form closes.
                Harness.PumpUntil(() => Rows(form, "Originals") > 2, 5000);
                form.Close();

                form = Harness.StartMainForm();
                // The leftover queue survives the restart and resumes on its own.
                Assert.NotEqual(0, Rows(form, "Queue"));
                Assert.True(Imported(form));
                // All photos end up imported: 2 + 40 = 42.
                Assert.Equal(42, Rows(form, "Originals"));
                Assert.Equal(2, Get<CheckedListBox>(form, "checkedListBox1").Items.Count);
                // The master image of the last session is restored by path.
                Assert.True(Harness.PumpUntil(() => form.strImageName == master));
                form.Close();
            });
        }

        [Fact]
        public void NonImageMasterEmptyFolderAndFolderAddedTwice()
        {
            Harness.NewProfile();
            string dir = Photos(2), empty = Photos(0), master = Path.Combine(Photos(1, 300, 200), "photo0.png");
            // The file sits in the temp folder beside the empty one. It has a .jpg name but holds
            // text.
            string notImage = Path.Combine(empty, "..", Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllText(notImage, "not an image");
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                form.LoadMasterImage(master);
                form.LoadMasterImage(notImage);
                // Loading the non-image leaves the earlier 300-pixel-wide master in place.
                Assert.Equal(300, form.MainImage_1500_1500.Width);

                AddFolder(form, empty);
                Assert.True(Imported(form));
                // An empty folder still gets a Folders row, but adds no originals.
                Assert.Equal(1, Rows(form, "Folders"));
                Assert.Equal(0, Rows(form, "Originals"));

                AddFolder(form, dir);
                Assert.True(Imported(form));
                string refusal = null;
                // Adding a folder a second time raises a CustomMessageBox. Its Text is captured
                // before the box is closed with OK.
                Harness.AnswerNext<CustomMessageBox>(box => refusal = box.Text, DialogResult.OK);
                AddFolder(form, dir);
                Assert.True(Harness.PumpUntil(() => refusal != null, 5000));
                Assert.Equal("Wrong input parameter 2", refusal);
                Assert.True(Imported(form));
                // The refused second add changes nothing: the empty folder and dir are the 2
                // folders, with 2 originals and 2 × 8 CARCI rows.
                Assert.Equal(2, Rows(form, "Folders"));
                Assert.Equal(2, Rows(form, "Originals"));
                Assert.Equal(2 * 8, Rows(form, "CARCI"));
                form.Close();
            });
        }
    }
}
