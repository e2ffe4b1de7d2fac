// Repeats of declarations from MainForm.Updates.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

		/// <summary>
		/// Maps frame numbers 1 through 8 to the matching waiting-animation image, so a caller
		/// cycling a counter from 1 to 8 gets one frame per step; any other value, including 0 or
		/// negative numbers, falls through to frame 8.
		/// </summary>
		public Image GetCurrentWaitingImage(int counter)
		{
			switch (counter) {
				case 1: return Resource.waitinganimation1;
				case 2: return Resource.waitinganimation2;
				case 3: return Resource.waitinganimation3;
				case 4: return Resource.waitinganimation4;
				case 5: return Resource.waitinganimation5;
				case 6: return Resource.waitinganimation6;
				case 7: return Resource.waitinganimation7;
				case 8: return Resource.waitinganimation8;
			}

			//never
			return Resource.waitinganimation8;
		}

		/// <summary>
		/// When the box becomes checked, the caption and icon switch and FillListOfFolders runs
		/// again; when it is unchecked, only the caption and icon change. ChackPrevNext runs in
		/// both cases.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			//stack
			if (checkBox2.Checked == true) {
				checkBox2.Text = GS("ep_Continue");
				checkBox2.Image = Resource._31;

				FillListOfFolders();
			}
			else {
				checkBox2.Text = GS("ep_Pause");
				checkBox2.Image = Resource._41;
			}

			ChackPrevNext();
		}
		/// <summary>
		/// Opens the options dialog and, only on OK, copies every setting into the form's fields,
		/// rebuilds backColor from the three stored channels and saves. It then decides whether the
		/// folder data must be rebuilt.
		/// </summary>
		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			//optoins
			bool boolIsBaseFolderSelectedByDefaultBefore = IsBaseFolderSelectedByDefault;
			string strFolderBefore = strBaseFolderOther;

			Options options = new Options();
			options.ShowDialog();
			if (options.DialogResult == DialogResult.OK) {
				Instance.intBackColor_R = options.panel_cropColor.BackColor.R;
				Instance.intBackColor_G = options.panel_cropColor.BackColor.G;
				Instance.intBackColor_B = options.panel_cropColor.BackColor.B;
				exportmode_global = options.exportmode;
				long_Save_CashQuality = options.colorSlider1.Value;
				intOutputJPEGQuality = options.colorSlider2.Value;
				IsBaseFolderSelectedByDefault = options.radioButton1.Checked;

				IsAddSubfolders = options.apmw_opt_IncludeSubFolders.Checked;
				profeatures = options.checkBox_profeatures.Checked;
				Instance.boolHighQualityPreview = options.apmw_opt_ChackBoxQuality.Checked;
				strBaseFolderOther = options.label_SelectedFolder.Text;

				backColor = Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B);

				SaveIniParams();

				// A rebuild is needed when the base-folder mode changed, or when a separate folder
				// is in use and its path changed. For example, staying on the default base folder
				// while only the path text changes does not trigger a rebuild.
				bool boolRecalculation_is_needed = false;
				if (boolIsBaseFolderSelectedByDefaultBefore != IsBaseFolderSelectedByDefault) {
					boolRecalculation_is_needed = true;
				}

				if (IsBaseFolderSelectedByDefault == false && strFolderBefore != strBaseFolderOther) {
					boolRecalculation_is_needed = true;
				}
				if (boolRecalculation_is_needed) {
					// Pending files are dropped first so that the polling loop below only has to
					// wait for the four worker flags to clear.
					stackForNewAddedFiles.Clear();

					//wait until stack empty
					bool isForNewAddedFilesFactoryRunning = true;
					// Polls every 100 ms on the calling thread until the stack is empty and all
					// four boolNewAddedFilesFactoryRunning flags are false. The flags are set and
					// cleared by other code, so the loop ends only when they are cleared.
					while (isForNewAddedFilesFactoryRunning) {
						Thread.Sleep(100);

						if (stackForNewAddedFiles.Count == 0 && !boolNewAddedFilesFactoryRunning_1 && !boolNewAddedFilesFactoryRunning_2 && !boolNewAddedFilesFactoryRunning_3 && !boolNewAddedFilesFactoryRunning_4) {
							isForNewAddedFilesFactoryRunning = false;
						}
					}

					// After the wait, the folder configuration is tested, the local data model is
					// replaced, and the tab pages are reset before a fresh stack is created and
					// the queue is restarted.
					testConfigurationFolders();
					dm_local = new DataModel_Local1();
					intSelectedTabPage = 1;
					UpdateSelectedTabPage();

					//that needed because this tabpage just have been renamed
					tabControl1.TabPages.Remove(tabPage2);
					tabControl1.TabPages.Remove(tabPage3);
					tabControl1.TabPages.Remove(tabPage4);
					tabControl1.TabPages.Remove(tabPage5);

					stackForNewAddedFiles = new Stack();

					FillListOfFolders();

					RunQueueFactory();

					GetProrortionsForMasterImage();
					ChackPrevNext();
				}

				SaveIniParams();
			}
		}


		/// <summary>
		/// Writes a bool as "1" or "0", the form that StringToBool reads back.
		/// </summary>
		public string BoolToString(bool in_bool)
		{
			if (in_bool) {
				return "1";
			}
			else {
				return "0";
			}
		}
		/// <summary>
		/// An empty string gives false. Otherwise the text is parsed as an int, and only the value
		/// 1 gives true: "1" gives true, while "0" and "2" give false. Text that does not parse,
		/// such as "abc", is treated as 1 and gives true. A null argument throws on the Length
		/// check.
		/// </summary>
		public bool StringToBool(string in_str)
		{
			bool boolIsString0 = false;
			if (in_str.Length > 0) {
				int a;
				try {
					a = int.Parse(in_str);
				}
				catch {
					a = 1;
				}
				if (a == 1) boolIsString0 = true;
				else boolIsString0 = false;
			}

			return boolIsString0;
		}


		//----------------------------------------------------
		private void MenuItemAbout_Click(object sender, EventArgs e)
		{
			AboutBox o = new AboutBox();
			o.ShowDialog();
		}
		/// <summary>
		/// Returns the assembly's title attribute when present and non-empty; otherwise falls back
		/// to the file name of the assembly's CodeBase without its extension.
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0)
				{
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}
		public string AssemblyVersion
		{
			get
			{
				string buildversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				return buildversion.Substring(0, buildversion.Length - 2);
			}
		}
		public string AssemblyDescription
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}
		public string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}
		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}
		public string AssemblyCompany
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}

		/// <summary>
		/// Each time the menu opens, the registration-key item is enabled only while
		/// boolIsProgramRegistered is false.
		/// </summary>
		private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			if (boolIsProgramRegistered) {
				toolStripMenuItem10.Enabled = false;
			}
			else {
				toolStripMenuItem10.Enabled = true;
			}
		}
		private void toolStripMenuItem10_Click(object sender, EventArgs e)
		{
			EnterRegistrationKey form = new EnterRegistrationKey();
			form.ShowDialog();
		}

		//----------------------------------------------------
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		//----------------------------------------------------
		private void toolStripMenuItem11_Click(object sender, EventArgs e)
		{
			LoadMasterImage();
		}

		private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddFolderWithCellImagesToIndex();
		}

		//---------------------------

		private void panel1_Scroll(object sender, ScrollEventArgs e)
		{
		}
		/// <summary>
		/// Squares the element size for the given level. For example, a size of 12 gives 144.
		/// </summary>
		public double Get_Qsize_of_element(int currentlevel)
		{
			double intElementSize = Get_size_of_element(currentlevel);

			return intElementSize * intElementSize;
		}
		/// <summary>
		/// Runs only when the dialog returns OK. It copies the variant checkboxes, the duplicate
		/// settings and the first-level correction into Instance, calls initAreas, and then applies
		/// the level count.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			AdditionalSettings a = new AdditionalSettings();
			a.ShowDialog();
			if (a.DialogResult == DialogResult.OK) {
				Instance.updateinfo();

				Instance.updateinfo();

				Instance.intLevels = intLevels_temporary;
				Instance.bool_CIvariants_Originals = a.checkBox3.Checked;
				Instance.bool_CIvariants_Mirror = a.checkBox4.Checked;
				Instance.bool_CIvariants_R90 = a.checkBox5.Checked;
				Instance.bool_CIvariants_L90 = a.checkBox6.Checked;
				Instance.bool_CIvariants_R180 = a.checkBox7.Checked;
				Instance.isDeleteDubles = a.checkBox8.Checked;
				Instance.intRadiusOfDuplicates = (int)(a.numericUpDown1.Value);
				Instance.bool_max_radius_for_1level = a.checkBox_max_radius_for_1level.Checked;

				//---------------------------------------------
				Instance.doubleCorrectionOfFirstLevel = 100 / (100 + (double)(a.colorSlider2.Value));

				Instance.initAreas();

				// The level count is first taken from intLevels_temporary. Each checked radio
				// button then overwrites it, so a checked button decides the final value.
				if (a.radioButton_1.Checked == true) Instance.intLevels = 1;
				if (a.radioButton_2.Checked == true) Instance.intLevels = 2;
				if (a.radioButton_3.Checked == true) Instance.intLevels = 3;
				if (a.radioButton_4.Checked == true) Instance.intLevels = 4;
				if (a.radioButton_5.Checked == true) Instance.intLevels = 5;

				// The grid is invalidated only while flag2 is set. In that case the proportions
				// are recomputed, redraw and grid rebuild are requested, collected cell images are
				// discarded, and the button caption is reset.
				if (flag2) {
					GetProrortionsForMasterImage();
					GetValuesFromControlsAndRefreshLabels();

					parametersChanged_MustRedraw2 = true;
					must_make_grid = true;

					cell_images_collected = false;

					button8.Text = GS("ep_MakeGrid");
				}

				SaveIniParams();
			}
		}

		//----------------------------------------------------
		public void GetValuesFromControlsAndRefreshLabels()
		{
			flag2 = false;

			flag2 = true;
		}

		/// <summary>
		/// Same invalidation sequence as in button9_Click: it runs only while flag2 is set, and
		/// marks the grid for rebuilding whenever the cell count changes.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			if (flag2) {
				GetProrortionsForMasterImage();
				GetValuesFromControlsAndRefreshLabels();

				parametersChanged_MustRedraw2 = true;
				must_make_grid = true;

				cell_images_collected = false;
				button8.Text = GS("ep_MakeGrid");
			}
		}
		/// <summary>
		/// Reads the requested cell count from numericUpDown1 and, when a master image wider than 1
		/// pixel exists, searches for a square side length1 and the grid dimensions size_ax by
		/// size_by. With no image, or an image only 1 pixel wide, only intMasterImageSizeInCells
		/// changes.
		/// </summary>
		public void GetProrortionsForMasterImage()
		{
			intMasterImageSizeInCells = (int)(numericUpDown1.Value);

			if (MainImage_1500_1500 != null) {
				if (MainImage_1500_1500.Width > 1) {
					int intImageWidth = MainImage_1500_1500.Width;
					int intImageHeight = MainImage_1500_1500.Height;

					//size_ax,size_by,length1
					//first - is define size ax,size_by:
					bool boolFirstCiclePassage = true;
					int intSquieresInLine = 0;
					// The search starts at half of the larger image side and shrinks length1 by
					// one per pass. Each pass counts how many squares of side length1 - 1 fit
					// across times down, and the loop stops once that count reaches the requested
					// number.
					length1 = Math.Max((intImageWidth) / (2), (intImageHeight) / (2));
					while (boolFirstCiclePassage) {
						boolFirstCiclePassage = false;
						int length1_Temporary = length1 - 1;
						intSquieresInLine = (int)((double)intImageWidth / (double)length1_Temporary) * (int)((double)intImageHeight / (double)length1_Temporary);

						if (intSquieresInLine >= intMasterImageSizeInCells) {
							boolFirstCiclePassage = false;

							// The grid dimensions are computed from length1, not from the smaller
							// side that was tested. For example, for a 1000 x 600 image and 20
							// cells, the loop stops with length1 = 151, because side 150 fits 6 x
							// 4 = 24 squares. That gives size_ax = 6 and size_by = 3.
							size_ax = (int)((double)intImageWidth / (double)length1);
							size_by = (int)((double)intImageHeight / (double)length1);
						}
						else {
							length1 = length1_Temporary;
							boolFirstCiclePassage = true;
						}
					}
				}
			}
		}

		//---------------------------

		private void drawingBoard2_Resize(object sender, EventArgs e)
		{
		}

		private void panel2_Scroll(object sender, ScrollEventArgs e)
		{
		}

		private void panel3_Scroll(object sender, ScrollEventArgs e)
		{
		}

		/// <summary>
		/// Every resize reopens the current source image and reinitialises the second image.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			OpeningSourceFile(strImageName);
			initImage2();
		}
		private void MainForm_Load(object sender, EventArgs e)
		{
		}

		//---------------------------
		private void chackBoxShowBoxes_CheckedChanged(object sender, EventArgs e)
		{
			boolShowGridInSourcePreview = chackBoxShowBoxes.Checked;
		}

		//---------------------------
		private void timer4_step4_Tick(object sender, EventArgs e)
		{
			// Each tick, while bool_isBegin1 is set, checks the eight queues ar1 to ar8. Each
			// queue that holds items and has no worker running gets a new background thread
			// running its method_bN.
			if (bool_isBegin1) {
				if (ar1.Count > 0 && boolFRunning_1 == false) {
					// The running flag is set before the thread starts, so the next tick does not
					// start a second worker for the same queue. This handler never clears the
					// flag.
					boolFRunning_1 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_1 = new Thread(new ThreadStart(method_b1));
					thr_1.IsBackground = true;
					thr_1.Priority = ThreadPriority.Normal;
					thr_1.Start();
				}
				if (ar2.Count > 0 && boolFRunning_2 == false) {
					boolFRunning_2 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_2 = new Thread(new ThreadStart(method_b2));
					thr_2.IsBackground = true;
					thr_2.Priority = ThreadPriority.Normal;
					thr_2.Start();
				}
				if (ar3.Count > 0 && boolFRunning_3 == false) {
					boolFRunning_3 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_3 = new Thread(new ThreadStart(method_b3));
					thr_3.IsBackground = true;
					thr_3.Priority = ThreadPriority.Normal;
					thr_3.Start();
				}
				if (ar4.Count > 0 && boolFRunning_4 == false) {
					boolFRunning_4 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_4 = new Thread(new ThreadStart(method_b4));
					thr_4.IsBackground = true;
					thr_4.Priority = ThreadPriority.Normal;
					thr_4.Start();
				}
				if (ar5.Count > 0 && boolFRunning_5 == false) {
					boolFRunning_5 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_5 = new Thread(new ThreadStart(method_b5));
					thr_5.IsBackground = true;
					thr_5.Priority = ThreadPriority.Normal;
					thr_5.Start();
				}
				if (ar6.Count > 0 && boolFRunning_6 == false) {
					boolFRunning_6 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_6 = new Thread(new ThreadStart(method_b6));
					thr_6.IsBackground = true;
					thr_6.Priority = ThreadPriority.Normal;
					thr_6.Start();
				}
				if (ar7.Count > 0 && boolFRunning_7 == false) {
					boolFRunning_7 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_7 = new Thread(new ThreadStart(method_b7));
					thr_7.IsBackground = true;
					thr_7.Priority = ThreadPriority.Normal;
					thr_7.Start();
				}
				if (ar8.Count > 0 && boolFRunning_8 == false) {
					boolFRunning_8 = true;
					int_forstatus_N_stackForNewAddedFiles2 = 1;
					thr_8 = new Thread(new ThreadStart(method_b8));
					thr_8.IsBackground = true;
					thr_8.Priority = ThreadPriority.Normal;
					thr_8.Start();
				}
			}
		}

		/// <summary>
		/// Shows the update dialog aligned with the main form's left edge. On OK it saves settings
		/// and tries to open two addresses, each in its own try block. The form closes if either
		/// Process.Start call succeeded, and the dialog is disposed in every case.
		/// </summary>
		public void ShowUpdateDialog()
		{
			UpdateForm form = new UpdateForm();
			form.Left = Instance.Left;
			form.ShowDialog();
			if (form.DialogResult == DialogResult.OK) {
				SaveIniParams();

				bool everything_ok = false;
				try {
					Process.Start(Instance.GetSubStringForAffilates("http://www.evlalin." + Instance.GS("com") + ".example/EvlalinPhotoCollageMaker/" + Instance.GetSpecialSubstring("")));
					everything_ok = true;
				}
				catch { }
				try {
					Process.Start(Instance.GetSubStringForAffilates("https://www.evlalin.com.example/EvlalinPhotoCollageMaker/download/EvlalinPhotoCollageMaker-Setup.exe" + Instance.GetSpecialSubstring("")));
					everything_ok = true;
				}
				catch { }

				if (everything_ok) {
					Close();
				}
			}
			form.Dispose();
		}

		private void toolStripMenuItem8_Click(object sender, EventArgs e)
		{
			//program version
			ShowUpdateDialog();
		}

		/// <summary>
		/// Builds a query suffix of the form
		/// "?V&lt;version&gt;_SR=&lt;special&gt;_r&lt;runs&gt;_&lt;N or R&gt;". For example,
		/// version 1.2.3, special value x, 5 runs and an unregistered copy give
		/// "?V1.2.3_SR=x_r5_N". If building it throws, an empty string is returned.
		/// </summary>
		public string GetSpecialSubstring()
		{
			string str1 = "N";
			if (Instance.boolIsProgramRegistered) str1 = "R";

			string sub = "";
			try {
				sub += "?V" + Instance.AssemblyVersion + "_SR=" + global_strSpecialVersion + "_r" + intnumberofRuns.ToString() + "_" + str1;
			}
			catch { }

			return sub;
		}


		/// <summary>
		/// Draws the cell images of the selected source cell as a scrolling grid of previews inside
		/// panel3, and frames the preview whose id equals newid. It does nothing unless the
		/// selected index exists in dict_SourceMiniCells2_simple and that entry has selected == 1.
		/// </summary>
		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			if (numberOfSelectedImage1 >= 0 & dict_SourceMiniCells2_simple.ContainsKey(numberOfSelectedImage1)) {
				SCellSimpleObj2 sc1 = dict_SourceMiniCells2_simple[numberOfSelectedImage1];

				if (sc1.selected == 1) {
					//draw
					System.Drawing.Rectangle sphere1rect1;
					sphere1rect1 = new System.Drawing.Rectangle();

					//GetSystemMetrics(SM_CXVSCROLL)
					int int1 = panel3.Width - PlatformInvokeUSER32.GetSystemMetrics(2) - 6;

					// Previews per row are the usable width divided by the preview size plus a
					// 3-pixel gap, with a minimum of 1. The cell size then shares out the width
					// that is left after the gaps. For example, 277 / 53 gives 5 per row, and (277
					// - 15) / 5 = 52.
					double sp1 = (double)int1 / (double)(int_sizeOfPreviews + 3);
					int image_num_in_line1 = (int)sp1;
					if (image_num_in_line1 < 1) image_num_in_line1 = 1;
					int int_cell_preview_size1 = (int1 - image_num_in_line1 * 3) / image_num_in_line1;

					// Sets the scroll area to the full grid size so the panel can scroll. For
					// example, 12 images at 5 per row give 3 rows, so the height is 3 * 55 = 165
					// and the width is 5 * 52 + 6 = 266.
					Size s1 = new Size(image_num_in_line1 * int_cell_preview_size1 + 6, ((sc1.array.Length + image_num_in_line1 - 1) / image_num_in_line1) * (3 + int_cell_preview_size1));

					panel3.AutoScrollMargin = s1;
					panel3.AutoScrollMinSize = s1;

					// The row loop runs for more rows than exist; any index past the array length
					// is skipped by the check below.
					for (int i1 = 0; i1 < ((sc1.array.Length / image_num_in_line1) + image_num_in_line1); i1++)
						for (int j = 0; j < image_num_in_line1; j++) {
							int intElementWillBeDrawed = i1 * image_num_in_line1 + j;

							if (sc1.array.Length > intElementWillBeDrawed) {
								int x1 = 3 + panel3.AutoScrollPosition.X + j * (int_cell_preview_size1 + 3);
								int y1 = 3 + panel3.AutoScrollPosition.Y + i1 * (int_cell_preview_size1 + 3);

								// Only rows that overlap the visible scroll window are drawn. Each
								// bitmap is disposed right after drawing because
								// GetBitmapWithTrans is called again for each paint.
								if (((i1 + 1) * (int_cell_preview_size1 + 3)) >= -panel3.AutoScrollPosition.Y && 3 + i1 * (int_cell_preview_size1 + 3) <= -panel3.AutoScrollPosition.Y + panel3.Height) {
									Bitmap bmp1 = ((CellImage)cellImages_2x2Box[sc1.array[intElementWillBeDrawed]]).GetBitmapWithTrans();

									if (bmp1 != null) {
										e.Graphics.DrawImage(bmp1, x1, y1, int_cell_preview_size1, int_cell_preview_size1);

										bmp1.Dispose();
									}

									if (sc1.newid == sc1.array[intElementWillBeDrawed]) {
										sphere1rect1 = new System.Drawing.Rectangle(x1 - 2, y1 - 2, int_cell_preview_size1 + 3, int_cell_preview_size1 + 2);
									}
								}
							}
						}

					//рисуем рамку
					e.Graphics.DrawRectangle(new Pen(Color.Red, (float)(3)), sphere1rect1.Left, sphere1rect1.Top, sphere1rect1.Width, sphere1rect1.Height);
					e.Graphics.DrawRectangle(new Pen(Color.White, (float)(3)), sphere1rect1.Left - 3, sphere1rect1.Top - 3, sphere1rect1.Width + 6, sphere1rect1.Height + 6);
				}
			}
		}
		public int GetBuildIdFromString(string buildversion)
		{
			int ib1 = buildversion.LastIndexOf(".");
			string str1 = buildversion.Substring(ib1 + 1, buildversion.Length - ib1 - 1);
			int return1 = 0;
			try {
				return1 = int.Parse(str1);
			}
			catch { }
			return return1;
		}
		/// <summary>
		/// Downloads a URL as text and returns it only when the response's final URI equals the
		/// requested string exactly. A redirected request therefore yields an empty string, as does
		/// any exception.
		/// </summary>
		public string GetStringFromURL(string strUrl)
		{
			string xmlString = "";

			try {
				StringBuilder xmlStringBuilder = new StringBuilder();

				byte[] bytesToDownload = new byte[1024 * 8];

				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(strUrl);
				HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

				if (webResponse.ResponseUri.AbsoluteUri == strUrl) {
					Stream stream = webResponse.GetResponseStream();

					string strTemp = null;

					int downloaded;
					// Reads the stream in 8 KB chunks until Read returns 0. Each chunk is decoded
					// as ASCII, so any byte outside ASCII becomes '?'.
					do {
						downloaded = stream.Read(bytesToDownload, 0, bytesToDownload.Length);
						if (downloaded != 0) {
							strTemp = Encoding.ASCII.GetString(bytesToDownload, 0, downloaded);
							xmlStringBuilder.Append(strTemp);
						}

					} while (downloaded > 0);

					xmlString = xmlStringBuilder.ToString();
				}
				else {
					xmlString = "";
				}

				webRequest.Abort();
				webResponse.Close();
			}
			catch { }

			return xmlString;
		}
		private void drawingBoard2_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Changing the overlay slider or overlay type marks the overlay as changed, which enables
		/// the apply button through UpdateOverlayTypeLabels.
		/// </summary>
		private void colorSlider1_ValueChanged(object sender, EventArgs e)
		{
			boolIsOverlayParametersChanged = true;
			UpdateOverlayTypeLabels();
		}
		private void radioButton_none_CheckedChanged(object sender, EventArgs e)
		{
			boolIsOverlayParametersChanged = true;
			UpdateOverlayTypeLabels();
		}
		/// <summary>
		/// Forces a garbage collection and clears the temp folder. It then clears the changed flag
		/// before refreshing the labels, which disables the apply button, and redraws panel1.
		/// </summary>
		private void button_applyOverlay_Click(object sender, EventArgs e)
		{
			CollectAllResources();

			ClearTEMPFolder();

			boolIsOverlayParametersChanged = false;
			UpdateOverlayTypeLabels();
			RedrawPanel1();
		}
		/// <summary>
		/// Only runs while bool_flag_IsToUpdateLabelsColorOverlay is set. It takes the overlay type
		/// from the radio buttons as 0, 1 or 2 and the level from the slider.
		/// </summary>
		public void UpdateOverlayTypeLabels()
		{
			if (bool_flag_IsToUpdateLabelsColorOverlay) {
				if (radioButton_none.Checked) intTypeOfColorization = 0;
				if (radioButton_classic.Checked) intTypeOfColorization = 1;
				if (radioButton_advanced.Checked) intTypeOfColorization = 2;

				intLevelOfColorization = colorSlider1.Value;

				// Converts the 0 to 255 slider level to a percentage. For example, 128 gives
				// 50.19, which is truncated to 50%.
				int per = (int)((double)intLevelOfColorization / 255 * 100);

				label_overlayPercent.Text = per.ToString() + "%";

				if (boolIsOverlayParametersChanged) {
					button_applyOverlay.Enabled = true;
				}
				else {
					button_applyOverlay.Enabled = false;
				}

				// With type 0 (none), the percent label and slider are hidden, because there is no
				// level to set.
				if (intTypeOfColorization == 0) {
					label_overlayPercent.Visible = false;
					colorSlider1.Visible = false;
				}
				else {
					label_overlayPercent.Visible = true;
					colorSlider1.Visible = true;
				}
			}
		}

		//---------------------------
		public bool isFramework20sp1installed()
		{
			bool bool1 = false;
			try {
				using (Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\")) {
					string spname1 = "";

					foreach (string versionKeyName in ndpKey.GetSubKeyNames()) {
						if (versionKeyName.StartsWith("v")) {
							Microsoft.Win32.RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
							string version1 = (string)versionKey.GetValue("Version", "");
							string sp1 = versionKey.GetValue("SP", "").ToString();
							if (version1.Length > 4) {
								if (version1.Substring(0, 3).Contains("2.0")) {
									if (sp1 != "") {
										spname1 = sp1;
									}
								}
							}

							if (version1 == "") {
								foreach (string subKeyName in versionKey.GetSubKeyNames()) {
									Microsoft.Win32.RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
									version1 = (string)subKey.GetValue("Version", "");
									if (version1 != "") {
										sp1 = subKey.GetValue("SP", "").ToString();
									}
								}
							}
						}
					}

					if (spname1 == "1" || spname1 == "2" || spname1 == "3" || spname1 == "4") {
						bool1 = true;
					}
				}
			}
			catch { }

			return bool1;
		}
		/// <summary>
		/// Collects, waits for pending finalizers, then collects again, so objects released by
		/// finalizers are reclaimed in the same call.
		/// </summary>
		public void CollectAllResources()
		{
			try {
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();
			}
			catch {
				System.GC.Collect();
			}
		}
		/// <summary>
		/// Both validating handlers recompute the proportions and request a redraw while flag2 is
		/// set. Unlike the value-changed handler, they do not reset the grid flags.
		/// </summary>
		private void numericUpDown1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (flag2) {
				GetProrortionsForMasterImage();
				GetValuesFromControlsAndRefreshLabels();
				parametersChanged_MustRedraw2 = true;
			}
		}

		private void numericUpDown1_Validating_1(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (flag2) {
				GetProrortionsForMasterImage();
				GetValuesFromControlsAndRefreshLabels();
				parametersChanged_MustRedraw2 = true;
			}
		}

        private void pictureBox3_Click(object sender, EventArgs e)
        {
			GoToPageOfTheProduct();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
			GoToPageOfTheProduct();
		}

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			GoToPageOfTheProduct();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ViewGalleryl();
		}

		public void ViewGalleryl()
		{
			try {
				Process.Start("http://www.evlalin." + GS("com") + ".example/EvlalinPhotoCollageMaker/gallery.php" + Instance.GetSpecialSubstring(""));
			}
			catch { }
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			Purchase();
        }

		public void DownloadPhotoBases()
		{
			try {
				Process.Start("http://www.evlalin." + GS("com") + ".example/EvlalinPhotoCollageMaker/photobases.php" + Instance.GetSpecialSubstring(""));
			}
			catch { }
		}
		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DownloadPhotoBases();
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			DownloadPhotoBases();
		}
		private void toolStripMenuItem5_Click(object sender, EventArgs e)
		{
			Instance.Purchase();
		}

		private void MenuItemHelp_Click(object sender, EventArgs e)
		{
			RunHelp();
		}

		/// <summary>
		/// Chooses the help page from the upper-cased ML.strShortName: JP and RU get their own
		/// pages, and every other value gets the default page. This method has no try block, so a
		/// failing Process.Start reaches the caller.
		/// </summary>
		public void RunHelp()
		{
			if (ML.strShortName.ToUpper() == "JP") {
				Process.Start("http://www.evlalin.com.example/EvlalinPhotoCollageMaker/help/main_help_jp.php");
			}
			else if (ML.strShortName.ToUpper() == "RU") {
				Process.Start("http://www.evlalin.ru.example/EvlalinPhotoCollageMaker/help/main_help.php");
			}
			else {
				Process.Start("http://www.evlalin.com.example/EvlalinPhotoCollageMaker/help/main_help.php");
			}
		}
		private void evlalinHomePagewwwevlalincomToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {
				Process.Start(GS("mainurl") + Instance.GetSpecialSubstring("S"));
			}
			catch { }
		}

		/// <summary>
		/// The special purchase string takes priority when specialversion is set. The language
		/// check comes next, and any other case falls back to a built address with the query
		/// suffix.
		/// </summary>
		public string GetPurchaseURLString()
		{
			if (specialversion) {
				return specialpurchasestring;
			}
			else if (ML.strShortName.ToUpper() == "JP") {
				return "http://www.shareedge.com/modules/shareware/view_shareware.php?lid=20141226-001&gid=3";
			}
			else {
				return "http://www.evlalin." + GS("com") + ".example/EvlalinPhotoCollageMaker/purchase.php" + Instance.GetSpecialSubstring("");
			}
		}

		public void Purchase()
		{
			Process.Start(GetPurchaseURLString());
		}

		public void ViewTheTuturial()
		{
			Process.Start("http://www.evlalin." + GS("com") + ".example/EvlalinPhotoCollageMaker/ViewTheTuturial.php");
		}

		public void Activate()
		{
		}
		//---------------------------

		public string GetSubStringForAffilates(string instring)
		{
			if (isForRegNow) {
				return instring.Replace("www.evlalin.", "regnow.evlalin.");
			}
			else {
				return instring;
			}
		}

		public void GoToPageOfTheProduct()
		{
			try {
				Process.Start("http://www.evlalin." + Instance.GS("com") + ".example/EvlalinPhotoCollageMaker/" + Instance.GetSpecialSubstring("S"));
			}
			catch { }
		}
		//---------------------------
		public void GOTDLinkToPurchaseWithDiscount()
		{
			try {
				Process.Start(Instance.specialpurchasestring);
			}
			catch { }
		}

		private void toolStripStatusLabel1_Click_1(object sender, EventArgs e)
		{
			try {
				Process.Start("https://twitter.com/evlalin/");
			}
			catch { }
		}

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            
        }

        private void drawingBoard1_Resize(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Opens a fixed external link and swallows any failure to start it.
		/// </summary>
		public void gotoPhotobox()
		{
			try {
				Process.Start("http://www.awin1.com/cread.php?s=38962&v=1137&q=27647&r=AFFILIATE_ID");
			}
			catch { }
		}
}
}
