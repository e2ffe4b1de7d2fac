/*
 * Stretches each colour channel of a bitmap to the full 0–255 range, then lays the result over a
 * copy of the original. CreateImageAfterTransparentFilter1 redraws the input as 32bpp ARGB and
 * locks it. It calls CollectInformation to find each channel's minimum and maximum and fill
 * m_byLut, then ProcessAutoContrastFilter maps every pixel through that table into a second
 * bitmap. The table is instance state built by the scan, so the mapping must come after the scan
 * of the same image. The stretched bitmap goes through TransparentFilterFactory_last2 with a level
 * taken from intPercentIntensivity and is drawn onto a PArgb clone, which is returned.
 */
namespace EasyDigitalPhotoEditor.EffectFactories {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal class AutoContrastFilterFactory
    {
        //for autocontrast
        public int intPercentIntensivity = 100;
        public int m_nLevel = 0;
        private int intMaxValue = 255;
        //for auto contrast filter
        private int[] m_LUT = new int[256];

        /// <summary>
        /// Minimums start at 255 and maximums at 0, so the first pixel sets both. These are fields
        /// and are reset at the start of each scan, so every call uses only its own image.
        /// </summary>
        private byte[] byCmin = new byte[] { 255, 255, 255 };
        /// <summary>
        /// Maximums start at zero, the lowest byte value, so the first pixel always raises them.
        /// </summary>
        private byte[] byCmax = new byte[3];
        /// <summary>
        /// One 256-entry table per channel, indexed 0 = blue, 1 = green, 2 = red, which is the byte
        /// order of a 32bpp ARGB pixel in memory.
        /// </summary>
        private byte[][] m_byLut = new byte[3][];

        public AutoContrastFilterFactory()
        {
            m_byLut[0] = new byte[256];
            m_byLut[1] = new byte[256];
            m_byLut[2] = new byte[256];
        }

        protected unsafe void CollectInformation( BitmapData imageData)
        {
            int width = imageData.Width;
            int height = imageData.Height;

            // Bytes of row padding to skip after each row: stride minus four bytes per pixel. For
            // example, width 3 with stride 12 gives 0.
            int nOffset = imageData.Stride - (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

            byte* src = (byte*)imageData.Scan0.ToPointer();

            for (int i = 0; i < 3; i++)
            {
                byCmin[i] = 255;
                byCmax[i] = 0;
            }

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++, src += 4)
                {
                    if (src[2] < byCmin[2]) byCmin[2] = src[2];
                    if (src[2] > byCmax[2]) byCmax[2] = src[2];

                    if (src[1] < byCmin[1]) byCmin[1] = src[1];
                    if (src[1] > byCmax[1]) byCmax[1] = src[1];

                    if (src[0] < byCmin[0]) byCmin[0] = src[0];
                    if (src[0] > byCmax[0]) byCmax[0] = src[0];
                }
                src += nOffset;
            }

            for (int i = 0; i < 3; i++)
            {
                int n = byCmax[i] - byCmin[i];
                
                if (n > 0)
                {
                    for (int y = byCmin[i]; y <= byCmax[i]; y++)
                    {
                        // Linear stretch; multiplying before dividing keeps precision, and 255*255
                        // fits in an int. For example, min 50, max 200 gives n = 150, so input 125
                        // maps to 255*75/150 = 127. Entries outside min..max are not written, but
                        // every pixel of this image lies inside that range.
                        m_byLut[i][y] = (byte)(255 * (y - byCmin[i]) / n);
                    }
                }
                else
                {
                    // A flat channel (min equals max) maps its single value to itself, so that
                    // channel passes through unchanged.
                    m_byLut[i][byCmin[i]] = byCmin[i];
                }
            }
        }
        protected unsafe void ProcessAutoContrastFilter(BitmapData imageData, BitmapData outputdata)
        {
            int width = imageData.Width;
            int height = imageData.Height;

            int nOffset = imageData.Stride - (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);
            int outOffset = outputdata.Stride - (outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

            byte* src = (byte*)imageData.Scan0.ToPointer();
            byte* outptr = (byte*)outputdata.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++, src += 4, outptr += 4)
                {
                    outptr[2] = m_byLut[2][src[2]];
                    outptr[1] = m_byLut[1][src[1]];
                    // *src is the same byte as src[0], the blue channel.
                    outptr[0] = m_byLut[0][*src];
                    // Output alpha is forced opaque and the source alpha is dropped.
                    outptr[3] = 255;
                }
                src += nOffset;
                outptr += outOffset;
            }
        }

        public Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
        {
            int width = bmp11.Width;
            int height = bmp11.Height;
            Rectangle rectangle = new Rectangle(0, 0, bmp11.Width, bmp11.Height);
            // The PArgb copy of the input is the background that the filtered result is drawn onto
            // and the bitmap that is returned.
            Bitmap clone = bmp11.Clone(rectangle, PixelFormat.Format32bppPArgb);

            //формат 32 бит на пиксел с прозрачностью
            Bitmap bitmap = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);
            Graphics gr = Graphics.FromImage(bitmap);
            // Drawing into a new ARGB bitmap converts any input format, so LockBits below sees
            // four bytes per pixel.
            gr.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
            gr.Dispose();

            

            BitmapData dataIn = bitmap.LockBits(
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // можно только для 32 бит на пиксел с прозрачностью
            if (dataIn.PixelFormat != PixelFormat.Format32bppArgb)
                throw new System.ArgumentException();


            Bitmap data2 = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
            BitmapData data2Out = data2.LockBits(
                    new Rectangle(0, 0, data2.Width, data2.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // The scan must run before the mapping, because the mapping reads the tables the scan
            // fills.
            CollectInformation(dataIn);
            ProcessAutoContrastFilter(dataIn, data2Out);

            bitmap.UnlockBits(dataIn);
            data2.UnlockBits(data2Out);


            // Scales a 0–100 percentage to a 0–255 level; the cast truncates the fraction.
            int level = (int)(2.55f * this.intPercentIntensivity);
            TransparentFilterFactory_last2 transpar = new TransparentFilterFactory_last2();
            transpar.int_TransparentLevel=level;
            Image outImage = transpar.CreateImageAfterTransparentFilter1(data2);


            Graphics trgr = Graphics.FromImage(clone);
            // Draws the filtered image over the original copy, so the result is a composite rather
            // than a replacement.
            trgr.DrawImage(outImage, 0, 0, data2.Width, data2.Height);
            trgr.Dispose();

            bitmap.Dispose();
            data2.Dispose();
            return clone;
        }

    }



}
