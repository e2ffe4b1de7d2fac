// Repeats of declarations from MainForm.State.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

        /// <summary>
        /// Empty until the constructor fills it with the build id taken from the assembly version.
        /// </summary>
        public string current_version = "";

        public Dictionary<int, SCellSimpleObj2> dict_SourceMiniCells2_simple = new Dictionary<int, SCellSimpleObj2>();

        public ArrayList array_SourceMiniCells2_FirstLevel_old = new ArrayList();

        public ArrayList array_SourceMiniCells2_FirstLevel_ids = new ArrayList();
        /// <summary>
        /// When true, a successful registration calls SetSaveElemetsEnable(true) and skips the
        /// id_enable and registration checks for the save button.
        /// </summary>
        public bool bool_IsSaveButtonAnableAllTheTime = true;
        /// <summary>
        /// Loaded from NumberOfRun/AutoUpdateWeek. Unparsable text resets it to -2, the same as
        /// this initializer.
        /// </summary>
        public int intAutoUpdateWeek = -2;
        public string global_strSpecialVersion = "";

        /// <summary>
        /// These three path defaults are replaced in the constructor by the trimmed ini values,
        /// with no emptiness check, unlike the numeric settings.
        /// </summary>
        public string global_strLastOpenedFolderWithSourceImages = "C:\\";
        public string global_strLastOpenedSourceImage = "C:\\";
        public string global_LastOpenedImagesFolder = "C:\\";

        /// <summary>
        /// Loaded from AdditionalOptions and copied into chackBoxShowBoxes.Checked, so the checkbox
        /// starts matching the saved option.
        /// </summary>
        public bool boolShowGridInSourcePreview = true;

        /// <summary>
        /// Built from intBackColor_R/G/B once all three are parsed in the constructor.
        /// </summary>
        public Color backColor =  new Color();//цвет фона
        /// <summary>
        /// The ini holds this value as thousandths, so 1250 becomes 1.25. The 4 here survives only
        /// when the key is empty.
        /// </summary>
        public double doubleCorrectionOfFirstLevel = 4;
        public int intSizeOfMinimalBlockOfSource = 6;

        public bool isWaitAreasInclude = true;

        /// <summary>
        /// -1 survives only when the key is empty. Unparsable text gives 1, and initAreas runs
        /// right after the value is settled.
        /// </summary>
        public int intTypeOfAreasIncluded = -1;

        public bool isDeleteDubles = true;//признак проверки дубликатов

        int size_of_block_1stLevel = 128;//это размер первого уровня


        /// <summary>
        /// s3 and s2 keep 450 on empty or unparsable ini text. s3 becomes the maximum of the
        /// photomosaic size slider.
        /// </summary>
        public int s3 = 450;
        public int s2 = 450;

        /// <summary>
        /// Used with intTrialDaysLeft: the nag screen appears once their difference is above 0.
        /// </summary>
        public int intTrialDaysTotal = 300;
        /// <summary>
        /// Set to true in the constructor when registration succeeds.
        /// </summary>
        public bool boolIsProgramCanRun = true;
        public bool boolIsShowWatermarks = true;

        //import options
        public bool IsAddSubfolders = true;
        /// <summary>
        /// The import options here come from the BaseOfImages section of Options.ini.
        /// </summary>
        public bool IsBaseFolderSelectedByDefault = true;
        public string strBaseFolderOther = "";
        /// <summary>
        /// An empty key keeps 95, and unparsable text gives 100. No range check is applied.
        /// </summary>
        public int intOutputJPEGQuality = 95;
        /// <summary>
        /// An empty key keeps 85, and unparsable text gives 100.
        /// </summary>
        public int long_Save_CashQuality = 85;

        /// <summary>
        /// Holds 1 after the constructor, whatever MinBase/Value contains.
        /// </summary>
        public int max150 = 1500;

        /// <summary>
        /// Taken from colorSlider_sizeofphotomosaic.Value after the slider maximum is set from s3.
        /// </summary>
        public int radius = 100;

        public int intMinSize = 10;

        private int SourceZoomFactor = 4;
        private int OutputZoomFactor = 1;

        private int indexOfOutputZoomedImage = 3;//выбранный по умолчанию индекс

        private int delitelOfOutputZoomedImage = 16;


        public string carci_of_selected_image_MD5 = "";


        private double p3delitel = 2.5;

        public ArrayList QueueElementsArrayList = new ArrayList();

        /// <summary>
        /// Set to false at startup when id_enable is on. With id_enable, bSave.Enabled follows this
        /// flag.
        /// </summary>
        public bool boolIsEnableSaveButton_id_entered = true;

        public Color activeColor = Color.DarkGray;
        public Color activenotColor = System.Drawing.SystemColors.Control;

        public int id_of_selected_block_of_first_level = -1;

        /// <summary>
        /// Builds the whole startup state in a fixed order, so later steps see what earlier ones
        /// set. First the designer controls, the license key and the assembly facts. Then the
        /// resources and the language menu. Then every setting from the two ini files, the
        /// first-run and registration exchange, all localized captions, and the database and queue.
        /// Last comes a wipe of the temp and save folders.
        /// </summary>
        public MainForm()
        {
            // Must run first, because every later step reads or writes designer controls such as
            // tabPage1, imageList1 and the radio buttons.
            InitializeComponent();

            // Registry.GetValue returns null when the key path does not exist, and the supplied
            // default only when the key exists but the "Key" value does not. The null check below
            // therefore makes both cases end as an empty key.
            license_key = (string)Registry.GetValue(Registry.CurrentUser.Name + "\\SOFTWARE\\Evlalin\\Evlalin Photo Collage Maker\\Registration", "Key", "");
            if (license_key == null)
            {
                license_key = "";
            }

            // Set only when the first-run request "1" is sent below. It then stops the
            // registration request "2" from also being sent in the same run.
            bool boolFirstRunRequestSent = false;

            Assembly assembly = this.GetType().Assembly;
            // Indexing [0] assumes the assembly carries both the company and the product
            // attribute. If either is absent, the constructor fails with IndexOutOfRangeException
            // here.
            object[] companyAttributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            string strCompany = ((AssemblyCompanyAttribute)companyAttributes[0]).Company;
            object[] productAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            string strProduct = ((AssemblyProductAttribute)productAttributes[0]).Product;
            // Appends rather than assigns, so whatever version_x86_or_x64 held before is kept. A
            // product string containing both "86" and "64" gets both suffixes, "x86x64". A product
            // ending in "x64" gets only "x64".
            if (strProduct.Contains("86"))
            {
                version_x86_or_x64 += "x86";
            }
            if (strProduct.Contains("64"))
            {
                version_x86_or_x64 += "x64";
            }

            queue = new Queue();
            WindowState = FormWindowState.Maximized;
            colorBackColor = tabPage1.BackColor;
            intProcessorCount = Environment.ProcessorCount;
            intProcessorCount = 8;

            // The keys "1" to "5" added here are what the tab pages' ImageKey values below refer
            // to. Renaming one side without the other leaves a tab without its icon.
            imageList1.Images.Clear();
            imageList1.Images.Add("1", Resource.masterimage_22);
            imageList1.Images.Add("2", Resource.database_cellImages_22);
            imageList1.Images.Add("3", Resource.wizard_22);
            imageList1.Images.Add("4", Resource.correct_22);
            imageList1.Images.Add("5", Resource.document_save3);
            tabControl1.ImageList = imageList1;
            tabPage1.ImageKey = "1";
            tabPage2.ImageKey = "2";
            tabPage3.ImageKey = "3";
            tabPage4.ImageKey = "4";
            tabPage5.ImageKey = "5";
            // Only tabPage1 stays in the tab control at startup. The other four keep their
            // ImageKey and captions while detached, so they show correctly if added back.
            tabControl1.TabPages.Remove(tabPage2);
            tabControl1.TabPages.Remove(tabPage3);
            tabControl1.TabPages.Remove(tabPage4);
            tabControl1.TabPages.Remove(tabPage5);

            // Instance is published before init0 and the folder checks run, and much of this
            // constructor reaches members through it (initAreas, GS, IsRegisteredFunction_2,
            // dm_local).
            Instance = this;
            stackForNewAddedFiles = new Stack();
            stackForNewAddedFiles2 = new Stack();
            largeframe = new ThumbnailFrameLargeSahdow();
            init0();
            testConfigurationFolders_FirstStart();
            // Created with initiallyOwned false, so this only opens or creates the named mutex.
            // The form does not hold it after the constructor.
            mainmutex = new Mutex(false, "EvlalinPhotoCollageMaker_x64");
            Instance = this;

            // Each delegate is bound once to one of the form's own setter methods, so the same
            // instance can be handed to any code that updates status labels, the form caption or
            // picture boxes.
            ulSetRichTextBoxDelegate = new SetUlRichTextBoxDelegate(SetRichTextBoxText);
            ulSetToolStripStatusLabelDelegate = new SetUlToolStripStatusLabelDelegate(SetToolStripStatusLabelText);
            ulSetToolStripStatusLabelDelegate2 = new SetUlToolStripStatusLabelDelegate2(SetToolStripStatusLabelText2);
            ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(SetToolStripStatusLabelWithBarText);
            ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(SetToolStripStatusLabelWithBarText);
            ulSetToolStripStatusLabelImageDelegate = new SetUlToolStripStatusLabelImageDelegate(SetToolStripStatusLabelImageText);
            ulSetSSDelegate = new SetUlSSDelegate(UpdateStatusStrip_Safe);
            ulSetLabelDelegate = new SetUlLabelDelegate(SetLabelText);
            ulSetFormDelegate = new SetUlFormDelegate(SetFormText);
            ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate(SetToolStripEnable);
            ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate(SetToolStripEnable);
            ulSetPictureBoxDelegate = new SetUlPictureBoxDelegate(SetPictureBoxText);
            ulSetLabelWithBarDelegate = new SetUlLabelWithBarDelegate(SetLabelWithBarText);
            ulSetFormWindowDelegate = new SetUlFormWindowDelegate(SetFormWindowText);

            //языковые пакеты
            ArrayList languageFiles = GetAllFilesFromFolder(strCurrentDirectoryOfEXELocation2, new string[] { ".xml" }, false);
            // Every .xml file found in strCurrentDirectoryOfEXELocation2 is tried as a language
            // pack. Only packs whose IsOk() returns true get a menu item. The item shows strName2
            // with the flag image and carries strName in Tag, which is the value
            // menuItemSelectLanguage_Click receives.
            for (int i = 0; i < languageFiles.Count; i++)
            {
                FileData fileData = (FileData)languageFiles[i];
                LanguagePack languagePack = new LanguagePack(fileData.FullName);
                if (languagePack.IsOk())
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(languagePack.strName2, languagePack.imgFlag);
                    menuItem.Tag = languagePack.strName;
                    menuItem.Click += new EventHandler(menuItemSelectLanguage_Click);
                    languageЯзыкToolStripMenuItem.DropDownItems.Add(menuItem);
                }
            }

            // Reduces the assembly version to its build id and stores it as text in
            // current_version.
            current_version = GetBuildIdFromString(Instance.AssemblyVersion).ToString();

            // Both ini files live in the parameters folder and are required. If either is missing,
            // the user is told and isItAllOk is set to false before Close() is called.
            string strOptionsPath = GetCurrentApplicationDataFolder_PARAMS() + "\\Options.ini";
            string strInitParamsPath = GetCurrentApplicationDataFolder_PARAMS() + "\\InitParams.ini";
            if (!File.Exists(strOptionsPath))
            {
                UserMessages.CustomMessageShow("Error! Where is file \"Options.ini\"", "Error");
                isItAllOk = false;
                Close();
            }
            if (!File.Exists(strInitParamsPath))
            {
                UserMessages.CustomMessageShow("Error! Where is file \"InitParams.ini\"", "Error");
                isItAllOk = false;
                Close();
            }

            // From here on, every setting is read through these two objects. InitParams.ini
            // supplies only the language name; all other values come from Options.ini.
            iniFileWorker_InitParams = new IniFileWorker(strInitParamsPath);
            iniFileWorker_Options = new IniFileWorker(strOptionsPath);

            // The numeric settings below share one pattern. An empty value keeps the field
            // initializer, and text that int.Parse rejects falls back to a fixed value. Here "90"
            // gives 90, "abc" gives 100, and an empty value keeps 95. No range check follows.
            string strJpegQuality = iniFileWorker_Options.ReadValue("BaseOfImages", "intOutputJPEGQuality");
            if (strJpegQuality.Length > 0)
            {
                try
                {
                    intOutputJPEGQuality = int.Parse(strJpegQuality);
                }
                catch
                {
                    intOutputJPEGQuality = 100;
                }
            }
            // Same pattern as the JPEG quality: empty keeps 85, unparsable text gives 100.
            string strCashQuality = iniFileWorker_Options.ReadValue("BaseOfImages", "long_Save_CashQuality");
            if (strCashQuality.Length > 0)
            {
                try
                {
                    long_Save_CashQuality = int.Parse(strCashQuality);
                }
                catch
                {
                    long_Save_CashQuality = 100;
                }
            }

            // The language name is trimmed and later passed to MultiLanguage, so stray spaces in
            // the ini do not change which pack is chosen.
            strCurrentLanguage = iniFileWorker_InitParams.ReadValue("Language", "Name").Trim();
            global_strLastSelectedFolderOther = iniFileWorker_Options.ReadValue("LastOpenedFolderOther", "Value").Trim();
            global_strLastSelectedFolder = iniFileWorker_Options.ReadValue("LastOpenedFolder", "Value").Trim();
            global_strLastSelectedFolderForExport = iniFileWorker_Options.ReadValue("LastSelectedFolderForExport", "Value").Trim();
            // The boolean options all go through StringToBool, so their ini text must be in
            // whatever form that helper accepts.
            pressed_left_botton_on_grid = StringToBool(iniFileWorker_Options.ReadValue("Options", "pressed_left_botton_on_grid"));
            pressed_right_botton_on_grid = StringToBool(iniFileWorker_Options.ReadValue("Options", "pressed_right_botton_on_grid"));
            bool_max_radius_for_1level = StringToBool(iniFileWorker_Options.ReadValue("Options", "bool_max_radius_for_1level"));

            // Geometry is applied only when the stored string is non-empty. An empty value leaves
            // the window as set earlier in this constructor.
            string strGeometry = iniFileWorker_Options.ReadValue("Options", "strWindowGeometry");
            if (strGeometry.Length != 0)
            {
                GeometryFromString(strGeometry, this);
            }

            boolAddWatermarkCheckboxView = StringToBool(iniFileWorker_Options.ReadValue("Options", "AddWatermarkCheckboxView"));
            // When id_enable is on, saving starts disabled until an id is entered, because
            // boolIsEnableSaveButton_id_entered drives bSave.Enabled further down.
            id_enable = StringToBool(iniFileWorker_Options.ReadValue("Options", "id_enable"));
            if (id_enable)
            {
                boolIsEnableSaveButton_id_entered = false;
            }
            profeatures = StringToBool(iniFileWorker_Options.ReadValue("Options", "profeatures"));

            // The run counter is only read here. It is parsed after ML exists, in the first-run
            // block below, together with the stored value of "ah".
            string strNumberOfRun = iniFileWorker_Options.ReadValue("NumberOfRun", "Value");
            algorithmhash = iniFileWorker_Options.ReadValue("Options", "ah");

            Init_IP();
            regprogforgiveawayoftheday();

            global_isAutoUpdate = StringToBool(iniFileWorker_Options.ReadValue("Options", "AutoUpdate"));
            IsBaseFolderSelectedByDefault = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "IsBaseFolderSelectedByDefault"));
            IsAddSubfolders = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "IsAddSubfolders"));
            strBaseFolderOther = iniFileWorker_Options.ReadValue("BaseOfImages", "strBaseFolderOther");
            boolHighQualityPreview = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "boolHighQualityPreview"));
            boolShowGridInSourcePreview = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "boolShowGridInSourcePreview"));
            chackBoxShowBoxes.Checked = boolShowGridInSourcePreview;
            isDeleteDubles = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "isDeleteDubles"));

            // The three colour components are read as text now and parsed after the variant flags.
            // Only the parsed ints are used, when backColor is built below.
            string strBackColor_R = iniFileWorker_Options.ReadValue("AdditionalOptions", "intBackColor_R");
            string strBackColor_G = iniFileWorker_Options.ReadValue("AdditionalOptions", "intBackColor_G");
            string strBackColor_B = iniFileWorker_Options.ReadValue("AdditionalOptions", "intBackColor_B");

            bool_CIvariants_Originals = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_Originals"));
            bool_CIvariants_Mirror = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_Mirror"));
            bool_CIvariants_R90 = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_R90"));
            bool_CIvariants_L90 = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_L90"));
            bool_CIvariants_R180 = StringToBool(iniFileWorker_Options.ReadValue("AdditionalOptions", "bool_CIvariants_R180"));

            // Empty text keeps the current intBackColor_* value, and unparsable text gives 0. For
            // example "abc" for R with "128" for G and B yields 0,128,128.
            if (strBackColor_R.Length > 0)
            {
                try
                {
                    intBackColor_R = int.Parse(strBackColor_R);
                }
                catch
                {
                    intBackColor_R = 0;
                }
            }
            if (strBackColor_G.Length > 0)
            {
                try
                {
                    intBackColor_G = int.Parse(strBackColor_G);
                }
                catch
                {
                    intBackColor_G = 0;
                }
            }
            if (strBackColor_B.Length > 0)
            {
                try
                {
                    intBackColor_B = int.Parse(strBackColor_B);
                }
                catch
                {
                    intBackColor_B = 0;
                }
            }

            // Unparsable text sets levelonly to 0; an empty value leaves it untouched.
            string strLevelOnly = iniFileWorker_Options.ReadValue("AdditionalOptions", "levelonly");
            if (strLevelOnly.Length > 0)
            {
                try
                {
                    levelonly = int.Parse(strLevelOnly);
                }
                catch
                {
                    levelonly = 0;
                }
            }

            // Unparsable text gives 1, and an empty value keeps -1. The value must be settled
            // before initAreas runs on the next step, which is why the call follows the read.
            string strTypeOfAreasIncluded = iniFileWorker_Options.ReadValue("AdditionalOptions", "intTypeOfAreasIncluded");
            if (strTypeOfAreasIncluded.Length > 0)
            {
                try
                {
                    intTypeOfAreasIncluded = int.Parse(strTypeOfAreasIncluded);
                }
                catch
                {
                    intTypeOfAreasIncluded = 1;
                }
            }
            Instance.initAreas();

            // Unlike the other settings, the catch leaves s3 as it was. Empty and unparsable text
            // both keep 450. s3 later becomes the maximum of colorSlider_sizeofphotomosaic.
            string strS3 = iniFileWorker_Options.ReadValue("AdditionalOptions", "s3");
            if (strS3.Length > 0)
            {
                try
                {
                    s3 = int.Parse(strS3);
                }
                catch
                {
                }
            }
            // Same handling as s3: any failure keeps the previous value of s2.
            string strS2 = iniFileWorker_Options.ReadValue("AdditionalOptions", "s2");
            if (strS2.Length > 0)
            {
                try
                {
                    s2 = int.Parse(strS2);
                }
                catch
                {
                }
            }

            // The "Radius" key fills intRadiusOfDuplicates, not the radius field declared above.
            // Unparsable text gives 2.
            string strRadius = iniFileWorker_Options.ReadValue("AdditionalOptions", "Radius");
            if (strRadius.Length > 0)
            {
                try
                {
                    intRadiusOfDuplicates = int.Parse(strRadius);
                }
                catch
                {
                    intRadiusOfDuplicates = 2;
                }
            }

            // The ini stores the correction as thousandths. "1250" becomes 1250 / 1000d = 1.25,
            // and unparsable text also ends at 1.25. With the key empty the initializer 4 stays.
            string strCorrection = iniFileWorker_Options.ReadValue("AdditionalOptions", "doubleCorrectionOfFirstLevel");
            if (strCorrection.Length > 0)
            {
                int intCorrection = 1250;
                try
                {
                    intCorrection = int.Parse(strCorrection);
                }
                catch
                {
                    intCorrection = 1250;
                }
                doubleCorrectionOfFirstLevel = intCorrection / 1000d;
            }

            // The int is cast straight to ENUM_EXPORTMODES, and such a cast accepts any integer,
            // including ones with no named member. Only non-numeric text falls back to C1rop.
            string strTypeOfImport = iniFileWorker_Options.ReadValue("AdditionalOptions", "intTypeOfImport");
            if (strTypeOfImport.Length > 0)
            {
                try
                {
                    exportmode_global = (ENUM_EXPORTMODES)int.Parse(strTypeOfImport);
                }
                catch
                {
                    exportmode_global = ENUM_EXPORTMODES.C1rop;
                }
            }

            // Unparsable text restores -2, the same value as the initializer; empty text keeps it.
            string strAutoUpdateWeek = iniFileWorker_Options.ReadValue("NumberOfRun", "AutoUpdateWeek");
            if (strAutoUpdateWeek.Length > 0)
            {
                try
                {
                    intAutoUpdateWeek = int.Parse(strAutoUpdateWeek);
                }
                catch
                {
                    intAutoUpdateWeek = -2;
                }
            }

            // These two reads use int.Parse with no fallback. Non-numeric text raises
            // FormatException out of the constructor, while empty text leaves the current values.
            string strTypeOfColorization = iniFileWorker_Options.ReadValue("Options", "intTypeOfColorization");
            if (strTypeOfColorization.Length > 0)
            {
                intTypeOfColorization = int.Parse(strTypeOfColorization);
            }
            string strLevelOfColorization = iniFileWorker_Options.ReadValue("Options", "intLevelOfColorization");
            if (strLevelOfColorization.Length > 0)
            {
                intLevelOfColorization = int.Parse(strLevelOfColorization);
            }

            // bool_flag_IsToUpdateLabelsColorOverlay is held false while the radio buttons and
            // slider are set, and raised again before UpdateOverlayTypeLabels is called directly.
            // Only the values 0, 1 and 2 change the radio buttons; any other value leaves them as
            // the designer set them.
            boolIsOverlayParametersChanged = true;
            bool_flag_IsToUpdateLabelsColorOverlay = false;
            if (intTypeOfColorization == 0)
            {
                radioButton_none.Checked = true;
                radioButton_classic.Checked = false;
                radioButton_advanced.Checked = false;
            }
            if (intTypeOfColorization == 1)
            {
                radioButton_none.Checked = false;
                radioButton_classic.Checked = true;
                radioButton_advanced.Checked = false;
            }
            if (intTypeOfColorization == 2)
            {
                radioButton_none.Checked = false;
                radioButton_classic.Checked = false;
                radioButton_advanced.Checked = true;
            }
            // Maps the 0 to 255 colorization level to a whole percent by truncation. 128 gives 128
            // / 255 * 100 = 50.19, shown as "50%", and 255 gives "100%".
            int intOverlayPercent = (int)(intLevelOfColorization / 255d * 100d);
            label_overlayPercent.Text = intOverlayPercent.ToString() + "%";
            colorSlider1.Value = intLevelOfColorization;
            bool_flag_IsToUpdateLabelsColorOverlay = true;
            UpdateOverlayTypeLabels();

            global_strLastOpenedFolderWithSourceImages = iniFileWorker_Options.ReadValue("LastOpenedFolderWithSourceImages", "Value").Trim();
            global_strLastOpenedSourceImage = iniFileWorker_Options.ReadValue("LastOpenedSourceImage", "Value").Trim();
            global_LastOpenedImagesFolder = iniFileWorker_Options.ReadValue("LastOpenedImagesFolder", "Value").Trim();

            // Unparsable text gives 300 cells. Whatever the source, the result is then raised to
            // at least 10, so numericUpDown1 never receives less than 10 from here.
            string strMasterImageSizeInCells = iniFileWorker_Options.ReadValue("Others", "intMasterImageSizeInCells");
            string strLevels = iniFileWorker_Options.ReadValue("Others", "intLevels");
            if (strMasterImageSizeInCells.Length > 0)
            {
                try
                {
                    intMasterImageSizeInCells = int.Parse(strMasterImageSizeInCells);
                }
                catch
                {
                    intMasterImageSizeInCells = 300;
                }
            }
            if (intMasterImageSizeInCells < 10)
            {
                intMasterImageSizeInCells = 10;
            }
            // Unparsable text gives 4 levels, and any result below 1, such as "0" or "-3", is
            // raised to 1.
            if (strLevels.Length > 0)
            {
                try
                {
                    intLevels = int.Parse(strLevels);
                }
                catch
                {
                    intLevels = 4;
                }
            }
            if (intLevels < 1)
            {
                intLevels = 1;
            }

            // Parsed with fallback 1500 and raised to at least 1. The last assignment then sets
            // max150 to 1 whatever the ini held.
            string strMinBase = iniFileWorker_Options.ReadValue("MinBase", "Value");
            if (strMinBase.Length > 0)
            {
                try
                {
                    max150 = int.Parse(strMinBase);
                }
                catch
                {
                    max150 = 1500;
                }
            }
            if (max150 < 1)
            {
                max150 = 1;
            }
            max150 = 1;

            // Uses the three components parsed above. Color.FromArgb accepts only 0 to 255 for
            // each component.
            backColor = Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B);

            // ML is created here, before the first GS call in this constructor, and it uses the
            // language name read from InitParams.ini.
            testConfigurationFolders();
            ML = new MultiLanguage(strCurrentLanguage);

            //первый запуск программы
            if (strNumberOfRun.Length > 0)
            {
                // Runs only when the run counter is present. Unparsable text counts as 1. A
                // counter of 0 or an empty stored "ah" marks this as a first run. Only when "ah"
                // also equals the fixed string is a fresh hash generated, written back to the ini
                // and reported with request "1".
                try
                {
                    intnumberofRuns = int.Parse(strNumberOfRun);
                }
                catch
                {
                    intnumberofRuns = 1;
                }
                if (intnumberofRuns == 0 || algorithmhash == "")
                {
                    if (algorithmhash == "a8CROavTaVUQEmZA5diNKjCzKjQT")
                    {
                        algorithmhash = GetUniqueBase64hash();
                        iniFileWorker_Options.IniWriteValue("Options", "ah", algorithmhash);
                        SentandGetURLData("1");
                        boolFirstRunRequestSent = true;
                    }
                    isTheProgramRunTheFirstTime = true;
                }
            }

            //проверка регистрации
            if (!boolFirstRunRequestSent)
            {
                // Asks the server with request "2" and keeps the answer in special_hash. The
                // answers "", "3", "4" and "2" each show one message. Registration needs an answer
                // longer than 10 characters and IsRegisteredFunction_2 returning 1, and all of
                // this is checked only when a license key exists.
                special_hash = SentandGetURLData("2");
                int intRegistered = Instance.IsRegisteredFunction_2(license_key, special_hash);
                if (license_key != "")
                {
                    if (special_hash == "")
                    {
                        Instance.MESSAGE_Internet_Connection_Problems();
                    }
                    if (special_hash == "3")
                    {
                        Instance.MESSAGE_License_Key_Blocked();
                    }
                    if (special_hash == "4")
                    {
                        Instance.MESSAGE_Need_new_License_key();
                    }
                    if (special_hash == "2")
                    {
                        Instance.MESSAGE_License_Key_Not_Correct();
                    }
                    if (special_hash.Length > 10 && intRegistered == 1)
                    {
                        Instance.boolIsProgramRegistered = true;
                        Instance.boolIsProgramCanRun = true;
                        // Chooses how the save button is enabled once registered. The
                        // always-enable flag wins. Otherwise, with id_enable both registration and
                        // an entered id are required, and without it registration alone is enough.
                        if (bool_IsSaveButtonAnableAllTheTime)
                        {
                            SetSaveElemetsEnable(true);
                        }
                        else if (id_enable)
                        {
                            bSave.Enabled = Instance.boolIsProgramRegistered && boolIsEnableSaveButton_id_entered;
                        }
                        else
                        {
                            bSave.Enabled = Instance.boolIsProgramRegistered;
                        }
                    }
                }
            }

            if (!boolIsProgramRegistered)
            {
                // The nag dialog appears only while unregistered, on the first image load, and
                // after at least one trial day is used: 300 total with 299 left gives 1, which is
                // > 0. ShowDialog blocks the constructor until the dialog closes.
                if (boolIsThisFirstImageLoading && Instance.intTrialDaysTotal - Instance.intTrialDaysLeft > 0)
                {
                    NagScreeen nagScreen = new NagScreeen();
                    nagScreen.ShowDialog();
                }
            }
            else
            {
                boolIsProgramCanRun = true;
            }

            // flag2 is held false while numericUpDown1 gets the loaded cell count and the timers
            // start, and it is set back to true afterwards. The cell count is already at least 10
            // here.
            flag2 = false;
            numericUpDown1.Value = intMasterImageSizeInCells;
            timer2.Start();
            timer4_step4.Start();
            timer3.Start();
            timer3_progressbar.Start();
            flag2 = true;

            // All captions are looked up through GS by key after ML exists. Changing a key here
            // requires the same key in every language pack.
            checkBox3.Text = GS("mark_duplicates");
            groupBox3.Text = GS("oblaria_groupbox1");
            button9.Text = GS("dlg_exp_Additionalsettings") + "...";
            label23.Text = GS("dlg_Zoom");
            label_before_registration.Text = GS("label_before_registration");
            label_after_registration.Text = GS("label_after_registration");
            label_before_registration_full.Text = GS("label_before_registration_full");
            label_after_registration_full.Text = GS("label_after_registration_full");
            label_header_of_registration_info.Text = GS("label_header_of_registration_info");
            SetCaptionOfMainWindow("");
            label18.Text = GS("recomendation1");
            linkLabel3.Text = "";
            linkLabel1.Text = GetPurchaseURLString();
            SetUserInterfaseToRegister();
            checkBox2.Text = "Pause";
            folderBrowserDialog1.Description = Instance.GS("dlgSelectfolderwithphotostoimport");

            menuItemClose.Text = GS("mm1File");
            viewToolStripMenuItem.Text = GS("mm1View");
            toolStripMenuItem_options.Text = GS("mm1Options");
            helpToolStripMenuItem.Text = GS("mm1Help");
            languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
            toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";
            toolStripMenuItem11.Text = GS("ep_LoadMasterImage");
            addFolderToolStripMenuItem.Text = GS("ep_AddFolderWithCellImages");
            menuItemExit.Text = GS("mmExit");
            languageЯзыкToolStripMenuItem.Text = GS("Language");
            toolStripMenuItem1.Text = GS("mm1Options");
            MenuItemHelp.Text = Instance.GS("mmContentsandIndex");
            viewTheTutorialVideoToolStripMenuItem.Text = Instance.GS("mmViewthetutorialvideo");
            toolStripMenuItem5.Text = Instance.GS("mmOrderLicense");
            evlalinHomePagewwwevlalincomToolStripMenuItem.Text = Instance.GS("mmEvlalinHomePagewwwevlalincom");
            MenuItemAbout.Text = Instance.GS("mmAbout") + " " + AssemblyProduct;
            languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
            toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";

            tabPage1.Text = GS("tabPage1");
            tabPage2.Text = GS("tabPage2");
            tabPage3.Text = GS("tabPage3");
            tabPage4.Text = GS("tabPage4");
            tabPage5.Text = GS("tabPage5");
            button13.Text = GS("NEXT");
            button15.Text = GS("NEXT");
            button17.Text = GS("NEXT");
            button14.Text = GS("PREV");
            button16.Text = GS("PREV");
            button20.Text = GS("PREV");
            button21.Text = GS("PREV");
            label3.Text = GS("ep_MasterImageDestination");
            label1.Text = GS("ep_Masterimageisnotselected");
            groupBox1.Text = GS("ep_Masterimagepreview");
            button1.Text = GS("dlg_Browse");
            groupBox2.Text = GS("ep_Sourcefolderswithcellimages");
            checkBox2.Text = GS("ep_Pause");
            checkBox1.Text = GS("ep_Showpreviewslower");
            button12.Text = GS("ep_Refreshlist");
            button2.Text = GS("ep_Remove");
            button3.Text = GS("ep_Add");
            label9.Text = GS("ep_SelectFullSizeInCells");
            label10.Text = GS("ep_CellImages");
            label22.Text = GS("dlg_Zoom") + ":";
            button_applyOverlay.Text = GS("ep_Apply");
            groupBox_OverlayType.Text = GS("str_groupBox_OverlayType");
            radioButton_none.Text = GS("str_radioButton_none");
            radioButton_classic.Text = GS("str_radioButton_classic");
            radioButton_advanced.Text = GS("str_radioButton_advanced");
            button8.Text = GS("ep_MakeGrid");
            lZoomInfo.Text = GS("ep_imagepreview");
            chackBoxShowBoxes.Text = GS("ep_Grid");
            label5.Text = GS("ep_Cellimages");
            label26.Text = GS("ep_SelectFullSizeInPixels");
            label17.Text = GS("ep_NotifyUnregistered");
            bSave.Text = GS("ep_Saveas");
            label21.Text = Instance.GS("dlg_exp_smallfile");
            label20.Text = Instance.GS("dlg_exp_largefile");
            label14.Text = GS("ep_note2");
            label15.Text = GS("ep_note3");
            label11.Text = GS("ep_note5");
            linkLabel6.Text = GS("how_to_choose_master_image");
            strImageName = GS("str_SelectthemasterImage");
            linkLabel2.Text = GS("galleryLink");
            linkLabel2.AutoSize = false;
            linkLabel2.Visible = false;
            toolStripMenuItem2.Text = GS("str_DownloadPhotoBases");
            toolStripMenuItem8.Text = GS("Dlg_Update2");
            groupBox_gridtype.Text = GS("gridtype");
            radioButton_fill.Text = GS("fill");
            radioButton_gray.Text = GS("gray");
            radioButton_white.Text = GS("white");
            radioButton_black.Text = GS("black");
            radioButton_red.Text = GS("red");
            checkBox_tree_renders_enable.Text = GS("tree_renders_enable");

            // Runs after the registration block, so this is the save button state the form shows
            // at the end of startup. With id_enable it follows the id-entered flag; otherwise it
            // is enabled.
            if (id_enable)
            {
                bSave.Enabled = boolIsEnableSaveButton_id_entered;
            }
            else
            {
                bSave.Enabled = true;
            }

            checkBox2.Checked = false;
            checkBox2.Image = Resource._41;

            // For the "JP" language pack the update menu item and the master-image help link are
            // hidden. Every other language shows them.
            if (ML.strShortName.ToUpper() == "JP")
            {
                toolStripMenuItem8.Visible = false;
                linkLabel6.Visible = false;
            }
            else
            {
                toolStripMenuItem8.Visible = true;
                linkLabel6.Visible = true;
            }

            // The slider maximum comes from s3, and radius then takes the slider's current value,
            // so radius never starts above s3.
            colorSlider_sizeofphotomosaic.Maximum = s3;
            radius = colorSlider_sizeofphotomosaic.Value;
            UpdateLabelWithSize();

            intSelectedTabPage = 1;
            UpdateSelectedTabPage();

            // The id label and text box are shown only when id_enable was read as true.
            if (id_enable)
            {
                label_cid.Visible = true;
                textBox_cid.Visible = true;
            }
            else
            {
                textBox_cid.Visible = false;
                label_cid.Visible = false;
            }

            // The local data model exists from this point. When clearAllDbBeforeStart is set, all
            // stored images are removed before the folder list is filled.
            dm_local = new DataModel_Local1();
            if (clearAllDbBeforeStart)
            {
                Instance.dm_local.CleanAllImagesFromDB();
            }

            // The folder list is filled before the queue factory starts, so the queue sees the
            // folders loaded from the database.
            FillListOfFolders();
            RunQueueFactory();

            // Only on a first run, and only if welcome.jpg exists relative to the current working
            // directory. The full path is then stored both as the image to open and as the last
            // opened source image.
            if (isTheProgramRunTheFirstTime && File.Exists("welcome.jpg"))
            {
                strImageName = Path.GetFullPath("welcome.jpg");
                global_strLastOpenedSourceImage = strImageName;
            }

            GetProrortionsForMasterImage();
            ChackPrevNext();
            button2.Refresh();

            // cellImages_2x2Box may still be null here. In that case the count label keeps its
            // previous text.
            if (cellImages_2x2Box != null)
            {
                labelNumberOfSourceImages.Text = GS("str_Numberofsourceimages") + " = " + string.Format("{0}", cellImages_2x2Box.Count);
            }

            suorceWasLoadflag = 1;
            panel2.Refresh();
            button1.Enabled = true;
            button1.Refresh();
            groupBox1.Enabled = true;
            groupBox1.Refresh();
            UpdateBSelectdZoomFont();

            //очистка временных каталогов
            try
            {
                // The temp folder is recreated empty only if it already existed. If Delete throws,
                // the exception is swallowed and CreateDirectory is skipped, so the folder can end
                // up partly emptied or absent.
                if (Directory.Exists(GetCurrentApplicationDataFolder_TEMP()))
                {
                    Directory.Delete(GetCurrentApplicationDataFolder_TEMP(), true);
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_TEMP());
                }
            }
            catch
            {
            }
            try
            {
                // Same handling for the save folder: wiped and recreated only if present, with any
                // failure ignored.
                if (Directory.Exists(GetCurrentApplicationDataFolder_SAVE()))
                {
                    Directory.Delete(GetCurrentApplicationDataFolder_SAVE(), true);
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_SAVE());
                }
            }
            catch
            {
            }

            // Called last, after the data model, queue and folders are set up.
            getmetriks();
        }
}
}
