using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace oblaria
{
    /// <summary>
    /// One placed tile of the mosaic, built by MasterImage2.CreateArrayOfOutputImages from the
    /// tile's anchor cell.
    /// </summary>
    public class OutputImage
    {
        /// <summary>
        /// The library photo of this tile.
        /// </summary>
        public CellImage pikofoutputimage;

        public string fullname;
        public int id;

        /// <summary>
        /// Grid position of the anchor (top-left) cell.
        /// </summary>
        public int X;
        public int Y;

        /// <summary>
        /// Size of the tile in pixels at full scale (divisor 1).
        /// </summary>
        public int width;
        public int height;

        /// <summary>
        /// 3 for a tile three columns by two rows, 2 for two columns by three rows.
        /// </summary>
        public int type;

        public int fullmiddleR;
        public int fullmiddleG;
        public int fullmiddleB;

        /// <summary>
        /// Colour spread of the master area under the tile; the array is sorted by it.
        /// </summary>
        public int raznost;

        public int selected;

        /// <summary>
        /// The tile photo at the zoom made by the last PutData call.
        /// </summary>
        public Bitmap data;

        /// <summary>
        /// Makes data: the tile photo, with its stored flip and rotation, at 1/delitel of the
        /// tile's full size. Example: a 300x200 tile and delitel 5 give 60x40. The previous data
        /// is disposed.
        /// </summary>
        public void PutData(int delitel)
        {
            int w = Math.Max(1, width / delitel);
            int h = Math.Max(1, height / delitel);
            Bitmap zoomed = new Bitmap(w, h);
            using (Bitmap source = pikofoutputimage.GetBitmapWithTrans())
            using (Graphics g = Graphics.FromImage(zoomed))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(source, 0, 0, w, h);
            }
            if (data != null)
            {
                data.Dispose();
            }
            data = zoomed;
        }
    }
}
