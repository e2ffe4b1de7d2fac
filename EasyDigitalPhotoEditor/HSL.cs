namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Represents HSL color model
    /// </summary>
    public class HSL
    {
        /// <summary>
        /// Hue value
        /// </summary>
        public int Hue;
        /// <summary>
        /// Saturation value
        /// </summary>
        public double Saturation;
        /// <summary>
        /// Luminance value
        /// </summary>
        public double Luminance;

        /// <summary>
        /// Initialize a new instance of HSL structure
        /// </summary>
        public HSL() { }
        /// <summary>
        /// Initialize a new instance of HSL structure with the specified hue,
        /// saturation and luminance
        /// </summary>
        /// <param name="hue">Hue value</param>
        /// <param name="saturation">Saturation value</param>
        /// <param name="luminance">Luminance value</param>
        public HSL(int hue, double saturation, double luminance)
        {
            // Values are stored as given, with no clamping or wrapping, unlike YCbCr. Hue is an
            // int, so callers must round fractional hues themselves.
            this.Hue = hue;
            this.Saturation = saturation;
            this.Luminance = luminance;
        }
    }
}
