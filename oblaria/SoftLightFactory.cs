using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace oblaria.EffectFactories
{
    /// <summary>
    /// Soft-light blend of an overlay onto a background, per colour channel, with the W3C
    /// compositing formula (the same as the common editors' soft light).
    /// </summary>
    class SoftLightFactory
    {
        public SoftLightFactory()
        {
        }

        /// <summary>
        /// Soft light of one channel, all values 0..1: a dark overlay (cs below 0.5) darkens the
        /// background cb, a light one lightens it, 0.5 leaves it as it is. Examples: cb 0.5 and
        /// cs 1 give 0.707; cb 0.5 and cs 0 give 0.25.
        /// </summary>
        static double SoftLight(double cb, double cs)
        {
            if (cs <= 0.5)
            {
                return cb - (1 - 2 * cs) * cb * (1 - cb);
            }
            double d = (cb <= 0.25) ? ((16 * cb - 12) * cb + 4) * cb : Math.Sqrt(cb);
            return cb + (2 * cs - 1) * (d - cb);
        }

        protected unsafe void ProcessSoftLightFilter(BitmapData backgroundData, BitmapData overlayData, BitmapData outputdata)
        {
            int _width = backgroundData.Width;
            int _height = backgroundData.Height;
            // All three are 32bpp, so a row holds 4 bytes per pixel and the rest of Stride is
            // padding. Memory order is B, G, R, A.
            int backgroundOffset = backgroundData.Stride - _width * 4;
            int overlayOffset = overlayData.Stride - _width * 4;
            int outputOffset = outputdata.Stride - _width * 4;

            byte* backgroundPtr = (byte*)backgroundData.Scan0.ToPointer();
            byte* overlayPtr = (byte*)overlayData.Scan0.ToPointer();
            byte* outputPtr = (byte*)outputdata.Scan0.ToPointer();

            for (int y = 0; y < _height; y++)
            {
                for (int x = 0; x < _width; x++, backgroundPtr += 4, overlayPtr += 4, outputPtr += 4)
                {
                    double ab = backgroundPtr[3] / 255.0;
                    double ao = overlayPtr[3] / 255.0;
                    // The overlay is laid over the background: where both are opaque the result
                    // is the blend itself; a transparent overlay leaves the background.
                    double a = ao + ab * (1 - ao);
                    if (a <= 0)
                    {
                        outputPtr[0] = 0;
                        outputPtr[1] = 0;
                        outputPtr[2] = 0;
                        outputPtr[3] = 0;
                        continue;
                    }
                    for (int c = 0; c < 3; c++)
                    {
                        double cb = backgroundPtr[c] / 255.0;
                        double cs = overlayPtr[c] / 255.0;
                        double co = ao * (1 - ab) * cs + ao * ab * SoftLight(cb, cs) + (1 - ao) * ab * cb;
                        int v = (int)Math.Round(co / a * 255.0);
                        outputPtr[c] = (byte)(v < 0 ? 0 : (v > 255 ? 255 : v));
                    }
                    outputPtr[3] = (byte)Math.Round(a * 255.0);
                }
                backgroundPtr += backgroundOffset;
                overlayPtr += overlayOffset;
                outputPtr += outputOffset;
            }
        }

        /// <summary>
        /// Returns a new 32bpp ARGB image of the background's size: the overlay, stretched to
        /// that size, blended onto the background in soft-light mode. Neither input is changed.
        /// </summary>
        public Image CreateImageAfterSoftLightFilter1(Bitmap background, Bitmap overlay)
        {
            int width = background.Width;
            int height = background.Height;

            // Copies in 32bpp ARGB give the pointer loop 4 bytes per pixel whatever the input
            // formats are.
            Bitmap bmpBackground = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics gr = Graphics.FromImage(bmpBackground);
            gr.DrawImage(background, 0, 0, width, height);
            gr.Dispose();

            // Nearest neighbour with half-pixel offset copies a same-size overlay exactly and
            // keeps a stretched one opaque up to its edges (smooth stretching fades them).
            Bitmap bmpOverlay = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            gr = Graphics.FromImage(bmpOverlay);
            gr.InterpolationMode = InterpolationMode.NearestNeighbor;
            gr.PixelOffsetMode = PixelOffsetMode.Half;
            gr.DrawImage(overlay, 0, 0, width, height);
            gr.Dispose();

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bmpDataBackground = bmpBackground.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData bmpDataOverlay = bmpOverlay.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            Bitmap ImageEffect = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData bmpDataEffect = ImageEffect.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            ProcessSoftLightFilter(bmpDataBackground, bmpDataOverlay, bmpDataEffect);

            bmpBackground.UnlockBits(bmpDataBackground);
            bmpOverlay.UnlockBits(bmpDataOverlay);
            ImageEffect.UnlockBits(bmpDataEffect);
            bmpBackground.Dispose();
            bmpOverlay.Dispose();

            return (ImageEffect);
        }
    }
}
