/*
 * Produces a copy of a source image whose alpha is lowered by a mask.
 * CreateImageAfterProcessMaskedImage redraws the source and the mask into fresh 32bpp ARGB bitmaps
 * and locks them together with an empty output bitmap. ProcessMaskedImage then walks all three
 * buffers in step, copying colour and subtracting the mask's green byte from the source alpha. The
 * intermediate bitmaps are disposed and the output is handed to the caller.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    internal class MaskedImage
    {
        public MaskedImage()
        {
        }
  
        /// <summary>
        /// Loops over the source's width and height, so the mask and output must be at least that
        /// large and use four bytes per pixel.
        /// </summary>
        protected unsafe void ProcessMaskedImage(BitmapData inimage, BitmapData transparentMask, BitmapData data_outbmp)
        {
           //брать alpha-канал из transparentMask и сохранять в data_outbmp
           /*
            * inimage - то что надо сохранить с маскированным каналом
            * transparentMask - маска
            * data_outbmp - результат
            */
            
            int width = inimage.Width;
            int height = inimage.Height;
            
            // Each buffer gets its own row padding, because the three strides can differ.
            int nOffset_dst = data_outbmp.Stride - (data_outbmp.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);
            int nOffset_src = inimage.Stride - (inimage.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);
            int nOffset_mask = transparentMask.Stride - (transparentMask.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

            byte* dst = (byte*)data_outbmp.Scan0.ToPointer();
            byte* src = (byte*)inimage.Scan0.ToPointer();
            byte* mask = (byte*)transparentMask.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++, dst += 4, src += 4, mask += 4)
                {
                   // dst [RGB]=src[RGB]
                    dst[2] = src[2];
                    dst[1] = src[1];
                    dst[0] = src[0];
                    // берем альфа-канад из маски
                    int newalpha = src[3] - mask[1];
                    // Clamps a negative difference, such as alpha 50 minus mask 80 = -30, to 0 so
                    // the byte cast does not wrap.
                    if (newalpha < 0)
                    {
                        newalpha = 0;
                    }
                    dst[3] = (byte)newalpha;
                }
                dst += nOffset_dst;
                src += nOffset_src;
                mask += nOffset_mask;
            }
        }
        public Image CreateImageAfterProcessMaskedImage(Bitmap sourceImage, Bitmap MaskImage)
        {
            Bitmap clone2 = new Bitmap(sourceImage.Width, sourceImage.Height, PixelFormat.Format32bppArgb);
            Graphics clone2gr = Graphics.FromImage(clone2);
            // Nearest-neighbour drawing at the native size avoids blending neighbouring pixels
            // while the image is converted to ARGB.
            clone2gr.InterpolationMode = InterpolationMode.NearestNeighbor;
            clone2gr.DrawImage(sourceImage, 0, 0, sourceImage.Width, sourceImage.Height);
            clone2gr.Dispose();

            Bitmap maskimg = new Bitmap(MaskImage.Width, MaskImage.Height, PixelFormat.Format32bppArgb);
            Graphics maskimggr = Graphics.FromImage(maskimg);
            maskimggr.InterpolationMode = InterpolationMode.NearestNeighbor;
            maskimggr.DrawImage(MaskImage, 0, 0, MaskImage.Width, MaskImage.Height);
            maskimggr.Dispose();

            // Every pixel of this bitmap is overwritten by ProcessMaskedImage, so its initial
            // contents never reach the result.
            Bitmap new_image = new Bitmap(sourceImage.Width, sourceImage.Height, PixelFormat.Format32bppArgb);

            BitmapData data_clone2 = clone2.LockBits(
                    new Rectangle(0, 0, clone2.Width, clone2.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            BitmapData data_maskimg = maskimg.LockBits(
                    new Rectangle(0, 0, maskimg.Width, maskimg.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            BitmapData data2_new_image = new_image.LockBits(
                    new Rectangle(0, 0, new_image.Width, new_image.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);


            ProcessMaskedImage(data_clone2, data_maskimg, data2_new_image);

            // The bits are unlocked before the intermediates are disposed and before the output is
            // returned.
            new_image.UnlockBits(data2_new_image);
            maskimg.UnlockBits(data_maskimg);
            clone2.UnlockBits(data_clone2);
            clone2.Dispose();
            maskimg.Dispose();
            
            return new_image;
        }

    }
}
