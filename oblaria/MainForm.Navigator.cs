/*
 * Builds the scaled source images used for the block grid and the navigator preview, and handles
 * the zoom and page-navigation buttons of the form. ReCreateResizedSourceImage2 takes the largest
 * centred region of the main image whose aspect ratio matches size_ax:size_by. It stretches that
 * region into two bitmaps: the returned one, sized from the level count and minimal block size,
 * and imgForPreview_Navigator, sized from the preview box size. OutputViewZoom_Click turns a
 * button Tag into a zoom index from 1 to 6, a divisor and a view size, and calls clearZooms only
 * when the view size changes. buttonPrevNext_Click turns a Tag into a tab page number and then
 * calls ChackTabPages.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Web.SessionState;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace oblaria
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{      
        public System.Drawing.Image ReCreateResizedSourceImage2()
        {

            int picHeight1 = 0;
            int picWidth1 = 0;
            // The level count doubles the scale per level, so intLevels 4 gives 2^3 = 8. An
            // intLevels below 1 gives a fraction that truncates to 0, and the Bitmap constructor
            // then throws on the zero size.
            int size_1_lvl = (int)(Math.Pow(2, Instance.intLevels - 1));
            size_of_block_1stLevel = size_1_lvl * intSizeOfMinimalBlockOfSource;
            // The grid is size_ax by size_by base blocks, each scaled by size_1_lvl minimal
            // blocks. For example, size_1_lvl 8, block size 4 and size_ax 10 give a width of 320
            // pixels.
            picWidth1 = size_1_lvl * (intSizeOfMinimalBlockOfSource * Instance.size_ax);
            picHeight1 = size_1_lvl * (intSizeOfMinimalBlockOfSource * Instance.size_by);
            System.Drawing.Image rImg = new System.Drawing.Bitmap(picWidth1, picHeight1);
            // The preview bitmap is replaced on every call, using the same grid but the preview
            // box size instead of the minimal block size.
            imgForPreview_Navigator = new System.Drawing.Bitmap(Instance.size_ax * intSizeOfBoxOfPreviewImageInPixels * size_1_lvl, Instance.size_by * intSizeOfBoxOfPreviewImageInPixels * size_1_lvl);
            using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(rImg))
            {
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // Taking the smaller of the two ratios gives the largest crop with the grid's
                // aspect ratio that still fits inside the image.
                double ratioX = (double)MainImage_1500_1500.Width / Instance.size_ax;
                double ratioY = (double)MainImage_1500_1500.Height / Instance.size_by;
                // For example, a 1500x1000 image with size_ax 10 and size_by 5 gives ratioX 150
                // and ratioY 200, so the ratio is 150.
                double ratio = Math.Min(ratioX, ratioY);
                int newWidth = (int)((double)ratio * Instance.size_ax);
                int newHeight = (int)((double)ratio * Instance.size_by);
                // The crop is centred, so the spare pixels are split evenly. In the example, the
                // crop is 1500x750 and offsetY is (1000 - 750) / 2 = 125, giving the rectangle
                // (0,125,1500,750).
                int offsetX = (MainImage_1500_1500.Width - newWidth) / 2;
                int offsetY = (MainImage_1500_1500.Height - newHeight) / 2;
                Rectangle srcrec = new Rectangle(offsetX, offsetY, (int)((double)ratio * Instance.size_ax), (int)((double)ratio * Instance.size_by));
                // The crop rectangle is kept in a field so that other code can map base blocks
                // back to the source image.
                srcRect_Of_BaseBlock_OfOriginal = srcrec;
                Rectangle destRect = new System.Drawing.Rectangle(0, 0, rImg.Width, rImg.Height);
                if (rImg != null)
                {
                    // DrawImage stretches the crop over the whole bitmap, reading the source
                    // rectangle in the GraphicsUnit held by units.
                    gr.DrawImage(Instance.MainImage_1500_1500, destRect, srcrec, units);
                }
            }

            // This block repeats the same crop for the preview bitmap, so both images show the
            // same region at different pixel sizes.
            using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(imgForPreview_Navigator))
            {
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                double ratioX = (double)MainImage_1500_1500.Width / Instance.size_ax;
                double ratioY = (double)MainImage_1500_1500.Height / Instance.size_by;
                double ratio = Math.Min(ratioX, ratioY);
                int newWidth = (int)((double)ratio * Instance.size_ax);
                int newHeight = (int)((double)ratio * Instance.size_by);
                int offsetX = (MainImage_1500_1500.Width - newWidth) / 2;
                int offsetY = (MainImage_1500_1500.Height - newHeight) / 2;
                Rectangle srcrec = new Rectangle(offsetX, offsetY, (int)((double)ratio * Instance.size_ax), (int)((double)ratio * Instance.size_by));
                srcRect_Of_BaseBlock_OfOriginal = srcrec;
                Rectangle destRect = new System.Drawing.Rectangle(0, 0, imgForPreview_Navigator.Width, imgForPreview_Navigator.Height);
                if (imgForPreview_Navigator != null)
                {
                    gr.DrawImage(Instance.MainImage_1500_1500, destRect, srcrec, units);
                }
            }

            // Only the grid bitmap is returned. The preview is reachable through
            // imgForPreview_Navigator.
            return rImg;
        }





        private void OutputViewZoom_Click(object sender, System.EventArgs e)
		{
            // The previous view size is saved so the end of the method can tell whether the zoom
            // really changed.
            intLastLevelSizeForView_old = intLastLevelSizeForView;
			// The sender must be a Button with a non-null Tag, otherwise the cast or ToString
			// throws.
			string str1 = ((Button)sender).Tag.ToString(); 
            string tag = str1;         
            switch (tag)
            {
                case "ZOOMIN":
                    {                       
                        // The index stays within 1 to 6, so ZOOMIN at 6 and ZOOMOUT at 1 change
                        // nothing.
                        if (indexOfOutputZoomedImage < 6)
                        {
                            indexOfOutputZoomedImage += 1;

                            // The divisors by index are 1:50, 2:20, 3:10, 4:5, 5:2 and 6:1, so a
                            // larger index gives a smaller divisor. Every branch of the switch
                            // uses the same table.
                            if (indexOfOutputZoomedImage == 6) { delitelOfOutputZoomedImage = 1; }
                            if (indexOfOutputZoomedImage == 5) { delitelOfOutputZoomedImage = 2; }
                            if (indexOfOutputZoomedImage == 4) { delitelOfOutputZoomedImage = 5; }
                            if (indexOfOutputZoomedImage == 3) { delitelOfOutputZoomedImage = 10; }
                            if (indexOfOutputZoomedImage == 2) { delitelOfOutputZoomedImage = 20; }
                            if (indexOfOutputZoomedImage == 1) { delitelOfOutputZoomedImage = 50; }
                        }
                    }
                    break;
                case "ZOOMOUT":
                    {
                    

                        if (indexOfOutputZoomedImage > 1)
                        {
                            indexOfOutputZoomedImage -= 1;

                            if (indexOfOutputZoomedImage == 6) { delitelOfOutputZoomedImage = 1; }
                            if (indexOfOutputZoomedImage == 5) { delitelOfOutputZoomedImage = 2; }
                            if (indexOfOutputZoomedImage == 4) { delitelOfOutputZoomedImage = 5; }
                            if (indexOfOutputZoomedImage == 3) { delitelOfOutputZoomedImage = 10; }
                            if (indexOfOutputZoomedImage == 2) { delitelOfOutputZoomedImage = 20; }
                            if (indexOfOutputZoomedImage == 1) { delitelOfOutputZoomedImage = 50; }
                        }
                    }
                    break;
                // MIN, MAX and ZOOM2 to ZOOM5 jump straight to a fixed index with its matching
                // divisor. An unknown Tag leaves both values unchanged.
                case "MIN":
                    {
                        if (indexOfOutputZoomedImage != 1)
                        {
                            indexOfOutputZoomedImage = 1;
                            delitelOfOutputZoomedImage = 50;
                        }
                    }
                    break;
                case "MAX":
                    {
                        if (indexOfOutputZoomedImage != 6)
                        {
                            indexOfOutputZoomedImage = 6;
                            delitelOfOutputZoomedImage = 1;
                        }
                    }
                    break;
                case "ZOOM2":
                    {
                        if (indexOfOutputZoomedImage != 2)
                        {
                            indexOfOutputZoomedImage = 2;
                            delitelOfOutputZoomedImage = 20;
                        }
                    }
                    break;
                case "ZOOM3":
                    {
                        if (indexOfOutputZoomedImage != 3)
                        {
                            indexOfOutputZoomedImage = 3;
                            delitelOfOutputZoomedImage = 10;
                        }
                    }
                    break;
                case "ZOOM4":
                    {
                        if (indexOfOutputZoomedImage != 4)
                        {
                            indexOfOutputZoomedImage = 4;
                            delitelOfOutputZoomedImage = 5;
                        }
                    }
                    break;
                case "ZOOM5":
                    {
                        if (indexOfOutputZoomedImage != 5)
                        {
                            indexOfOutputZoomedImage = 5;
                            delitelOfOutputZoomedImage = 2;
                        }
                    }
                    break;
            }



            // The view size is 2 to the power of the index, from 2 at index 1 up to 64 at index 6.
            // It is recomputed after every click, whatever the Tag.
            if (indexOfOutputZoomedImage==6)
            { 
                intLastLevelSizeForView = 64; 
			}
            if (indexOfOutputZoomedImage == 5)
            { 
                intLastLevelSizeForView = 32;
			}
            if (indexOfOutputZoomedImage == 4)
            { 
                intLastLevelSizeForView = 16;
			}
            if (indexOfOutputZoomedImage == 3)
            { 
                intLastLevelSizeForView = 8;
			}
            if (indexOfOutputZoomedImage == 2)
            { 
                intLastLevelSizeForView = 4; 
			}
            if (indexOfOutputZoomedImage == 1)
            { 
                intLastLevelSizeForView = 2;
			}
            


            // The zooms are cleared only when the view size actually changed. For example,
            // pressing MAX while already at index 6 leaves the size at 64 and skips clearZooms.
            if (intLastLevelSizeForView_old != intLastLevelSizeForView)
            {
                clearZooms();
            }

		}


        private void buttonPrevNext_Click(object sender, System.EventArgs e)
        {
            string str1 = ((Button)sender).Tag.ToString();

            string tag = str1;
            // Each NEXTn goes to page n+1 and each PREVn to page n-1, with the ends clamped: NEXT5
            // stays on page 5 and PREV1 stays on page 1, the same page as PREV2. An unknown Tag
            // keeps the current page.
            switch (tag)
            {
                case "NEXT1":
                    intSelectedTabPage = 2;
                    break;
                case "NEXT2":
                    intSelectedTabPage = 3;
                    break;
                case "NEXT3":
                    intSelectedTabPage = 4;
                    break;
                case "NEXT4":
                    intSelectedTabPage = 5;
                    break;
                case "NEXT5":
                    intSelectedTabPage = 5;
                    break;
                case "PREV1":
                    intSelectedTabPage = 1;
                    break;
                case "PREV2":
                    intSelectedTabPage = 1;
                    break;
                case "PREV3":
                    intSelectedTabPage = 2;
                    break;
                case "PREV4":
                    intSelectedTabPage = 3;
                    break;
                case "PREV5":
                    intSelectedTabPage = 4;
                    break;
            }

            // ChackTabPages runs after every click, even when the page number did not change.
            ChackTabPages();
        }

    }
}
