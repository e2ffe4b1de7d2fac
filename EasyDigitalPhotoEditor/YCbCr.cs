using System;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Represents YCbCr color model
    /// </summary>
    public class YCbCr
    {
        /// <summary>
        /// Y index
        /// </summary>
        public const short YIndex = 0;
        /// <summary>
        /// Cb index
        /// </summary>
        public const short CbIndex = 1;
        /// <summary>
        /// Cr index
        /// </summary>
        public const short CrIndex = 2;


        /// <summary>
        /// Y value
        /// </summary>
        public double Y;
        /// <summary>
        /// Cb value
        /// </summary>
        public double Cb;
        /// <summary>
        /// Cr value
        /// </summary>
        public double Cr;

        /// <summary>
        /// Initialize a new instance of YCbCr structure
        /// </summary>
        public YCbCr() { }
        /// <summary>
        /// Initialize a new instance of YCbCr structure with the specified y value, Cb value, Cr value
        /// </summary>
        /// <param name="y">Y value</param>
        /// <param name="cb">Cb value</param>
        /// <param name="cr">Cr value</param>
        public YCbCr(double y, double cb, double cr)
        {
            // Clamps Y to 0..1 and Cb, Cr to -0.5..0.5. For example, (1.2, -0.7, 0.3) is stored as
            // (1, -0.5, 0.3). NaN passes through Math.Min and Math.Max unchanged. The default
            // constructor and the public fields skip this clamping.
            this.Y = Math.Max(0, Math.Min(1, y));
            this.Cb = Math.Max(-0.5, Math.Min(0.5, cb));
            this.Cr = Math.Max(-0.5, Math.Min(0.5, cr));
        }
    }
}
