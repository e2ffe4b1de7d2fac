using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace oblaria.Tests
{
    /// <summary>The rules of the program's own new classes (comparers, soft light, language packs).</summary>
    public class RulesTests
    {
        [Fact]
        public void GridSplitsAllButTheSmoothestBlocksAndSweepsInReadingOrder()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                // 8 x 6 first-level blocks of 12 px (2 levels); block k holds a grey ramp of
                // amplitude 2k + 2, so block k is the (k+1)-th smoothest.
                form.size_ax = 8;
                form.size_by = 6;
                var master = new Bitmap(96, 72);
                for (int k = 0; k < 48; k++)
                    for (int x = 0; x < 12; x++)
                        for (int y = 0; y < 12; y++)
                        {
                            int v = 128 + (2 * k + 2) * (x - 6) / 6;
                            master.SetPixel(k % 8 * 12 + x, k / 8 * 12 + y, Color.FromArgb(v, v, v));
                        }
                form.MainImage_1500_1500 = master;
                form.method_CollectSourceCellsSegmentation(0);

                // Weight of the first level: 2 (levels below it) x 4.0 (Options.ini's correction),
                // so 48 / 8 = 6 blocks, the smoothest, stay whole and the others are split.
                var whole = form.array_SourceMiniCells2_FirstLevel_ids.Cast<int>()
                    .Select(id => form.dict_SourceMiniCells2_simple[id])
                    .Where(c => !c.bool_firstLevel_and_Splitted)
                    .Select(c => c.src_global_x / 12 + c.src_global_y / 12 * 8).OrderBy(k => k);
                Assert.Equal(Enumerable.Range(0, 6), whole);

                // The duplicate pass lets the cells of a level choose in rows, left to right.
                var cells = new ArrayList(form.dict_SourceMiniCells2_simple.Values.Where(c => c.level == 3).ToList());
                cells.Sort(new MyComparerSCellSimpleObj2());
                var order = cells.Cast<SCellSimpleObj2>().Select(c => c.intYOfLevel * 1000 + c.intXOfLevel).ToList();
                Assert.Equal(order.OrderBy(p => p), order);
                form.Close();
            });
        }

        [Fact]
        public void CandidateTilesComeBestMatchFirst()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                form.cellImages_2x2Box = new ArrayList
                {
                    new CellImage { L1 = 10 }, new CellImage { L1 = 50 }, new CellImage { L1 = 90 },
                };
                var cell = new short[27];
                cell[0] = 55;
                Assert.Equal(new[] { 1, 2, 0 }, form.Get_ID_OfBestBlockForBoxColors_short(cell));
                form.Close();
            });
        }

        [Fact]
        public void SoftLightColorizationLightensAndDarkensTheTile()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var tile = new Bitmap(4, 4);
                var master = new Bitmap(4, 4);
                using (var g = Graphics.FromImage(tile)) g.Clear(Color.FromArgb(128, 128, 128));
                using (var g = Graphics.FromImage(master))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Black, 0, 0, 2, 4);
                    g.FillRectangle(new SolidBrush(Color.FromArgb(128, 128, 128)), 0, 3, 4, 1);
                }
                // Type 2: the master part blended onto the tile in soft light, then given the
                // colorization level as alpha.
                Bitmap result = form.GetCurrentCellImageWithColorization(tile, master, 2, 200);
                Assert.Equal(Color.FromArgb(200, 64, 64, 64), result.GetPixel(0, 0));
                Assert.Equal(Color.FromArgb(200, 181, 181, 181), result.GetPixel(3, 0));
                Assert.Equal(Color.FromArgb(200, 128, 128, 128), result.GetPixel(3, 3));
                form.Close();
            });
        }

        [Fact]
        public void LanguageMenuLeavesOutXmlFilesThatAreNoPacks()
        {
            Harness.NewProfile();
            // Not well-formed, and well-formed without the pack's names.
            string broken = Path.Combine(Harness.ExeFolder, "Broken.xml");
            string notes = Path.Combine(Harness.ExeFolder, "Notes.xml");
            File.WriteAllText(broken, "<Language name=\"Broken\" LongName=\"Broken\" ShortName=\"B\" version=\"1\"><Strings>");
            File.WriteAllText(notes, "<Notes><Strings><a>b</a></Strings></Notes>");
            try
            {
                Harness.OnSta(() =>
                {
                    MainForm form = Harness.StartMainForm();
                    var menu = (ToolStripMenuItem)Harness.Get(form, "languageЯзыкToolStripMenuItem");
                    Assert.Equal(new[] { "English" }, menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    form.Close();
                });
            }
            finally
            {
                File.Delete(broken);
                File.Delete(notes);
            }
        }
    }
}
