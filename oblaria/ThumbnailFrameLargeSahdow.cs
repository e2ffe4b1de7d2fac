using System.Drawing;
using System.Drawing.Imaging;

namespace oblaria
{
    /// <summary>
    /// A white frame with a soft drop shadow to the lower right, drawn under a picture. For a
    /// picture of W x H the caller asks GetFrame(W + width_add, H + height_add), draws the frame
    /// at (x - frame_add_left, y - frame_add_top) and the picture at (x, y).
    /// </summary>
    public class ThumbnailFrameLargeSahdow
    {
        public static readonly ThumbnailFrameLargeSahdow Instance = new ThumbnailFrameLargeSahdow();

        /// <summary>
        /// Width of the white border around the picture.
        /// </summary>
        private const int border = 8;

        /// <summary>
        /// How far the shadow reaches past the white frame to the right and bottom; it fades out
        /// over this distance.
        /// </summary>
        private const int shadow = 10;

        /// <summary>
        /// Frame size minus picture size: a border on both sides plus the shadow.
        /// </summary>
        public int width_add = 2 * border + shadow;
        public int height_add = 2 * border + shadow;

        /// <summary>
        /// Position of the picture inside the frame.
        /// </summary>
        public int frame_add_left = border;
        public int frame_add_top = border;

        private Bitmap lastFrame;
        private readonly object frameLock = new object();

        public ThumbnailFrameLargeSahdow()
        {
        }

        /// <summary>
        /// Returns a w x h frame, transparent outside the frame and its shadow. The picture area
        /// (frame_add_left, frame_add_top, w - width_add, h - height_add) is white. The bitmap is
        /// kept and returned again while the size stays the same, so the caller must not dispose
        /// it.
        /// </summary>
        public Bitmap GetFrame(int w, int h)
        {
            lock (frameLock)
            {
                if (lastFrame != null && lastFrame.Width == w && lastFrame.Height == h)
                {
                    return lastFrame;
                }
                Bitmap frame = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(frame))
                {
                    g.Clear(Color.Transparent);
                    int frameWidth = w - shadow;
                    int frameHeight = h - shadow;
                    // The shadow is the frame's rectangle moved by the shadow distance. It is
                    // filled in layers, each one pixel smaller on every side, so the alpha adds
                    // up towards the middle and the edge fades out.
                    using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(12, Color.Black)))
                    {
                        for (int i = 0; i < shadow; i++)
                        {
                            Rectangle r = new Rectangle(shadow + i, shadow + i, frameWidth - 2 * i, frameHeight - 2 * i);
                            if (r.Width <= 0 || r.Height <= 0)
                            {
                                break;
                            }
                            g.FillRectangle(shadowBrush, r);
                        }
                    }
                    if (frameWidth > 0 && frameHeight > 0)
                    {
                        g.FillRectangle(Brushes.White, 0, 0, frameWidth, frameHeight);
                        g.DrawRectangle(Pens.Silver, 0, 0, frameWidth - 1, frameHeight - 1);
                    }
                }
                if (lastFrame != null)
                {
                    lastFrame.Dispose();
                }
                lastFrame = frame;
                return frame;
            }
        }
    }
}
