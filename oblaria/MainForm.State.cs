/*
 * Holds the form's shared state as field declarations: image buffers, folder and file lists, zoom
 * and layout settings, colour palettes, drawing resources, options for building mosaics and
 * strings that describe the current document. Each field has an initializer, so it has a defined
 * value before any constructor body runs. Because the class is partial, every other part of
 * MainForm reads and writes these same fields, and the public ones can be changed directly from
 * outside the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Reflection;
using System.Collections.Generic;


namespace oblaria
{
	/// <summary>
	/// MainForm - содержит главное окно приложения.
	/// </summary>
    public partial class MainForm : System.Windows.Forms.Form
	{

        public int maxLevel = 1;
        public int intBeginMaxSize1024 = 1024; 

        /// <summary>
        /// Starts as a 1x1 bitmap, so the field is never null before another image is assigned.
        /// </summary>
        System.Drawing.Image MainImage_Large_Original = new System.Drawing.Bitmap(1,1);

        /// <summary>
        /// ArrayList stores plain objects, so anyone reading an element must cast it to its real
        /// type.
        /// </summary>
        public ArrayList FileList = new ArrayList();
        /// <summary>
        /// The verbatim literal keeps its backslashes as written, and the value ends with a
        /// separator.
        /// </summary>
        string path = @"W:\Images\";

        /// <summary>
        /// A factor of 1 leaves a size unchanged when multiplied by it.
        /// </summary>
        double doubleZoomFactor = 1;

        public bool boolIsCtrlToNavigate = true;

        public string FileNmaeToSavePhotomosaic = "";//имя файла который будем сохранять



        /// <summary>
        /// The escaped literal "C:\\" is the string C:\, the root of drive C. Both folder defaults
        /// below start there too.
        /// </summary>
        public string global_strLastSelectedFolder = "C:\\";//последний выбранный каталог
        public string global_strLastSelectedFolderOther = "C:\\";//последний выбранный дополнительный каталог
        public string global_strLastSelectedFolderForExport = "C:\\";
        public string strTagOfOctiveDocument = "";

        bool m_bSaveLayout = true;

        public bool boolIsThisFirstImageLoading = true;

        /// <summary>
        /// Every entry is upper case and starts with a dot. A lower-case extension such as ".jpg"
        /// matches only after it is upper-cased to ".JPG" or compared without regard to case.
        /// Related spellings such as ".JPG" and ".JPEG" are separate entries.
        /// </summary>
        string[] allSuportedExtensions = new string[] {
	".BMP",
	".DIB",
	".RLE",
	".GIF",
	".JPG",
	".JPEG",
	".JPE",
	".JIF",
	".JFIF",
	".THM",
	".PNG",
	".ICO",
	".CUR",
	".ANI",
	".TIF",
	".TIFF",
	".XIF",
	".APD",
	".TGA",
	".VDA",
	".ICB",
	".VST",
	".PCX",
	".WBM",
	".WBMP",
	".WMF",
	".JP2",
	".JPX",
	".JPK",
	".J2K",
	".JPC",
	".J2C",
	".PGX",
	".PBM",
	".PGM",
	".PPM",
	".PNM",
	".PFM",
	".PAM",
	".RAS",
	".MNG",
	".SKA",
	".CR2",
	".CRW",
	".DCR",
	".ERF",
	".MRW",
	".NEF",
	".ORF",
	".PEF",
	".032",
	".MOS",
	".FFF",
	".CS1",
	".BAY",
	".SRF",
	".SR2",
	".RAF",
	".RAW",
	".DNG",
	".X3F",
	".KDC",
	".MFW",
	".MEF",
	".ARW"};
		public string CurrentConfiguration = "VIEW";

        string strCurrentFullNameOfFileOrDir = "";
        public string strCurrentDirectoryOfEXELocation2 = "";
        public string strCurrentDirectory = "";

        /// <summary>
        /// There are three tones of the same five hues. Index n has the same hue in each set: set 1
        /// is green, light (154,254,102), normal (169,254,125) and the near-white superlight
        /// (249,255,240).
        /// </summary>
        private Color xp_palette_color_light1 = Color.FromArgb(154, 254, 102);
        private Color xp_palette_color_light2 = Color.FromArgb(192, 230, 255);
        private Color xp_palette_color_light3 = Color.FromArgb(255, 185, 168);
        private Color xp_palette_color_light4 = Color.FromArgb(254, 255, 168);
        private Color xp_palette_color_light5 = Color.FromArgb(254, 212, 255);

        private Color xp_palette_color_normal1 = Color.FromArgb(169, 254, 125);
        private Color xp_palette_color_normal2 = Color.FromArgb(181, 226, 255);
        private Color xp_palette_color_normal3 = Color.FromArgb(255, 173, 153);
        private Color xp_palette_color_normal4 = Color.FromArgb(254, 255, 153);
        private Color xp_palette_color_normal5 = Color.FromArgb(254, 204, 255);

        private Color xp_palette_color_superlight1 = Color.FromArgb(249, 255, 240);
        private Color xp_palette_color_superlight2 = Color.FromArgb(246, 252, 255);
        private Color xp_palette_color_superlight3 = Color.FromArgb(255, 243, 239);
        private Color xp_palette_color_superlight4 = Color.FromArgb(255, 255, 240);
        private Color xp_palette_color_superlight5 = Color.FromArgb(255, 248, 255);
        private string version_x86_or_x64 = "";


        public string specialpurchasestring = "http://www.shop.example/gotddiscountpurchase.php?utm_campaign=gotd8";

        public int intRadiusOfDuplicates = 4;//радиус дубликата
        public int intSizeOfBoxOfPreviewImageInPixels = 3;
        public int intTrialDaysLeft = 777;


        #region UI Related Fields

        #endregion


        private int iRadius = 5;


        /// <summary>
        /// Font(string, float) measures size in points, so this is a 7-point font. The font and the
        /// brushes are GDI+ objects made once per form and reused, and using one after it is
        /// disposed throws.
        /// </summary>
        public System.Drawing.Font drawFont = new System.Drawing.Font("Microsoft Sans Serif", 7);
        public System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        public System.Drawing.SolidBrush drawWhiteBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        /// <summary>
        /// Pixel units are kept here on their own and do not change the font's point size.
        /// </summary>
        public System.Drawing.GraphicsUnit units = GraphicsUnit.Pixel;

        /// <summary>
        /// Also starts as a 1x1 bitmap, so it is never null before a real image is assigned.
        /// </summary>
        public System.Drawing.Image MainImage_1500_1500 = new System.Drawing.Bitmap(1, 1);

        bool flag1 = true;

        bool boolFirstTime = true;

        string strCurrentLanguage = "English";

        public string algorithmhash = "";
        public string special_hash = "";

        public string master_image_size = "";
        public string master_image_md5 = "";
        public string number_of_images = "";

        public string iv = "";

        public string notes = "";
        public string license_key = "";

        public ArrayList Folders= new ArrayList();

        public string
            strOfficialProgramVersion =
                "1.1";


        public string strForWaiterCurrentFileNameToAdd = "";
        public string strForWaiterCurrentFolderNameToAdd = "";
        public string strStatusOfCraationOfMosaic = "";
        public string strStatusOfCraationOfMosaic3 = "";


        public int intLastLevelSizeForView = 4;

        #region Первый большой запуск
        public int int_sizeOfPreviews = 70;
        public int cellIdCounter = 1;
        #endregion

        /// <summary>
        /// Dictionary.Add throws when a key already exists, while the indexer replaces the old
        /// entry.
        /// </summary>
        public Dictionary<int, SourceMiniCell> AllSourceBlocks_dict = new Dictionary<int, SourceMiniCell>();

        /// <summary>
        /// Starts at -1, so at startup it differs from intLastLevelSizeForView, which is 4.
        /// </summary>
        public int intLastLevelSizeForView_old = -1;

        /// <summary>
        /// All five variant flags start switched on.
        /// </summary>
        public bool bool_CIvariants_Originals = true;
        public bool bool_CIvariants_Mirror = true;
        public bool bool_CIvariants_R90 = true;
        public bool bool_CIvariants_L90 = true;
        public bool bool_CIvariants_R180 = true;



        public int intMasterImageSizeInCells = 1500;
        public int intLevels = 2;
        /// <summary>
        /// Starts equal to intLevels.
        /// </summary>
        public int intLevels_temporary = 2;
        /// <summary>
        /// As with TabControl.SelectedIndex, -1 names no tab page.
        /// </summary>
        public int intSelectedTabPage = -1;

        public bool bool_ShowPreviewThumbnail = true;

        bool must_make_grid = true;

        public int length1 = -1;

        bool flag2 = true;

        #region locked

        public bool bool_flag_IsToUpdateLabelsColorOverlay = true;
        public bool canredraw = true;
        public bool bool_clearbackground = true;
        public bool b_tablet_mode_old = true;
        public bool desktop = true;
        public string grid_type = "gray";
        #endregion
    }

}
