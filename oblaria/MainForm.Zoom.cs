/*
 * Scales, crops and measures bitmaps, maps numeric zoom and shutter-speed values to the nearest
 * entry in lookup tables, and saves and restores window geometry as a delimited string. The
 * nearest-value lookups scan lists filled by the Init methods, so those lists must be built before
 * GetStringOfZoom, GetStringOfZoom1 or GetIndexOfCurrentValueFROMZoomValuesArray run.
 * ZoomValueItem is an alias for SutterSpeedValueItem, so ZoomValueStrings and ShutterSpeedStrings
 * hold the same element type. Images go through GDI+ Graphics objects, and one path passes a GDI
 * HBITMAP through a native routine and wraps the returned handle. GeometryToString and
 * GeometryFromString share an eight-field, '|'-separated layout and must be changed together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Reflection;
using System.Net.Sockets;
using ZoomValueItem = oblaria.MainForm.SutterSpeedValueItem;


namespace oblaria
{
	public partial class MainForm : System.Windows.Forms.Form
	{	
        /// <summary>
        /// Fits the image inside the given box while keeping its aspect ratio, then draws it onto a
        /// new bitmap of exactly the fitted size over the configured background colour. The speed
        /// mode sets the interpolation and quality settings. A null input returns null without
        /// allocating anything.
        /// </summary>
        public Image GetResizedImage_EasyMethod( Image inimage, int intBoxedFittedSize_x, int intBoxedFittedSize_y, ENUM_SPEED_MODES modes )
        {

            if (inimage != null)
            {

                Instance.CollectAllResources();
                int desired_x = 0;
                int desired_y = 0;

                Image orMapImage = new Bitmap(1, 1);

                int BOX_X1 = intBoxedFittedSize_x;
                int BOX_Y1 = intBoxedFittedSize_y;

                int desired_x1 = inimage.Width;
                int desired_y1 = inimage.Height;

                int BOX_X2;
                int BOX_Y2;


                int MAX_BOX_WIDTH_Real = BOX_X1;
                int MAX_BOX_HEIGHT_Real = BOX_Y1;

                // Each ratio is the scale that would make one side fill the box. For an 800x600
                // image in a 400x400 box, sizer1 is 0.5 and sizer2 is about 0.667.
                double sizer1 = (double)(MAX_BOX_WIDTH_Real) / (double)desired_x1;
                double sizer2 = (double)(MAX_BOX_HEIGHT_Real) / (double)desired_y1;
                double sizer;
                // The smaller ratio is used so that both sides fit. In the 800x600 example, 0.5
                // gives 400x300. The image is scaled up as well as down when the box is larger
                // than the image.
                if (sizer1 < sizer2) sizer = sizer1;
                else sizer = sizer2;


                // The int cast truncates, so the result can be up to one pixel smaller than the
                // exact product on each side.
                desired_x1 = (int)(desired_x1 * sizer);
                desired_y1 = (int)(desired_y1 * sizer);

                // scale
                BOX_X2 = desired_x1;
                BOX_Y2 = desired_y1;

                desired_x = BOX_X2;
                desired_y = BOX_Y2;

                // A very thin image can truncate to zero. For example, 1000x2 in a 100x100 box
                // gives sizer 0.1 and a 100x0 result. The clamp raises it to 1, because Bitmap
                // needs positive sizes.
                if (desired_x < 1) desired_x = 1;
                if (desired_y < 1) desired_y = 1;

                orMapImage = new Bitmap(desired_x, desired_y);

                Graphics or_gr = Graphics.FromImage(orMapImage);
                // A mode value with no case here leaves the Graphics defaults in place.
                switch (modes)
                {
                    case ENUM_SPEED_MODES.BESTQUALITYANDSLOW:
                        or_gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        or_gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        or_gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        or_gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        break;
                    case ENUM_SPEED_MODES.FAST:
                        or_gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                        or_gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                        or_gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                        or_gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                        break;
                    case ENUM_SPEED_MODES.NORMAL:
                        or_gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                        or_gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                        or_gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                        or_gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                        break;
                }

                if (inimage != null)
                {
                    // The background is painted first, so transparent parts of the source show
                    // intBackColor_R/G/B instead of the new bitmap's empty pixels.
                    or_gr.FillRectangle(new SolidBrush(Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B)), 0, 0, desired_x, desired_y);
                    or_gr.DrawImage(inimage, 0, 0, desired_x, desired_y);
                }

                or_gr.Dispose();

                return orMapImage;
            }
            else return null;
        }
                        
		void SendTextMessageToForm( string str, Color c )
		{
            
		}
        

		/// <summary>
		/// Builds a query-like suffix from the assembly version, global_strSpecialVersion, the run
		/// count, an R or N flag and param. For example, a registered program on its 3rd run with
		/// param "x" gives "?V" + version + "_SR=" + special + "_r3_R_x".
		/// </summary>
		public string GetSpecialSubstring( string param )
		{
			string ret_val =  "N";
			if( Instance.boolIsProgramRegistered )
			{
				ret_val =  "R";
			}

			string special_str = "";
			try
			{
				special_str +=  "?V" + Instance.AssemblyVersion + "_SR="+global_strSpecialVersion+"_r" + intnumberofRuns.ToString() + "_" + ret_val + "_" + param;
			}
			catch{}
			// If building the string throws, the catch leaves special_str empty, so callers must
			// accept an empty suffix.
			return special_str;
		}

		



		public string GS( string strDictKey )
		{		
            
			// A key missing from ML.dict throws inside the try, so the caller gets "..." instead
			// of an exception.
			string strDefault = "...";
			try {
				strDefault = ML.dict[strDictKey];
			}
			catch { }

			// ProgramName is excluded so its own lookup does not recurse without end. Every other
			// text has "$OBLARIA$" replaced with the program name.
			if (strDictKey != "ProgramName") strDefault = strDefault.Replace("$OBLARIA$", GS("ProgramName"));



			return strDefault;
		}



        


		/// <summary>
		/// Fills the Extensions and path fields and then calls getFiles, which reads those fields,
		/// so the assignments must come before the call. The recursion setting is copied from
		/// IsAddSubfolders. strExtensions must not be null, because its Length is read.
		/// </summary>
		public System.Collections.ArrayList GetAllFilesFromFolder( string strFolder, string[] strExtensions, bool boolRecursive )
        {
            Recursive = IsAddSubfolders;
            Extensions = new System.Collections.ArrayList();
            if (strExtensions.Length > 0)
            {
                for (int i = 0; i < strExtensions.Length; i++)
                {
                    Extensions.Add(strExtensions[i]);
                }
            }

            path = strFolder;
            return getFiles();
        }


        /// <summary>
        /// Returns true when strExtension matches any entry in Extensions, ignoring case. For
        /// example, ".JPG" matches ".jpg". With an empty Extensions list it always returns false.
        /// </summary>
        private bool checkFile(string strExtension)
        {
            // if filter falese - we should return false

            bool boolReturnValue = true;
            for (int i = 0; i < Extensions.Count; i++)
            {
                if (Extensions[i].ToString().ToUpper() == strExtension.ToUpper())
                {
                    boolReturnValue = false;
                }
            }
            
            if (boolReturnValue)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


		/// <summary>
		/// Returns the name of the ZoomValueStrings entry whose value is closest to currentvalue.
		/// It uses a linear scan that keeps the index with the smallest absolute difference.
		/// </summary>
		public string GetStringOfZoom( double currentvalue )
		{
			string retval = "";
			int FINALINDEXFORDOUBLE = 0;

			double mindouble = 999;
			int fit_index = 0;


			double tekDouble = 0;

			for( int i = 0; i < ZoomValueStrings.Count; i ++ ) 
			{
				ZoomValueItem zvi;
				
				zvi = (ZoomValueItem)ZoomValueStrings[i];

				// The strict comparison keeps the earlier entry when two entries are equally
				// close. If every difference is 999 or more, fit_index stays 0.
				if( Math.Abs( zvi.value - currentvalue ) < mindouble )
				{
					mindouble = Math.Abs( zvi.value - currentvalue );
					fit_index = i;
				}
			}
			FINALINDEXFORDOUBLE = fit_index;

			// An empty ZoomValueStrings list makes this index out of range, so the list must be
			// filled first.
			retval = ((ZoomValueItem)ZoomValueStrings[FINALINDEXFORDOUBLE]).name; 

			return retval;
		}



		/// <summary>
		/// Builds a geometric series that starts at 0.05 and grows by 10% per step while the value
		/// is at most 16. This gives about 61 entries, from 0.05 up to roughly 15.2, so each step
		/// is one zoom notch.
		/// </summary>
		void InitZoomValuesArray()
		{
			ZoomValuesArray = new System.Collections.ArrayList();
			double curval = 0.05;
			for( int i = 0; curval <= 16; i ++ )
			{
				ZoomValuesArray.Add( curval );
				curval = curval * 1.1;
			}
		}


		/// <summary>
		/// Returns the index of the ZoomValuesArray entry closest to currentvalue. For 1.0, entry
		/// 31 (about 0.960, difference 0.040) beats entry 32 (about 1.056, difference 0.056), so
		/// the result is 31. An empty list returns 0.
		/// </summary>
		public int GetIndexOfCurrentValueFROMZoomValuesArray( double currentvalue )
		{
			int retval = 0;


			// The starting distance of 99 is larger than any gap inside the 0.05 to 16 range, so
			// the first entry always becomes the initial candidate.
			double mindouble = 99;
			int fit_index = 0;

			double tekDouble = 0;

			for( int i = 0; i < ZoomValuesArray.Count; i ++ )
			{
				tekDouble = (double) ZoomValuesArray[i];

				if( Math.Abs( tekDouble - currentvalue ) < mindouble )
				{
					mindouble = Math.Abs( tekDouble - currentvalue );
					fit_index = i;
				}
			}

			retval = fit_index;

			return retval;
		}



        /// <summary>
        /// These accessors only read or assign CurrentZoomType and doubleZoomFactor. Setting a
        /// value does not redraw anything or check its range.
        /// </summary>
        public ENUM_ZOOM_MODES GetCurrentZoomType()
        {
            return CurrentZoomType;
        }

        public void SetCurrentZoomType(ENUM_ZOOM_MODES zt)
        {      
            CurrentZoomType = zt;
        }

        public void SetZoomFactor(double zf)
        {
            doubleZoomFactor = zf;
        }

		public void ZoomImageToZoomFactor()
		{
		}

		public double GetZoomFactor()
		{
			return doubleZoomFactor;
		}



		


		/// <summary>
		/// The two Ctrl-mode flags are always set as an opposite pair, so exactly one of them is
		/// true after either menu handler runs.
		/// </summary>
		private void toolStripMenuItem_holdCtrltoNavigate_Click(object sender, EventArgs e)
		{
			boolIsCtrlToNavigate = true;
			boolIsCtrlToZoom = false;
		}

		private void toolStripMenuItem_holdCtrltozoom_Click(object sender, EventArgs e)
		{
			boolIsCtrlToNavigate = false;
			boolIsCtrlToZoom = true;
		}

        /// <summary>
        /// Returns the share of pixels whose red, green and blue are all at least 252, as a whole
        /// percent. It reads every pixel with GetPixel, so the cost grows with width times height.
        /// </summary>
        public int GetPercentOfWhite(Bitmap bmp)
        {
            double sumWhite = 0;

            {
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        Color c = bmp.GetPixel(i, j);
                        if (c.R >= 252 && c.G >= 252 && c.B >= 252)
                        {
                            sumWhite++;
                        }
                    }
                }
            }

            // The int cast truncates rather than rounds. For example, 199 near-white pixels out of
            // 1000 gives 19.9, which becomes 19.
            double final = 100.0 * ( sumWhite / ( bmp.Width * bmp.Height ) );

            return (int) final;
        }

        /// <summary>
        /// Mirrors GetPercentOfWhite, but counts pixels whose three channels are all at most 4.
        /// </summary>
        public int GetPercentOfBlack(Bitmap bmp)
        {
            double sumBlack = 0;

            {
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        Color c = bmp.GetPixel(i, j);
                        if (c.R <= 4 && c.G <= 4 && c.B <= 4)
                        {
                            sumBlack++;
                        }
                    }
                }
            }

            double final = 100.0 * (sumBlack / (bmp.Width * bmp.Height));

            return (int)final;
        }        

        /// <summary>
        /// Searches the installed decoders, not the encoders, for a FormatID equal to the format's
        /// Guid. It returns null when none matches.
        /// </summary>
        public System.Drawing.Imaging.ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
        {
            System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }


        /// <summary>
        /// Trims dark borders. From each edge it scans columns or rows inward until one has a
        /// channel sum above the threshold. It then copies the rectangle between the found edges
        /// into a new bitmap. The source bitmap is not changed.
        /// </summary>
        public Bitmap CutBlackLines(Bitmap bmp)
        {
            Rectangle destRect;
            int lSideCut;
            int tSideCut;
            int rSideCut;
            int bSideCut;

            int width = bmp.Width;
            int height = bmp.Height;

            lSideCut = 0;
            rSideCut = width;
            tSideCut = 0;
            bSideCut = height;

            double blackSumm = 0;

            int plusminusdif = 1; 

            Bitmap ddd;

            // A line counts as not black when its R+G+B total exceeds 12 per pixel, an average of
            // 4 per channel. For a 100-pixel-tall column, the limit is 1200.
            double condition_vertical = height * 3 * 4;
            double condition_horizontal = width * 3 * 4;

            {
                bool f1 = false;

                for (int x = 0; x < width && !f1; x++)
                {
                    blackSumm = 0;

                    for (int y = 0; y < height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        blackSumm = blackSumm + c.R + c.G + c.B;
                    }

                    if (blackSumm > condition_vertical) // less then black found!
                    {
                        f1 = true;

                        // If the very first column is already bright, no left cut is made.
                        // Otherwise the cut moves one extra pixel past the first bright column.
                        if (x != 0) lSideCut = x + plusminusdif;
                    }
                }

                f1 = false;
                // The loop stops before x reaches 0, so column 0 is never tested from the right.
                // If no column qualifies, rSideCut stays at the full width.
                for (int x = width - 1; x > 0 && !f1; x--)
                {
                    blackSumm = 0;

                    for (int y = 0; y < height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        blackSumm = blackSumm + c.R + c.G + c.B;
                    }

                    if (blackSumm > condition_vertical) // less then black found!
                    {
                        f1 = true;

                        // The right bound is exclusive, so subtracting plusminusdif drops the
                        // bright column found and keeps everything to its left.
                        if (x != (width-1)) rSideCut = x - plusminusdif;
                    }
                }
            }

            {
                bool f1 = false;

                for (int y = 0; y < height && !f1; y++)
                {
                    blackSumm = 0;

                    for (int x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        blackSumm = blackSumm + c.R + c.G + c.B;
                    }

                    if (blackSumm > condition_horizontal) // less then black found!
                    {
                        f1 = true;

                        // Rows are trimmed the same way as columns. condition_horizontal scales
                        // with width, because each row sum covers width pixels.
                        if (y != 0) tSideCut = y + plusminusdif;
                    }
                }

                f1 = false;
                for (int y = height - 1; y > 0 && !f1; y--)
                {
                    blackSumm = 0;

                    for (int x = 0; x < width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        blackSumm = blackSumm + c.R + c.G + c.B;
                    }

                    if (blackSumm > (condition_horizontal)) // less then black found!
                    {
                        f1 = true;

                        if (y != ( height-1)) bSideCut = (y - plusminusdif);
                    }
                }
            }

            // Width and height come from the four cuts. The destination starts at 0,0, and srcRect
            // selects the trimmed region of the source.
            destRect = new Rectangle(0, 0, rSideCut - lSideCut, bSideCut - tSideCut);

            GraphicsUnit units = GraphicsUnit.Pixel;

            ddd = new Bitmap(rSideCut - lSideCut, bSideCut - tSideCut);
            Graphics gr_dest = Graphics.FromImage(ddd);

            Rectangle srcRect = new Rectangle(lSideCut, tSideCut, rSideCut - lSideCut, bSideCut - tSideCut);

            if (bmp != null)
            {
                gr_dest.DrawImage(bmp, destRect, srcRect, units);
            }
            gr_dest.Dispose();

            return ddd;
        }                

        /// <summary>
        /// Passes the bitmap as a GDI HBITMAP, along with a device context and the remaining
        /// arguments, to the native GetAdaptationHbitmapOfImage. It wraps the returned handle as an
        /// Image. A zero handle or a failed wrap gives a blank 10x10 bitmap. A null input returns
        /// null.
        /// </summary>
        public Image GetAdaptationHbitmapOfImage_EM(Bitmap inImage, int koeff, int rotation, string Name1, int rr1, int rr2, int rr3, string license_key, string special_hash)
        {
            if (inImage != null)
            {
                Image orMapImage = new Bitmap(1, 1);
                Bitmap tt = inImage;
                IntPtr v1;

                
                {
                    IntPtr nativ_BITMAP;
                    

                    // GetHbitmap creates a new GDI object. It is released with DeleteObject
                    // further down, after the native call has used it.
                    nativ_BITMAP = tt.GetHbitmap();

                    int device_context_id;

                    orMapImage = new Bitmap(1, 1);

                    // The device context comes from a throwaway 1x1 bitmap, so the native routine
                    // receives a valid HDC.
                    Graphics gr = Graphics.FromImage(orMapImage);

                    IntPtr v2 = gr.GetHdc();

                    v1 = GetAdaptationHbitmapOfImage(v2, nativ_BITMAP, koeff, (int)rotation, Name1, rr1, rr2, rr3, license_key, special_hash);
                    

                    bool boolIsOK = false;
                    // A zero handle means the native routine produced nothing, so no wrap is
                    // attempted.
                    if (v1.ToInt64() != 0)
                    {
                        try
                        {
                            orMapImage = Image.FromHbitmap(v1);
                            boolIsOK = true;
                        }
                        catch
                        {
                            boolIsOK = false;
                        }
                    }

                    if (!boolIsOK) orMapImage = new Bitmap(10, 10); // empty image instead of zero

                    // Image.FromHbitmap has already built the managed image, so the returned
                    // handle and the input HBITMAP can both be deleted.
                    PlatformInvokeGDI32.DeleteObject(v1);

                    PlatformInvokeGDI32.DeleteObject(nativ_BITMAP);

                    // The HDC must be released before gr is disposed.
                    gr.ReleaseHdc(v2);

                    PlatformInvokeGDI32.DeleteObject(v2);


                    gr.Dispose();
                    
                    // Forces a collection to reclaim the temporary bitmaps and Graphics right
                    // away.
                    GC.Collect();
                }
                
                return orMapImage;
            }
            else
            {
                return null;// not an photo ( no error )
            }

        }

       
        /// <summary>
        /// Restores a window from a string made by GeometryToString. The string must have at least
        /// five '|' fields, at least eight for the Normal case, and numeric coordinates, or Split
        /// indexing or int.Parse throws. An empty or null string leaves the form unchanged.
        /// </summary>
        public static void GeometryFromString(String thisWindowGeometry, Form formIn )
        {
            if (thisWindowGeometry != null && thisWindowGeometry != "")
            {
                string[] parts = thisWindowGeometry.Split(new char[] { '|' });

                // Field 4 holds the saved WindowState name. Any state other than Normal or
                // Maximized, such as Minimized, restores nothing.
                string windowStateMin = parts[4];

                if (windowStateMin == "Normal")
                {
                    Point locationMin = new Point(int.Parse(parts[0]), int.Parse(parts[1]));
                    Size sizeMin = new Size(int.Parse(parts[2]), int.Parse(parts[3]));

                    // The saved location and size are applied only if the monitor layout is
                    // unchanged, so a window is not placed on a screen that no longer exists.
                    if (MainForm.ScreensGeometryToString() == parts[7])
                    {
                        formIn.Location = locationMin;
                        formIn.Size = sizeMin;
                        formIn.StartPosition = FormStartPosition.Manual;

                        formIn.WindowState = FormWindowState.Normal;
                    }
                }
                else if (windowStateMin == "Maximized")
                {
                    // For a maximized window, the saved centre point (fields 5 and 6) is used as
                    // the location, not the corner, before the window is maximized. The saved size
                    // is not applied.
                    formIn.Location = new Point(int.Parse(parts[5]), int.Parse(parts[6]));
                    formIn.StartPosition = FormStartPosition.Manual;

                    formIn.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Produces "X|Y|Width|Height|WindowState|centreX|centreY|screens". For example, a 800x600
        /// window at 100,50 gives centre fields 500 and 350.
        /// </summary>
        public static string GeometryToString( Form mainForm )
        {            
            {
                return (mainForm.Location.X.ToString() + "|" +
                    mainForm.Location.Y.ToString() + "|" +
                    mainForm.Size.Width.ToString() + "|" +
                    mainForm.Size.Height.ToString() + "|" +
                    mainForm.WindowState.ToString() + "|" +
                    (mainForm.Location.X + mainForm.Size.Width / 2).ToString() + "|" +
                    (mainForm.Location.Y + mainForm.Size.Height / 2).ToString() +
                    "|" + MainForm.ScreensGeometryToString()
                    );
            }            
        }

        

        /// <summary>
        /// Concatenates the working-area rectangle text of every screen and turns '=' into '-'. The
        /// result contains no '|', so it can sit as the final geometry field.
        /// </summary>
        static public string ScreensGeometryToString()
        {
            string result = "";
            foreach (Screen screen in Screen.AllScreens) result += screen.WorkingArea;
            return result.Replace("=","-");
        }        

        /// <summary>
        /// Returns Application.UserAppDataPath, the per-user application data folder.
        /// </summary>
        public string GetFullPathToMyPicturesFolder()
        {                        
            return Application.UserAppDataPath;
        }



        /// <summary>
        /// Rejects a key or hash shorter than 10 characters by returning 0 without calling
        /// IsRegisteredFunction. Null arguments throw on Length.
        /// </summary>
        public int IsRegisteredFunction_2( string m_Key, string m_Hash )
        {
            if (m_Key.Length < 10 || m_Hash.Length < 10) return 0;
            else return IsRegisteredFunction( m_Key, m_Hash);
        }

        /// <summary>
        /// Passes the key and hash straight to IsValidKeyFunction, without the length check used in
        /// IsRegisteredFunction_2.
        /// </summary>
        public int IsValidKeyFunction_2(string m_Key, string m_Hash)
        {
            return IsValidKeyFunction(m_Key, m_Hash);
        }

        /// <summary>
        /// Treats filetime as seconds since the Unix epoch and converts the result to local time. A
        /// daylight-saving delta is subtracted first when the current moment falls inside this
        /// year's DST period.
        /// </summary>
        public System.DateTime GetDateTimeAfterFeaturedConversionFromFileTime(long filetime)
        {
            System.DateTime timeStart = new System.DateTime(1970, 1, 1, 0, 0, 0);

            timeStart = timeStart.AddSeconds(filetime);

            System.TimeZone thisTimeZone = System.TimeZone.CurrentTimeZone;
            System.DateTime tTime = System.DateTime.Now;

            // The DST test uses DateTime.Now, not the converted timestamp, so the same input can
            // give results an hour apart depending on when it runs.
            if ((tTime > thisTimeZone.GetDaylightChanges(tTime.Year).Start) && (tTime < thisTimeZone.GetDaylightChanges(tTime.Year).End))
            {
                timeStart = (timeStart - thisTimeZone.GetDaylightChanges(tTime.Year).Delta);
            }

            // timeStart has Unspecified kind, which ToLocalTime treats as UTC.
            System.DateTime ww2 = timeStart.ToLocalTime();

            return ww2;
        }
        /// <summary>
        /// Formats as "YYYY:MM:DD hh:mm:ss" with zero padding and a 24-hour clock. For example,
        /// month 3 and hour 7 appear as "03" and "07".
        /// </summary>
        public string GedStringFromDateTime( System.DateTime ddd )
        {
            string strDate = String.Format("{0:D4}", ddd.Year) + ":" +
            String.Format("{0:D2}", ddd.Month) + ":" +
            String.Format("{0:D2}", ddd.Day) + " " +

            String.Format("{0:D2}", ddd.Hour) + ":" +
            String.Format("{0:D2}", ddd.Minute) + ":" +
            String.Format("{0:D2}", ddd.Second);

            return strDate;
        }
        /// <summary>
        /// Maps a flash status code to a readable phrase. Any code not listed returns "reserved".
        /// </summary>
        public string GetStrFromFlashValue(int value)
        {
            string ret_value = "";

            switch (value)
            {
                case 0x0000: { ret_value = "No Flash"; break; }
                case 0x0001: { ret_value = "Fired"; break; }
                case 0x0005: { ret_value = "Fired, Return not detected"; break; }
                case 0x0007: { ret_value = "Fired, Return detected"; break; }
                case 0x0008: { ret_value = "On, Did not fire"; break; }

                case 0x0009: { ret_value = "On"; break; }

                case 0x000d: { ret_value = "On, Return not detected"; break; }
                case 0x000f: { ret_value = "On, Return detected"; break; }
                case 0x0010: { ret_value = "Off"; break; }

                case 0x0014: { ret_value = "Off, Did not fire, Return not detected"; break; }
                case 0x0018: { ret_value = "Auto, Did not fire"; break; }

                case 0x0019: { ret_value = "Auto, Fired"; break; }

                case 0x001d: { ret_value = "Auto, Fired, Return not detected"; break; }
                case 0x001f: { ret_value = "Auto, Fired, Return detected"; break; }
                case 0x0020: { ret_value = "No flash function"; break; }
                case 0x0030: { ret_value = "Off, No flash function"; break; }

                case 0x0041: { ret_value = "Fired, Red-eye reduction"; break; }
                case 0x0045: { ret_value = "Fired, Red-eye reduction, Return not detected"; break; }

                case 0x0047: { ret_value = "Fired, Red-eye reduction, Return detected"; break; }

                case 0x0049: { ret_value = "On, Red-eye reduction"; break; }


                case 0x004d: { ret_value = "On, Red-eye reduction, Return not detected"; break; }

                case 0x004f: { ret_value = "On, Red-eye reduction, Return detected"; break; }

                case 0x0050: { ret_value = "Off, Red-eye reduction"; break; }
                case 0x0058: { ret_value = "Auto, Did not fire, Red-eye reduction"; break; }
                case 0x0059: { ret_value = "Auto, Fired, Red-eye reduction"; break; }
                case 0x005d: { ret_value = "Auto, Fired, Red-eye reduction, Return not detected"; break; }


                case 0x005f: { ret_value = "Auto, Fired, Red-eye reduction, Return detected"; break; }

                default: { ret_value = "reserved"; break; }
            }
            return ret_value;
        }

        /// <summary>
        /// Fills ShutterSpeedStrings with pairs in which value is the fraction the name shows. For
        /// example, "1/250" has value 0.004. GetStringOfZoom1 searches this list.
        /// </summary>
        void InitZoomValueStrings1()
        {
            ShutterSpeedStrings = new System.Collections.ArrayList();

            SutterSpeedValueItem ddd;

            ddd = new SutterSpeedValueItem();

            ddd.value = 0.0001;
            ddd.name = "1/10000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00008;
            ddd.name = "1/12500";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.0000625;
            ddd.name = "1/16000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00005;
            ddd.name = "1/20000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00004;
            ddd.name = "1/25000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00003125;
            ddd.name = "1/32000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.000025;
            ddd.name = "1/40000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00002;
            ddd.name = "1/50000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 1.6666666666666667e-05;
            ddd.name = "1/60000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.0000125;
            ddd.name = "1/80000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00001;
            ddd.name = "1/100000";
            ShutterSpeedStrings.Add(ddd);

            // The list is not sorted. The entries above run from 1/10000 to 1/100000, and from
            // here they climb from 1/8000 to 60. The nearest-value search does not depend on the
            // order.
            ddd.value = 0.000125;
            ddd.name = "1/8000";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.00015625;
            ddd.name = "1/6400";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.0002;
            ddd.name = "1/5000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00025;
            ddd.name = "1/4000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00031250;
            ddd.name = "1/3200";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.0004;
            ddd.name = "1/2500";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.0005;
            ddd.name = "1/2000";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.00062500;
            ddd.name = "1/1600";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.0008;
            ddd.name = "1/1250";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.001000;
            ddd.name = "1/1000";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.00125;
            ddd.name = "1/800";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.0015625;
            ddd.name = "1/640";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.002;
            ddd.name = "1/500";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.0025;
            ddd.name = "1/400";
            ShutterSpeedStrings.Add(ddd);





            ddd.value = 0.003125;
            ddd.name = "1/320";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.004000;
            ddd.name = "1/250";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.005;
            ddd.name = "1/200";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.00625;
            ddd.name = "1/160";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.008000;
            ddd.name = "1/125";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.010000;
            ddd.name = "1/100";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.0125;
            ddd.name = "1/80";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.016666666666666666;
            ddd.name = "1/60";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.02;
            ddd.name = "1/50";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.025;
            ddd.name = "1/40";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.03333333333333333;
            ddd.name = "1/30";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 0.04;
            ddd.name = "1/25";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.05;
            ddd.name = "1/20";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.06666666666666667;
            ddd.name = "1/15";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.07692307692307693;
            ddd.name = "1/13";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.1;
            ddd.name = "1/10";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.125;
            ddd.name = "1/8";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.16666666666666666;
            ddd.name = "1/6";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.2;
            ddd.name = "1/5";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.25;
            ddd.name = "1/4";
            ShutterSpeedStrings.Add(ddd);



            // From 0.3 upward, the name uses a double quote as the separator between whole and
            // fractional parts. For example, 1.3 becomes 1"3, 4 becomes 4", and 1 becomes "1.
            ddd.value = 0.3;
            ddd.name = "0\"3";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.4;
            ddd.name = "0\"4";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.5;
            ddd.name = "0\"5";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.6;
            ddd.name = "0\"6";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 0.8;
            ddd.name = "0\"8";
            ShutterSpeedStrings.Add(ddd);



            ddd.value = 1;
            ddd.name = "\"1";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 1.3;
            ddd.name = "1\"3";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 1.6;
            ddd.name = "1\"6";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 2;
            ddd.name = "\"2";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 2.5;
            ddd.name = "2\"5";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 3.2;
            ddd.name = "3\"2";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 4;
            ddd.name = "4\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 5;
            ddd.name = "5\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 6;
            ddd.name = "6\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 8;
            ddd.name = "8\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 10;
            ddd.name = "10\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 13;
            ddd.name = "13\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 15;
            ddd.name = "15\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 20;
            ddd.name = "20\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 25;
            ddd.name = "25\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 30;
            ddd.name = "30\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 40;
            ddd.name = "40\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 50;
            ddd.name = "50\"";
            ShutterSpeedStrings.Add(ddd);

            ddd.value = 60;
            ddd.name = "60\"";
            ShutterSpeedStrings.Add(ddd);
        }

        /// <summary>
        /// Returns the ShutterSpeedStrings name closest to currentvalue. For 0.0035, "1/320"
        /// (difference 0.000375) beats "1/250" (difference 0.0005). An empty list makes the final
        /// index out of range.
        /// </summary>
        public string GetStringOfZoom1(double currentvalue)
        {
                        
            string retval = "";
            int FINALINDEXFORDOUBLE = 0;

            // The large starting distance means the first entry is always taken as the initial
            // candidate for any realistic exposure value.
            double mindouble = 1000000;
            int fit_index = 0;


            double tekDouble = 0;

            for (int i = 0; i < ShutterSpeedStrings.Count; i++)
            {
                SutterSpeedValueItem zvi;

                zvi = new SutterSpeedValueItem();
                zvi = (SutterSpeedValueItem)ShutterSpeedStrings[i];

                if (Math.Abs(zvi.value - currentvalue) < mindouble)
                {
                    mindouble = Math.Abs(zvi.value - currentvalue);
                    fit_index = i;
                }
            }
            FINALINDEXFORDOUBLE = fit_index;

            return ((SutterSpeedValueItem)ShutterSpeedStrings[FINALINDEXFORDOUBLE]).name;
        }
	}


}
