/*
 * Builds the main window's starting state. Every field first gets a default, then the designer
 * layout is created, the stored license key is read from the current user's registry, and the
 * build flavour is taken from the assembly's product name. Language packs found as .xml files are
 * added to the menu. Options.ini and InitParams.ini then override the defaults, and
 * SentandGetURLData and IsRegisteredFunction_2 decide whether the program counts as registered.
 * Finally every caption is localized through GS, the local image database is opened, timers and
 * the queue factory are started, and the temp and save data folders are emptied. The order is
 * load-bearing: controls exist only after InitializeComponent, Instance must be set before helpers
 * that go through MainForm.Instance, and the ini values must be read before the controls are
 * synced to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace oblaria
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs once per form. It leaves the form fully set up, or with isItAllOk cleared when a
		/// required ini file is absent.
		/// </summary>
		public MainForm()
		{
			// Field defaults. The ini-reading steps below override many of them, but only when the
			// key yields non-empty text. A missing or empty key keeps the value assigned here.
			this.int_counterForProgressBar1 = 0;
			this.boolFRunning_1 = false;
			this.boolFRunning_2 = false;
			this.boolFRunning_3 = false;
			this.boolFRunning_4 = false;
			this.boolFRunning_5 = false;
			this.boolFRunning_6 = false;
			this.boolFRunning_7 = false;
			this.boolFRunning_8 = false;
			this.int_forstatus_N_stackForNewAddedFiles2 = 0;
			this.bool_Is777ThreadsFinishFlag = false;
			this.bool_isBegin1 = false;
			this.components = null;
			this.developing = false;
			this.shouw_duplicate_images = false;
			this.bool_max_radius_for_1level = false;
			this.current_version = "";
			this.pressed_left_botton_on_grid = false;
			this.pressed_right_botton_on_grid = false;
			this.version_x86_or_x64 = "";
			this.dict_SourceMiniCells2_simple = new System.Collections.Generic.Dictionary<int, SCellSimpleObj2>();
			this.array_SourceMiniCells2_FirstLevel_old = new System.Collections.ArrayList();
			this.array_SourceMiniCells2_FirstLevel_ids = new System.Collections.ArrayList();
			this.specialpurchasestring = "http://www.evlalin.example/gotddiscountpurchase.php?utm_campaign=gotd8";
			this.specialversion = false;
			this.id_enable = false;
			this.profeatures = false;
			this.boolAddWatermarkCheckboxView = false;
			this.bool_IsSaveButtonAnableAllTheTime = true;
			this.isForRegNow = false;
			// The same -2 is the fallback when the AutoUpdateWeek text fails to parse, so an
			// absent key and a bad key end in the same state.
			this.intAutoUpdateWeek = -2;
			this.bool_isUpdateUatoChecked = false;
			this.global_strSpecialVersion = "";
			this.global_isAutoUpdate = false;
			this.levelonly = 0;
			this.isWriteLog = false;
			this.IsItParserMode = false;
			this.global_strLastOpenedFolderWithSourceImages = "C:\\";
			this.global_strLastOpenedSourceImage = "C:\\";
			this.global_LastOpenedImagesFolder = "C:\\";
			this.boolHighQualityPreview = false;
			this.boolShowGridInSourcePreview = true;
			this.intBackColor_R = 0;
			this.intBackColor_G = 0;
			this.intBackColor_B = 0;
			this.backColor = default(System.Drawing.Color);
			// An absent Radius key keeps 4, while text that fails to parse gives 2, so the two
			// cases differ.
			this.intRadiusOfDuplicates = 4;
			// The ini stores this value in thousandths and it is divided by 1000 on load. Only a
			// missing key leaves this 4.0.
			this.doubleCorrectionOfFirstLevel = 4.0;
			this.intSizeOfBoxOfPreviewImageInPixels = 3;
			this.intSizeOfMinimalBlockOfSource = 6;
			this.isRotatedImagesAreDuplacate = false;
			this.isWaitAreasInclude = true;
			this.isBlackAreasInclude = false;
			this.intTypeOfAreasIncluded = -1;
			this.isDeleteDubles = true;
			this.isCutBlacks = false;
			this.isCutWhites = false;
			this.size_of_block_1stLevel = 128;
			this.s3 = 450;
			this.s2 = 450;
			// With these two defaults, total minus left is 300 - 777 = -477. The nag-screen test
			// near the end therefore fails unless something called in between lowers
			// intTrialDaysLeft below 300.
			this.intTrialDaysTotal = 300;
			this.intTrialDaysLeft = 777;
			this.intnumberofRuns = 0;
			this.boolIsProgramCanRun = true;
			this.boolIsShowWatermarks = true;
			this.IsAddSubfolders = true;
			this.IsBaseFolderSelectedByDefault = true;
			this.strBaseFolderOther = "";
			this.intOutputJPEGQuality = 95;
			this.long_Save_CashQuality = 85;
			this.max150 = 1500;
			this.clearAllDbBeforeStart = false;
			this.is1MasterImageLoaded = false;
			this.is2IsBaseMoreThen150Photos = false;
			this.is3MosaicCreated = false;
			this.radius = 100;
			this.intMinSize = 10;
			this.iRadius = 5;
			this.flag = 0;
			this.suorceWasLoadflag = 0;
			this.SourceZoomFactor = 4;
			this.indexOfSourceZoomedImage = 0;
			this.OutputZoomFactor = 1;
			this.indexOfOutputZoomedImage = 3;
			this.delitelOfOutputZoomedImage = 16;
			this.iSelectedImage = 0;
			this.selectedImageX = 0;
			this.selectedImageY = 0;
			this.numberOfSelectedImage1 = 0;
			this.id_carci_of_selected_image = 0;
			this.carci_of_selected_image_MD5 = "";
			this.carci_of_selected_newid = 0;
			this.p3delitel = 2.5;
			// The form creates the font and the two brushes here and keeps them in fields for its
			// drawing code to reuse.
			this.drawFont = new System.Drawing.Font("Microsoft Sans Serif", 7f);
			this.drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
			this.drawWhiteBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			this.units = System.Drawing.GraphicsUnit.Pixel;
			this.QueueElementsArrayList = new System.Collections.ArrayList();
			this.boolIsProgramRegistered = false;
			this.boolIsEnableSaveButton_id_entered = true;
			this.activeColor = System.Drawing.Color.DarkGray;
			this.activenotColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
			// A 1x1 bitmap keeps the field non-null before any real master image is loaded.
			this.MainImage_1500_1500 = new System.Drawing.Bitmap(1, 1);
			this.flag1 = true;
			this.lowThreadIsBisy = false;
			this.parametersChanged_MustRedraw = false;
			this.parametersChanged_MustRedraw2 = false;
			this.boolIsGoodRenderImageShowed = false;
			this.boolIsGoodRenderImageShowed2 = false;
			this.boolFirstTime = true;
			this.intVIOId = 0;
			this.intCounterOfTicksAfterChanges = 0;
			this.intCounterOfTicksAfterChanges2 = 0;
			this.strCurrentLanguage = "English";
			this._DragSource = 0;
			this.algorithmhash = "";
			this.special_hash = "";
			this.master_image_size = "";
			this.master_image_md5 = "";
			this.number_of_images = "";
			this.iv = "";
			this.notes = "";
			this.license_key = "";
			this.Folders = new System.Collections.ArrayList();
			this.intnumberOfSelectedOriginals = 0;
			this.int_forstatus_N_stackForNewAddedFiles = 0;
			this.intCountOfStackForForNewAddedFiles = 0;
			this.boolIsSlideShowMode = false;
			this.boolNewAddedFilesFactoryRunning_1 = false;
			this.boolNewAddedFilesFactoryRunning_2 = false;
			this.boolNewAddedFilesFactoryRunning_3 = false;
			this.boolNewAddedFilesFactoryRunning_4 = false;
			this.boolNewAddedFilesFactoryRunning_5 = false;
			this.boolNewAddedFilesFactoryRunning_6 = false;
			this.boolNewAddedFilesFactoryRunning_7 = false;
			this.boolNewAddedFilesFactoryRunning_8 = false;
			this.bool_Is4ThreadsFinishFlag = false;
			this.strOfficialProgramVersion = "1.1";
			this.strForWaiterCurrentFileNameToAdd = "";
			this.strForWaiterCurrentFolderNameToAdd = "";
			this.strStatusOfCraationOfMosaic = "";
			this.strStatusOfCraationOfMosaic3 = "";
			this.progressbarCreation_max = 0;
			this.progressbarCreation_current = 0;
			this.progressbarCreation_max3 = 0;
			this.progressbarCreation_current3 = 0;
			this.progressbarSaving_current = 0;
			this.progressbarSaving_max = 0;
			this.bool_firstStart = false;
			this.bool_firstStart2_ = false;
			this.bool_Start_Segmentation = false;
			this.bool_firstStart3 = false;
			this.bool_firstStart_sp = false;
			this.intLastLevelSizeForView = 4;
			this.intGlobalSummOfCash = 0;
			this.id_of_selected_block_of_first_level = -1;
			this.int_sizeOfPreviews = 70;
			this.cellIdCounter = 1;
			this.counter0_false = 0;
			this.counter0_true = 0;
			this.counter2_show = 0;
			this.counter2_notshow = 0;
			this.AllSourceBlocks_dict = new System.Collections.Generic.Dictionary<int, SourceMiniCell>();
			this.boolStartCreationOfMosaic3 = false;
			this.booltartCreationOfMosaicFactoryRunning3 = false;
			this.flag_run_Update = false;
			this._shouldStop = false;
			this.bool_stoptheThread1 = false;
			this.intLastLevelSizeForView_old = -1;
			this.bool_CIvariants_Originals = true;
			this.bool_CIvariants_Mirror = true;
			this.bool_CIvariants_R90 = true;
			this.bool_CIvariants_L90 = true;
			this.bool_CIvariants_R180 = true;
			this.intCellImagesCnumber = 0;
			// After the ini is read, this value is clamped to at least 10 and pushed into
			// numericUpDown1.
			this.intMasterImageSizeInCells = 1500;
			this.intLevels = 2;
			this.intLevels_temporary = 2;
			this.intResizedMasterImageProportions_w = 0;
			this.intResizedMasterImageProportions_h = 0;
			this.boolWatermarkCheckboxChecked = false;
			this.bool_tree_renders_enable = false;
			this.intSelectedTabPage = -1;
			this.flagTP = false;
			this.bool_ShowPreviewThumbnail = true;
			this.tickforopenfile = 0;
			this.bool_firstImage_was_loaded = false;
			this.waitingcounter = 0;
			this.isShowWaiting = false;
			this.exportmode_global = ENUM_EXPORTMODES.C1rop;
			this.must_make_grid = true;
			this.size_ax = 0;
			this.size_by = 0;
			this.length1 = -1;
			this.isPrioritet_size_ax = false;
			this.flag2 = true;
			this.intTypeOfColorization = 0;
			this.intLevelOfColorization = 0;
			this.boolIsOverlayParametersChanged = false;
			this.bool_flag_IsToUpdateLabelsColorOverlay = true;
			this.bool_istthread_Drawworking = false;
			this.counter_of_clearmemory = 0;
			this.canredraw = true;
			this.bool_clearbackground = true;
			this.b_tablet_mode = false;
			this.b_tablet_mode_old = true;
			this.desktop = true;
			this.collage_id = 0L;
			this.cell_images_collected = false;
			this.grid_type = "gray";
			this.maxLevel = 1;
			this.is_split_cell = false;
			this.isTheProgramRunTheFirstTime = false;
			this.global_strLastSelectedFolder = "C:\\";
			this.global_strLastSelectedFolderOther = "C:\\";
			this.global_strLastSelectedFolderForExport = "C:\\";
			this.strTagOfOctiveDocument = "";
			this.m_bSaveLayout = true;
			this.boolIsThisFirstImageLoading = true;
			this.boolIsMustShowLoadingPicture = false;
			this.boolIsThreadRuning = false;
			this.boolIsPreparePreviewThreadRuning = false;
			// Entries are upper-case and include the leading dot. A raw lower-case extension such
			// as ".jpg" matches none of them by plain string equality unless it is upper-cased
			// first.
			this.allSuportedExtensions = new string[]
			{
				".BMP", ".DIB", ".RLE", ".GIF", ".JPG", ".JPEG", ".JPE", ".JIF", ".JFIF", ".THM",
				".PNG", ".ICO", ".CUR", ".ANI", ".TIF", ".TIFF", ".XIF", ".APD", ".TGA", ".VDA",
				".ICB", ".VST", ".PCX", ".WBM", ".WBMP", ".WMF", ".JP2", ".JPX", ".JPK", ".J2K",
				".JPC", ".J2C", ".PGX", ".PBM", ".PGM", ".PPM", ".PNM", ".PFM", ".PAM", ".RAS",
				".MNG", ".SKA", ".CR2", ".CRW", ".DCR", ".ERF", ".MRW", ".NEF", ".ORF", ".PEF",
				".032", ".MOS", ".FFF", ".CS1", ".BAY", ".SRF", ".SR2", ".RAF", ".RAW", ".DNG",
				".X3F", ".KDC", ".MFW", ".MEF", ".ARW"
			};
			this.CurrentConfiguration = "VIEW";
			this.strCurrentFullNameOfFileOrDir = "";
			this.strCurrentDirectoryOfEXELocation2 = "";
			this.strCurrentDirectory = "";
			this.intIndexOfFileOfCurrentDirectory = 0;
			this.isInsOn = false;
			this.iNumberOfFiles = 0;
			this.xp_palette_color_light1 = System.Drawing.Color.FromArgb(154, 254, 102);
			this.xp_palette_color_light2 = System.Drawing.Color.FromArgb(192, 230, 255);
			this.xp_palette_color_light3 = System.Drawing.Color.FromArgb(255, 185, 168);
			this.xp_palette_color_light4 = System.Drawing.Color.FromArgb(254, 255, 168);
			this.xp_palette_color_light5 = System.Drawing.Color.FromArgb(254, 212, 255);
			this.xp_palette_color_normal1 = System.Drawing.Color.FromArgb(169, 254, 125);
			this.xp_palette_color_normal2 = System.Drawing.Color.FromArgb(181, 226, 255);
			this.xp_palette_color_normal3 = System.Drawing.Color.FromArgb(255, 173, 153);
			this.xp_palette_color_normal4 = System.Drawing.Color.FromArgb(254, 255, 153);
			this.xp_palette_color_normal5 = System.Drawing.Color.FromArgb(254, 204, 255);
			this.xp_palette_color_superlight1 = System.Drawing.Color.FromArgb(249, 255, 240);
			this.xp_palette_color_superlight2 = System.Drawing.Color.FromArgb(246, 252, 255);
			this.xp_palette_color_superlight3 = System.Drawing.Color.FromArgb(255, 243, 239);
			this.xp_palette_color_superlight4 = System.Drawing.Color.FromArgb(255, 255, 240);
			this.xp_palette_color_superlight5 = System.Drawing.Color.FromArgb(255, 248, 255);
			this.FileList = new System.Collections.ArrayList();
			this.Extensions = null;
			this.path = "W:\\SampleUser\\";
			this.Recursive = false;
			this.CurrentZoomType = ENUM_ZOOM_MODES.ZOOM_MODES_FIT;
			this.doubleZoomFactor = 1.0;
			this.boolIsCtrlToNavigate = true;
			this.boolIsCtrlToZoom = false;
			this.rr1 = 0;
			this.rr2 = 0;
			this.rr3 = 0;
			this.FileNmaeToSavePhotomosaic = "";
			this.boolStartSavingOfMosaicFactoryRunning = false;
			this.intBeginMaxSize1024 = 1024;
			this.intMaxZizeOfBestImages = 0;
			this.boolStartCreationOfMosaic = false;
			this.boolStartCreationOfMosaicFactoryRunning_2 = false;
			this.boolStartCreationOfMosaicFactoryRunning_Segmentation = false;
			this.MainImage_Large_Original = new System.Drawing.Bitmap(1, 1);
			this.intGetMaxRadius = 0;
			this.int_modeisOnlyLights = 0;
			// Creates all designer controls. Every later step that touches tabPage1, imageList1,
			// menus, labels or sliders depends on this call coming first.
			this.InitializeComponent();
			// Registry.GetValue returns null when the registration subkey does not exist and ""
			// when only the value is missing. The null case is normalized so later comparisons
			// with "" work.
			this.license_key = (string)Registry.GetValue(Registry.CurrentUser.Name + "\\SOFTWARE\\Evlalin\\Evlalin Photo Collage Maker\\Registration", "Key", "");
			if (this.license_key == null)
			{
				this.license_key = "";
			}
			// This local shadows the field of the same name. It becomes true only in the first-run
			// branch below, and when it is true the second server check is skipped.
			bool flag = false;
			Assembly executingAssembly = base.GetType().Assembly;
			// Requires the assembly to carry AssemblyCompany and AssemblyProduct attributes,
			// because indexing [0] on an empty array throws.
			object[] customAttributes = executingAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			string company = ((AssemblyCompanyAttribute)customAttributes[0]).Company;
			customAttributes = executingAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			string product = ((AssemblyProductAttribute)customAttributes[0]).Product;
			// The two tests are independent and append. A product name containing both "86" and
			// "64" gives "x86x64", and one containing neither leaves "".
			if (product.Contains("86"))
			{
				this.version_x86_or_x64 += "x86";
			}
			if (product.Contains("64"))
			{
				this.version_x86_or_x64 += "x64";
			}
			this.queue = new Queue();
			// Maximizing here is only the starting state. A saved strWindowGeometry applied later
			// can replace it.
			base.WindowState = FormWindowState.Maximized;
			this.colorBackColor = this.tabPage1.BackColor;
			this.intProcessorCount = Environment.ProcessorCount;
			this.intProcessorCount = 8;
			// Keys "1" to "5" pair each tab page with its icon through ImageKey. The list is
			// cleared first so re-adding the keys cannot collide.
			this.imageList1.Images.Clear();
			this.imageList1.Images.Add("1", Resource.masterimage_22);
			this.imageList1.Images.Add("2", Resource.database_cellImages_22);
			this.imageList1.Images.Add("3", Resource.wizard_22);
			this.imageList1.Images.Add("4", Resource.correct_22);
			this.imageList1.Images.Add("5", Resource.document_save3);
			this.tabControl1.ImageList = this.imageList1;
			this.tabPage1.ImageKey = "1";
			this.tabPage2.ImageKey = "2";
			this.tabPage3.ImageKey = "3";
			this.tabPage4.ImageKey = "4";
			this.tabPage5.ImageKey = "5";
			// Only the first page stays in the tab strip at startup. The other pages remain in
			// their fields, so they can be put back later without being recreated.
			this.tabControl1.TabPages.Remove(this.tabPage2);
			this.tabControl1.TabPages.Remove(this.tabPage3);
			this.tabControl1.TabPages.Remove(this.tabPage4);
			this.tabControl1.TabPages.Remove(this.tabPage5);
			// Instance is published before init0 and the folder checks, which run after it.
			MainForm.Instance = this;
			this.stackForNewAddedFiles = new Stack();
			this.stackForNewAddedFiles2 = new Stack();
			this.largeframe = new ThumbnailFrameLargeSahdow();
			this.init0();
			this.testConfigurationFolders_FirstStart();
			// Passing false means the named mutex is created or opened without being acquired.
			mainmutex = new Mutex(false, "EvlalinPhotoCollageMaker_x64");
			MainForm.Instance = this;
			// Each UI setter method is wrapped in its delegate type once here, so other methods
			// can reuse these fields rather than build new delegates.
			this.ulSetRichTextBoxDelegate = new MainForm.SetUlRichTextBoxDelegate(this.SetRichTextBoxText);
			this.ulSetToolStripStatusLabelDelegate = new MainForm.SetUlToolStripStatusLabelDelegate(this.SetToolStripStatusLabelText);
            this.ulSetToolStripStatusLabelDelegate2 = new MainForm.SetUlToolStripStatusLabelDelegate2(this.SetToolStripStatusLabelText2);
            this.ulSetToolStripStatusLabelWithBarDelegate = new MainForm.SetUlToolStripStatusLabelWithBarDelegate(this.SetToolStripStatusLabelWithBarText);
			this.ulSetToolStripStatusLabelWithBarDelegate = new MainForm.SetUlToolStripStatusLabelWithBarDelegate(this.SetToolStripStatusLabelWithBarText);
			this.ulSetToolStripStatusLabelImageDelegate = new MainForm.SetUlToolStripStatusLabelImageDelegate(this.SetToolStripStatusLabelImageText);
			this.ulSetSSDelegate = new MainForm.SetUlSSDelegate(this.UpdateStatusStrip_Safe);
			this.ulSetLabelDelegate = new MainForm.SetUlLabelDelegate(this.SetLabelText);
			this.ulSetFormDelegate = new MainForm.SetUlFormDelegate(this.SetFormText);
			this.ulSetToolStrEnableDelegate = new MainForm.SetToolStripEnableDelegate(this.SetToolStripEnable);
			this.ulSetToolStrEnableDelegate = new MainForm.SetToolStripEnableDelegate(this.SetToolStripEnable);
			this.ulSetPictureBoxDelegate = new MainForm.SetUlPictureBoxDelegate(this.SetPictureBoxText);
			this.ulSetLabelWithBarDelegate = new MainForm.SetUlLabelWithBarDelegate(this.SetLabelWithBarText);
			this.ulSetFormWindowDelegate = new MainForm.SetUlFormWindowDelegate(this.SetFormWindowText);
			// Scans the executable folder field for .xml files without descending into subfolders.
			// Each pack whose IsOk is true becomes a menu item whose Tag holds strName for
			// menuItemSelectLanguage_Click, and packs failing IsOk are skipped.
			foreach (FileData fileData in this.GetAllFilesFromFolder(this.strCurrentDirectoryOfEXELocation2, new string[]
			{
				".xml"
			}, false))
			{
				LanguagePack value = new LanguagePack(fileData.FullName);
				if (value.IsOk())
				{
					ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(value.strName2, value.imgFlag);
					toolStripMenuItem.Tag = value.strName;
					toolStripMenuItem.Click += this.menuItemSelectLanguage_Click;
					this.languageЯзыкToolStripMenuItem.DropDownItems.Add(toolStripMenuItem);
				}
			}
			this.current_version = this.GetBuildIdFromString(MainForm.Instance.AssemblyVersion).ToString();
			// Both files live in the PARAMS data folder. Close does not leave the constructor, so
			// the remaining steps still run, and isItAllOk is what records the failure.
			string dataFolder_PARAMS_File = this.GetCurrentApplicationDataFolder_PARAMS() + "\\Options.ini";
			string dataFolder_PARAMS_File2 = this.GetCurrentApplicationDataFolder_PARAMS() + "\\InitParams.ini";
			if (!File.Exists(dataFolder_PARAMS_File))
			{
				UserMessages.CustomMessageShow("Error! Where is file \"Options.ini\"", "Error");
				this.isItAllOk = false;
				this.Close();
			}
			if (!File.Exists(dataFolder_PARAMS_File2))
			{
				UserMessages.CustomMessageShow("Error! Where is file \"InitParams.ini\"", "Error");
				this.isItAllOk = false;
				this.Close();
			}
			this.iniFileWorker_InitParams = new IniFileWorker(dataFolder_PARAMS_File2);
			this.iniFileWorker_Options = new IniFileWorker(dataFolder_PARAMS_File);
			// The pattern used for every numeric key below: empty text keeps the field default,
			// and text that fails int.Parse uses the catch value. Here an empty value keeps 95,
			// "abc" gives 100, and "80" gives 80.
			string text = this.iniFileWorker_Options.ReadValue("BaseOfImages", "intOutputJPEGQuality");
			if (text.Length > 0)
			{
				try
				{
					this.intOutputJPEGQuality = int.Parse(text);
				}
				catch
				{
					this.intOutputJPEGQuality = 100;
				}
			}
			string text2 = this.iniFileWorker_Options.ReadValue("BaseOfImages", "long_Save_CashQuality");
			if (text2.Length > 0)
			{
				try
				{
					this.long_Save_CashQuality = int.Parse(text2);
				}
				catch
				{
					this.long_Save_CashQuality = 100;
				}
			}
			// The language name is read before MultiLanguage is constructed further down, which
			// consumes it.
			this.strCurrentLanguage = this.iniFileWorker_InitParams.ReadValue("Language", "Name").Trim();
			this.global_strLastSelectedFolderOther = this.iniFileWorker_Options.ReadValue("LastOpenedFolderOther", "Value").Trim();
			this.global_strLastSelectedFolder = this.iniFileWorker_Options.ReadValue("LastOpenedFolder", "Value").Trim();
			this.global_strLastSelectedFolderForExport = this.iniFileWorker_Options.ReadValue("LastSelectedFolderForExport", "Value").Trim();
			this.pressed_left_botton_on_grid = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "pressed_left_botton_on_grid"));
			this.pressed_right_botton_on_grid = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "pressed_right_botton_on_grid"));
			this.bool_max_radius_for_1level = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "bool_max_radius_for_1level"));
			// The geometry string is applied only when present, so a first run keeps the maximized
			// state set above.
			string text3 = this.iniFileWorker_Options.ReadValue("Options", "strWindowGeometry");
			if (text3.Length != 0)
			{
				GeometryFromString(text3, this);
			}
			this.boolAddWatermarkCheckboxView = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "AddWatermarkCheckboxView"));
			this.id_enable = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "id_enable"));
			// With id_enable on, saving starts disabled until an id has been entered.
			if (this.id_enable)
			{
				this.boolIsEnableSaveButton_id_entered = false;
			}
			this.profeatures = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "profeatures"));
			// The run-count text is read now but parsed only after ML exists, together with the
			// first-run logic.
			string text4 = this.iniFileWorker_Options.ReadValue("NumberOfRun", "Value");
			this.algorithmhash = this.iniFileWorker_Options.ReadValue("Options", "ah");
			this.Init_IP();
			this.regprogforgiveawayoftheday();
			this.global_isAutoUpdate = StringToBool(this.iniFileWorker_Options.ReadValue("Options", "AutoUpdate"));
			this.IsBaseFolderSelectedByDefault = StringToBool(this.iniFileWorker_Options.ReadValue("BaseOfImages", "IsBaseFolderSelectedByDefault"));
			this.IsAddSubfolders = StringToBool(this.iniFileWorker_Options.ReadValue("BaseOfImages", "IsAddSubfolders"));
			this.strBaseFolderOther = this.iniFileWorker_Options.ReadValue("BaseOfImages", "strBaseFolderOther");
			this.boolHighQualityPreview = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "boolHighQualityPreview"));
			this.boolShowGridInSourcePreview = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "boolShowGridInSourcePreview"));
			// The checkbox is synced to the loaded grid setting so the control and the field agree
			// from the start.
			this.chackBoxShowBoxes.Checked = this.boolShowGridInSourcePreview;
			this.isDeleteDubles = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "isDeleteDubles"));
			string text5 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "intBackColor_R");
			string text6 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "intBackColor_G");
			string text7 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "intBackColor_B");
			this.bool_CIvariants_Originals = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_Originals"));
			this.bool_CIvariants_Mirror = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_Mirror"));
			this.bool_CIvariants_R90 = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_R90"));
			this.bool_CIvariants_L90 = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_L90"));
			this.bool_CIvariants_R180 = StringToBool(this.iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_R180"));
			// Each colour component falls back to 0 on bad text. Color.FromArgb, called further
			// down, requires each component to lie in 0–255 and throws otherwise.
			if (text5.Length > 0)
			{
				try
				{
					this.intBackColor_R = int.Parse(text5);
				}
				catch
				{
					this.intBackColor_R = 0;
				}
			}
			if (text6.Length > 0)
			{
				try
				{
					this.intBackColor_G = int.Parse(text6);
				}
				catch
				{
					this.intBackColor_G = 0;
				}
			}
			if (text7.Length > 0)
			{
				try
				{
					this.intBackColor_B = int.Parse(text7);
				}
				catch
				{
					this.intBackColor_B = 0;
				}
			}
			string text8 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "levelonly");
			if (text8.Length > 0)
			{
				try
				{
					this.levelonly = int.Parse(text8);
				}
				catch
				{
					this.levelonly = 0;
				}
			}
			// Bad text gives 1, while an absent key keeps -1. The value is read before initAreas
			// is called on the next step.
			string text9 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "intTypeOfAreasIncluded");
			if (text9.Length > 0)
			{
				try
				{
					this.intTypeOfAreasIncluded = int.Parse(text9);
				}
				catch
				{
					this.intTypeOfAreasIncluded = 1;
				}
			}
			MainForm.Instance.initAreas();
			// An empty catch here means unparsable text silently keeps the 450 default. s3 later
			// becomes the size slider's maximum.
			string text10 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "s3");
			if (text10.Length > 0)
			{
				try
				{
					this.s3 = int.Parse(text10);
				}
				catch
				{
				}
			}
			string text11 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "s2");
			if (text11.Length > 0)
			{
				try
				{
					this.s2 = int.Parse(text11);
				}
				catch
				{
				}
			}
			string text12 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "Radius");
			if (text12.Length > 0)
			{
				try
				{
					this.intRadiusOfDuplicates = int.Parse(text12);
				}
				catch
				{
					this.intRadiusOfDuplicates = 2;
				}
			}
			// Worked example: "1250" becomes 1250 / 1000.0 = 1.25, and "abc" falls back to 1250,
			// which is also 1.25. Only an absent key keeps 4.0.
			string text13 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "doubleCorrectionOfFirstLevel");
			if (text13.Length > 0)
			{
				int num2 = 1250;
				try
				{
					num2 = int.Parse(text13);
				}
				catch
				{
					num2 = 1250;
				}
				this.doubleCorrectionOfFirstLevel = (double)num2 / 1000.0;
			}
			// The value is stored under the key intTypeOfImport but goes into the export mode.
			// Casting an int to an enum does not check that it names a defined member, so any
			// integer is accepted.
			string text14 = this.iniFileWorker_Options.ReadValue("AdditionalOptions", "intTypeOfImport");
			if (text14.Length > 0)
			{
				try
				{
					this.exportmode_global = (ENUM_EXPORTMODES)int.Parse(text14);
				}
				catch
				{
					this.exportmode_global = ENUM_EXPORTMODES.C1rop;
				}
			}
			string text15 = this.iniFileWorker_Options.ReadValue("NumberOfRun", "AutoUpdateWeek");
			if (text15.Length > 0)
			{
				try
				{
					this.intAutoUpdateWeek = int.Parse(text15);
				}
				catch
				{
					this.intAutoUpdateWeek = -2;
				}
			}
			// Unlike the keys above, these two are parsed without a try, so non-numeric text
			// throws FormatException out of the constructor.
			string text16 = this.iniFileWorker_Options.ReadValue("Options", "intTypeOfColorization");
			if (text16.Length > 0)
			{
				this.intTypeOfColorization = int.Parse(text16);
			}
			string text17 = this.iniFileWorker_Options.ReadValue("Options", "intLevelOfColorization");
			if (text17.Length > 0)
			{
				this.intLevelOfColorization = int.Parse(text17);
			}
			// The overlay-label flag stays false while the radio buttons and slider are set from
			// code. It is restored just before UpdateOverlayTypeLabels runs once.
			this.boolIsOverlayParametersChanged = true;
			this.bool_flag_IsToUpdateLabelsColorOverlay = false;
			// Only 0, 1 and 2 are handled. Any other value leaves the three radio buttons as the
			// designer set them.
			if (this.intTypeOfColorization == 0)
			{
				this.radioButton_none.Checked = true;
				this.radioButton_classic.Checked = false;
				this.radioButton_advanced.Checked = false;
			}
			if (this.intTypeOfColorization == 1)
			{
				this.radioButton_none.Checked = false;
				this.radioButton_classic.Checked = true;
				this.radioButton_advanced.Checked = false;
			}
			if (this.intTypeOfColorization == 2)
			{
				this.radioButton_none.Checked = false;
				this.radioButton_classic.Checked = false;
				this.radioButton_advanced.Checked = true;
			}
			// Converts the 0–255 level to a percentage, truncating toward zero. For example, 128
			// gives 128 / 255 * 100 = 50.2, shown as "50%", and 255 shows "100%".
			int num3 = (int)((double)this.intLevelOfColorization / 255.0 * 100.0);
			this.label_overlayPercent.Text = num3.ToString() + "%";
			this.colorSlider1.Value = this.intLevelOfColorization;
			this.bool_flag_IsToUpdateLabelsColorOverlay = true;
			this.UpdateOverlayTypeLabels();
			this.global_strLastOpenedFolderWithSourceImages = this.iniFileWorker_Options.ReadValue("LastOpenedFolderWithSourceImages", "Value").Trim();
			this.global_strLastOpenedSourceImage = this.iniFileWorker_Options.ReadValue("LastOpenedSourceImage", "Value").Trim();
			this.global_LastOpenedImagesFolder = this.iniFileWorker_Options.ReadValue("LastOpenedImagesFolder", "Value").Trim();
			string text18 = this.iniFileWorker_Options.ReadValue("Others", "intMasterImageSizeInCells");
			string text19 = this.iniFileWorker_Options.ReadValue("Others", "intLevels");
			// Bad text gives 300, and any result below 10 is raised to 10. For example, "5" ends
			// as 10.
			if (text18.Length > 0)
			{
				try
				{
					this.intMasterImageSizeInCells = int.Parse(text18);
				}
				catch
				{
					this.intMasterImageSizeInCells = 300;
				}
			}
			if (this.intMasterImageSizeInCells < 10)
			{
				this.intMasterImageSizeInCells = 10;
			}
			// Bad text gives 4, and values below 1 are raised to 1, so at least one level always
			// remains.
			if (text19.Length > 0)
			{
				try
				{
					this.intLevels = int.Parse(text19);
				}
				catch
				{
					this.intLevels = 4;
				}
			}
			if (this.intLevels < 1)
			{
				this.intLevels = 1;
			}
			string text20 = this.iniFileWorker_Options.ReadValue("MinBase", "Value");
			if (text20.Length > 0)
			{
				try
				{
					this.max150 = int.Parse(text20);
				}
				catch
				{
					this.max150 = 1500;
				}
			}
			if (this.max150 < 1)
			{
				this.max150 = 1;
			}
			this.max150 = 1;
			// Built only after all three components have been read, so it reflects the ini values
			// or their fallbacks.
			this.backColor = Color.FromArgb(this.intBackColor_R, this.intBackColor_G, this.intBackColor_B);
			this.testConfigurationFolders();
			// ML must exist before ML.strShortName is read further down.
			this.ML = new MultiLanguage(this.strCurrentLanguage);
			// This block runs only when the NumberOfRun key has text, and bad text counts as 1
			// run. A run count of 0 or an empty stored hash marks a first run. Only when the
			// stored hash equals the fixed string does the code create a new hash, write it back
			// under Options/ah, call SentandGetURLData("1"), and skip the second check.
			if (text4.Length > 0)
			{
				try
				{
					this.intnumberofRuns = int.Parse(text4);
				}
				catch
				{
					this.intnumberofRuns = 1;
				}
				if (this.intnumberofRuns == 0 || this.algorithmhash == "")
				{
					if (this.algorithmhash == "a8CROavTaVUQEmZA5diNKjCzKjQT")
					{
						this.algorithmhash = this.GetUniqueBase64hash();
						this.iniFileWorker_Options.IniWriteValue("Options", "ah", this.algorithmhash);
						this.SentandGetURLData("1");
						flag = true;
					}
					this.isTheProgramRunTheFirstTime = true;
				}
			}
			// The reply to SentandGetURLData("2") is kept as special_hash. The messages are shown
			// only when a license key exists: "" means a connection problem, and "3", "4" and "2"
			// each pick their own message. Registration needs a reply longer than 10 characters
			// and IsRegisteredFunction_2 returning 1. For example, a reply of "3" shows the
			// blocked message and is too short to register.
			if (!flag)
			{
				string string2 = this.SentandGetURLData("2");
				this.special_hash = string2;
				int num4 = this.IsRegisteredFunction_2(this.license_key, this.special_hash);
				if (this.license_key != "")
				{
					if (this.special_hash == "")
					{
						MainForm.Instance.MESSAGE_Internet_Connection_Problems();
					}
					if (this.special_hash == "3")
					{
						MainForm.Instance.MESSAGE_License_Key_Blocked();
					}
					if (this.special_hash == "4")
					{
						MainForm.Instance.MESSAGE_Need_new_License_key();
					}
					if (this.special_hash == "2")
					{
						MainForm.Instance.MESSAGE_License_Key_Not_Correct();
					}
					if (this.special_hash.Length > 10 && num4 == 1)
					{
						MainForm.Instance.boolIsProgramRegistered = true;
						MainForm.Instance.boolIsProgramCanRun = true;
						// With the always-enable option, which defaults to true, every save
						// element is enabled. Otherwise the Save button follows registration, also
						// gated by the id when id_enable is on.
						if (this.bool_IsSaveButtonAnableAllTheTime)
						{
							this.SetSaveElemetsEnable(true);
						}
						else
						{
							if (this.id_enable)
							{
								this.bSave.Enabled = (MainForm.Instance.boolIsProgramRegistered && MainForm.Instance.boolIsEnableSaveButton_id_entered);
							}
							else
							{
								this.bSave.Enabled = MainForm.Instance.boolIsProgramRegistered;
							}
						}
					}
				}
			}
			// The nag dialog is modal, so construction pauses until it is closed. It appears only
			// for an unregistered copy and only when intTotal minus intLeft is positive.
			if (!this.boolIsProgramRegistered)
			{
				if (this.boolIsThisFirstImageLoading && MainForm.Instance.intTrialDaysTotal - MainForm.Instance.intTrialDaysLeft > 0)
				{
					NagScreeen nagScreeen = new NagScreeen();
					nagScreeen.ShowDialog();
				}
			}
			else
			{
				this.boolIsProgramCanRun = true;
			}
			// flag2 is held false while numericUpDown1 is set and the timers start, then restored.
			// Setting Value throws if intMasterImageSizeInCells lies outside the control's Minimum
			// and Maximum.
			this.flag2 = false;
			this.numericUpDown1.Value = this.intMasterImageSizeInCells;
			this.timer2.Start();
			this.timer4_step4.Start();
			this.timer3.Start();
			this.timer3_progressbar.Start();
			this.flag2 = true;
			// Captions come from GS by key. Where a control is assigned twice, such as checkBox2
			// first getting "Pause", the later assignment is the one shown.
			this.checkBox3.Text = this.GS("mark_duplicates");
			this.groupBox3.Text = this.GS("oblaria_groupbox1");
			this.button9.Text = this.GS("dlg_exp_Additionalsettings") + "...";
			this.label23.Text = this.GS("dlg_Zoom");
			this.label_before_registration.Text = this.GS("label_before_registration");
			this.label_after_registration.Text = this.GS("label_after_registration");
			this.label_before_registration_full.Text = this.GS("label_before_registration_full");
			this.label_after_registration_full.Text = this.GS("label_after_registration_full");
			this.label_header_of_registration_info.Text = this.GS("label_header_of_registration_info");
			this.SetCaptionOfMainWindow("");
			this.label18.Text = this.GS("recomendation1");
			this.linkLabel3.Text = "";
			this.linkLabel1.Text = this.GetPurchaseURLString();
			this.SetUserInterfaseToRegister();
			this.checkBox2.Text = "Pause";
			this.folderBrowserDialog1.Description = this.GS("dlgSelectfolderwithphotostoimport");
			this.menuItemClose.Text = Instance.GS("mm1File");
			this.viewToolStripMenuItem.Text = Instance.GS("mm1View");
			this.toolStripMenuItem_options.Text = Instance.GS("mm1Options");
			this.helpToolStripMenuItem.Text = Instance.GS("mm1Help");
			this.languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
			this.toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";
			this.toolStripMenuItem11.Text = Instance.GS("ep_LoadMasterImage");
			this.addFolderToolStripMenuItem.Text = Instance.GS("ep_AddFolderWithCellImages");
			this.menuItemExit.Text = Instance.GS("mmExit");
			this.languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
			this.toolStripMenuItem1.Text = Instance.GS("mm1Options");
			this.MenuItemHelp.Text = Instance.GS("mmContentsandIndex");
			this.viewTheTutorialVideoToolStripMenuItem.Text = Instance.GS("mmViewthetutorialvideo");
			this.toolStripMenuItem5.Text = Instance.GS("mmOrderLicense");
			this.evlalinHomePagewwwevlalincomToolStripMenuItem.Text = Instance.GS("mmEvlalinHomePagewwwevlalincom");
			this.MenuItemAbout.Text = Instance.GS("mmAbout") + " " + this.AssemblyProduct;
			this.languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
			this.toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";
			this.tabPage1.Text = this.GS("tabPage1");
			this.tabPage2.Text = this.GS("tabPage2");
			this.tabPage3.Text = this.GS("tabPage3");
			this.tabPage4.Text = this.GS("tabPage4");
			this.tabPage5.Text = this.GS("tabPage5");
			this.button13.Text = this.GS("NEXT");
			this.button15.Text = this.GS("NEXT");
			this.button17.Text = this.GS("NEXT");
			this.button14.Text = this.GS("PREV");
			this.button16.Text = this.GS("PREV");
			this.button20.Text = this.GS("PREV");
			this.button21.Text = this.GS("PREV");
			this.label3.Text = this.GS("ep_MasterImageDestination");
			this.label1.Text = this.GS("ep_Masterimageisnotselected");
			this.groupBox1.Text = this.GS("ep_Masterimagepreview");
			this.button1.Text = this.GS("dlg_Browse");
			this.groupBox2.Text = this.GS("ep_Sourcefolderswithcellimages");
			this.checkBox2.Text = this.GS("ep_Pause");
			this.checkBox1.Text = this.GS("ep_Showpreviewslower");
			this.button12.Text = this.GS("ep_Refreshlist");
			this.button2.Text = this.GS("ep_Remove");
			this.button3.Text = this.GS("ep_Add");
			this.label9.Text = this.GS("ep_SelectFullSizeInCells");
			this.label10.Text = this.GS("ep_CellImages");
			this.label22.Text = this.GS("dlg_Zoom") + ":";
			this.button_applyOverlay.Text = this.GS("ep_Apply");
			this.groupBox_OverlayType.Text = this.GS("str_groupBox_OverlayType");
			this.radioButton_none.Text = this.GS("str_radioButton_none");
			this.radioButton_classic.Text = this.GS("str_radioButton_classic");
			this.radioButton_advanced.Text = this.GS("str_radioButton_advanced");
			this.button8.Text = this.GS("ep_MakeGrid");
			this.lZoomInfo.Text = this.GS("ep_imagepreview");
			this.chackBoxShowBoxes.Text = this.GS("ep_Grid");
			this.label5.Text = this.GS("ep_Cellimages");
			this.label26.Text = this.GS("ep_SelectFullSizeInPixels");
			this.label17.Text = this.GS("ep_NotifyUnregistered");
			this.bSave.Text = this.GS("ep_Saveas");
			this.label21.Text = MainForm.Instance.GS("dlg_exp_smallfile");
			this.label20.Text = MainForm.Instance.GS("dlg_exp_largefile");
			this.label14.Text = this.GS("ep_note2");
			this.label15.Text = this.GS("ep_note3");
			this.label11.Text = this.GS("ep_note5");
			this.linkLabel6.Text = this.GS("how_to_choose_master_image");
			this.strImageName = this.GS("str_SelectthemasterImage");
			this.linkLabel2.Text = this.GS("galleryLink");
			this.linkLabel2.AutoSize = false;
			this.linkLabel2.Visible = false;
			this.toolStripMenuItem2.Text = this.GS("str_DownloadPhotoBases");
			this.toolStripMenuItem8.Text = this.GS("Dlg_Update2");
			this.groupBox_gridtype.Text = this.GS("gridtype");
			this.radioButton_fill.Text = this.GS("fill");
			this.radioButton_gray.Text = this.GS("gray");
			this.radioButton_white.Text = this.GS("white");
			this.radioButton_black.Text = this.GS("black");
			this.radioButton_red.Text = this.GS("red");
			this.checkBox_tree_renders_enable.Text = this.GS("tree_renders_enable");
			// This replaces the Save-button state chosen in the registration branch. Without
			// id_enable the button ends up enabled, and with it the button follows
			// boolIsEnableSaveButton_id_entered.
			if (this.id_enable)
			{
				this.bSave.Enabled = this.boolIsEnableSaveButton_id_entered;
			}
			else
			{
				this.bSave.Enabled = true;
			}
			this.checkBox2.Checked = false;
			this.checkBox2.Image = Resource._41;
			// For the "JP" language pack, the update menu item and the master-image help link are
			// hidden, and they are shown for every other pack.
			if (Instance.ML.strShortName.ToUpper() == "JP")
			{
				this.toolStripMenuItem8.Visible = false;
				this.linkLabel6.Visible = false;
			}
			else
			{
				this.toolStripMenuItem8.Visible = true;
				this.linkLabel6.Visible = true;
			}
			// The maximum is set before radius reads the slider's value, so radius reflects the
			// slider after its range has changed.
			this.colorSlider_sizeofphotomosaic.Maximum = (int)this.s3;
			this.radius = this.colorSlider_sizeofphotomosaic.Value;
			this.UpdateLabelWithSize();
			this.intSelectedTabPage = 1;
			this.UpdateSelectedTabPage();
			// The customer-id label and text box are shown only when id_enable is on.
			if (this.id_enable)
			{
				this.label_cid.Visible = true;
				this.textBox_cid.Visible = true;
			}
			else
			{
				this.textBox_cid.Visible = false;
				this.label_cid.Visible = false;
			}
			// The local data model is created before FillListOfFolders and RunQueueFactory run.
			// clearAllDbBeforeStart is false from the field defaults unless a method called above
			// changes it.
			this.dm_local = new DataModel_Local1();
			if (this.clearAllDbBeforeStart)
			{
				MainForm.Instance.dm_local.CleanAllImagesFromDB();
			}
			this.FillListOfFolders();
			this.RunQueueFactory();
			// A relative "welcome.jpg" is resolved against the process's current working
			// directory, not necessarily the executable's folder.
			if (this.isTheProgramRunTheFirstTime && File.Exists("welcome.jpg"))
			{
				this.strImageName = Path.GetFullPath("welcome.jpg");
				this.global_strLastOpenedSourceImage = this.strImageName;
			}
			this.GetProrortionsForMasterImage();
			this.ChackPrevNext();
			this.button2.Refresh();
			// cellImages_2x2Box may still be null at this point, and in that case the count label
			// keeps its designer text.
			if (Instance.cellImages_2x2Box != null)
			{
				this.labelNumberOfSourceImages.Text = this.GS("str_Numberofsourceimages") + " = " + string.Format("{0}", Instance.cellImages_2x2Box.Count);
			}
			this.suorceWasLoadflag = 1;
			this.panel2.Refresh();
			this.button1.Enabled = true;
			this.button1.Refresh();
			this.groupBox1.Enabled = true;
			this.groupBox1.Refresh();
			this.UpdateBSelectdZoomFont();
            // If the temp folder exists, it is deleted recursively and then recreated empty. Any
            // failure is swallowed so startup continues. If Delete throws, CreateDirectory is
            // never reached.
            try
            {
                if (System.IO.Directory.Exists(this.GetCurrentApplicationDataFolder_TEMP()))
                {
                    System.IO.Directory.Delete(this.GetCurrentApplicationDataFolder_TEMP(), true);
                    System.IO.Directory.CreateDirectory(this.GetCurrentApplicationDataFolder_TEMP());
                }
            }
            catch
            {
            }
            // The save folder is treated the same way as the temp folder: emptied when present,
            // with errors ignored.
            try
            {
                if (System.IO.Directory.Exists(this.GetCurrentApplicationDataFolder_SAVE()))
                {
                    System.IO.Directory.Delete(this.GetCurrentApplicationDataFolder_SAVE(), true);
                    System.IO.Directory.CreateDirectory(this.GetCurrentApplicationDataFolder_SAVE());
                }
            }
            catch
            {
            }

            // Runs last, after the UI, the database and the data folders are ready.
            getmetriks();
		}
	}
}
