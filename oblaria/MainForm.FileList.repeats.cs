// Repeats of declarations from MainForm.FileList.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{
        public void initImage()
        {
            // Runs only when a master image and Instance both exist and strImageName points to an
            // existing file; otherwise nothing changes.
            if (
                (this.MainImage_1500_1500 != null) &
                (Instance != null) && File.Exists(this.strImageName)
            )
            {
                // Loading an image clears the entered id and disables saving until an id is given
                // again.
                this.boolIsEnableSaveButton_id_entered = false;
                this.textBox_cid.Text = "";

                // The master is scaled at best quality to fit drawingBoard1 and kept in
                // imgWorkedImage_forMainView, which both views display.
                this.imgWorkedImage_forMainView = Instance.GetResizedImage_EasyMethod((Bitmap)(MainImage_1500_1500), this.drawingBoard1.Width, this.drawingBoard1.Height, ENUM_SPEED_MODES.BESTQUALITYANDSLOW);

                this.UpdateCurrentWorkedImage_(ENUM_SPEED_MODES.FAST);

                this.boolFirstTime = false;


                // timer1 starts here. After this point the image counts as loaded and any earlier
                // mosaic counts as stale.
                this.timer1.Enabled = true;
                this.timer1.Start();

                this.is1MasterImageLoaded = true;
                this.is3MosaicCreated = false;


                this.ChackPrevNext();
            }
        }

        public void initImage2()
        {
            // Unlike initImage, no file check is made. The image is sized to drawingBoard1 yet
            // shown in drawingBoard2, where fittoscreen adjusts it.
            if (
                (this.MainImage_1500_1500 != null) &
                (Instance != null)
            )
            {
                this.imgWorkedImage_forMainView = Instance.GetResizedImage_EasyMethod((Bitmap)(MainImage_1500_1500), this.drawingBoard1.Width, this.drawingBoard1.Height, ENUM_SPEED_MODES.BESTQUALITYANDSLOW);

                this.UpdateCurrentWorkedImage2_(ENUM_SPEED_MODES.FAST);

                this.boolFirstTime = false;


                this.timer___2.Enabled = true;
                this.timer___2.Start();

                this.ChackPrevNext();
            }

            // This block runs whether or not an image was present. It recomputes proportions and
            // labels and asks timer___2 for a redraw.
            if (flag2)
            {
                this.GetProrortionsForMasterImage();
            this.GetValuesFromControlsAndRefreshLabels();
                this.parametersChanged_MustRedraw2 = true;
            }


        }
	
        public void UpdateCurrentWorkedImage2_(ENUM_SPEED_MODES quality)
        {
            this.drawingBoard2.TabId = 3;
            this.drawingBoard2.Image = (this.imgWorkedImage_forMainView);
            this.drawingBoard2.fittoscreen();
        }
		
		public void UpdateCurrentWorkedImage_(ENUM_SPEED_MODES quality)
		{
            this.drawingBoard1.Image = (this.imgWorkedImage_forMainView);
            this.drawingBoard1.fittoscreen();
        }






		private void timer___2_Tick(object sender, System.EventArgs e)
		{
			// The counter grows by timer1's interval on each tick, whether or not a redraw is
			// pending. Above 10000 it falls back to 5000, which keeps it bounded but still past
			// the 300 threshold.
			this.intCounterOfTicksAfterChanges2 = this.intCounterOfTicksAfterChanges2 + this.timer1.Interval;
			if (this.intCounterOfTicksAfterChanges2 > 10000)
			{
				this.intCounterOfTicksAfterChanges2 = 5000;
			}
			// A redraw waits until more than 300 ms have built up since the last one. With a 100
			// ms interval, the fourth tick after a redraw is the first that qualifies, since 300
			// is not above 300.
			if ((this.parametersChanged_MustRedraw2) && (this.intCounterOfTicksAfterChanges2 > 300))
			{
				this.intCounterOfTicksAfterChanges2 = 0;
				this.boolIsGoodRenderImageShowed2 = false;
				this.parametersChanged_MustRedraw2 = false;
                this.UpdateCurrentWorkedImage2_(ENUM_SPEED_MODES.FAST);
            }
		}










		public Image GetResizedImage_EasyMethod(Image inimage, Int32 intBoxedFittedSize_x, Int32 intBoxedFittedSize_y, ENUM_SPEED_MODES modes)
		{
			if (inimage != null) 
			{
				Instance.CollectAllResources();

				Int32 intWorkedImageWidth = 0;
				Int32 intWorkedImageHeight = 0;
				System.Drawing.Image imageWorked = new System.Drawing.Bitmap(1,1);

				Int32 intBoxedFittedSize_x1 = intBoxedFittedSize_x;
				Int32 intBoxedFittedSize_y1 = intBoxedFittedSize_y;

				Int32 intImWidth = inimage.Width;
				Int32 intImHeight = inimage.Height;

				Int32 useThisBoxWidth = intBoxedFittedSize_x1;
				Int32 useThisBoxHI = intBoxedFittedSize_y1;

				Double Koeff1;
				Double Koeff2;

				// The scale is the smaller of the two box-to-image ratios, so the whole image
				// fits. For example, 3000x2000 into 800x600 gives ratios 0.2667 and 0.3, so the
				// scale is 0.2667 and the result is 800x533.
				Koeff1 = ((Double)useThisBoxWidth) / ((Double)intImWidth);
				Koeff2 = ((Double)useThisBoxHI) / ((Double)intImHeight);

				Double koeff4 = (Koeff1 <= Koeff2) ? Koeff1 : Koeff2;

				intImWidth = (Int32)(intImWidth * koeff4);
				intImHeight = (Int32)(intImHeight * koeff4);

				useThisBoxWidth = intImWidth;
				useThisBoxHI = intImHeight;

				intWorkedImageWidth = intImWidth;
				intWorkedImageHeight = intImHeight;


				// Truncation can give 0 for a very thin image or box, so one pixel is the floor
				// and the Bitmap constructor always gets sizes of at least 1.
				if (intWorkedImageWidth < 1) 
				{
					intWorkedImageWidth = 1;
				}

				if (intWorkedImageHeight < 1) 
				{
					intWorkedImageHeight = 1;
				}

				imageWorked = new System.Drawing.Bitmap(intWorkedImageWidth, intWorkedImageHeight);
				using (System.Drawing.Graphics gr1_001 = System.Drawing.Graphics.FromImage(imageWorked))
				{
					// for resampled
					switch(modes)
					{
						// Each mode sets all four quality settings; a mode outside these three
						// cases leaves the Graphics defaults in place.
						case ENUM_SPEED_MODES.BESTQUALITYANDSLOW:
						{
							gr1_001.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
							gr1_001.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
							gr1_001.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
							gr1_001.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
							break;
						}
						case ENUM_SPEED_MODES.FAST:
						{
							gr1_001.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
							gr1_001.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
							gr1_001.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
							gr1_001.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
							break;
						}
						case ENUM_SPEED_MODES.NORMAL:
						{
							gr1_001.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
							gr1_001.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
							gr1_001.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
							gr1_001.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
							break;
						}
					}

					if (inimage != null)
					{
                        // The back colour fills the target first, so transparent parts of the
                        // source show that colour in the result.
                        gr1_001.FillRectangle(new SolidBrush(Color.FromArgb(this.intBackColor_R, this.intBackColor_G, this.intBackColor_B)), 0, 0, intWorkedImageWidth, intWorkedImageHeight);
						gr1_001.DrawImage(inimage, 0, 0,intWorkedImageWidth, intWorkedImageHeight);
					}

					gr1_001.Dispose();
				}

				return imageWorked;
			}

			// A null input yields null rather than a blank bitmap.
			return null;
		}


		private void SendTextMessageToForm(string str, System.Drawing.Color c)
		{
		}

		
		public string GetSpecialSubstring(string param)
		{
			string sr = "N";
			// The tag is R when Instance reports registration, and N otherwise.
			if (Instance.boolIsProgramRegistered)
			{
				sr = "R";
			}

			string rstr = "";
			try
			{
                // Builds a query-style suffix. For example, 7 runs, a registered copy and param x
                // give ?V<version>_SR=<special>_r7_R_x. Any exception leaves the empty string.
                rstr = "?V" + Instance.AssemblyVersion + "_SR=" + global_strSpecialVersion + "_r" + intnumberofRuns.ToString() + "_" + sr + "_" + param;
			}
			catch
			{
			}
			return rstr;
		}
		
		public string GS(string strDictKey)
		{
			string strResult = "...";

			try
			{
				// A missing key throws inside the try and is caught, so the result stays "...".
				strResult = this.ML.dict[strDictKey];
			}
			catch
			{
			}


			// Every $OBLARIA$ in the text is replaced by the ProgramName entry. That key itself is
			// skipped, so the nested GS call does not recurse endlessly.
			if (strDictKey != "ProgramName")
			{
				strResult = strResult.Replace("$OBLARIA$", GS("ProgramName"));
			}

			return strResult;
		}
		public ArrayList GetAllFilesFromFolder(string strFolder, string[] strExtensions, bool boolRecursive)
		{
			// Recursion is taken from IsAddSubfolders. Extensions and path are stored in fields
			// that getFiles and checkFile read, and each call replaces the earlier extension list.
			this.Recursive = this.IsAddSubfolders;
			Extensions=new ArrayList();
			if(strExtensions.Length>0)
			{
				for(int i=0;i<strExtensions.Length;i++)
				{
					Extensions.Add(strExtensions[i]);
				}
			}
			this.path = strFolder;
			return getFiles();
		}
		
		private bool checkFile(string strExtension)
		{
			// Returns true only when the extension equals a listed one, ignoring case; an empty
			// list returns false.
			bool Result=true;
			for(int i=0;i<this.Extensions.Count;i++)
			{
				if(this.Extensions[i].ToString().ToUpper() == strExtension.ToUpper())
				{
					Result=false;
				}
			}
			if(Result)
			{
				return false;
			}

			return true;
		}
		
		public string GetStringOfZoom(double currentvalue)
		{
			int indexvalue = 0;
			double minimumdiff = 999;

			int j1 = 0;
			// Picks the entry whose value is nearest to currentvalue. A tie keeps the earlier
			// entry, and when every difference is 999 or more, index 0 is used.
			for(int j = 0; j < this.ZoomValueStrings.Count; j++)
			{
				ZoomValueItem item;
				item = new ZoomValueItem();
				item = (ZoomValueItem)this.ZoomValueStrings[j];
				if (System.Math.Abs(item.value - currentvalue) < minimumdiff)
				{
					minimumdiff = System.Math.Abs(item.value - currentvalue);
					j1 = j;
				}
			}
			indexvalue = j1;

			return ((ZoomValueItem)this.ZoomValueStrings[indexvalue]).name;
		}


		private void InitZoomValuesArray()
		{
			ZoomValuesArray = new ArrayList();

			// Builds a geometric series from 1/20, rising 10% per step: 0.05·1.1^k for k from 0 to
			// 60. That gives 61 values, the last about 15.2, because the next, about 16.7, passes
			// 16.
			double value = 1.0/20;

			int j = 0;
			while( value <= 16)
			{
				ZoomValuesArray.Add(value);
				value = value * 1.1;
				j++;
			}
		}
		
		public int GetIndexOfCurrentValueFROMZoomValuesArray(double currentvalue)
		{
			int indexvalue;
			double minimumdiff = 99;

			int j1 = 0;
			double doubletemp = 0;
			// Uses the same nearest-match search as GetStringOfZoom, but over ZoomValuesArray, and
			// returns the index. When no difference is below 99, it returns index 0.
			for(int j = 0; j < this.ZoomValuesArray.Count; j++)
			{
				doubletemp = (double)this.ZoomValuesArray[j];
				if (System.Math.Abs(doubletemp - currentvalue) < minimumdiff)
				{
					minimumdiff = System.Math.Abs(doubletemp - currentvalue);
					j1 = j;
				}
			}
			indexvalue = j1;

			return indexvalue;
		}


		
        public ENUM_ZOOM_MODES GetCurrentZoomType()
		{
			return this.CurrentZoomType;
		}
		
		public void SetCurrentZoomType(ENUM_ZOOM_MODES zt)
		{
			this.CurrentZoomType = zt;
		}

		public void SetZoomFactor(double zf)
		{
			this.doubleZoomFactor = zf;
		}

		public void ZoomImageToZoomFactor()
		{
		}

		public double GetZoomFactor()
		{
			return this.doubleZoomFactor;
		}


		/// <summary>
		/// hold Ctrl to Navigate
		/// </summary>
		private void toolStripMenuItem_holdCtrltoNavigate_Click(object sender, System.EventArgs e)
		{
			// The two Ctrl modes exclude each other: each handler sets its own flag and clears the
			// other.
			this.boolIsCtrlToNavigate = true;


			this.boolIsCtrlToZoom = false;
		}
		/// <summary>
		/// hold Ctrl to zoom (for understanding of this mode: on hold - for navigate)
		/// </summary>
		private void toolStripMenuItem_holdCtrltozoom_Click(object sender, System.EventArgs e)
		{
			this.boolIsCtrlToNavigate = false;
			this.boolIsCtrlToZoom = true;
		}


		

		/// <summary>
		/// Counts pixels whose R, G and B are all 252 or more and returns their share as a
		/// truncated percent. For example, 37 such pixels in a 10x10 bitmap give 37, and a share of
		/// 37.9% also gives 37.
		/// </summary>
		public int GetPercentOfWhite(System.Drawing.Bitmap bmp)
		{
			double intBlack=0;
			for(int i=0;i<bmp.Width;i++)
			{
				for(int j=0;j<bmp.Height;j++)
				{
					System.Drawing.Color color_01 = bmp.GetPixel(i,j);

					if ((color_01.R >= 252) && (color_01.G >= 252) && (color_01.B >= 252))
					{
						intBlack++;
					}
				}
			}
			double intResult = 100 * (intBlack/(bmp.Width*bmp.Height));
			return (Int32)intResult;
		}


		/// <summary>
		/// Mirrors GetPercentOfWhite, but counts pixels whose three channels are all 4 or less.
		/// </summary>
		public int GetPercentOfBlack(System.Drawing.Bitmap bmp)
		{
			double intBlack=0;
			for(int i=0;i<bmp.Width;i++)
			{
				for(int j=0;j<bmp.Height;j++)
				{
					System.Drawing.Color color_01 = bmp.GetPixel(i,j);

					if ((color_01.R <= 4) && (color_01.G <= 4) && (color_01.B <= 4))
					{
						intBlack++;
					}
				}
			}
			double intResult = 100 * (intBlack/(bmp.Width*bmp.Height));
			return (Int32)intResult;
		}

		public ImageCodecInfo GetEncoder(ImageFormat format)
		{
			System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();

			// Returns the first codec whose FormatID matches the format's Guid, or null when none
			// does.
			foreach (ImageCodecInfo codec in codecs)
			{
				if (codec.FormatID == format.Guid)
				{
					return codec;
				}
			}
			return null;
		}




		public System.Drawing.Bitmap CutBlackLines(System.Drawing.Bitmap bmp)
		{
			System.Drawing.Rectangle rect;
			Int32 intWid = bmp.Width;
			Int32 intHei =  bmp.Height;

			Int32 _left = 0;
			Int32 _right = intWid;
			Int32 _top = 0;
			Int32 _bottom = intHei;

			Double rowcounter = 0;
			Int32 ddd = 1;

			System.Drawing.Bitmap Result;

			// A column or row counts as content when its summed R+G+B exceeds 12 per pixel, an
			// average of 4 per channel. For example, a 100-pixel column must sum past 1200.
			double blackrowsum = (intHei* 3 * 4);
			double blackcolsum = (intWid* 3 * 4);

			bool over = false;

			System.Drawing.Color curPixel;
			#region

			// Scans from the left until the first column above the threshold. If that is column 0,
			// the edge stays; otherwise _left becomes that column plus ddd, so a first content
			// column of 5 gives 6. The other three scans work the same way from their own sides.
			for(int x = 0; x < intWid && !over; x++)
			{
				rowcounter = 0;
				for(int y = 0; y < intHei; y++)
				{
					curPixel = bmp.GetPixel(x,y);
					rowcounter = rowcounter + curPixel.R + curPixel.G + curPixel.B;
				}
				if(rowcounter > blackrowsum)
				{
					over = true;
					if(x != 0)
					{
						_left = x + ddd;
					}
				}
			}
			over = false;
			for(int x = intWid-1; x > 0 && !over; x--)
			{
				rowcounter = 0;
				for(int y = 0; y < intHei; y++)
				{
					curPixel = bmp.GetPixel(x,y);
					rowcounter = rowcounter + curPixel.R + curPixel.G + curPixel.B;
				}
				if(rowcounter > blackrowsum)
				{
					over = true;
					if(x != intWid-1)
					{
						_right = x - ddd;
					}
				}
			}
			over = false;



			for(int y = 0; y < intHei && !over; y++)
			{
				rowcounter = 0;
				for(int x = 0; x < intWid; x++)
				{
					curPixel = bmp.GetPixel(x,y);
					rowcounter = rowcounter + curPixel.R + curPixel.G + curPixel.B;
				}
				if(rowcounter > blackcolsum)
				{
					over = true;
					if(y != 0)
					{
						_top = y + ddd;
					}
				}
			}
			over = false;
			for(int y = intHei-1; y > 0 && !over; y--)
			{
				rowcounter = 0;
				for(int x = 0; x < intWid; x++)
				{
					curPixel = bmp.GetPixel(x,y);
					rowcounter = rowcounter + curPixel.R + curPixel.G + curPixel.B;
				}
				if(rowcounter > blackcolsum)
				{
					over = true;
					if(y != intHei-1)
					{
						_bottom = y - ddd;
					}
				}
			}
			#endregion 


			// An image with no column or row above the threshold keeps its full size, because the
			// bounds never move. The kept area is copied to the origin of the new bitmap.
			rect = new System.Drawing.Rectangle(0,0, _right - _left, _bottom - _top);
			System.Drawing.GraphicsUnit units = System.Drawing.GraphicsUnit.Pixel;

			Result = new Bitmap(_right - _left,_bottom - _top);
			System.Drawing.Graphics gr = Graphics.FromImage(Result);
			System.Drawing.Rectangle sourceRectangle = new System.Drawing.Rectangle(_left, _top, _right - _left, _bottom - _top);

			if(bmp != null)
			{
				gr.DrawImage(bmp, rect, sourceRectangle, units);
			}
			gr.Dispose();
			return Result;
		}



        public System.Drawing.Image GetAdaptationHbitmapOfImage_EM(System.Drawing.Bitmap inImage, int koeff, int rotation, string Name1, int rr1, int rr2, int rr3, string license_key, string special_hash)
        {
            if (inImage != null)
            {
                Bitmap im = inImage;

                // The input goes to the native routine as an HBITMAP, together with the HDC of a
                // 1x1 scratch bitmap.
                IntPtr hBitmap = im.GetHbitmap();



                System.Drawing.Bitmap MainImageTron_ = new System.Drawing.Bitmap(1, 1);
                System.Drawing.Graphics mgraph = System.Drawing.Graphics.FromImage(MainImageTron_);
                IntPtr Hdc = mgraph.GetHdc();



                System.IntPtr HP = MainForm.GetAdaptationHbitmapOfImage(
                    Hdc,
                    hBitmap,
                    koeff,
                    rotation, Name1, rr1, rr2, rr3, license_key, special_hash);

                bool boolAllGood = false;
                // A zero handle or a failed conversion leaves a blank 10x10 bitmap, so every
                // non-null input returns an image.
                if (HP.ToInt64() != 0)
                {
                    try
                    {
                        MainImageTron_ = System.Drawing.Image.FromHbitmap(HP);
                        boolAllGood = true;
                    }
                    catch
                    {
                        boolAllGood = false;
                    }
                }

                if (!boolAllGood)
                {
                    MainImageTron_ = new System.Drawing.Bitmap(10, 10);
                }

                // Image.FromHbitmap makes its own copy of the GDI bitmap, so the returned image
                // stays usable after HP is deleted here.
                PlatformInvokeGDI32.DeleteObject(HP);
                PlatformInvokeGDI32.DeleteObject(hBitmap);

                // The HDC is released before the Graphics is disposed, as required after GetHdc.
                mgraph.ReleaseHdc(Hdc);
                PlatformInvokeGDI32.DeleteObject(Hdc);

                mgraph.Dispose();

                System.GC.Collect();

                return MainImageTron_;
            }

            return null;
        }


		public static void GeometryFromString(string thisWindowGeometry, Form formIn)
		{
			// Expects the eight-field string made by GeometryToString; a null or empty value
			// leaves the form untouched.
			if (string.IsNullOrEmpty(thisWindowGeometry))
			{
				return;
			}

			string[] values = thisWindowGeometry.Split(new char[]{'|'});
			string windowstate = values[4];

			// A normal window is restored only when the current screens' working areas match the
			// saved ones. If the monitor layout has changed, the form keeps its default placement.
			if (windowstate == "Normal")
			{
				Point newPoint = new Point(int.Parse(values[0]), int.Parse(values[1]));
				Size newSize = new Size(int.Parse(values[2]), int.Parse(values[3]));

				if (ScreensGeometryToString() == values[7])
				{
					formIn.Location = newPoint;
					formIn.Size = newSize;
					formIn.StartPosition = FormStartPosition.Manual;
					formIn.WindowState = FormWindowState.Normal;
				}
			}
			else if (windowstate == "Maximized")
			{
				// A maximized window is moved to its saved centre point so that it maximizes on
				// the screen that held it; its size is left to maximization.
				formIn.Location = new Point(int.Parse(values[5]), int.Parse(values[6]));
				formIn.StartPosition = FormStartPosition.Manual;
				formIn.WindowState = FormWindowState.Maximized;
			}
		}

		public static string GeometryToString(Form mainForm)
		{
			// The fields are X|Y|Width|Height|WindowState|centreX|centreY|screens. For example,
			// location 100,50 and size 800x600 give a centre of 500,350.
			return mainForm.Location.X.ToString() + "|" + mainForm.Location.Y.ToString() + "|" + mainForm.Size.Width.ToString() + "|" + mainForm.Size.Height.ToString() + "|" + mainForm.WindowState.ToString() + "|" + (mainForm.Location.X + mainForm.Size.Width / 2).ToString() + "|" + (mainForm.Location.Y + mainForm.Size.Height / 2).ToString() + "|" + ScreensGeometryToString();
		}

		public static string ScreensGeometryToString()
		{
			string rstr = "";
			foreach(Screen scr in Screen.AllScreens)
			{
				// Rectangle text contains '=' signs, which are turned into '-'. GeometryFromString
				// compares the whole result with the saved eighth field.
				rstr += scr.WorkingArea.ToString();
			}
			return rstr.Replace("=", "-");
		}


		public string GetFullPathToMyPicturesFolder()
		{
            return Application.UserAppDataPath;
		}


		public int IsRegisteredFunction_2(string m_Key, string m_Hash)
		{
			// A key or hash shorter than 10 characters returns 0 without calling the native check.
			if ((m_Key.Length < 10) || (m_Hash.Length < 10))
			{
				return 0;
			}
			return MainForm.IsRegisteredFunction(m_Key, m_Hash);
		}

		public int IsValidKeyFunction_2(string m_Key, string m_Hash)
		{
			return MainForm.IsValidKeyFunction(m_Key, m_Hash);
		}
		
		
		public DateTime GetDateTimeAfterFeaturedConversionFromFileTime(long filetime)
		{
			// filetime is taken as seconds since the Unix epoch. If the present moment lies inside
			// this year's daylight period, that period's shift is subtracted, whatever the
			// converted date is. ToLocalTime then treats the unspecified-kind value as UTC.
			DateTime qqq = new DateTime(1970,1,1,0,0,0);
			
			qqq = qqq.AddSeconds(filetime);
			
			TimeZone z = TimeZone.CurrentTimeZone;
			DateTime dt = DateTime.Now;
			if(dt > z.GetDaylightChanges(dt.Year).Start && dt < z.GetDaylightChanges(dt.Year).End)
			{
				qqq = qqq - z.GetDaylightChanges(dt.Year).Delta;
			}

			DateTime es01 = qqq.ToLocalTime();
			
			return es01;
		}
		
		public string GedStringFromDateTime(DateTime ddd)
		{
			// Produces year:month:day hour:minute:second, with a four-digit year, zero-padded
			// two-digit other fields and a space before the time.
			string ads = string.Format("{0:D4}",ddd.Year) + ":" + string.Format("{0:D2}", ddd.Month) + ":" + string.Format("{0:D2}", ddd.Day) + " " + string.Format("{0:D2}", ddd.Hour) + ":" + string.Format("{0:D2}", ddd.Minute) + ":" + string.Format("{0:D2}", ddd.Second);
			return ads;
		}


		public string GetStrFromFlashValue(int value)
		{
			string rStr = "";

			// Each listed value maps to a fixed English description; any value not listed, such as
			// 2, falls through to "reserved".
			switch (value)
			{
				case 0:
					rStr = "No Flash";
					break;
				case 1:
					rStr = "Fired";
					break;
				case 5:
					rStr = "Fired, Return not detected";
					break;
				case 7:
					rStr = "Fired, Return detected";
					break;
				case 8:
					rStr = "On, Did not fire";
					break;
				case 9:
					rStr = "On";
					break;
				case 13:
					rStr = "On, Return not detected";
					break;
				case 15:
					rStr = "On, Return detected";
					break;
				case 16:
					rStr = "Off";
					break;
				case 20:
					rStr = "Off, Did not fire, Return not detected";
					break;
				case 24:
					rStr = "Auto, Did not fire";
					break;
				case 25:
					rStr = "Auto, Fired";
					break;
				case 29:
					rStr = "Auto, Fired, Return not detected";
					break;
				case 31:
					rStr = "Auto, Fired, Return detected";
					break;
				case 32:
					rStr = "No flash function";
					break;
				case 48:
					rStr = "Off, No flash function";
					break;
				case 65:
					rStr = "Fired, Red-eye reduction";
					break;
				case 69:
					rStr = "Fired, Red-eye reduction, Return not detected";
					break;
				case 71:
					rStr = "Fired, Red-eye reduction, Return detected";
					break;
				case 73:
					rStr = "On, Red-eye reduction";
					break;
				case 77:
					rStr = "On, Red-eye reduction, Return not detected";
					break;
				case 79:
					rStr = "On, Red-eye reduction, Return detected";
					break;
				case 80:
					rStr = "Off, Red-eye reduction";
					break;
				case 88:
					rStr = "Auto, Did not fire, Red-eye reduction";
					break;
				case 89:
					rStr = "Auto, Fired, Red-eye reduction";
					break;
				case 93:
					rStr = "Auto, Fired, Red-eye reduction, Return not detected";
					break;
				case 95:
					rStr = "Auto, Fired, Red-eye reduction, Return detected";
					break;
				default:
					rStr = "reserved";
					break;
			}

			return rStr;
		}
}
}
