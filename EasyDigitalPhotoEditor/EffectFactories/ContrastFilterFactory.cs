/*
 * Maps each colour channel of a bitmap through a 256-entry contrast lookup table that the
 * constructor fills once from the level. CreateImageAfterTransparentFilter1 converts the input to
 * 32bpp ARGB and locks it together with a fresh output bitmap. ProcessContrastsFilter then
 * rewrites the pixels through raw pointers.
 */
namespace EasyDigitalPhotoEditor.EffectFactories
{
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Drawing.Drawing2D;

  using System;

  class ContrastFilterFactory
  {
    public int m_nLevel = 0;
    int intMaxValue = 255;
    int[] m_LUT = new int[256];
    public ContrastFilterFactory(int bright)
    {
      m_nLevel = bright;
      for (int i = 0; i <= 255; i++)
      {
        m_LUT[i] = InitLUTtable(i);
      }

    }
    /// <summary>
    /// Folds the index about mid-gray, raises twice its distance from the nearer end to a power set
    /// by the level, halves the result and unfolds it. For level 128 and index 64, 0.5*0.502^2.008
    /// ≈ 0.125, which gives 31. Level -255 gives power 0, so every entry becomes 127.
    /// </summary>
    public int InitLUTtable(int nLUTIndex)
    {
      int nRet = -1;
      double dLevelParam = ((double)m_nLevel) / 255.0;
      double dInRGB = ((double)nLUTIndex) / 255.0;
      double dTone = dInRGB > 0.5 ? 1.0 - dInRGB : dInRGB;
      if (dTone < 0) dTone = 0.0;
      if (dLevelParam < 0)
      {
        dTone = 0.5 * Math.Pow(2.0 * dTone, 1.0 + dLevelParam);
      }
      else
      {
        // At level 255 the divisor 1.0 - dLevelParam would be zero, so a fixed steep exponent is
        // used instead.
        double power = (m_nLevel == 255) ? 127.0 : 1.0 / (1.0 - dLevelParam);
        dTone = 0.5 * Math.Pow(2.0 * dTone, power);
      }
      dInRGB = dInRGB > 0.5 ? 1.0 - dTone : dTone;
      FClamp fc = new FClamp();
      nRet = fc.GetFClamp0255((int)(dInRGB * 255.0));
      return nRet;
    }

    unsafe protected void ProcessContrastsFilter(BitmapData imageData, BitmapData outputdata)
    {

      int width = imageData.Width;
      int height = imageData.Height;
      int align = imageData.Stride - (
        imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);
      int align2 = outputdata.Stride - (
        outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

      byte* ptr = (byte*)imageData.Scan0.ToPointer();
      byte* outptr = (byte*)outputdata.Scan0.ToPointer();
      byte V;
      for (int y = 0; y < height; ++y)
      {
        // Each pixel moves both pointers four bytes. Offsets 0 to 2 hold blue, green and red, and
        // alpha is forced opaque.
        for (int x = 0; x < width; ++x, ptr += 4, outptr += 4)
        {
          outptr[2] = (byte)(m_LUT[(ptr[2])]);
          outptr[1] = (byte)(m_LUT[(ptr[1])]);
          outptr[0] = (byte)(m_LUT[(ptr[0])]);
          outptr[3] = 255;

        }
        ptr += align;
        outptr += align2;
      }//for Y
    }

    public Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
    {
      // Drawing onto a new 32bpp ARGB bitmap gives the pointer loop the layout it expects,
      // whatever the input format.
      Bitmap bmp = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);
      Graphics gr = Graphics.FromImage(bmp);
      gr.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
      gr.Dispose();
      BitmapData imageData = bmp.LockBits(
          new Rectangle(0, 0, bmp.Width, bmp.Height),
          ImageLockMode.ReadWrite,
          PixelFormat.Format32bppArgb
          );
      if (imageData.PixelFormat != PixelFormat.Format32bppArgb) throw new ArgumentException();

      Bitmap bmp1 = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);

      BitmapData outputdata = bmp1.LockBits(
          new Rectangle(0, 0, bmp1.Width, bmp1.Height),
          ImageLockMode.ReadWrite,
          PixelFormat.Format32bppArgb
          );

      // doing filtering
      ProcessContrastsFilter(imageData, outputdata);

      // unlock image
      bmp.UnlockBits(imageData);
      bmp.Dispose();
      bmp1.UnlockBits(outputdata);
      // The temporary copy is disposed, and the returned bitmap belongs to the caller. The input
      // bitmap is left untouched.
      return bmp1;
    }

  }
}
