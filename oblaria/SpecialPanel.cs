/*
 * A Panel whose OnPaint override skips base.OnPaint, so Paint event handlers attached to it are
 * not raised; it also exposes a shared static lock object.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace oblaria
{
    public class SpecialPanel : System.Windows.Forms.Panel
    {
        System.Drawing.Graphics g;

        public static readonly object cash2locker = new object();
        
        protected override void OnPaint(PaintEventArgs e)
        {
        }


        public void DrawImage()
        {
            

        }
    }
}
