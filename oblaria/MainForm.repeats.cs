// Repeats of declarations from MainForm.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

        /// <summary>
        /// Win32 GetSystemMetrics, declared with a DeviceMode enum argument, so each enum value is
        /// passed as the metric index. ExactSpelling makes the runtime bind to the name exactly as
        /// written, without searching for A or W suffixes.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int GetSystemMetrics(DeviceMode deviceMode);
        /// <summary>
        /// Win32 SendMessage with wParam marshaled as a bool, a 4-byte BOOL by default, and lParam
        /// as an int. Only messages whose parameters fit those types can be sent through this
        /// declaration.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, // handle to destination window
        int wMsg, // message
        bool wParam, //  first message parameter
        int lParam // second message parameter

        );

        /// <summary>
        /// A plain int-to-int import with default marshaling and no CharSet.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern int Getint(int inint);

        /// <summary>
        /// CharSet.Auto marshals the string arguments as UTF-16 on current Windows.
        /// GetAdaptationHbitmapOfImage2 below has the same parameters but fixes CharSet.Unicode
        /// explicitly.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetAdaptationHbitmapOfImage(
           IntPtr hdc, // handle to DC
            IntPtr hBitmap, // handle to source bitmap
            int koeff,
            int rotation,
            string Name1,
            int rr1,
            int rr2,
            int rr3,
            string license_key,
            string special_hash
           );

        /// <summary>
        /// Both this import and IsValidKeyFunction below take two strings marshaled with
        /// CharSet.Auto and return an int.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int IsRegisteredFunction(string m_Key, string m_Hash);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int IsValidKeyFunction(string Key, string Hash);

        /// <summary>
        /// CharSet.Unicode passes the file name as UTF-16, so paths outside the ANSI code page are
        /// not narrowed before the call.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHbitmapOfFile2(
           IntPtr hdc, // handle to DC
            string filename,
            ENUM_CXIMAGE_FORMATS format
           );

        /// <summary>
        /// No CharSet is needed here because there are no string parameters; the sizes and
        /// typeOfResample pass through as plain ints.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetResizedHbitmapOfImage(
         IntPtr hdc, // handle to DC
          IntPtr inbmp,
          int newWidth,
          int newHeight,
          int typeOfResample
         );

        /// <summary>
        /// Unlike GetAdaptationHbitmapOfImage, the strings here are always marshaled as UTF-16,
        /// whatever the platform default is.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetAdaptationHbitmapOfImage2(
           IntPtr hdc, // handle to DC
            IntPtr hBitmap, // handle to source bitmap
            int koeff,
            int rotation,
            string Name1,
            int rr1,
            int rr2,
            int rr3,
            string license_key,
            string special_hash
           );
        private string version_x86_or_x64;
        public string specialpurchasestring;

        public int intRadiusOfDuplicates;
        public int intSizeOfBoxOfPreviewImageInPixels;
        public int intTrialDaysLeft;

        private int iRadius;

        public Font drawFont;
        public SolidBrush drawBrush;
        public SolidBrush drawWhiteBrush;
        public GraphicsUnit units;

        public Image MainImage_1500_1500 = null;
        private bool flag1;
        private bool boolFirstTime;
        private string strCurrentLanguage;
        public string algorithmhash;
        public string special_hash;
        public string master_image_size;
        public string master_image_md5;
        public string number_of_images;
        public string iv;
        public string notes;
        public string license_key;
        public ArrayList Folders;
        public string strOfficialProgramVersion;
        public string strForWaiterCurrentFileNameToAdd;
        public string strForWaiterCurrentFolderNameToAdd;
        public string strStatusOfCraationOfMosaic;
        public string strStatusOfCraationOfMosaic3;
        /// <summary>
        /// Together with intLevels, this sets the cell size in panel1_MouseDown: side =
        /// intLastLevelSizeForView * 2^(intLevels - level + 1), so a cell at level intLevels + 1 is
        /// exactly intLastLevelSizeForView pixels.
        /// </summary>
        public int intLastLevelSizeForView;
        /// <summary>
        /// Written by panel1_MouseDown only when a sub-cell of a split block is picked, and by
        /// MergeLevel for each sub-cell it visits.
        /// </summary>
        public int id_of_selected_block_of_first_level;
        public int int_sizeOfPreviews;
        public int counter12345;
        /// <summary>
        /// Keyed by cell id. MergeLevel reads cells, their fathers and their first-level fathers
        /// from it, and needs every such id to be present.
        /// </summary>
        public Dictionary<int, SourceMiniCell> AllSourceBlocks_dict;
        public int intLastLevelSizeForView_old;
        public bool bool_CIvariants_Originals;
        public bool bool_CIvariants_Mirror;
        public bool bool_CIvariants_R90;
        public bool bool_CIvariants_L90;
        public bool bool_CIvariants_R180;
        public int intCellImagesCnumber;
        public int intMasterImageSizeInCells;
        /// <summary>
        /// Used with intLastLevelSizeForView in the cell size formula, so changing it rescales
        /// every hit test in panel1_MouseDown.
        /// </summary>
        public int intLevels;
        public int intLevels_temporary;
        public int intSelectedTabPage;
        public bool bool_ShowPreviewThumbnail;
        private bool must_make_grid;
        public int length1;
        private bool flag2;
        public bool bool_flag_IsToUpdateLabelsColorOverlay;
        public bool canredraw;
        public bool bool_clearbackground;
        public bool b_tablet_mode_old;
        public bool desktop;
        public string grid_type;
        public int maxLevel;
        public string global_strLastSelectedFolder;
        public string global_strLastSelectedFolderOther;
        public string global_strLastSelectedFolderForExport;
        public string strTagOfOctiveDocument;
        private bool m_bSaveLayout;
        public bool boolIsThisFirstImageLoading;
        private string[] allSuportedExtensions;
        public string CurrentConfiguration;
        private string strCurrentFullNameOfFileOrDir;
        public string strCurrentDirectoryOfEXELocation2;
        public string strCurrentDirectory;
        /// <summary>
        /// Static, so each extension list is shared by every MainForm instance rather than held per
        /// form.
        /// </summary>
        public static IList ext_ALLSUPPORTEDFORMATS;
        public static IList ext_BMP;
        public static IList ext_GIF;
        public static IList ext_JPG;
        public static IList ext_PNG;
        public static IList ext_ICO;
        public static IList ext_TIF;
        public static IList ext_TGA;
        public static IList ext_PCX;
        public static IList ext_WBMP;
        public static IList ext_WMF;
        public static IList ext_JP2;
        public static IList ext_JPC;
        public static IList ext_PGX;
        public static IList ext_PNM;
        public static IList ext_RAS;
        public static IList ext_MNG;
        public static IList ext_SKA;
        public static IList ext_RAW;
        private Color xp_palette_color_light1;
        private Color xp_palette_color_light2;
        private Color xp_palette_color_light3;
        private Color xp_palette_color_light4;
        private Color xp_palette_color_light5;
        private Color xp_palette_color_normal1;
        private Color xp_palette_color_normal2;
        private Color xp_palette_color_normal3;
        private Color xp_palette_color_normal4;
        private Color xp_palette_color_normal5;
        private Color xp_palette_color_superlight1;
        private Color xp_palette_color_superlight2;
        private Color xp_palette_color_superlight3;
        private Color xp_palette_color_superlight4;
        private Color xp_palette_color_superlight5;
        public ArrayList FileList;
        /// <summary>
        /// Both input and scratch state for getFiles, which reads the starting directory here and
        /// overwrites it with each subdirectory while recursing.
        /// </summary>
        private string path;
        private double doubleZoomFactor;
        public bool boolIsCtrlToNavigate;
        public string FileNmaeToSavePhotomosaic;
        public int intBeginMaxSize1024;
        private Image MainImage_Large_Original;
}
}
