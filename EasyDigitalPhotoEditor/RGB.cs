using System.Drawing;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Represents a RGB color struct
    /// </summary>
    public class RGB
    {
        /// <summary>
        /// Red component index
        /// </summary>
        public const short R = 2;
        /// <summary>
        /// Green component index
        /// </summary>
        public const short G = 1;
        /// <summary>
        /// Blue component index
        /// </summary>
        public const short B = 0;

        /// <summary>
        /// Channels are plain bytes, so each one is always in 0..255.
        /// </summary>
        public byte Red;
        public byte Green;
        public byte Blue;


        /// <summary>
        /// Get the color struct
        /// </summary>
        /// <returns>Return a Color struct</returns>
        public Color Color
        {
            // FromArgb with three arguments gives alpha 255. The setter ignores alpha, so a round
            // trip through this property always loses transparency.
            get { return Color.FromArgb(Red, Green, Blue); }
            set
            {
                Red = value.R;
                Green = value.G;
                Blue = value.B;
            }
        }

        /// <summary>
        /// Initial a default instance of RGB struct
        /// </summary>
        public RGB() { }

        public RGB(byte red, byte green, byte blue)
        {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }
        public RGB(Color color)
        {
            this.Red = color.R;
            this.Green = color.G;
            this.Blue = color.B;
        }
    }
}
