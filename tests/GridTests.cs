using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace oblaria.Tests
{
    /// <summary>Tab 3: the grid over the master image, its editing, and the mosaic made on it.</summary>
    public class GridTests
    {
        static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "oblaria-grid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A 400x300 master, red left of x = edge and blue right of it.</summary>
        static string Master(int edge = 130)
        {
            string master = Path.Combine(Folder(), "master.png");
            using (var bmp = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, edge, 0, 400 - edge, 300);
                bmp.Save(master, ImageFormat.Png);
            }
            return master;
        }

        /// <summary>A folder of flat tiles, one of each colour, each with its own dot.</summary>
        static string Tiles(params Color[] colours)
        {
            string dir = Folder();
            for (int i = 0; i < colours.Length; i++)
            {
                using (var bmp = new Bitmap(40, 30))
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(colours[i]);
                    bmp.SetPixel(i % 40, 0, Color.Black);
                    bmp.Save(Path.Combine(dir, "tile" + i + ".jpg"), ImageFormat.Jpeg);
                }
            }
            return dir;
        }

        /// <summary>The middle colour of the tile a cell got.</summary>
        static Color TileOf(MainForm form, SCellSimpleObj2 cell)
        {
            var tile = (CellImage)((System.Collections.ArrayList)Harness.Get(form, "cellImages_2x2Box"))[cell.newid];
            using (var bmp = new Bitmap(tile.fullname)) return bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
        }

        static T Get<T>(MainForm form, string name) => (T)Harness.Get(form, name);

        /// <summary>Raises a button's Click event, whether or not its tab shows.</summary>
        static void Click(MainForm form, string button) => Harness.Call(Get<Button>(form, button), "OnClick", EventArgs.Empty);

        /// <summary>Loads the master with about 300 cells and makes the grid with button8.</summary>
        static void MakeGrid(MainForm form, int edge = 130)
        {
            form.LoadMasterImage(Master(edge));
            Get<NumericUpDown>(form, "numericUpDown1").Value = 300;
            Click(form, "button8");
            Assert.True(Harness.PumpUntil(() => Get<Button>(form, "button8").Text == form.GS("ep_Crteatephotomosaic")), "grid");
        }

        static List<SourceMiniCell> Shown(MainForm form) => form.AllSourceBlocks_dict.Values.Where(c => c.isShow1).ToList();

        /// <summary>A cell's column in first-level cells (a level-3 cell is half as wide).</summary>
        static double Column(SourceMiniCell c) => (c.intXOfLevel + 0.5) / Math.Pow(2, c.level - 2);

        /// <summary>Clicks the top left quarter of a cell on the grid of tab 3.</summary>
        static void ClickCell(MainForm form, SourceMiniCell cell, MouseButtons button)
        {
            var tabs = Get<TabControl>(form, "tabControl1");
            var tab3 = Get<TabPage>(form, "tabPage3");
            if (!tabs.TabPages.Contains(tab3)) tabs.TabPages.Add(tab3);
            tabs.SelectedTab = tab3;
            Harness.PumpUntil(() => false, 500);
            var board = Get<MyDrawingBoard>(form, "drawingBoard2");
            Rectangle d = board.DestRect;
            double size = Math.Min((double)d.Width / form.size_ax, (double)d.Height / form.size_by);
            int x = (int)(d.X + (d.Width - size * form.size_ax) / 2 + (cell.intXOfLevel + 0.25) * size);
            int y = (int)(d.Y + (d.Height - size * form.size_by) / 2 + (cell.intYOfLevel + 0.25) * size);
            Harness.Call(board, "OnMouseDown", new MouseEventArgs(button, 1, x, y, 0));
        }

        [Fact]
        public void GridSizeAndAdditionalSettingsChangeTheGridAndAreSaved()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                form.LoadMasterImage(Master());
                Get<NumericUpDown>(form, "numericUpDown1").Value = 300;
                Assert.InRange(form.size_ax * form.size_by, 200, 300);
                Assert.InRange(form.size_ax * 300 - form.size_by * 400, -400, 400);

                Harness.AnswerNext<AdditionalSettings>(d =>
                {
                    d.radioButton_3.Checked = true;
                    d.checkBox8.Checked = false;
                    d.numericUpDown1.Value = 7;
                }, DialogResult.OK);
                Click(form, "button9");
                Assert.Equal(3, form.intLevels);
                Assert.False(form.isDeleteDubles);
                string ini = File.ReadAllText(Path.Combine(Application.UserAppDataPath, "params", "Options.ini"));
                Assert.Contains("intMasterImageSizeInCells=300", ini);
                Assert.Contains("intLevels=3", ini);
                Assert.Contains("isDeleteDubles=0", ini);
                Assert.Contains("Radius=7", ini);
                form.Close();
            });
        }

        /// <summary>The split threshold: cells on the colour edge end smaller than in the flat red.</summary>
        [Fact]
        public void MakeGridSplitsTheCellsOnAColourEdge()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var messages = Harness.AnswerMessageBoxes();
                MakeGrid(form);
                int edge = 130 * form.size_ax / 400;
                var shown = Shown(form);
                Assert.All(shown.Where(c => Column(c) > 3 && Column(c) < edge - 1), c => Assert.Equal(2, c.level));
                Assert.All(shown.Where(c => (int)Column(c) == edge), c => Assert.True(c.level > 2));
                Assert.Equal(form.size_ax * form.size_by, form.array_SourceMiniCells2_FirstLevel_ids.Count);
                Assert.Contains(form.GS("left_and_right_mouse"), messages);
                form.Close();
            });
        }

        /// <summary>A grid made faster than the progress timer ticks still has its end reported.</summary>
        [Fact]
        public void TheEndOfAQuickGridIsReported()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                Harness.AnswerMessageBoxes();
                form.LoadMasterImage(Master());
                Get<NumericUpDown>(form, "numericUpDown1").Value = 10;
                Click(form, "button8");
                Assert.True(Harness.PumpUntil(() => Get<Button>(form, "button8").Enabled && Get<Button>(form, "button9").Enabled, 3000));
                Assert.Equal(form.GS("ep_Crteatephotomosaic"), Get<Button>(form, "button8").Text);
                form.Close();
            });
        }

        [Fact]
        public void SplitThenMergeGivesBackTheGridAndLevelsMergeWhole()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                Harness.AnswerMessageBoxes();
                form.intLevels = 3;
                MakeGrid(form);
                var before = Shown(form).Select(c => c.id).OrderBy(i => i).ToList();

                SourceMiniCell cell = Shown(form).First(c => c.level == 2 && Column(c) > 3);
                ClickCell(form, cell, MouseButtons.Left);
                Assert.False(cell.isShow1);
                Assert.True(cell.c1.isShow1 && cell.c2.isShow1 && cell.c3.isShow1 && cell.c4.isShow1);
                Assert.Equal(before.Count + 3, Shown(form).Count);

                ClickCell(form, cell, MouseButtons.Right);
                Assert.Equal(before, Shown(form).Select(c => c.id).OrderBy(i => i).ToList());

                Assert.Contains(Shown(form), c => c.level == 4);
                Click(form, "button10");
                Assert.DoesNotContain(Shown(form), c => c.level == 4);
                Assert.Contains(Shown(form), c => c.level == 3);
                form.Close();
            });
        }

        /// <summary>A grid made again with fewer levels splits its cells no deeper than those levels.</summary>
        [Fact]
        public void FewerLevelsLimitTheSplitOfTheNextGrid()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                Harness.AnswerMessageBoxes();
                form.intLevels = 3;
                MakeGrid(form);
                Harness.AnswerNext<AdditionalSettings>(d => d.radioButton_2.Checked = true, DialogResult.OK);
                Click(form, "button9");
                Click(form, "button8");
                Assert.True(Harness.PumpUntil(() => Get<Button>(form, "button8").Text == form.GS("ep_Crteatephotomosaic")));
                Assert.DoesNotContain(Shown(form), c => c.level > 3);

                SourceMiniCell cell = Shown(form).First(c => c.level == 2 && Column(c) > 3);
                ClickCell(form, cell, MouseButtons.Left);
                ClickCell(form, cell, MouseButtons.Left);
                Assert.True(cell.c1.isShow1);
                Assert.DoesNotContain(Shown(form), c => c.level > 3);
                form.Close();
            });
        }

        /// <summary>Creates the mosaic on the grid with the second click on button8.</summary>
        static void CreateMosaic(MainForm form)
        {
            Click(form, "button8");
            Assert.True(Harness.PumpUntil(() => !form.boolStartCreationOfMosaicFactoryRunning_2
                && Get<TabControl>(form, "tabControl1").SelectedTab == Get<TabPage>(form, "tabPage4"), 60000), "mosaic");
        }

        static IEnumerable<SCellSimpleObj2> Cells(MainForm form) =>
            form.dict_SourceMiniCells2_simple.Values.Where(c => c.isShow1 && !c.bool_firstLevel_and_Splitted);

        [Fact]
        public void MosaicGivesEachCellATileOfItsColour()
        {
            Harness.NewProfile();
            string tiles = Tiles(Color.Red, Color.Red, Color.Blue, Color.Blue, Color.Yellow);
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                Harness.AnswerMessageBoxes();
                Assert.True(Harness.Import(form, tiles), "import");
                form.isDeleteDubles = false;
                MakeGrid(form);
                CreateMosaic(form);
                foreach (var cell in Cells(form))
                {
                    var colour = form.AllSourceBlocks_dict[cell.id].AverageColor;
                    Color tile = TileOf(form, cell);
                    if (colour.R > 200 && colour.B < 60) Assert.True(tile.R > 200 && tile.G < 60 && tile.B < 60, "red cell " + cell.id + " got " + tile);
                    if (colour.B > 200 && colour.R < 60) Assert.True(tile.B > 200 && tile.R < 60 && tile.G < 60, "blue cell " + cell.id + " got " + tile);
                }
                var xml = new System.Xml.XmlDocument();
                xml.Load(Path.Combine(form.GetCurrentApplicationDataFolder_SAVE(), "output.xml"));
                Assert.Equal(form.dict_SourceMiniCells2_simple.Count, xml.SelectNodes("/root/data/cellimage").Count);
                form.Close();
            });
        }

        /// <summary>With duplicates replaced, no two cells within the radius share a photo.</summary>
        [Fact]
        public void DuplicatesAreReplacedWithinTheRadius()
        {
            Harness.NewProfile();
            string tiles = Tiles(Enumerable.Range(0, 14).Select(i => Color.FromArgb(200 + i, 20 + i, 20)).ToArray());
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                Harness.AnswerMessageBoxes();
                Assert.True(Harness.Import(form, tiles), "import");
                form.isDeleteDubles = true;
                form.intRadiusOfDuplicates = 1;
                MakeGrid(form, 400);
                CreateMosaic(form);
                var cells = Cells(form).ToList();
                int window = (int)(1 * Math.Sqrt(2)) + 1;
                foreach (var a in cells)
                {
                    Assert.DoesNotContain(cells, b => b != a && b.level == a.level && b.newIdMD5 == a.newIdMD5
                        && Math.Abs(b.intXOfLevel - a.intXOfLevel) <= window && Math.Abs(b.intYOfLevel - a.intYOfLevel) <= window);
                }
                form.Close();
            });
        }
    }
}
