/*
 * Runs the program's image, library and licence code from xUnit tests, each on a fresh profile
 * from Harness.NewProfile with the main form on an STA thread via Harness.OnSta. The tile test
 * writes a JPEG with an extra segment, then checks decoding, resizing and the cell picture by
 * sampling colours with a tolerant comparison. The library test chains database calls through the
 * folder's IdFolders. The licence test checks one return value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace oblaria.Tests
{
    /// <summary>The program's own code run through the stand-ins of stubs/.</summary>
    public class StandInTests
    {
        [Fact]
        public void TileIsDecodedTurnedByItsExifResizedAndRendered()
        {
            // The file lies in the fresh profile folder, so no earlier run's tile is read.
            string file = Path.Combine(Harness.NewProfile(), "tile.jpg");
            // 40 x 30, red left half, blue right half, EXIF orientation 6 (turn 90 degrees right).
            var bitmap = new Bitmap(40, 30);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 20, 30);
            }
            var jpeg = new MemoryStream();
            bitmap.Save(jpeg, ImageFormat.Jpeg);
            byte[] exif =
            {
                0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                (byte)'M', (byte)'M', 0, 42, 0, 0, 0, 8, 0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1, 0, 6, 0, 0, 0, 0, 0, 0,
            };
            byte[] bytes = jpeg.ToArray();
            // The segment goes after the first two bytes, the JPEG start-of-image marker, so the
            // decoder meets it before everything the encoder wrote.
            File.WriteAllBytes(file, bytes.Take(2).Concat(exif).Concat(bytes.Skip(2)).ToArray());

            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                var decoded = (Bitmap)form.GetImageFromFileName2(file, ".jpg");
                // Turning 40 x 30 a quarter right gives 30 x 40 and moves the red left half to the
                // top, so (15, 5) is red and (15, 35) blue.
                Assert.Equal(new Size(30, 40), decoded.Size);
                AssertNear(Color.Red, decoded.GetPixel(15, 5));
                AssertNear(Color.Blue, decoded.GetPixel(15, 35));

                // At 10 x 20 the split stays at mid-height: rows 2 and 17 lie well inside the top
                // and bottom halves.
                var resized = (Bitmap)form.GetResizedImageFromEnotherImage(decoded, 10, 20, 6);
                Assert.Equal(new Size(10, 20), resized.Size);
                AssertNear(Color.Red, resized.GetPixel(5, 2));
                AssertNear(Color.Blue, resized.GetPixel(5, 17));

                // The cell picture of the saved mosaic, koeff x koeff.
                var cellPicture = (Bitmap)form.GetAdaptationHbitmapOfImage_EM(resized, 8, 0, file, 0, 0, 0, "", "");
                Assert.Equal(new Size(8, 8), cellPicture.Size);
                AssertNear(Color.Red, cellPicture.GetPixel(4, 1));
                AssertNear(Color.Blue, cellPicture.GetPixel(4, 6));
                form.Close();
            });
        }

        /// <summary>
        /// Allows a difference under 40 in each of R, G and B, since JPEG compression and
        /// resampling shift pure colours; alpha is not compared.
        /// </summary>
        static void AssertNear(Color expected, Color actual)
        {
            Assert.True(Math.Abs(expected.R - actual.R) < 40 && Math.Abs(expected.G - actual.G) < 40 && Math.Abs(expected.B - actual.B) < 40,
                "expected about " + expected + ", got " + actual);
        }

        [Fact]
        public void LibraryKeepsAFolderItsOriginalsAndTheirCellImages()
        {
            string profile = Harness.NewProfile();
            Harness.OnSta(() =>
            {
                MainForm form = Harness.StartMainForm();
                DataModel_Local1 db = form.dm_local;
                var folder = new FolderNode(FolderNodeTypes.ROOTGROUPFOLDERNODE) { RealName = profile, FullFolderPath = profile, VirtualName = "tiles", Type = "1" };
                Assert.Equal(DbQueryResult.OK, db.AddNewGroupFolderNode(ref folder, 0));
                // The node goes by ref: a second node with the same RealName is reported
                // ALRADYPRESENT and comes back with the first node's IdFolders and guidID.
                var same = new FolderNode(FolderNodeTypes.ROOTGROUPFOLDERNODE) { RealName = profile };
                Assert.Equal(DbQueryResult.ALRADYPRESENT, db.AddNewGroupFolderNode(ref same, 0));
                Assert.Equal(folder.IdFolders, same.IdFolders);
                Assert.Equal(folder.guidID, same.guidID);

                folder.chacked = true;
                db.UpdateFolderNodes_Chacked(folder);
                string photo = Path.Combine(profile, "a.jpg");
                // The MD5 string links the original to its cell-image row and is the key of the
                // lookup below.
                db.InsertNewFileToOriginals(new QueueElement { FullName = photo, IdFolders = folder.IdFolders }, "0123abcd", false);
                db.InsertNewCARCIToDB(new ArrayList { new CARCIElement { IdFolders = folder.IdFolders, MD5 = "0123abcd", LabData = "1;2;3" } });
                Assert.Equal(photo, db.SelectFullNameFromOriginalByMD5("0123abcd"));

                // The folder list of tab 2 is read back from the database, and the cell images of
                // its checked folders.
                form.FillListOfFolders();
                var list = (CheckedListBox)Harness.Get(form, "checkedListBox1");
                var node = list.Items.Cast<FolderNode>().Single(n => n.IdFolders == folder.IdFolders);
                Assert.Equal(folder.guidID, node.guidID);
                // One image: the single original inserted above.
                Assert.Equal(1, node.NumberOfImages);
                Assert.True(node.chacked);
                var cell = (CARCIElement)db.SelectAllCARCIToArrayList().Cast<CARCIElement>().Single();
                Assert.Equal("0123abcd", cell.MD5);
                Assert.Equal("1;2;3", cell.LabData);
                // The cell row gets a global Guid of its own, which must not stay empty.
                Assert.NotEqual(Guid.Empty, cell.IdCARCI_Global);

                // A batch that fails part-way (a row that is no file) is rolled back and leaves the
                // library free for the import threads.
                var batch = new ArrayList { new FileData(photo, "a.jpg", ".jpg", 1, profile), "b.jpg" };
                // The second item is a string, not a FileData, so the cast inside fails part-way.
                Assert.Throws<InvalidCastException>(() => db.InsertIdFoldersAndFilesToQueue(batch, folder.IdFolders));
                // The count runs on another thread with a five-second wait, showing the lock was
                // released; 0 shows the first row was rolled back.
                var queue = System.Threading.Tasks.Task.Run(() => db.GetQueueElementsArrayList().Count);
                Assert.True(queue.Wait(5000), "the library stays locked");
                Assert.Equal(0, queue.Result);
                form.Close();
            });
        }

        [Fact]
        public void LicenceCheckRefusesAKeyWithTheServersHash()
        {
            Harness.NewProfile();
            Harness.OnSta(() =>
            {
                // A return of 0 from IsRegisteredFunction_2 is the refusal expected for this key
                // and hash.
                MainForm form = Harness.StartMainForm();
                // A stored key and a hash as the server would send it, both long enough for the
                // start's check to ask the image library.
                Assert.Equal(0, form.IsRegisteredFunction_2("ABCDE-12345-FGHIJ", "0123456789abcdef"));
                form.Close();
            });
        }
    }
}
