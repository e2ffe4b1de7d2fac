/*
 * Converts images to and from native GDI handles for resizing, adaptation and file decoding, and
 * renders a finished mosaic to disk. The three image helpers share one pattern: they get a device
 * context from a throwaway 1x1 bitmap, pass it with an HBITMAP or file name to a native routine,
 * and copy any non-zero result back into a managed Bitmap with Bitmap.FromHbitmap. They then free
 * the native handles. The save routine lays each cell of dict_SourceMiniCells2_simple onto a large
 * canvas, optionally colorizes it from a crop of MainImage_Large_Original, adds overlays, and
 * writes up to three files before disposing that original image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Threading;
using System.Resources;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Cryptography;

using Microsoft.Win32;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace oblaria
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scales inImage to intX by intY; type 2 is done in managed GDI+, and every other type
        /// value is passed on to the native GetResizedHbitmapOfImage.
        /// </summary>
        public System.Drawing.Image GetResizedImageFromEnotherImage(System.Drawing.Image inImage, int intX, int intY, int type)
        {
            Image returnImage;
            Graphics g;
            // The managed path uses bilinear interpolation with smoothing and pixel offset
            // switched off, trading quality for speed.
            if (type == 2)
            {
                returnImage = new Bitmap(intX, intY);
                g = Graphics.FromImage(returnImage);
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                // The destination is intX-1 by intY-1, so the rightmost column and bottom row keep
                // the new bitmap's initial transparent pixels.
                g.DrawImage(inImage, 0, 0, intX - 1, intY - 1);
                g.Dispose();
                return returnImage;
            }

            // The cast requires inImage to be a Bitmap; any other Image subclass throws here
            // before a native handle exists.
            Bitmap image = (Bitmap)inImage;
            IntPtr hbitmap = image.GetHbitmap();

            // The 1x1 bitmap only supplies a Graphics whose HDC the native call can use; the same
            // variable is later reused to hold the result.
            Bitmap dummyBitmap = new Bitmap(1, 1);
            Graphics dummyGraphics = Graphics.FromImage(dummyBitmap);
            IntPtr hdc = dummyGraphics.GetHdc();

            IntPtr ptrHbitmapResizedImage = GetResizedHbitmapOfImage(hdc, hbitmap, intX, intY, type);

            bool boolWasInitIsSuccess = false;
            // A zero handle means the native resize produced nothing, so the conversion is skipped
            // and the fallback below is used.
            if (ptrHbitmapResizedImage.ToInt64() != 0)
            {
                try
                {
                    // FromHbitmap builds a managed copy, so the native handle can be deleted
                    // afterwards without affecting the returned bitmap.
                    dummyBitmap = Bitmap.FromHbitmap(ptrHbitmapResizedImage);
                    boolWasInitIsSuccess = true;
                }
                catch
                {
                    boolWasInitIsSuccess = false;
                }
            }
            if (!boolWasInitIsSuccess)
            {
                // On a failed resize the caller receives the "Focusing_normal" resource image
                // instead of null, so callers never need a null check on this path.
                dummyBitmap = Instance.GetImageByLanguageAndName("Focusing_normal");
            }
            // Both native bitmaps are freed after the managed copy exists; deleting them earlier
            // would leave FromHbitmap nothing to copy.
            PlatformInvokeGDI32.DeleteObject(ptrHbitmapResizedImage);

            PlatformInvokeGDI32.DeleteObject(hbitmap);
            // The HDC is released back to its Graphics before that Graphics is disposed, which
            // GDI+ requires.
            dummyGraphics.ReleaseHdc(hdc);
            PlatformInvokeGDI32.DeleteObject(hdc);
            dummyGraphics.Dispose();
            GC.Collect();

            return dummyBitmap;
        }
        /// <summary>
        /// Sends inImage through the native GetAdaptationHbitmapOfImage2 along with the level,
        /// rotation, name, three rr values, license key and hash, and returns the managed result.
        /// It returns null when inImage is null, and a blank 10x10 bitmap when the native call
        /// fails.
        /// </summary>
        public System.Drawing.Image GetAdaptationHbitmapOfImage_EM2(System.Drawing.Bitmap inImage, int koeff, int rotation, string Name1, int rr1, int rr2, int rr3, String license_key, String special_hash)
        {
            if (inImage != null)
            {
                Bitmap tmpImage = inImage;

                // The HBITMAP is a separate native copy of the input; it is deleted below, and
                // inImage itself is left untouched.
                IntPtr hbitmap = tmpImage.GetHbitmap();

                Bitmap dummyBitmap = new Bitmap(1, 1);
                Graphics dummyGraphics = Graphics.FromImage(dummyBitmap);
                IntPtr hdc = dummyGraphics.GetHdc();

                IntPtr ptrHbitmapResizedImage = GetAdaptationHbitmapOfImage2(hdc, hbitmap, koeff, rotation, Name1, rr1, rr2, rr3, license_key, special_hash);

                bool boolWasInitIsSuccess = false;
                // Same contract as the resize helper: a zero handle or a throwing FromHbitmap both
                // leave the success flag false.
                if (ptrHbitmapResizedImage.ToInt64() != 0)
                {
                    try
                    {
                        dummyBitmap = Bitmap.FromHbitmap(ptrHbitmapResizedImage);
                        boolWasInitIsSuccess = true;
                    }
                    catch
                    {
                        boolWasInitIsSuccess = false;
                    }
                }
                if (!boolWasInitIsSuccess)
                {
                    // The failure result is a blank 10x10 bitmap rather than a resource image,
                    // unlike GetResizedImageFromEnotherImage.
                    dummyBitmap = new Bitmap(10, 10);
                }
                PlatformInvokeGDI32.DeleteObject(ptrHbitmapResizedImage);

                PlatformInvokeGDI32.DeleteObject(hbitmap);
                dummyGraphics.ReleaseHdc(hdc);
                PlatformInvokeGDI32.DeleteObject(hdc);
                dummyGraphics.Dispose();
                GC.Collect();

                return dummyBitmap;
            }
            return null;
        }
        /// <summary>
        /// Decodes a file through the native GetHbitmapOfFile2 and turns it upright from its EXIF
        /// orientation. The branch is chosen from the file's own extension, while the decoder
        /// format passed to the native side comes from strExtType. It returns null for missing
        /// files and for files whose extension maps to ICO.
        /// </summary>
        public System.Drawing.Image GetImageFromFileName2(string strCurrentFullNameOfFile, string strExtType)
        {
            if (System.IO.File.Exists(strCurrentFullNameOfFile))
            {
                ENUM_CXIMAGE_FORMATS currentType = GetFileTypeByExtension(System.IO.Path.GetExtension(strCurrentFullNameOfFile));
                if (currentType != ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_ICO)
                {
                    // Decoding of RAW files is serialized on countLock2, so only one thread at a
                    // time runs this branch; the finally block releases the lock even if decoding
                    // throws.
                    if (currentType == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAW)
                    {
                        System.Threading.Monitor.Enter(countLock2);
                        try
                        {
                        // The orientation is read before decoding, so it comes from the file on
                        // disk and not from the decoded pixels.
                        int orientation = GetOrientationFromExif(strCurrentFullNameOfFile);

                        // The 1x1 bitmap supplies the HDC and doubles as the result variable until
                        // a decoded image replaces it.
                        Bitmap returnimage = new Bitmap(1, 1);
                        Graphics returndummyGraphics = Graphics.FromImage(returnimage);
                        IntPtr returnhdc = returndummyGraphics.GetHdc();

                        IntPtr ptrHbitmapResizedImage2 = GetHbitmapOfFile2(returnhdc, strCurrentFullNameOfFile, GetFileTypeByExtension(strExtType));

                        bool boolWasInitIsSuccess2 = false;
                        if (ptrHbitmapResizedImage2.ToInt64() != 0)
                        {

                            try
                            {
                                returnimage = Bitmap.FromHbitmap(ptrHbitmapResizedImage2);
                                boolWasInitIsSuccess2 = true;
                            }
                            catch
                            {
                                boolWasInitIsSuccess2 = false;
                            }

                        }
                        // EXIF orientations 3, 6 and 8 are the pure rotations. Values 0 and 1 need
                        // no change, and the mirrored values 2, 4, 5 and 7 fall through unchanged.
                        // For example, 6 gives Rotate90FlipNone, a quarter turn clockwise.
                        if (orientation != 0 && orientation != 1)
                        {
                            if (orientation == 3)
                            {
                                returnimage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                            }
                            else if (orientation == 6)
                            {
                                returnimage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                            }
                            else if (orientation == 8)
                            {
                                returnimage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                            }
                        }
                        // When decoding failed, the rotated placeholder is discarded and the
                        // caller gets null.
                        if (!boolWasInitIsSuccess2)
                        {
                            returnimage = null;
                        }

                        // The decoded HBITMAP is freed once its managed copy exists. A zero handle
                        // is also passed here when decoding returned nothing.
                        PlatformInvokeGDI32.DeleteObject(ptrHbitmapResizedImage2);

                        returndummyGraphics.ReleaseHdc(returnhdc);
                        PlatformInvokeGDI32.DeleteObject(returnhdc);
                        returndummyGraphics.Dispose();

                        GC.Collect();

                        return returnimage;
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(countLock2);
                        }

                    }
                    else
                    {

                        // Non-RAW formats take the same steps without the lock, so several threads
                        // may decode them at once.
                        int orientation = GetOrientationFromExif(strCurrentFullNameOfFile);

                        Bitmap returnimage = new Bitmap(1, 1);
                        Graphics returndummyGraphics = Graphics.FromImage(returnimage);
                        IntPtr returnhdc = returndummyGraphics.GetHdc();

                        IntPtr ptrHbitmapResizedImage2 = new IntPtr();
                        bool boolWasInitIsSuccess2 = false;

                        // Here the flag first records only whether the native call returned
                        // without throwing. A zero handle skips the conversion below and leaves
                        // the flag true, so the 1x1 placeholder is returned instead of null.
                        try
                        {
                            ptrHbitmapResizedImage2 = GetHbitmapOfFile2(returnhdc, strCurrentFullNameOfFile, GetFileTypeByExtension(strExtType));

                            boolWasInitIsSuccess2 = true;
                        }
                        catch
                        {
                            boolWasInitIsSuccess2 = false;
                        }

                        if (ptrHbitmapResizedImage2.ToInt64() != 0)
                        {
                            try
                            {
                                returnimage = Bitmap.FromHbitmap(ptrHbitmapResizedImage2);
                                boolWasInitIsSuccess2 = true;
                            }
                            catch
                            {
                                boolWasInitIsSuccess2 = false;
                            }
                        }
                        if (orientation != 0 && orientation != 1)
                        {
                            if (orientation == 3)
                            {
                                returnimage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                            }
                            else if (orientation == 6)
                            {
                                returnimage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                            }
                            else if (orientation == 8)
                            {
                                returnimage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                            }
                        }
                        if (!boolWasInitIsSuccess2)
                        {
                            returnimage = null;
                        }
                        PlatformInvokeGDI32.DeleteObject(ptrHbitmapResizedImage2);

                        returndummyGraphics.ReleaseHdc(returnhdc);
                        PlatformInvokeGDI32.DeleteObject(returnhdc);
                        returndummyGraphics.Dispose();

                        GC.Collect();

                        return returnimage;

                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Loads a named bitmap from the "oblaria.Resource" resources. When no bitmap of that name
        /// exists, or the lookup throws, it returns Resource.uff120, so the result is a real bitmap
        /// whenever uff120 is one.
        /// </summary>
        public System.Drawing.Bitmap GetImageByLanguageAndName(string strNameOfImage)
        {
            System.Drawing.Bitmap returnBitmap = new Bitmap(1,1);
            string langPostfix = GS("ImagesPostfix");

            
            // The postfix read from GS is overwritten just before the test, so the test below
            // always sees "en" and the lookup takes the plain-name branch.
            langPostfix = "en";
            

            // The localized branch tries the name with an underscore and postfix appended and
            // falls back to Resource.uff120. Because that fallback fills returnBitmap first, the
            // plain-name lookup after it never runs.
            if (langPostfix.Length > 0 & langPostfix != "en")
            {
                ResourceManager rm = new ResourceManager("oblaria.Resource", Assembly.GetExecutingAssembly());
                try
                {
                    returnBitmap = rm.GetObject(strNameOfImage + "_" + langPostfix) as Bitmap;
                }
                catch { }
                if (returnBitmap == null)
                {
                    returnBitmap = Resource.uff120;
                }
                rm.ReleaseAllResources();
                if (returnBitmap == null)
                {
                    returnBitmap = rm.GetObject(strNameOfImage) as Bitmap;
                }
                if (returnBitmap == null)
                {
                    returnBitmap = Resource.uff120;
                }
            }
            else
            {
                // A new ResourceManager is built on every call. The watermark loop in
                // methodSavingOfMosaic calls this several times per tile.
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager("oblaria.Resource", System.Reflection.Assembly.GetExecutingAssembly());
                try
                {

                    returnBitmap = rm.GetObject(strNameOfImage) as Bitmap;

                }
                catch { }
                if (returnBitmap == null)
                {
                    returnBitmap = Resource.uff120;
                }
            }
            return returnBitmap;
        }

        /// <summary>
        /// Renders the current mosaic at full size and saves it to the file chosen in
        /// saveFileDialog2. With bool_tree_renders_enable set, it writes three prefixed files. The
        /// object parameter is not read. Whether or not anything was saved, it finishes by
        /// disposing MainImage_Large_Original and clearing boolStartSavingOfMosaicFactoryRunning.
        /// </summary>
        public void methodSavingOfMosaic(object objNewFileToAdd)
        {
            Instance.WriteLogFile1("d_1");
            if (FileNmaeToSavePhotomosaic != "")
            {
                Instance.WriteLogFile1("d_2");
                // The progress fields are written here and per cell below; the maximum counts
                // every cell, including the split first-level cells that are skipped, so the
                // counter may stop short of it.
                progressbarSaving_current = 0;
                progressbarSaving_max = dict_SourceMiniCells2_simple.Count;
                Instance.WriteLogFile1("d_3");
                radius = colorSlider_sizeofphotomosaic.Value;
                Instance.WriteLogFile1("d_4");
                // tvar1 starts as the requested cell radius and is passed by reference to
                // GetBitmapMaxQ. If it comes back different, the requested size cannot be saved
                // and the user is asked to accept the returned one.
                int tvar1 = radius;


                CollectAllResources();




                // Only this bitmap's width and height are used later; each output pass draws on a
                // new bitmap of the same size.
                Bitmap image = GetBitmapMaxQ(ref tvar1);
                int newsizex = image.Width; int newsizey = image.Height;
                Instance.WriteLogFile1("d_5");

                // Output side length equals radius times 2^(intLevels-1) times the cell count. For
                // example, tvar1 4, radius 6, intLevels 3 and size_ax 10 give tt2x 16 and tt3x 24,
                // so the dialog offers 160 pixels wide instead of the requested 240.
                int tt2x = tvar1 * (int)Math.Pow(2, intLevels - 1);
                Instance.WriteLogFile1("d_6");
                int tt3x = radius * (int)Math.Pow(2, intLevels - 1);

                bool show_continue_OK = true;
                if (tvar1 != radius)
                {
                    // Choosing Cancel skips rendering and saving entirely, but the cleanup at the
                    // end of the method still disposes MainImage_Large_Original.
                    DialogResult dlgresult = MessageBox.Show(GS("str_ItIsNotImpossibleToSave") + " " + (size_ax * tt3x).ToString() + "x" + (size_by * tt3x).ToString() + GS("dlg_exp_pixels") + " " + GS("str_YouCanSaveAtthisSize") + ":" + (size_ax * tt2x).ToString() + "x" + (size_by * tt2x).ToString() + GS("dlg_exp_pixels") + " (" + GS("str_Recommend") + ") " + GS("str_Saveconfirmation1"), GS("str_Saveconfirmation1"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.OK)
                    {
                        show_continue_OK = true;
                    }
                    else
                    {
                        show_continue_OK = false;
                    }
                }
                Instance.WriteLogFile1("d_7");
                if (show_continue_OK)
                {
                    int newx, newy, newlsx, newlsy;
                    newx = 0; newy = 0; newlsx = 0; newlsy = 0;
                    int levelColorizationProcess = Instance.intLevelOfColorization;
                    int typeOfColorizationProcess = Instance.intTypeOfColorization;
                    string strNamePrefix = "";
                    Instance.WriteLogFile1("d_8");

                    #region writing

                    //writing the image to a hdd
                    if (!booltartCreationOfMosaicFactoryRunning3)
                    {

                        // With tree renders there are three passes: a plain mosaic with no
                        // colorization, a mosaic colorized at level 255 with type 2, and the
                        // cropped original. Otherwise there is one pass using the instance's
                        // colorization settings and no filename prefix.
                        int maxcounter = 1;
                        if (bool_tree_renders_enable)
                        {
                            maxcounter = 3;
                            levelColorizationProcess = 0;
                            typeOfColorizationProcess = 0;
                            strNamePrefix = "";
                        }
                        else
                        {
                            levelColorizationProcess = Instance.intLevelOfColorization;
                            typeOfColorizationProcess = Instance.intTypeOfColorization;
                            strNamePrefix = "";
                        }
                        for (int imagecounter = 1; imagecounter <= maxcounter; imagecounter++)
                        {
                            //tree renders
                            if (imagecounter == 1 && bool_tree_renders_enable)
                            {
                                levelColorizationProcess = 0;
                                typeOfColorizationProcess = 0;
                                strNamePrefix = "Render_1_";
                            }
                            else if (imagecounter == 2)
                            {
                                levelColorizationProcess = 255;
                                typeOfColorizationProcess = 2;
                                strNamePrefix = "Render_2_";
                            }
                            else if (imagecounter == 3)
                            {
                                // Pass 3 keeps the colorization values set by pass 2, but it only
                                // draws the original image, so they are not used.
                                strNamePrefix = "Render_3_";
                            }
                            CollectAllResources();
                            image = new Bitmap(newsizex, newsizey);
                            Graphics gr = Graphics.FromImage(image);

                            if (imagecounter == 1 || imagecounter == 2)
                            {

                                // Cells are placed at exact integer offsets, so nearest-neighbour
                                // drawing with no smoothing or offset keeps their edges
                                // pixel-aligned.
                                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                                gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                                gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;

                                // Later tests override earlier ones: white by default, black when
                                // black areas are excluded, and (0,255,220) whenever levelonly is
                                // non-zero, regardless of the other two flags.
                                Color bgcolor = new Color();
                                bgcolor = System.Drawing.Color.FromArgb(255, 255, 255);
                                if (!isWaitAreasInclude)
                                {
                                    bgcolor = System.Drawing.Color.FromArgb(255, 255, 255);
                                }
                                if (!isBlackAreasInclude)
                                {
                                    bgcolor = System.Drawing.Color.FromArgb(0, 0, 0);
                                }
                                if (levelonly != 0)
                                {
                                    bgcolor = System.Drawing.Color.FromArgb(0, 255, 220);
                                }
                                gr.FillRectangle(new System.Drawing.SolidBrush(bgcolor), new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
                                int spicieslistcount = 0;
                                Instance.WriteLogFile1("d_9");
                                foreach (SCellSimpleObj2 disct_cell_source in dict_SourceMiniCells2_simple.Values)
                                {
                                    spicieslistcount = spicieslistcount + 1;

                                    SCellSimpleObj2 miniature_object = disct_cell_source;
                                    // Split first-level cells are skipped, so only the finer cells
                                    // that replace them are drawn.
                                    if (!miniature_object.bool_firstLevel_and_Splitted)
                                    {
                                        progressbarSaving_current = spicieslistcount;
                                        // Cell side halves with each deeper level: side = tvar1 ×
                                        // 2^(intLevels − level + 1). With tvar1 4 and intLevels 3,
                                        // a level-2 cell is 16 pixels and a level-3 cell is 8, and
                                        // a cell at intXOfLevel 5 on level 2 starts at x = 80.
                                        newlsx = tvar1 * (int)Math.Pow(2, intLevels - miniature_object.level + 1);

                                        newlsy = newlsx;
                                        newx = miniature_object.intXOfLevel * newlsx;
                                        newy = miniature_object.intYOfLevel * newlsy;
                                        
                                        Instance.WriteLogFile1("e_1");
                                        bool bool_allowed = true;

                                        // When Instance.levelonly is non-zero, only cells whose
                                        // level is exactly levelonly + 1 are drawn; the rest of
                                        // the canvas keeps the background colour.
                                        if (Instance.levelonly != 0)
                                        {
                                            bool_allowed = false;
                                            if (miniature_object.level == Instance.levelonly + 1)
                                            {
                                                bool_allowed = true;
                                            }

                                        }

                                        if (bool_allowed)
                                        {
                                            Instance.WriteLogFile1("e_2");
                                            Bitmap imagecellrendered = ((CellImage)cellImages_2x2Box[miniature_object.newid]).GetBitmapWithTrans();

                                            // The top-left pixel's red, green and blue values,
                                            // multiplied by 2, 3 and 4, become the rr values
                                            // passed to the adaptation call below.
                                            rr1 = (int)imagecellrendered.GetPixel(0, 0).R * 2;
                                            rr2 = (int)imagecellrendered.GetPixel(0, 0).G * 3;
                                            rr3 = (int)imagecellrendered.GetPixel(0, 0).B * 4;
                                            Instance.WriteLogFile1("e_3");
                                            

                                            Graphics gg2;

                                            // Graphics.FromImage throws for indexed pixel formats.
                                            // The fallback draws on a non-indexed copy instead, so
                                            // the logo below then lands on that copy.
                                            try
                                            {
                                                gg2 = Graphics.FromImage(imagecellrendered);
                                            }
                                            catch
                                            {
                                                Bitmap tmpb = new Bitmap(imagecellrendered.Width, imagecellrendered.Height);
                                                gg2 = Graphics.FromImage(tmpb);
                                                gg2.DrawImage(imagecellrendered, 0, 0, imagecellrendered.Width, imagecellrendered.Height);
                                            }


                                            // In an unregistered program the
                                            // UnregisteredVersion_logo is stamped at the top-left
                                            // of every cell before the cell is adapted.
                                            if (!Instance.boolIsProgramRegistered)
                                            {
                                                gg2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                                                gg2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                                                gg2.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                                                gg2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                                                gg2.DrawImage(Resource.UnregisteredVersion_logo, 0, 0, Resource.UnregisteredVersion_logo.Width, Resource.UnregisteredVersion_logo.Height);
                                                gg2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                                gg2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                                gg2.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                                                gg2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                                            }
                                            gg2.Dispose();
                                            Instance.WriteLogFile1("e_4");
                                            String tkey = Instance.license_key;
                                            String thash = Instance.special_hash;
                                            Instance.WriteLogFile1("e_5");
                                            
                                            // The adaptation step receives the cell image, its
                                            // side length newlsx, MaxRaznost, the cell's file
                                            // name, the three rr values and the license key and
                                            // hash. Its bitmap is what gets drawn at the cell
                                            // position.
                                            Bitmap bmp = (Bitmap)GetAdaptationHbitmapOfImage_EM(imagecellrendered, newlsx, (int)miniature_object.MaxRaznost, ((CellImage)cellImages_2x2Box[miniature_object.newid]).fullname,
                                                rr1, rr2, rr3, tkey, thash);

                                            Instance.WriteLogFile1("e_6");

                                            if (imagecellrendered != null)
                                            {
                                                gr.DrawImage(bmp, newx, newy);
                                            }
                                            Instance.WriteLogFile1("e_7");

                                            // Colorization blends each adapted cell with the
                                            // matching region of the original. Type 0 leaves the
                                            // plain cells as drawn.
                                            if (typeOfColorizationProcess != 0)
                                            {
                                                float temp_fx, temp_fy, temp_fp;
                                                // Source pixels per cell are the base block size
                                                // divided by the cell grid size, divided again by
                                                // 2^(level−2). For example, a 1000-pixel-wide block
                                                // with size_ax 10 gives 100 at level 2 and 50 at
                                                // level 3. A level-3 cell at intXOfLevel 3 then
                                                // crops from 150 pixels right of the block's left
                                                // edge.
                                                temp_fx = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
                                                temp_fy = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;
                                                temp_fp = (float)Math.Pow(2, miniature_object.level - 2);
                                                temp_fx = (float)temp_fx / (float)temp_fp;
                                                temp_fy = (float)temp_fy / (float)temp_fp;

                                                Instance.WriteLogFile1("e_8");

                                                int tempx, tempy;

                                                tempx = (int)((miniature_object.intXOfLevel) * temp_fx);
                                                tempy = (int)((miniature_object.intYOfLevel) * temp_fy);

                                                RectangleF srcRectCrop = new RectangleF(srcRect_Of_BaseBlock_OfOriginal.Left + tempx, srcRect_Of_BaseBlock_OfOriginal.Top + tempy, (int)temp_fx, (int)temp_fy);
                                                System.Drawing.Rectangle destRectCrop = new Rectangle(0, 0, bmp.Width, bmp.Height);
                                                Bitmap image_temp = new Bitmap(destRectCrop.Width, destRectCrop.Height);

                                                Graphics gra = Graphics.FromImage(image_temp);

                                                // MainImage_Large_Original is read under a lock on
                                                // itself, so other code that locks the same object
                                                // cannot use or dispose it while the crop is taken.
                                                lock (MainImage_Large_Original)
                                                {
                                                    gra.DrawImage(MainImage_Large_Original, destRectCrop, srcRectCrop, units);
                                                }

                                                // The colorized cell is drawn over the plain one at
                                                // the same position and size, replacing it on the
                                                // canvas.
                                                gr.DrawImage(GetCurrentCellImageWithColorization(bmp, image_temp, typeOfColorizationProcess, levelColorizationProcess), newx, newy, bmp.Width, bmp.Height);

                                                image_temp.Dispose();
                                                
                                                gra.Dispose();
                                                Instance.WriteLogFile1("e_10");
                                            }
                                            bmp.Dispose();
                                            imagecellrendered.Dispose();

                                        }
                                    }
                                }
                                //water
                                Instance.WriteLogFile1("d_1");
                                int bitmapwidth = GetImageByLanguageAndName("UnregisteredVersion").Width;
                                // tempvarwater is the factor that scales the UnregisteredVersion
                                // image to one fifth of the canvas width. The tile step
                                // bitmapwidth/tempvarwater × 1.5 therefore equals 0.3 × canvas
                                // width. For example, a 2000-pixel canvas gives a 400-pixel-wide
                                // logo and tiles starting at x = 60, 660, 1260 and 1860.
                                float tempvarwater = bitmapwidth / ((float)image.Width / 5f);
                                Instance.WriteLogFile1("d_2");
                                if (!Instance.boolIsProgramRegistered)
                                {
                                    for (int i2xwater = 10; i2xwater < image.Width; i2xwater = i2xwater + (int)((float)bitmapwidth / (float)tempvarwater * 1.5f))
                                    {
                                        for (int i2ywater = 10; i2ywater < image.Height; i2ywater = i2ywater + (int)((float)bitmapwidth / (float)tempvarwater * 1.5f))
                                        {
                                            // Each tile draws one resource image scaled by
                                            // 1/tempvarwater, then the UnregisteredVersion image
                                            // 50 pixels below it.
                                            gr.DrawImage(GetImageByLanguageAndName("evlalin_com"), i2xwater + 50, i2ywater + 50, GetImageByLanguageAndName("evlalin_com").Width / tempvarwater, GetImageByLanguageAndName("evlalin_com").Height / tempvarwater);

                                            Instance.WriteLogFile1("d_3");

                                            gr.DrawImage(GetImageByLanguageAndName("UnregisteredVersion"), i2xwater + 50, i2ywater + 50 + 50 + GetImageByLanguageAndName("evlalin_com").Height / tempvarwater, GetImageByLanguageAndName("UnregisteredVersion").Width / tempvarwater / 1, GetImageByLanguageAndName("UnregisteredVersion").Height / tempvarwater / 1);

                                            Instance.WriteLogFile1("d_4");
                                        }
                                    }
                                }

                                if (boolWatermarkCheckboxChecked)
                                {
                                    Instance.WriteLogFile1("d_5");
                                    int tvar_w_temp = (int)((image.Width) / 2.5f);
                                    float scalewatermarck = (float)tvar_w_temp / (float)ResourceAdditional.copyrights_left.Width;
                                    int tsizeh = (int)((float)ResourceAdditional.copyrights_left.Height * (float)scalewatermarck);


                                    gr.DrawImage(ResourceAdditional.copyrights_left, tvar_w_temp / 15, image.Height - tsizeh - tvar_w_temp / 15, tvar_w_temp, tsizeh);
                                }
                            }
                            else if (imagecounter == 3)
                            {
                                lock (MainImage_Large_Original)
                                {
                                    System.Drawing.Rectangle destRectCrop2;
                                    destRectCrop2 = new Rectangle(0, 0, image.Width, image.Height);
                                    // Pass 3 stretches the base block region of the original over
                                    // the whole canvas, giving a reference image of the same size
                                    // as the mosaic.
                                    gr.DrawImage(MainImage_Large_Original, destRectCrop2, srcRect_Of_BaseBlock_OfOriginal, units);
                                }

                            }


                            gr.Dispose();
                            Instance.WriteLogFile1("d_6");
                            // 300 dpi is only stored as metadata; the pixel size stays as
                            // rendered.
                            image.SetResolution(300, 300);

                            // AddPrefix combines the chosen file name with the pass prefix, which
                            // is empty for a single pass, so each tree render gets its own file.
                            string strFilenameout = AddPrefix(saveFileDialog2.FileName, strNamePrefix);

                            // FileMode.CreateNew refuses to overwrite, and the existence check
                            // skips any pass whose file is already present, leaving the old file
                            // as it was.
                            if (!System.IO.File.Exists(strFilenameout))
                            {
                                System.IO.Stream stream = new System.IO.FileStream(strFilenameout, System.IO.FileMode.CreateNew);
                                System.Drawing.Imaging.ImageCodecInfo encoderinfo = GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg);
                                // Filter 1 writes JPEG at intOutputJPEGQuality, 2 BMP, 3 TIFF and
                                // 4 PNG. Any other index writes nothing, and the newly created
                                // file stays empty.
                                switch (saveFileDialog2.FilterIndex)
                                {
                                    case 1:
                                        System.Drawing.Imaging.EncoderParameters EncoderParameters2 = new System.Drawing.Imaging.EncoderParameters(1);
                                        System.Drawing.Imaging.Encoder Encoder2 = System.Drawing.Imaging.Encoder.Quality;
                                        EncoderParameters2 = new System.Drawing.Imaging.EncoderParameters(1);
                                        System.Drawing.Imaging.EncoderParameter EncoderParameter2 = new System.Drawing.Imaging.EncoderParameter(Encoder2, (long)intOutputJPEGQuality);
                                        EncoderParameters2.Param[0] = EncoderParameter2;
                                        image.Save(stream, encoderinfo, EncoderParameters2);
                                        break;
                                    case 2:
                                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                                        break;
                                    case 3:
                                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Tiff);
                                        break;
                                    case 4:
                                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                                        break;
                                }
                                stream.Close();
                                stream.Dispose();
                            }
                            Instance.WriteLogFile1("d_8");

                            SentandGetURLData("6");

                            image.Dispose();
                        }

                        // The success message names the dialog's file name without any pass
                        // prefix, even when three prefixed files were written.
                        MessageBox.Show(GS("str_PhotoMosaicSavedToFileOk") + " " + saveFileDialog2.FileName, GS("str_PhotoMosaicSavedOk"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    #endregion
                }
            }
            // The large original is disposed after every call, including a cancelled dialog or a
            // skipped write, so it must be loaded again before another save or colorization.
            lock (MainImage_Large_Original)
            {
                if (MainImage_Large_Original != null)
                {
                    MainImage_Large_Original.Dispose();
                }
            }

            // Clearing this flag marks the save as finished; it is set only after the original has
            // been disposed.
            boolStartSavingOfMosaicFactoryRunning = false;
        }

    }
}
