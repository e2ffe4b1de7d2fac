/*
 * Stretches the levels of each colour channel of a bitmap and blends the result back over a copy
 * of the source. CreateImageAfterTransparentFilter1 redraws the input as 32bpp ARGB and locks it.
 * CollectInformation then builds per-channel histograms into the shared fields and derives each
 * channel's input low and high levels from them. ProcessAutoLevelsFilter maps every pixel through
 * those levels into a second bitmap. The two must run in that order on the same instance, because
 * the levels are kept in fields. The stretched image goes through TransparentFilterFactory_last2
 * and is drawn onto a premultiplied clone of the input, which is returned.
 */
using System;
using EasyDigitalPhotoEditor.EffectFactories;

using System;
using System.Drawing;
using System.Drawing.Imaging;


namespace EasyDigitalPhotoEditor.EffectFactories
{
    class AutoLevelsFilterFactory
    {
        /// <summary>
        /// Percentage that sets the level handed to the transparent filter; for example 50 gives
        /// (int)(2.55f * 50) = 127.
        /// </summary>
        public int intPercentIntensivity = 100;
        private int m_nOutputLow, m_nOutputHigh;
        /// <summary>
        /// Input levels per channel, indexed by byte position in a 32bpp pixel: 0 is blue, 1 is
        /// green, 2 is red.
        /// </summary>
        private int[] m_nInputLow = new int[3];
        private int[] m_nInputHigh = new int[3];
        private bool m_bAuto, m_bChannelR, m_bChannelG, m_bChannelB;
        private int[] m_HisGray = new int[256];
        private int[] m_HisRed = new int[256];
        private int[] m_HisGreen = new int[256];
        private int[] m_HisBlue = new int[256];
        /// <summary>
        /// m_nStart and m_nEnd bound the histogram range summed by the GetCount methods;
        /// CollectInformation sets them to 0 and 255, so those sums cover every pixel.
        /// </summary>
        private int m_nStart, m_nEnd, m_nPixelNum;

        public AutoLevelsFilterFactory()
        {
            m_nOutputLow = 0;
            m_nOutputHigh = 255;

        }
        private byte GetGrayscale(int R, int B, int G)
        {
            byte Grayscale = 0;
            // Weighted sum with weights 30, 59 and 11 adding to 100, so white (255, 255, 255)
            // gives exactly 255.
            Grayscale = (byte)((30 * R + 59 * G + 11 * B) / 100);
            return Grayscale;
        }
        protected unsafe void CollectInformation(BitmapData imageData)
        {
            m_nStart = 0;
            m_nEnd = 255;
            m_nPixelNum = 0;
            // The histograms are cleared here, so repeated calls on one instance do not add to
            // earlier counts.
            for (int j = 0; j < 256; j++)
            {
                m_HisGray[j] = m_HisRed[j] = m_HisGreen[j] = m_HisBlue[j] = 0;
            }
            int nWidth = imageData.Width;
            int nHeight = imageData.Height;
            m_nPixelNum = nWidth * nHeight;
            // Bytes left over at the end of each row once the pixel bytes are consumed; adding it
            // after each row moves src to the start of the next row.
            int nOffset = imageData.Stride -
                         (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? nWidth : nWidth * 4);
            byte* src = (byte*)imageData.Scan0.ToPointer();

            for (int y = 0; y < nHeight; ++y)
            {
                // Each pixel takes 4 bytes in memory, in the order blue, green, red, alpha, as
                // read below.
                for (int x = 0; x < nWidth; ++x, src += 4)
                {
                    // Collect  histogram
                    m_HisBlue[src[0]]++;
                    m_HisGreen[src[1]]++;
                    m_HisRed[src[2]]++;
                    m_HisGray[(int)GetGrayscale(src[2], src[0], src[1])]++;
                }
                src += nOffset;
            }

            // The argument is the slot in m_nInputLow and m_nInputHigh, matching the byte offset
            // of that channel in a pixel.
            this.AutoColorLevelChannel_R(2);
            this.AutoColorLevelChannel_G(1);
            this.AutoColorLevelChannel_B(0);
        }
        private int GetCountR()
        {
            int nCount;
            nCount = 0;
            for (int j = m_nStart; j <= m_nEnd; j++)
            {
                nCount += m_HisRed[j];
            }
            return nCount;
        }
        private int GetCountG()
        {
            int nCount;
            nCount = 0;
            for (int j = m_nStart; j <= m_nEnd; j++)
            {
                nCount += m_HisGreen[j];
            }
            return nCount;
        }
        private int GetCountB()
        {
            int nCount;
            nCount = 0;
            for (int j = m_nStart; j <= m_nEnd; j++)
            {
                nCount += m_HisBlue[j];
            }
            return nCount;
        }
        private int GetValueCount_R(int nValue)
        {
            FClamp oClamp = new FClamp();
            // The value passes through GetFClamp0255 before it is used as a histogram index.
            int nCount = m_HisRed[oClamp.GetFClamp0255(nValue)];
            return nCount;
        }
        private int GetValueCount_G(int nValue)
        {
            FClamp oClamp = new FClamp();
            int nCount = m_HisGreen[oClamp.GetFClamp0255(nValue)];
            return nCount;
        }
        private int GetValueCount_B(int nValue)
        {
            FClamp oClamp = new FClamp();
            int nCount = m_HisBlue[oClamp.GetFClamp0255(nValue)];
            return nCount;
        }

