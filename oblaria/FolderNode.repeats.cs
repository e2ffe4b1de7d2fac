// Repeats of declarations from FolderNode.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
    //структура, описывающая элемент коллажа
    public class CellImage
    {
        /// <summary>
        /// Path of the photo file. GetBitmapWithTrans loads nothing while it is empty, and the
        /// parameterless constructor sets it to empty.
        /// </summary>
        public string fullname;

        /// <summary>
        /// Pixel width and height, set only through the constructors and copied by ClonePik.
        /// </summary>
        public int width;
        public int height;

        /// <summary>
        /// Identifier taken from the constructor's identificator parameter.
        /// </summary>
        public int id;

        /// <summary>
        /// Nine L, A, B triples, indexed 1 to 9. The full constructor fills L from r1..r9, A from
        /// g1..g9 and B from b1..b9 in that order, so argument order matters when building one by
        /// hand.
        /// </summary>
        public short L1;
        public short A1;
        public short B1;

        public short L2;
        public short A2;
        public short B2;

        public short L3;
        public short A3;
        public short B3;

        public short L4;
        public short A4;
        public short B4;

        public short L5;
        public short A5;
        public short B5;

        public short L6;
        public short A6;
        public short B6;

        public short L7;
        public short A7;
        public short B7;

        public short L8;
        public short A8;
        public short B8;

        public short L9;
        public short A9;
        public short B9;

        /// <summary>
        /// Loads the photo from fullname and applies the stored flags in a fixed order: mirror,
        /// then L90 (Rotate270), then R90, then R180. The flags add up, so L90 and R90 both set
        /// cancel out. The caller always gets a bitmap it owns: a blank 10×10 one when fullname is
        /// empty, the file is missing or loading throws.
        /// </summary>
        public Bitmap GetBitmapWithTrans()
        {
            // Fallback result, returned when nothing gets loaded.
            Bitmap imageOrig = new Bitmap(10,10);
            if (this.fullname!="")
            {
                // Every exception is swallowed. If one occurs after loading, the loaded bitmap is
                // returned with only the flips done so far.
                try 
                {
                    if (System.IO.File.Exists(fullname))
                    {
                        
                        // Logged before loading, so the log shows the path even when loading then
                        // fails.
                        MainForm.Instance.WriteLogFile1("GetBitmapWithTrans=" + fullname);
                        imageOrig = new Bitmap(fullname);
                        //применяем транформации к изображению
                        if (Mirror == 1)
                        {
                            // The mirror runs before any rotation. Flipping before or after a
                            // quarter turn gives different pictures, so the order matters.
                            imageOrig.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        }
                        if (L90 == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.Rotate270FlipNone);

                        }
                        if (R90 == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        if (R180 == 1)
                        {
                            imageOrig.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                    }
                   
                }
                catch (Exception)
                {
                }
                
            }
            
            return imageOrig;


        }

        /// <summary>
        /// Both constructors assign IdCARCI and IdFolders, so these -1 initial values never survive
        /// construction.
        /// </summary>
        public int IdCARCI = -1;
        public int IdFolders = -1;
        /// <summary>
        /// MD5 string of the photo; method_b8 copies it into the mosaic cell it picks.
        /// </summary>
        public string MD5 = "";
        /// <summary>
        /// Both orientations are only stored here and copied by ClonePik.
        /// </summary>
        public ENUM_ORIENTATION OrientationCurrent = ENUM_ORIENTATION.none;
        public ENUM_ORIENTATION OrientationOrig = ENUM_ORIENTATION.none;
        /// <summary>
        /// Transform flags read by GetBitmapWithTrans, where only the value 1 turns a step on and
        /// any other value is ignored.
        /// </summary>
        public int Mirror = 0;
        public int L90 = 0;
        public int R90 = 0;
        public int R180 = 0;

        /// <summary>
        /// Puts every field at its zero value: identifiers 0, empty fullname and MD5, no
        /// orientation and no transforms. The short fields not listed here are 0 anyway by C#
        /// defaults.
        /// </summary>
        public CellImage()
        {
            IdCARCI = 0;
            IdFolders = 0;
            MD5 = "";
            OrientationCurrent = ENUM_ORIENTATION.none;
            OrientationOrig = ENUM_ORIENTATION.none;
            Mirror = 0;
            L90 = 0;
            R90 = 0;
            R180 = 0;

            width = 0;
            height = 0;
            id = 0;
            fullname = "";
            L1 = 0;
            L2 = 0;
            L3 = 0;
            L4 = 0;

            A1 = 0;
            A2 = 0;
            A3 = 0;

            B1 = 0;
            B2 = 0;
            B3 = 0;
            B4 = 0;



        }
        /// <summary>
        /// Full constructor, also used by ClonePik. The parameters come in this order: path, id,
        /// width, height, the r, g and b runs of nine, then the library and transform fields.
        /// </summary>
        public CellImage(
            string name,
            int identificator,
            int lwidth,
            int lheight,
            short r1,
            short r2,
            short r3,
            short r4,
            short r5,
            short r6,
            short r7,
            short r8,
            short r9,
            short g1,
            short g2,
            short g3,
            short g4,
            short g5,
            short g6,
            short g7,
            short g8,
            short g9,
            short b1,
            short b2,
            short b3,
            short b4,
            short b5,
            short b6,
            short b7,
            short b8,
            short b9,
            int IdCARCI_,
            int IdFolders_,
            string MD5_,
            ENUM_ORIENTATION OrientationCurrent_,
            ENUM_ORIENTATION OrientationOrig_,
            int Mirror_,
            int L90_,
            int R90_,
            int R180_
            )
        {
            IdCARCI = IdCARCI_;
            IdFolders = IdFolders_;
            MD5 = MD5_;
            OrientationCurrent = OrientationCurrent_;
            OrientationOrig = OrientationOrig_;
            Mirror = Mirror_;
            L90 = L90_;
            R90 = R90_;
            R180 = R180_;

            width = lwidth;
            height = lheight;
            id = identificator;
            fullname = name;

            L1 = r1;
            L2 = r2;
            L3 = r3;
            L4 = r4;
            L5 = r5;
            L6 = r6;
            L7 = r7;
            L8 = r8;
            L9 = r9;

            A1 = g1;
            A2 = g2;
            A3 = g3;
            A4 = g4;
            A5 = g5;
            A6 = g6;
            A7 = g7;
            A8 = g8;
            A9 = g9;

            B1 = b1;
            B2 = b2;
            B3 = b3;
            B4 = b4;
            B5 = b5;
            B6 = b6;
            B7 = b7;
            B8 = b8;
            B9 = b9;

        }
        /// <summary>
        /// Returns a new CellImage with every field copied through the full constructor, so
        /// changing the clone's flags or colours leaves the original as it is. The strings are
        /// shared references, and C# strings are immutable.
        /// </summary>
        public CellImage ClonePik() 
        {
            return new CellImage(
            this.fullname,
            this.id,
            this.width,
            this.height,
            this.L1,
            this.L2,
            this.L3,
            this.L4,
            this.L5,
            this.L6,
            this.L7,
            this.L8,
            this.L9,
            this.A1,
            this.A2,
            this.A3,
            this.A4,
            this.A5,
            this.A6,
            this.A7,
            this.A8,
            this.A9,
            this.B1,
            this.B2,
            this.B3,
            this.B4,
            this.B5,
            this.B6,
            this.B7,
            this.B8,
            this.B9,
            this.IdCARCI,
            this.IdFolders,
            this.MD5,
            this.OrientationCurrent,
            this.OrientationOrig,
            this.Mirror,
            this.L90,
            this.R90,
            this.R180                
                );
                  
        
        }
	}
}
