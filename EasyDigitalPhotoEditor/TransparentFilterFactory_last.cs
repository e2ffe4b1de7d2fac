/*
 * Produces a 32-bit ARGB copy of a bitmap in which every pixel keeps its color but gets the single
 * alpha level held in int_TransparentLevel. CreateImageAfterTransparentFilter1 redraws the source
 * into a Format32bppArgb bitmap, locks it and a fresh output bitmap, and hands both to
 * ProcessTransparentFilter, which walks them row by row with raw pointers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using WFC=System.Windows.Forms.Control;
using WF=System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace EasyDigitalPhotoEditor
{
	internal class TransparentFilterFactory_last
	{
		//Member variables
		public int int_TransparentLevel = 0;
		public TransparentFilterFactory_last()
		{
			int_TransparentLevel = 0;
		}
		protected unsafe void ProcessTransparentFilter(BitmapData imageData, BitmapData outputdata)
		{
			int pixelSize = 4;
			int widthToScan = imageData.Width;
			int heightToScan = imageData.Height;
			// Stride here is the padding after widthToScan pixels in each row, which the loop
			// skips; a 10-pixel row with stride 40 gives 40 - 10 * 4 = 0.
			int stride = imageData.Stride - (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? widthToScan : widthToScan * pixelSize);
			int strideOuput = outputdata.Stride - (outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? widthToScan : widthToScan * pixelSize);

			byte* pix = (byte*)imageData.Scan0.ToPointer();
			byte* pixout = (byte*)outputdata.Scan0.ToPointer();
			int x, y;
			for (y = 0; y < heightToScan; ++y)
			{
				for (x = 0; x < widthToScan; ++x, pix += pixelSize, pixout += pixelSize)
				{
					pixout[2] = pix[2];
					pixout[1] = pix[1];
					pixout[0] = pix[0];
					// Bytes 0 to 2 are blue, green and red in 32bppArgb memory order; alpha takes
					// the level cast to byte, so 0 is fully transparent, 255 is opaque, and 300
					// wraps to 44.
					pixout[3] = (byte)int_TransparentLevel;
				}
				pix += stride;
				pixout += strideOuput;
			}
		}

		public System.Drawing.Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
		{
			// Drawing the source into a new 32bppArgb bitmap converts any input format, so the
			// pointer loop can assume 4 bytes per pixel.
			Bitmap b = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(b);
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
			g.Dispose();
			BitmapData imageData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			if (!(imageData.PixelFormat == PixelFormat.Format32bppArgb))
				throw new ArgumentException();
			Bitmap workingBmp = new Bitmap(b.Width, b.Height, PixelFormat.Format32bppArgb);
			BitmapData outputdata = workingBmp.LockBits(new Rectangle(0, 0, workingBmp.Width, workingBmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			ProcessTransparentFilter(imageData, outputdata);
			b.UnlockBits(imageData);
			b.Dispose();
			workingBmp.UnlockBits(outputdata);
			// The intermediate copy b is already disposed; the caller owns the returned bitmap.
			return workingBmp;
		}
	}
}