        /// <summary>
        /// Finds the red levels where the count from each end of the histogram comes nearest 0.6%
        /// of all pixels. An empty histogram sets both levels to 0. If no bin meets the test, the
        /// levels stay 0 and 255.
        /// </summary>
        public void AutoColorLevelChannel_R(int nIndex)
        {
            int nCount = GetCountR();
            if (nCount == 0)
            {
                m_nInputLow[nIndex] = m_nInputHigh[nIndex] = 0;
                return;
            }
            m_nInputLow[nIndex] = 0;
            m_nInputHigh[nIndex] = 255;
            int nCurrent = 0;
            double ratio;
            double ratio_next;
            for (int j = 0; j < 255; j++)
            {
                nCurrent += GetValueCount_R(j);
                ratio = nCurrent / (double)nCount;
                ratio_next = (nCurrent + GetValueCount_R(j + 1)) / (double)nCount;
                // This stops at the first bin whose running fraction is closer to 0.006 than it
                // would be with the next bin added. Example with 1000 pixels and counts 2, 3, 10
                // in bins 0 to 2: at j=0 the fractions are 0.002 against 0.005, so the loop goes
                // on. At j=1 they are 0.005 against 0.015, so the low level becomes 2.
                if (Math.Abs(ratio - 0.006) < Math.Abs(ratio_next - 0.006))
                {
                    m_nInputLow[nIndex] = j + 1;
                    break;
                }
            }
            nCurrent = 0;
            // Same search from the top down, so the high level is set to the bin below the
            // stopping point.
            for (int j = 255; j > 0; j--)
            {
                nCurrent += GetValueCount_R(j);
                ratio = nCurrent / (double)nCount;
                ratio_next = (nCurrent + GetValueCount_R(j - 1)) / (double)nCount;
                if (Math.Abs(ratio - 0.006) < Math.Abs(ratio_next - 0.006))
                {
                    m_nInputHigh[nIndex] = j - 1;
                    break;
                }
            }
        }
        /// <summary>
        /// Green copy of the red search, using the green histogram.
        /// </summary>
        public void AutoColorLevelChannel_G(int nIndex)
        {
            int nCount = GetCountG();
            if (nCount == 0)
            {
                m_nInputLow[nIndex] = m_nInputHigh[nIndex] = 0;
                return;
            }
            m_nInputLow[nIndex] = 0;
            m_nInputHigh[nIndex] = 255;
            int nCurrent = 0;
            double ratio;
            double ratio_next;
            for (int j = 0; j < 255; j++)
            {
                nCurrent += GetValueCount_G(j);
                ratio = nCurrent / (double)nCount;
                ratio_next = (nCurrent + GetValueCount_G(j + 1)) / (double)nCount;
                if (Math.Abs(ratio - 0.006) < Math.Abs(ratio_next - 0.006))
                {
                    m_nInputLow[nIndex] = j + 1;
                    break;
                }
            }
            nCurrent = 0;
            for (int j = 255; j > 0; j--)
            {
                nCurrent += GetValueCount_G(j);
                ratio = nCurrent / (double)nCount;
                ratio_next = (nCurrent + GetValueCount_G(j - 1)) / (double)nCount;
                if (Math.Abs(ratio - 0.006) < Math.Abs(ratio_next - 0.006))
                {
                    m_nInputHigh[nIndex] = j - 1;
                    break;
                }
            }
        }
        /// <summary>
        /// Blue copy of the red search, using the blue histogram.
        /// </summary>
        public void AutoColorLevelChannel_B(int nIndex)
        {
            int nCount = GetCountB();
            if (nCount == 0)
            {
                m_nInputLow[nIndex] = m_nInputHigh[nIndex] = 0;
                return;
            }
            m_nInputLow[nIndex] = 0;
            m_nInputHigh[nIndex] = 255;
            int nCurrent = 0;
            double ratio;
            double ratio_next;
            for (int j = 0; j < 255; j++)
            {
                nCurrent += GetValueCount_B(j);
                ratio = nCurrent / (double)nCount;
                ratio_next = (nCurrent + GetValueCount_B(j + 1)) / (double)nCount;
                if (Math.Abs(ratio - 0.006) < Math.Abs(ratio_next - 0.006))
                {
                    m_nInputLow[nIndex] = j + 1;
                    break;
                }
            }
            nCurrent = 0;
            for (int j = 255; j > 0; j--)
            {
                nCurrent += GetValueCount_B(j);
                ratio = nCurrent / (double)nCount;
                ratio_next = (nCurrent + GetValueCount_B(j - 1)) / (double)nCount;
                if (Math.Abs(ratio - 0.006) < Math.Abs(ratio_next - 0.006))
                {
                    m_nInputHigh[nIndex] = j - 1;
                    break;
                }
            }
        }
        /// <summary>
        /// Needs CollectInformation to have filled the input levels first. Both bitmaps must be
        /// 32bpp and the same size, since one width and height drive both pointers.
        /// </summary>
        protected unsafe void ProcessAutoLevelsFilter(BitmapData imageData, BitmapData outputdata)
        {
            int nWidth = imageData.Width;
            int nHeight = imageData.Height;

            int nOffset = imageData.Stride -
                         (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? nWidth : nWidth * 4);
            int nDelta = outputdata.Stride -
                         (outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? nWidth : nWidth * 4);
            byte* src = (byte*)imageData.Scan0.ToPointer();
            byte* outputbits = (byte*)outputdata.Scan0.ToPointer();
            FClamp oClamp = new FClamp();
            for (int y = 0; y < nHeight; ++y)
            {
                for (int x = 0; x < nWidth; ++x, src += 4, outputbits += 4)
                {
                    double d;
                    int temp;

                    // Linear stretch: with low 20 and high 220, a source value of 120 gives 100 /
                    // 200 = 0.5, then 127.5, and FRound makes it 128.
                    d = src[2] - m_nInputLow[2];
                    // When high equals low the difference is not divided, so the raw difference
                    // times 255 is passed on; a difference of 1 gives 255.
                    if (m_nInputHigh[2] != m_nInputLow[2])
                    {
                        d = d / (m_nInputHigh[2] - m_nInputLow[2]);
                    }
                    oClamp = new FClamp();
                    temp = oClamp.GetFClamp0255(FRound(d * 255));
                    outputbits[2] = (byte)temp;

                    d = src[1] - m_nInputLow[1];
                    if (m_nInputHigh[1] != m_nInputLow[1])
                    {
                        d = d / (m_nInputHigh[1] - m_nInputLow[1]);
                    }
                    oClamp = new FClamp();
                    temp = oClamp.GetFClamp0255(FRound(d * 255));
                    outputbits[1] = (byte)temp;
                    d = src[0] - m_nInputLow[0];
                    if (m_nInputHigh[0] != m_nInputLow[0])
                    {
                        d = d / (m_nInputHigh[0] - m_nInputLow[0]);
                    }
                    oClamp = new FClamp();
                    temp = oClamp.GetFClamp0255(FRound(d * 255));
                    outputbits[0] = (byte)temp;
                    // Alpha is always written as fully opaque, whatever the source alpha was.
                    outputbits[3] = 255;
                }

                src += nOffset;
                outputbits += nDelta;
            }

        }
        /// <summary>
        /// Rounds halves away from zero: 2.5 gives 3 and -2.5 gives -3.
        /// </summary>
        public int FRound(double x)
        {
            if (x > 0.0) return (int)(x + 0.5);
            else return (int)(x - 0.5);
        }
       
