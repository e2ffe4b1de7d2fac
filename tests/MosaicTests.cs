/*
 * Builds a real mosaic from generated pictures, then checks the correction view, the navigator,
 * the colour overlay and saving by reading pixels. Mosaic() writes three flat JPEG tiles and a PNG
 * master that is red on the left and blue on the right, imports the tiles, loads the master and
 * presses button8 twice: once for the grid, once for the mosaic. Panels and buttons are driven by
 * calling their protected OnMouseDown and OnClick by name, and the result is read back with
 * DrawToBitmap. Colours are compared within a tolerance because JPEG and scaling shift them. The
 * message-box texts collected by Harness.AnswerMessageBoxes are counted to tell when a save has
 * ended.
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
    /// <summary>Tabs 4 and 5: correcting cells, the colour overlay, and saving the mosaic.</summary>
    public class MosaicTests
    {
        /// <summary>
        /// The three colours are far apart, so one sampled pixel tells which source it came from.
        /// RedMaster differs from RedTile, so an overlay shows as a change of colour.
        /// </summary>
        static readonly Color RedTile = Color.FromArgb(180, 40, 40), BlueTile = Color.FromArgb(40, 40, 180);
        static readonly Color RedMaster = Color.FromArgb(220, 0, 0);

        static T Get<T>(MainForm form, string name) => (T)Harness.Get(form, name);

        /// <summary>
        /// Harness.Call finds OnClick by its name and its one argument and invokes it, which raises
        /// the button's Click event directly.
        /// </summary>
        static void Click(MainForm form, string button) => Harness.Call(Get<Button>(form, button), "OnClick", EventArgs.Empty);

        /// <summary>
        /// The event carries a left button, one click, coordinates relative to the control's client
        /// area and a wheel delta of 0.
        /// </summary>
        static void MouseDown(Control control, int x, int y) =>
            Harness.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));

        static string Folder()
        {
            // A new folder for each call, so pictures from one test never meet those of another.
            string dir = Path.Combine(Path.GetTempPath(), "oblaria-mosaic-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static void Picture(string file, int width, int height, Color left, Color right, ImageFormat format)
        {
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(left);
                // The right half starts at width / 2 and is width - width / 2 wide, so an odd
                // width is still covered. For width 5 it fills x 2 to 4. When both colours are the
                // same, the picture is flat.
                using (var brush = new SolidBrush(right)) g.FillRectangle(brush, width / 2, 0, width - width / 2, height);
                bmp.Save(file, format);
            }
        }

        /// <summary>
        /// From the program's start: a library of flat red, blue and yellow tiles, a 400x300
        /// master red on the left and blue on the right, a grid of about 300 cells, the mosaic
        /// made with button8 and tab 4 shown.
        /// </summary>
        static MainForm Mosaic()
        {
            string tiles = Folder(), master = Path.Combine(Folder(), "master.png");
            Color[] colours = { RedTile, BlueTile, Color.FromArgb(220, 220, 40) };
            for (int i = 0; i < colours.Length; i++)
            {
                Picture(Path.Combine(tiles, "tile" + i + ".jpg"), 40, 40, colours[i], colours[i], ImageFormat.Jpeg);
            }
            Picture(master, 400, 300, RedMaster, Color.FromArgb(0, 0, 220), ImageFormat.Png);
            MainForm form = Harness.StartMainForm();
            Assert.True(Harness.Import(form, tiles), "import");
            form.isDeleteDubles = false;
            form.LoadMasterImage(master);
            // Asks for about 300 cells.
            Get<NumericUpDown>(form, "numericUpDown1").Value = 300;
            Click(form, "button8");
            // The first press builds the grid. The button's caption turns into the create-mosaic
            // text once the grid is done, and the second press makes the mosaic.
            Assert.True(Harness.PumpUntil(() => Get<Button>(form, "button8").Text == form.GS("ep_Crteatephotomosaic")), "grid");
            Click(form, "button8");
            // The mosaic is done when the factory flag clears and tab 4 is selected. Up to a
            // minute is allowed.
            Assert.True(Harness.PumpUntil(() => !form.boolStartCreationOfMosaicFactoryRunning_2
                && Get<TabControl>(form, "tabControl1").SelectedTab == Get<TabPage>(form, "tabPage4"), 60000), "mosaic");
            return form;
        }

        /// <summary>
        /// The second-level cell at grid column x and row y. Single fails if there is no such cell
        /// or more than one.
        /// </summary>
        static SCellSimpleObj2 Cell(MainForm form, int x, int y) =>
            form.dict_SourceMiniCells2_simple.Values.Single(c => c.level == 2 && c.intXOfLevel == x && c.intYOfLevel == y);

        static Color TileColour(MainForm form, int newid)
        {
            // The centre pixel of the tile's picture, which is flat, so it is the tile's colour.
            // The bitmap is disposed after reading.
            using (var bmp = ((CellImage)form.cellImages_2x2Box[newid]).GetBitmapWithTrans()) return bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
        }

        /// <summary>What the panel paints, as a picture.</summary>
        static Bitmap Shot(Control panel)
        {
            var bmp = new Bitmap(panel.Width, panel.Height);
            // DrawToBitmap makes the panel paint into the bitmap, so the picture holds what its
            // Paint code draws.
            panel.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        static void Near(Color expected, Color actual, int tolerance = 12)
        {
            // Each of R, G and B may differ by at most the tolerance. Alpha is not compared.
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
                && Math.Abs(expected.B - actual.B) <= tolerance, "expected about " + expected + ", got " + actual);
        }

        /// <summary>
        /// Answers the save dialog of Mono with a file name and a file type (0 JPEG .. 3 PNG), as a
        /// user would: the type first, then, a second later (the dialog's thumbnail thread fails if
        /// the dialog closes while it still works), the name and the Save button.
        /// </summary>
        static void AnswerSaveDialog(string file, int type)
        {
            // ticks counts only the ticks on which the dialog is visible. On the first, the type
            // is chosen and the tick returns. Ticks two to five do nothing. On the sixth, about a
            // second later, the name goes into the second combo box and Save is pressed.
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // A copy is enumerated because pressing Save closes the dialog, which changes
                // OpenForms.
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (open.GetType().Name != "DialogForm" || !open.Visible) continue;
                    var boxes = open.Controls.OfType<ComboBox>().ToList();
                    if (++ticks == 1) boxes[0].SelectedIndex = type;
                    if (ticks < 6) return;
                    timer.Stop();
                    boxes[1].Text = file;
                    open.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            };
            timer.Start();
        }

        [Fact]
        public void ACellCorrectedInTheViewOrTheNavigatorGetsTheChosenTileAlone()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                // Armed before the mosaic is built, so a box shown during building is answered and
                // counted too. At the end exactly one text is expected.
                var messages = Harness.AnswerMessageBoxes();
                MainForm form = Mosaic();
                var panel1 = Get<Panel>(form, "panel1");
                var panel3 = Get<Panel>(form, "panel3");

                // Tile 11 in column 0 and tile 1 in column 10 read alike ("110") when the tile
                // number and the column run together: each cell keeps a picture of its own.
                Cell(form, 0, 2).newid = 11;
                Cell(form, 10, 2).newid = 1;
                using (Bitmap view = Shot(panel1))
                {
                    // At the starting zoom a cell is 16 pixels, so the centre of cell (0,2) is at
                    // (8, 40) and that of cell (10,2) at (168, 40).
                    Near(TileColour(form, 11), view.GetPixel(8, 2 * 16 + 8));
                    Near(TileColour(form, 1), view.GetPixel(10 * 16 + 8, 2 * 16 + 8));
                }

                // The largest zoom makes a first-level cell 128 pixels; the view is scrolled.
                Get<Button>(form, "OutputViewZoomMax").PerformClick();
                // A positive position is set, and reading it back gives the negatives, which are
                // added to content coordinates to get client coordinates.
                panel1.AutoScrollPosition = new Point(1000, 100);
                Point scroll = panel1.AutoScrollPosition;
                Assert.Equal(new Point(-1000, -100), scroll);
                SCellSimpleObj2 cell = Cell(form, 8, 2);
                // The centre of cell (8,2) in the content is (8*128+64, 2*128+64) = (1088, 320).
                // With scroll (-1000, -100) the click lands at client point (88, 220).
                MouseDown(panel1, 8 * 128 + 64 + scroll.X, 2 * 128 + 64 + scroll.Y);
                Assert.Equal(1, cell.selected);
                Assert.Equal(cell.id, Harness.Get(form, "numberOfSelectedImage1"));

                // Candidates come in rows of previews (17: the scroll bar width the user32 stand-in
                // reports); the first one of another colour is taken.
                int k = Array.FindIndex(cell.array, id => TileColour(form, id).B > 100 || TileColour(form, id).G > 100);
                // For example, with a usable width of 200 and previews of 60, there are 200 / 63 =
                // 3 columns, and box = (200 - 9) / 3 = 63.
                int width = panel3.Width - 17 - 6, columns = width / ((int)Harness.Get(form, "int_sizeOfPreviews") + 3);
                int box = (width - columns * 3) / columns;
                // The scroll height takes in the last row of candidates, full or not.
                Shot(panel3).Dispose();
                // The candidates must leave the last row part full. The rows are then counted
                // rounding up: 7 candidates in 3 columns make 3 rows.
                Assert.True(cell.array.Length % columns != 0 && panel3.AutoScrollMinSize.Height >= (cell.array.Length + columns - 1) / columns * (box + 3),
                    cell.array.Length + " candidates in rows of " + columns + ": " + panel3.AutoScrollMinSize);
                // The centre of candidate k: x steps by box from a margin of 3, y steps by box + 3
                // plus the same margin.
                MouseDown(panel3, 3 + box * (k % columns) + box / 2, (k / columns) * (box + 3) + 3 + box / 2);
                // The click stores the chosen candidate's id in the selected cell.
                Assert.Equal(cell.array[k], cell.newid);
                using (Bitmap view = Shot(panel1))
                {
                    Near(TileColour(form, cell.newid), view.GetPixel(8 * 128 + 64 + scroll.X, 2 * 128 + 64 + scroll.Y));
                    // The cell below, (8,3), still shows the red tile, so only the clicked cell
                    // changed.
                    Near(RedTile, view.GetPixel(8 * 128 + 64 + scroll.X, 3 * 128 + 64 + scroll.Y));
                }

                // The view keeps its cell pictures in the temp folder (libgdiplus writes them itself).
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(Application.UserAppDataPath, "temp")));
                // No file name in the user data folder may hold a backslash. Such a name is what a
                // path with backslashes becomes when it is written as one name on this platform.
                Assert.DoesNotContain(Directory.GetFiles(Application.UserAppDataPath), f => f.Contains("\\"));

                // Marked duplicates: a cell with the same tile as the selected one gets a frame.
                Get<CheckBox>(form, "checkBox3").Checked = true;
                // Cell (8,3) keeps the red tile, which other cells share, so with duplicates
                // marked some of them get a frame.
                MouseDown(panel1, 8 * 128 + 64 + scroll.X, 3 * 128 + 64 + scroll.Y);
                using (Bitmap view = Shot(panel1))
                {
                    // The left edge of cell (8,4), where a frame would be drawn.
                    Color frame = view.GetPixel(8 * 128 + scroll.X, 4 * 128 + 64 + scroll.Y);
                    Assert.True(frame.ToArgb() == Color.Blue.ToArgb() || frame.ToArgb() == Color.Green.ToArgb(), "frame " + frame);
                }

                // The navigator: zoomed in, a click selects the cell under it; its grid can be hidden.
                var panel2 = Get<Panel>(form, "panel2");
                Click(form, "SrcViewZoomIn");
                // After one zoom-in, a navigator cell is 8 pixels times 2, which is 16.
                int side = 8 * 2;
                MouseDown(panel2, 3 * side + side / 2, 2 * side + side / 2);
                Assert.Equal(Cell(form, 3, 2).id, Harness.Get(form, "numberOfSelectedImage1"));
                // With boxes shown, the grid line at x = 5 * side is grey.
                using (Bitmap grid = Shot(panel2)) Assert.Equal(Color.Gray.ToArgb(), grid.GetPixel(5 * side, 5 * side + side / 2).ToArgb());
                Get<CheckBox>(form, "chackBoxShowBoxes").Checked = false;
                // With the grid hidden, the same pixel shows the master's red left half.
                using (Bitmap grid = Shot(panel2)) Near(RedMaster, grid.GetPixel(5 * side, 5 * side + side / 2));
                Assert.Single(messages);
                form.Close();
            });
        }

        [Fact]
        public void TheOverlayBlendsTheMasterOverTheTilesAndIsKeptInTheOptions()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                Harness.AnswerMessageBoxes();
                MainForm form = Mosaic();
                var panel1 = Get<Panel>(form, "panel1");
                // The centre of cell (3,8) at 16 pixels a cell. It lies in the master's red half.
                int side = 16, x = 3 * side + side / 2, y = 8 * side + side / 2;
                using (Bitmap view = Shot(panel1)) Near(RedTile, view.GetPixel(x, y));

                // Classic at full level: the master part is laid over the tile as it is.
                Get<RadioButton>(form, "radioButton_classic").Checked = true;
                // The slider's top value, 255, shows as 100%.
                Get<MB.Controls.ColorSlider>(form, "colorSlider1").Value = 255;
                Assert.Equal("100%", Get<Label>(form, "label_overlayPercent").Text);
                Get<Button>(form, "button_applyOverlay").PerformClick();
                // After the overlay is applied, the apply button stays disabled.
                Assert.False(Get<Button>(form, "button_applyOverlay").Enabled);
                using (Bitmap view = Shot(panel1)) Near(RedMaster, view.GetPixel(x, y));

                // Advanced: soft light, the lighter red of the master lightens the tile's red, its
                // darker green and blue darken the tile's.
                Get<RadioButton>(form, "radioButton_advanced").Checked = true;
                Get<Button>(form, "button_applyOverlay").PerformClick();
                using (Bitmap view = Shot(panel1))
                {
                    Color blend = view.GetPixel(x, y);
                    // The blend must lie between the tile and the master: redder than the tile by
                    // more than 10, less green than it by more than 10, and still short of the
                    // master's red by more than 5.
                    Assert.True(blend.R > RedTile.R + 10 && blend.G < RedTile.G - 10 && blend.R < RedMaster.R - 5, "soft light " + blend);
                }
                // The level is changed after applying, and closing must save both the type (2 for
                // advanced) and this level to Options.ini.
                Get<MB.Controls.ColorSlider>(form, "colorSlider1").Value = 100;
                form.Close();
                string ini = File.ReadAllText(Path.Combine(Application.UserAppDataPath, "params", "Options.ini"));
                Assert.Contains("intTypeOfColorization=2", ini);
                Assert.Contains("intLevelOfColorization=100", ini);
            });
        }

        [Fact]
        public void TheMosaicIsSavedAtTheChosenSizeWithItsTilesAndTheWatermark()
        {
            Harness.NewProfile();
            // Options that ask for a collage id before saving.
            string options = Path.Combine(Application.UserAppDataPath, "params", "Options.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(options));
            // The file is written before the form starts, so the first start reads the collage id
            // switch as on.
            File.WriteAllText(options, File.ReadAllText(Path.Combine(Harness.ExeFolder, "InitialFiles", "Options.ini")).Replace("id_enable=0", "id_enable=1"));
            Harness.OnSta(() =>
            {
                var messages = Harness.AnswerMessageBoxes();
                MainForm form = Mosaic();
                var tabs = Get<TabControl>(form, "tabControl1");
                tabs.SelectedTab = Get<TabPage>(form, "tabPage5");
                var id = Get<TextBox>(form, "textBox_cid");
                Assert.True(id.Visible);
                Assert.False(Get<Button>(form, "bSave").Enabled);
                // "12a" is not a number, so Save stays disabled. "12" enables it and sets
                // collage_id to 12.
                id.Text = "12a";
                Assert.False(Get<Button>(form, "bSave").Enabled);
                id.Text = "12";
                Assert.True(Get<Button>(form, "bSave").Enabled);
                Assert.Equal(12, form.collage_id);
                Get<MB.Controls.ColorSlider>(form, "colorSlider_sizeofphotomosaic").Value = 10;
                // Each slider step adds to the size: at 10, a grid of size_ax by size_by cells
                // gives size_ax*10*2 by size_by*10*2 pixels. For size_ax 20, that is 400 pixels
                // wide.
                int width = form.size_ax * 10 * 2, height = form.size_by * 10 * 2;
                Assert.StartsWith(width + "*" + height + " pixels", Get<Label>(form, "labelSizeInPixels").Text);

                string file = Path.Combine(Folder(), "mosaic.png");
                AnswerSaveDialog(file, 3);
                Get<Button>(form, "bSave").PerformClick();
                // The bar shows right after the click, while saving goes on in the background.
                Assert.True(Get<ProgressBar>(form, "progressBar_SavingProcess").Visible);
                // Saving is over when a second box text has been collected and Save is enabled
                // again. That text must be the saved-to-file message with the path.
                Assert.True(Harness.PumpUntil(() => messages.Count == 2 && Get<Button>(form, "bSave").Enabled, 60000), "saved");
                Assert.Equal(form.GS("str_PhotoMosaicSavedToFileOk") + " " + file, messages[1]);
                Assert.False(Get<ProgressBar>(form, "progressBar_SavingProcess").Visible);
                using (var saved = new Bitmap(file))
                {
                    Assert.Equal(new Size(width, height), saved.Size);
                    // The lower half of a cell: the unregistered logo is stamped at the top.
                    Near(RedTile, saved.GetPixel(10, 15), 25);
                    Near(BlueTile, saved.GetPixel(width - 10, 15), 25);
                    // Counts pixels brighter than 0.8. The red and blue tiles are darker than
                    // that, so the bright pixels come from the watermark.
                    int white = 0;
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                            if (saved.GetPixel(x, y).GetBrightness() > 0.8f) white++;
                    Assert.True(white > 100, "watermark pixels " + white);
                }

                // The three renders, written beside the chosen name.
                Get<CheckBox>(form, "checkBox_tree_renders_enable").Checked = true;
                string tree = Path.Combine(Path.GetDirectoryName(file), "tree.jpg");
                AnswerSaveDialog(tree, 0);
                Get<Button>(form, "bSave").PerformClick();
                Assert.True(Harness.PumpUntil(() => messages.Count == 3 && Get<Button>(form, "bSave").Enabled, 60000), "renders");
                foreach (string render in new[] { "Render_1_", "Render_2_", "Render_3_" })
                {
                    // Each render is written with its prefix before the chosen file name, at the
                    // mosaic's width.
                    using (var saved = new Bitmap(Path.Combine(Path.GetDirectoryName(file), render + "tree.jpg"))) Assert.Equal(width, saved.Width);
                }

                // The slider's left end: the smallest mosaic, still with its tiles.
                Get<CheckBox>(form, "checkBox_tree_renders_enable").Checked = false;
                // At the left end the factor leaves size_ax*2 by size_by*2 pixels.
                Get<MB.Controls.ColorSlider>(form, "colorSlider_sizeofphotomosaic").Value = 0;
                Assert.StartsWith(form.size_ax * 2 + "*" + form.size_by * 2 + " pixels", Get<Label>(form, "labelSizeInPixels").Text);
                string small = Path.Combine(Path.GetDirectoryName(file), "small.png");
                AnswerSaveDialog(small, 3);
                Get<Button>(form, "bSave").PerformClick();
                Assert.True(Harness.PumpUntil(() => messages.Count == 4 && Get<Button>(form, "bSave").Enabled, 60000), "small");
                using (var saved = new Bitmap(small))
                {
                    Assert.Equal(new Size(form.size_ax * 2, form.size_by * 2), saved.Size);
                    // The tolerance is wider here because at this size the tiles are scaled down
                    // the most.
                    Near(RedTile, saved.GetPixel(2, saved.Height - 2), 60);
                    Near(BlueTile, saved.GetPixel(saved.Width - 3, saved.Height - 2), 60);
                }
                tabs.SelectedTab = Get<TabPage>(form, "tabPage4");
                // Back on tab 4, button11 is enabled after saving.
                Assert.True(Get<Button>(form, "button11").Enabled);
                form.Close();
            });
        }

        /// <summary>Classic gives the master part the level as alpha; none leaves the tile itself.</summary>
        [Fact]
        public void ClassicOverlayIsTheMasterAtTheLevelAndNoneIsTheTile()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var tile = new Bitmap(4, 4);
                var master = new Bitmap(4, 4);
                using (var g = Graphics.FromImage(tile)) g.Clear(BlueTile);
                using (var g = Graphics.FromImage(master)) g.Clear(RedMaster);
                // Type 1 at level 100 gives the master's colour with alpha 100.
                Assert.Equal(Color.FromArgb(100, RedMaster), form.GetCurrentCellImageWithColorization(tile, master, 1, 100).GetPixel(2, 2));
                // Type 0 returns the very tile object passed in, not a copy.
                Assert.Same(tile, form.GetCurrentCellImageWithColorization(tile, master, 0, 100));
                form.Close();
            });
        }

        [Fact]
        public void AnExistingFileIsNotOverwritten()
        {
            Harness.NewProfile();
            string file = Path.Combine(Folder(), "taken.png");
            File.WriteAllText(file, "taken");
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var messages = Harness.AnswerMessageBoxes();
                AnswerSaveDialog(file, 3);
                // No mosaic has been made. Choosing the existing file must show the already-exists
                // message, start no saving and leave the file's text as it was.
                Click(form, "bSave");
                Assert.Contains(form.GS("str_Thisfilealreadyexists"), messages);
                Assert.False(form.boolStartSavingOfMosaicFactoryRunning);
                Assert.Equal("taken", File.ReadAllText(file));
                form.Close();
            });
        }
    }
}
