// Repeats of declarations from MainForm.Correction.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{


        /// <summary>
        /// Builds the working copy of the source picture: the centred part of MainImage_1500_1500
        /// with the grid's aspect ratio, scaled to size_ax × size_by blocks of
        /// size_of_block_1stLevel pixels. It also draws a navigator preview from the same part. It
        /// sets size_of_block_1stLevel and srcRect_Of_BaseBlock_OfOriginal as side effects, and the
        /// caller owns the returned bitmap.
        /// </summary>
        public Image ReCreateResizedSourceImage2()
        {
            int sizex = 0;
            int sizey = 0;

            // One first-level block spans 2^(intLevels−1) minimal blocks, so each deeper level
            // halves it. Example: intLevels 3 gives 4, and with a minimal block of 8 px the
            // first-level block is 32 px.
            int level_Z = (int)Math.Pow(2, Instance.intLevels - 1);

            size_of_block_1stLevel = level_Z * intSizeOfMinimalBlockOfSource;

            // Width and height are whole multiples of the block size. This lets the caller's grid
            // loop cut exactly size_ax by size_by blocks.
            sizex = level_Z * intSizeOfMinimalBlockOfSource * Instance.size_ax;
            sizey = level_Z * intSizeOfMinimalBlockOfSource * Instance.size_by;

            Image bitmap2_img = new Bitmap(sizex, sizey);

            // The preview bitmap is kept in a field for the navigator and is sized from the grid,
            // the preview box size and level_Z.
            imgForPreview_Navigator = new Bitmap(Instance.size_ax * intSizeOfBoxOfPreviewImageInPixels * level_Z, intSizeOfMinimalBlockOfSource * Instance.size_by * intSizeOfBoxOfPreviewImageInPixels * level_Z);
            Graphics g = Graphics.FromImage(bitmap2_img);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // scale is the largest number of pixels per cell that fits in both directions, and the
            // shifts centre the crop. Example: a 1500×1500 picture with a 30×20 grid gives scaleX
            // 50, scaleY 75 and scale 50, so srcRect is 1500×1000, starting 250 px down.
            double scaleX = (double)MainImage_1500_1500.Width / (double)Instance.size_ax;
            double scaleY = (double)MainImage_1500_1500.Height / (double)Instance.size_by;
            double scale = Math.Min(scaleX, scaleY);
            int shiftX1 = (MainImage_1500_1500.Width - (int)(scale * Instance.size_ax)) / 2;
            int shiftY1 = (MainImage_1500_1500.Height - (int)(scale * Instance.size_by)) / 2;
            Rectangle srcRect = new Rectangle(shiftX1, shiftY1, (int)(scale * Instance.size_ax), (int)(scale * Instance.size_by));
            // Kept so other code can map blocks back to the original picture.
            srcRect_Of_BaseBlock_OfOriginal = srcRect;
            Rectangle destRect = new Rectangle(0, 0, bitmap2_img.Width, bitmap2_img.Height);
            if (bitmap2_img != null)
            {
                // Stretches the crop over the whole bitmap with bicubic sampling.
                g.DrawImage(MainImage_1500_1500, destRect, srcRect, units);
            }
            // Each Graphics is disposed before the next one is opened on the preview.
            g.Dispose();
            Graphics g1 = Graphics.FromImage(imgForPreview_Navigator);
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g1.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            destRect = new Rectangle(0, 0, imgForPreview_Navigator.Width, imgForPreview_Navigator.Height);
            if (imgForPreview_Navigator != null)
            {
                g1.DrawImage(MainImage_1500_1500, destRect, srcRect, units);
            }
            g1.Dispose();

            return bitmap2_img;
        }


        /// <summary>
        /// Steps the output zoom through six levels. Each index 1..6 has a divisor (50, 20, 10, 5,
        /// 2, 1) and a view size of 2^index (2 to 64). ZOOMIN and ZOOMOUT stop at the ends, while
        /// MIN, MAX and ZOOM2..ZOOM5 jump straight to a level. The sender must be a Button whose
        /// Tag holds one of these strings.
        /// </summary>
        void OutputViewZoom_Click(object sender, EventArgs e)
        {
            // The old view size is saved so the zoom caches are cleared only when the size really
            // changes.
            intLastLevelSizeForView_old = intLastLevelSizeForView;

            switch (((System.Windows.Forms.Button)sender).Tag.ToString())
            {
                case "ZOOMIN":
                    // The index is raised only while it is 5 or less, so it never passes 6.
                    // Example: index 3 becomes 4, with divisor 5 and view size 16 below.
                    if (indexOfOutputZoomedImage <= 5)
                    {
                        indexOfOutputZoomedImage++;

                        if (indexOfOutputZoomedImage == 6)
                            delitelOfOutputZoomedImage = 1;
                        if (indexOfOutputZoomedImage == 5)
                            delitelOfOutputZoomedImage = 2;
                        if (indexOfOutputZoomedImage == 4)
                            delitelOfOutputZoomedImage = 5;
                        if (indexOfOutputZoomedImage == 3)
                            delitelOfOutputZoomedImage = 10;
                        if (indexOfOutputZoomedImage == 2)
                            delitelOfOutputZoomedImage = 20;
                        if (indexOfOutputZoomedImage == 1)
                            delitelOfOutputZoomedImage = 50;
                    }
                    break;
                case "ZOOMOUT":
                    // The index never goes below 1.
                    if (indexOfOutputZoomedImage > 1)
                    {
                        indexOfOutputZoomedImage--;
                        if (indexOfOutputZoomedImage == 6)
                            delitelOfOutputZoomedImage = 1;
                        if (indexOfOutputZoomedImage == 5)
                            delitelOfOutputZoomedImage = 2;
                        if (indexOfOutputZoomedImage == 4)
                            delitelOfOutputZoomedImage = 5;
                        if (indexOfOutputZoomedImage == 3)
                            delitelOfOutputZoomedImage = 10;
                        if (indexOfOutputZoomedImage == 2)
                            delitelOfOutputZoomedImage = 20;
                        if (indexOfOutputZoomedImage == 1)
                            delitelOfOutputZoomedImage = 50;
                    }
                    break;
                case "MIN":
                    if (indexOfOutputZoomedImage != 1)
                    {
                        indexOfOutputZoomedImage = 1;
                        delitelOfOutputZoomedImage = 50;
                    }
                    break;
                case "MAX":
                    if (indexOfOutputZoomedImage != 6)
                    {
                        indexOfOutputZoomedImage = 6;
                        delitelOfOutputZoomedImage = 1;
                    }
                    break;
                case "ZOOM2":
                    if (indexOfOutputZoomedImage != 2)
                    {
                        indexOfOutputZoomedImage = 2;
                        delitelOfOutputZoomedImage = 20;
                    }
                    break;
                case "ZOOM3":
                    if (indexOfOutputZoomedImage != 3)
                    {
                        indexOfOutputZoomedImage = 3;
                        delitelOfOutputZoomedImage = 10;
                    }
                    break;
                case "ZOOM4":
                    if (indexOfOutputZoomedImage != 4)
                    {
                        indexOfOutputZoomedImage = 4;
                        delitelOfOutputZoomedImage = 5;
                    }
                    break;
                case "ZOOM5":
                    if (indexOfOutputZoomedImage != 5)
                    {
                        indexOfOutputZoomedImage = 5;
                        delitelOfOutputZoomedImage = 2;
                    }
                    break;
            }

            // The view size is derived from the final index in every case, including when the tag
            // changed nothing.
            if (indexOfOutputZoomedImage == 6)
                intLastLevelSizeForView = 64;
            if (indexOfOutputZoomedImage == 5)
                intLastLevelSizeForView = 32;
            if (indexOfOutputZoomedImage == 4)
                intLastLevelSizeForView = 16;
            if (indexOfOutputZoomedImage == 3)
                intLastLevelSizeForView = 8;
            if (indexOfOutputZoomedImage == 2)
                intLastLevelSizeForView = 4;
            if (indexOfOutputZoomedImage == 1)
                intLastLevelSizeForView = 2;


            // Example: clicking MAX while already at level 6 leaves the size at 64 and keeps the
            // caches.
            if (intLastLevelSizeForView_old != intLastLevelSizeForView)
            {
                clearZooms();
            }
        }


        /// <summary>
        /// Moves the wizard between tab pages 1 to 5 by the button's Tag. NEXT5 stays on page 5,
        /// and both PREV1 and PREV2 lead to page 1.
        /// </summary>
        void buttonPrevNext_Click(object sender, System.EventArgs e)
        {
            switch (((System.Windows.Forms.Button)sender).Tag.ToString())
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

            // Called after every click, even when the tag matched no case and intSelectedTabPage
            // is unchanged.
            ChackTabPages();
        }
}
}