        public Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
        {
            int nWidth = bmp11.Width;
            int nHeight = bmp11.Height;
            Rectangle _rect0 = new Rectangle(0, 0, bmp11.Width, bmp11.Height);
            // The premultiplied clone is the canvas that the filtered result is drawn onto and
            // that is returned; the caller owns it.
            Bitmap _bmp0 = bmp11.Clone(_rect0, PixelFormat.Format32bppPArgb);

            // Redrawing into a fresh 32bpp ARGB bitmap gives the 4-byte pixel layout that the
            // pointer loops expect.
            Bitmap _bmp1 = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);
            Graphics _g1 = Graphics.FromImage(_bmp1);
            _g1.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
            _g1.Dispose();

            BitmapData bmpDataSrc = _bmp1.LockBits(new Rectangle(0, 0, _bmp1.Width, _bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            if (!(bmpDataSrc.PixelFormat == PixelFormat.Format32bppArgb)) throw new ArgumentException();
            Bitmap _bmp2 = new Bitmap(_bmp1.Width, _bmp1.Height, PixelFormat.Format32bppArgb);
            BitmapData bmpDataDst = _bmp2.LockBits(new Rectangle(0, 0, _bmp2.Width, _bmp2.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // Histogram collection must come before processing because the processing reads the
            // levels it stores.
            CollectInformation(bmpDataSrc);
            ProcessAutoLevelsFilter(bmpDataSrc, bmpDataDst);

            // Both bitmaps are unlocked before _bmp2 is used by the transparent filter and drawn
            // with GDI+.
            _bmp1.UnlockBits(bmpDataSrc);
            _bmp2.UnlockBits(bmpDataDst);



            int _nTransparentLevel = (int)(2.55f * intPercentIntensivity);
            TransparentFilterFactory_last2 _oTransparentFilter = new TransparentFilterFactory_last2();
            _oTransparentFilter.int_TransparentLevel = _nTransparentLevel;
            Graphics _graph = Graphics.FromImage(_bmp0);
            // The filtered image is drawn over the unmodified clone at the level derived from
            // intPercentIntensivity.
            _graph.DrawImage(_oTransparentFilter.CreateImageAfterTransparentFilter1(_bmp2), 0, 0, _bmp2.Width, _bmp2.Height);
            _graph.Dispose();
            _bmp1.Dispose();
            _bmp2.Dispose();
            GC.Collect();
            return _bmp0;



        }
    }
}
