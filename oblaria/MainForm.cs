/*
 * Declares the state of the main Windows Forms window as fields only, with no methods: control
 * references, fields with literal starting values, progress counters, flags, worker Thread
 * references, shared collections and static lock objects. Because MainForm is partial, these
 * fields are shared with its other files, such as getFiles, which reads Extensions and Recursive.
 * Static fields, including the lock objects and Instance, are shared by every MainForm in the
 * process. Fields without an initialiser start null, false or 0, and any field touched by both a
 * worker thread and the UI thread must follow the locking and Invoke rules noted on the
 * declarations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace oblaria
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region MainCode

        /// <summary>
        /// Win32 message number for WM_SETREDRAW. Sent with wParam false, the window stops
        /// repainting. Sent with true, it paints again, but changes made in between appear only
        /// after an explicit invalidate or refresh.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        /// <summary>
        /// A plain int rather than a control, so any thread may write it. Copying it into a
        /// ProgressBar must happen on the UI thread and stay within that bar's Minimum..Maximum.
        /// </summary>
        public int int_counterForProgressBar1 = 0;

        /// <summary>
        /// Eight plain bool flags with no volatile or lock. If one thread sets a flag while another
        /// polls it in a loop, the poller is not guaranteed to see the change promptly, so shared
        /// flags need volatile, Volatile.Read/Write or a lock.
        /// </summary>
        private bool boolFRunning_1;
        private bool boolFRunning_2;
        private bool boolFRunning_3;
        private bool boolFRunning_4;
        private bool boolFRunning_5;
        private bool boolFRunning_6;
        private bool boolFRunning_7;
        private bool boolFRunning_8;
        /// <summary>
        /// Non-generic Stack, so items come out in the reverse of the order they were pushed. It is
        /// not synchronised, so threads sharing it need one common lock around every push and pop.
        /// </summary>
        public Stack stackForNewAddedFiles2;
        /// <summary>
        /// Eight Thread references, null until assigned. A Thread object can be started only once:
        /// calling Start again on the same object throws ThreadStateException, so running a worker
        /// again needs a new Thread stored here.
        /// </summary>
        private Thread thr_1;
        private Thread thr_2;
        private Thread thr_3;
        private Thread thr_4;
        private Thread thr_5;
        private Thread thr_6;
        private Thread thr_7;
        private Thread thr_8;
        /// <summary>
        /// A plain int. count++ from several threads is a read-modify-write that can lose updates,
        /// so concurrent changes need Interlocked.Increment or a lock.
        /// </summary>
        public int int_forstatus_N_stackForNewAddedFiles2;
        public bool bool_Is777ThreadsFinishFlag;
        public bool bool_isBegin1;
        /// <summary>
        /// ArrayList is not synchronised. If several threads use ar1..ar8 at once, each access
        /// needs an outer lock.
        /// </summary>
        public ArrayList ar1;
        /// <summary>
        /// ar2 through ar8, like ar1, have no initialiser and stay null until assigned, so calling
        /// Add or Count on one before then throws NullReferenceException.
        /// </summary>
        public ArrayList ar2;
        public ArrayList ar3;
        public ArrayList ar4;
        public ArrayList ar5;
        public ArrayList ar6;
        public ArrayList ar7;
        public ArrayList ar8;

        #region Controls
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem menuItemClose;
        private ToolStripMenuItem addFolderToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuItemExit;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem languageЯзыкToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem_options;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem MenuItemHelp;
        private ToolStripMenuItem viewTheTutorialVideoToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem evlalinHomePagewwwevlalincomToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem MenuItemAbout;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private StatusStrip statusStrip;
        /// <summary>
        /// A ToolStripStatusLabel is a ToolStripItem, not a Control, so it has no Invoke of its
        /// own. A worker thread has to marshal its updates through the owning StatusStrip or the
        /// form.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel_NumberOfImages;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label_SelectedFolder;
        private Button button_browseToFolder;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel5;
        private CheckBox checkBox_isPutToSubfolder;
        private TextBox textBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Button button1;
        private Label label3;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBox1;
        private MyDrawingBoard drawingBoard1;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread. Tick handlers may touch controls
        /// directly, and a slow handler freezes the window while it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private Button button2;
        private Button button3;
        private CheckedListBox checkedListBox1;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// The UI-thread rule given for timer1 applies here too. A Windows Forms timer raises Tick
        /// only while Enabled is true, with Interval given in milliseconds.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Setting Value outside Minimum..Maximum throws ArgumentOutOfRangeException. Like any
        /// control, it may only be changed from the thread that created it.
        /// </summary>
        public ProgressBar progressBar1;
        private Label label4;
        private Label label_FileName;
        private System.Windows.Forms.Timer timer3_progressbar;
        /// <summary>
        /// Assigning a new Image to PictureBox.Image does not dispose the previous one, so whatever
        /// holds that old image has to dispose it.
        /// </summary>
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel8;
        /// <summary>
        /// Public, so other classes can reach it, but the UI-thread and Minimum..Maximum rules
        /// given for progressBar1 still apply to every write.
        /// </summary>
        public ProgressBar progressBar2;
        private Panel panel3;
        private Button bmaxZoom;
        private Label lZoomInfo;
        private Button SrcViewZoomIn;
        private Button SrcViewZoomOut;
        private CheckBox chackBoxShowBoxes;
        private Panel panel2;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button OutputViewZoomMax;
        private Button OutputViewZoomIn;
        private Button OutputViewZoomOut;
        private Button OutputViewZoomMin;
        private Button button8;
        private Button bSave;
        private Label labelSizeOfSourceBMP;
        private Label labelNumberOfSourceImages;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel11;
        private Label label5;
        private TableLayoutPanel tableLayoutPanel13;
        public ProgressBar progressBar_CreationOfMosaic;
        /// <summary>
        /// NumericUpDown.Value is a decimal, and setting it outside Minimum..Maximum throws
        /// ArgumentOutOfRangeException, the same range rule as the progress bars.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private Label label_numberOfOriginals;
        private Button button12;
        private TableLayoutPanel tableLayoutPanel14;
        private Button button13;
        private Button button14;
        private TableLayoutPanel tableLayoutPanel15;
        private Button button15;
        private Button button16;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel17;
        private Label label9;
        private Label label10;
        private Label label_creationOfMosaicStatus;
        private Label label_createCashesStatus;
        private TableLayoutPanel tableLayoutPanel21;
        private TableLayoutPanel tableLayoutPanel23;
        private Button button11;
        private Button button21;
        private TableLayoutPanel tableLayoutPanel24;
        private TableLayoutPanel tableLayoutPanel29;
        private Label label20;
        private Label label21;
        private Label label26;
        public MB.Controls.ColorSlider colorSlider_sizeofphotomosaic;
        private Label labelSizeInPixels;
        private Label label11;
        private Label label14;
        private Label label15;
        private TableLayoutPanel tableLayoutPanel22;
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanel25;
        private TableLayoutPanel tableLayoutPanel26;
        private CheckBox checkBox1;
        private ToolStripMenuItem toolStripMenuItem11;
        /// <summary>
        /// An ImageList stores every image at its one ImageSize, so added images of other sizes are
        /// scaled to it.
        /// </summary>
        private ImageList imageList1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Timer timer3;
        private CheckBox checkBox2;
        private Label label17;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private Label label18;
        private LinkLabel linkLabel3;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator1;
        private Button button9;
        private MyDrawingBoard drawingBoard2;
        private System.Windows.Forms.Timer timer___2;
        private GroupBox groupBox3;
        public ProgressBar progressBar_SavingProcess;
        private Label label22;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel27;
        private System.Windows.Forms.Timer timer4_step4;
        private ToolStripMenuItem toolStripMenuItem8;
        private SplitContainer splitContainer_right_controls;
        private TableLayoutPanel tableLayoutPanel36;
        private GroupBox groupBox_OverlayType;
        private TableLayoutPanel tableLayoutPanel12;
        /// <summary>
        /// With AutoCheck on, radio buttons under the same parent container uncheck one another, so
        /// user clicks leave at most one of them checked in that container.
        /// </summary>
        private RadioButton radioButton_none;
        private RadioButton radioButton_classic;
        private RadioButton radioButton_advanced;
        private MB.Controls.ColorSlider colorSlider1;
        private Button button_applyOverlay;
        private Label label_overlayPercent;
        private PictureBox pictureBox7;
        private TableLayoutPanel tableLayoutPanel10;
        private Label label23;
        private TableLayoutPanel tableLayoutPanel20;
        private Button button17;
        private Button button20;
        private TableLayoutPanel tableLayoutPanel19;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private CheckBox checkBox_boolAddWatermarkCheckboxView;
        public Panel panel1;
        private LinkLabel linkLabel6;
        private TableLayoutPanel tableLayoutPanel28;
        private TextBox textBox_cid;
        private Label label_cid;
        private CheckBox checkBox_tree_renders_enable;
        private SaveFileDialog saveFileDialog2;
        private GroupBox groupBox_gridtype;
        private RadioButton radioButton_red;
        private RadioButton radioButton_black;
        private RadioButton radioButton_white;
        private RadioButton radioButton_gray;
        private RadioButton radioButton_fill;
        private CheckBox checkBox3;
        private Panel panel4;
        private Button button10;
        private Button button18;
        private ContextMenuStrip contextMenuStrip_Merge_Layer;
        private ToolStripMenuItem toolStripMenuItem_l3;
        private ToolStripMenuItem toolStripMenuItem_l4;
        private ToolStripMenuItem toolStripMenuItem_l5;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel18;
        private Button button19;
        private TableLayoutPanel tableLayoutPanel31;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        /// <summary>
        /// Public labels, so another class may set Text through these fields, but only on the UI
        /// thread or through Invoke, as with any control.
        /// </summary>
        public Label label_before_registration;
        public Label label_after_registration;
        public Label label_before_registration_full;
        public Label label_after_registration_full;
        public Label label_header_of_registration_info;
        #endregion

        #region DllImport
        #endregion

        #region Datafields
        public bool developing = false;

        public bool shouw_duplicate_images = false;

        public bool bool_max_radius_for_1level = false;

        /// <summary>
        /// Static and readonly, so every thread and every MainForm share the same lock object, and
        /// the reference being locked cannot be replaced while a thread holds it. Three separate
        /// objects let unrelated sections run at once. Any code that nests two of these locks must
        /// take them in the same order everywhere, or two threads can deadlock.
        /// </summary>
        public static readonly object cash2locker = new object();
        public static readonly object cashlocker = new object();
        public static readonly object cash = new object();

        /// <summary>
        /// Held as text, so an ordinal string comparison ranks versions wrongly: "2.0.136" sorts
        /// before "2.0.99" because '1' comes before '9'. System.Version compares the numeric parts
        /// instead.
        /// </summary>
        public string current_version = "2.0.136";

        /// <summary>
        /// Both start false, the default for a bool field without an initialiser.
        /// </summary>
        private bool pressed_left_botton_on_grid;
        private bool pressed_right_botton_on_grid;

        /// <summary>
        /// Initialised here, so never null after construction. Dictionary does not tolerate a write
        /// running alongside any other access from another thread.
        /// </summary>
        public Dictionary<int, SCellSimpleObj2> dict_SourceMiniCells2_simple = new Dictionary<int, SCellSimpleObj2>();
        /// <summary>
        /// Both lists are created empty at construction, so unlike ar1..ar8 they can be added to at
        /// once. The ArrayList threading rule given on ar1 still applies.
        /// </summary>
        public ArrayList array_SourceMiniCells2_FirstLevel_old = new ArrayList();
        public ArrayList array_SourceMiniCells2_FirstLevel_ids = new ArrayList();
        public bool specialversion = false;
        public bool id_enable = true;
        public bool profeatures = true;
        public bool boolAddWatermarkCheckboxView = false;
        public bool bool_IsSaveButtonAnableAllTheTime = false;
        public bool isForRegNow = false;
        public int intAutoUpdateWeek = 0;
        public bool bool_isUpdateUatoChecked = false;
        public string global_strSpecialVersion = "";
        public bool global_isAutoUpdate = true;
        public int levelonly = 1;
        public bool isWriteLog = true;
        public bool IsItParserMode = false;
        public string global_strLastOpenedFolderWithSourceImages = "";
        public string global_strLastOpenedSourceImage = "";
        public string global_LastOpenedImagesFolder = "";

        public bool boolHighQualityPreview = false;
        public bool boolShowGridInSourcePreview = false;

        /// <summary>
        /// Colour channels kept as ints, each starting at 0. Color.FromArgb accepts only 0..255 per
        /// channel and throws ArgumentException outside that range. FromArgb(0, 0, 0) gives opaque
        /// black with alpha 255, unlike the Empty value that backColor starts with.
        /// </summary>
        public int intBackColor_R = 0;
        public int intBackColor_G = 0;
        public int intBackColor_B = 0;
        /// <summary>
        /// new Color() equals Color.Empty, not black. IsEmpty is true and all four channels, alpha
        /// included, are 0.
        /// </summary>
        public Color backColor = new Color();
        public double doubleCorrectionOfFirstLevel = 1.0;

        public int intSizeOfMinimalBlockOfSource = 5;
        public bool isRotatedImagesAreDuplacate = false;
        public bool isWaitAreasInclude = false;
        public bool isBlackAreasInclude = false;
        public int intTypeOfAreasIncluded = 1;
        public bool isDeleteDubles = true;
        public bool isCutBlacks = false;
        public bool isCutWhites = false;

        /// <summary>
        /// No access modifier, so it is private to MainForm, though visible to every file of the
        /// partial class. The same holds for intnumberofRuns, clearAllDbBeforeStart and
        /// numberOfFiles.
        /// </summary>
        int size_of_block_1stLevel = 2;

        public int s3 = 0;
        public int s2 = 0;

        #region fortrial
        public int intTrialDaysTotal = 120;
        int intnumberofRuns;

        public bool boolIsProgramCanRun = false;
        public bool boolIsShowWatermarks = false;

        public bool IsAddSubfolders = true;
        public bool IsBaseFolderSelectedByDefault = true;
        public string strBaseFolderOther = "";

        /// <summary>
        /// 0x5c is 92 and 0x5a on the next line is 90. JPEG encoder quality runs from 0 to 100.
        /// </summary>
        public int intOutputJPEGQuality = 0x5c;
        /// <summary>
        /// An int, while EncoderParameter's constructor for a quality value takes a long, so the
        /// value is widened when passed. 90 lies inside the 0..100 range.
        /// </summary>
        public int long_Save_CashQuality = 0x5a;
        public int max150 = 150;
        bool clearAllDbBeforeStart = true;
        #endregion
        #region color settigs
        public bool is1MasterImageLoaded = false;
        public bool is2IsBaseMoreThen150Photos = false;
        public bool is3MosaicCreated = false;
        #endregion
        #region theborder
        public int radius = 90;
        public int intMinSize = 12;
        #endregion

        public ArrayList cellImages_2x2Box = new ArrayList();

        /// <summary>
        /// Null until an array is assigned. An array's length is fixed, so a different number of
        /// items means allocating a new array.
        /// </summary>
        private OutputImage[] OutputImages;
        /// <summary>
        /// A rectangular two-dimensional array, null until assigned. GetLength(0) and GetLength(1)
        /// give its two sizes and Length gives their product: 3 by 4 gives 12.
        /// </summary>
        private int[,] str;

        private int flag = 0;
        private int suorceWasLoadflag = 0;
        private int SourceZoomFactor = 0;
        private int indexOfSourceZoomedImage = 0;
        private int OutputZoomFactor = 0;
        private int indexOfOutputZoomedImage = 0;
        /// <summary>
        /// Starts at 1, not 0, so an integer division by it before any reassignment returns the
        /// dividend unchanged instead of throwing DivideByZeroException. For example, 640 / 1 is
        /// 640.
        /// </summary>
        private int delitelOfOutputZoomedImage = 1;
        private int iSelectedImage = 0;
        private int selectedImageX = 0;
        private int selectedImageY = 0;
        /// <summary>
        /// Starts at -1, which is never a valid zero-based index, so a value &gt;= 0 test separates
        /// it from any real index. Using -1 unchecked as an ArrayList index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private int numberOfSelectedImage1 = -1;
        private int id_carci_of_selected_image = -1;
        public string carci_of_selected_image_MD5 = "";

        public int carci_of_selected_newid = -1;
        private double p3delitel = 1;

        int numberOfFiles;

        public ArrayList QueueElementsArrayList = new ArrayList();

        public bool boolIsProgramRegistered = false;
        public bool boolIsEnableSaveButton_id_entered = false;
        /// <summary>
        /// Two named known colours, both fully opaque, unlike the Empty value of backColor.
        /// </summary>
        public Color activeColor = Color.Gold;
        public Color activenotColor = Color.DeepSkyBlue;

        /// <summary>
        /// Unnamed, so it coordinates threads only inside this process, not separate running copies
        /// of the program. It starts unowned, and whichever thread acquires it must also be the one
        /// that releases it.
        /// </summary>
        static Mutex mainmutex = new Mutex();

        public string strImageName = "";

        private ThumbnailFrameLargeSahdow largeframe;
        private bool lowThreadIsBisy;
        private bool parametersChanged_MustRedraw;
        public bool parametersChanged_MustRedraw2;
        private bool boolIsGoodRenderImageShowed;
        private bool boolIsGoodRenderImageShowed2;
        public int intVIOId;
        /// <summary>
        /// An Image holds unmanaged GDI+ memory. When this reference is overwritten, the old image
        /// keeps that memory until it is disposed or finalised.
        /// </summary>
        private Image imgWorkedImage_forMainView;
        /// <summary>
        /// Plain int counters starting at 0. In the default unchecked context, incrementing past
        /// int.MaxValue (2147483647) wraps to int.MinValue without an exception.
        /// </summary>
        private int intCounterOfTicksAfterChanges;
        private int intCounterOfTicksAfterChanges2;
        public MultiLanguage ML;
        /// <summary>
        /// Static, so one reference is shared by the whole process, holding whichever MainForm was
        /// stored last.
        /// </summary>
        public static MainForm Instance;
        public bool _Dragging;
        public int _DragSource;
        public Color colorBackColor;
        private int intnumberOfSelectedOriginals;
        /// <summary>
        /// Follows the same LIFO order and locking rule as stackForNewAddedFiles2.
        /// </summary>
        public Stack stackForNewAddedFiles;
        public int int_forstatus_N_stackForNewAddedFiles;
        public int intCountOfStackForForNewAddedFiles;
        public bool boolIsSlideShowMode;
        /// <summary>
        /// Eight more unsynchronised bool flags, numbered like thread_1..thread_8 below. The
        /// visibility rule given for boolFRunning_1 applies to them as well.
        /// </summary>
        private bool boolNewAddedFilesFactoryRunning_1;
        private bool boolNewAddedFilesFactoryRunning_2;
        private bool boolNewAddedFilesFactoryRunning_3;
        private bool boolNewAddedFilesFactoryRunning_4;
        private bool boolNewAddedFilesFactoryRunning_5;
        private bool boolNewAddedFilesFactoryRunning_6;
        private bool boolNewAddedFilesFactoryRunning_7;
        private bool boolNewAddedFilesFactoryRunning_8;
        /// <summary>
        /// As with thr_1..thr_8, each Thread here can be started only once. IsAlive reports whether
        /// a started thread is still running.
        /// </summary>
        private Thread thread_1;
        private Thread thread_2;
        private Thread thread_3;
        private Thread thread_4;
        private Thread thread_5;
        private Thread thread_6;
        private Thread thread_7;
        private Thread thread_8;
        private int intProcessorCount;
        public bool bool_Is4ThreadsFinishFlag;
        /// <summary>
        /// Plain ints that any thread may write. Moving them into a ProgressBar must happen on the
        /// UI thread, with current kept within 0..max.
        /// </summary>
        public int progressbarCreation_max;
        public int progressbarCreation_current;
        public int progressbarCreation_max3;
        public int progressbarCreation_current3;
        public int progressbarSaving_current;
        public int progressbarSaving_max;
        private bool bool_firstStart;
        private bool bool_firstStart2_;
        private bool bool_Start_Segmentation;
        private bool bool_firstStart3;
        private bool bool_firstStart_sp;
        /// <summary>
        /// The non-generic Queue is first-in first-out and not synchronised, so it needs one lock
        /// shared by every thread that enqueues or dequeues.
        /// </summary>
        public Queue queue;
        /// <summary>
        /// A sum held in an int. In C#'s default unchecked context, adding past 2147483647 wraps to
        /// a negative number without an exception: int.MaxValue + 1 gives -2147483648.
        /// </summary>
        public int intGlobalSummOfCash;
        public int counter0_false;
        public int counter0_true;
        public int counter2_show;
        public int counter2_notshow;
        /// <summary>
        /// Both arrays are null until assigned. A newly allocated double[] holds 0.0 in every
        /// element.
        /// </summary>
        public double[] arrayofMaxRaznost;
        public double[] coefficients2;
        public MasterImagePixel[] goodImages;
        public Image imgForPreview_Navigator;
        /// <summary>
        /// Rectangle is a struct, so this field is never null. It starts with X, Y, Width and
        /// Height all 0, and IsEmpty true.
        /// </summary>
        public Rectangle srcRect_Of_BaseBlock_OfOriginal;
        public bool boolStartCreationOfMosaic3;
        public bool booltartCreationOfMosaicFactoryRunning3;
        private Thread thread_createCash;
        public bool flag_run_Update;
        /// <summary>
        /// A stop request that another thread reads needs volatile or Volatile.Read, or a polling
        /// loop may keep seeing the old false value.
        /// </summary>
        public bool _shouldStop;
        public bool bool_stoptheThread1;
        public int intResizedMasterImageProportions_w;
        public int intResizedMasterImageProportions_h;
        public bool boolWatermarkCheckboxChecked;
        public bool bool_tree_renders_enable;
        public bool flagTP;
        public int lastSelectedTab;
        public int tickforopenfile;
        public bool bool_firstImage_was_loaded;
        private Thread checkupdates;
        private int waitingcounter;
        private bool isShowWaiting;
        /// <summary>
        /// An enum field starts at the value 0, whether or not the enum names a member with that
        /// value. The same applies to currentProgramMode and CurrentZoomType.
        /// </summary>
        public ENUM_EXPORTMODES exportmode_global;
        public int size_ax;
        public int size_by;
        public bool isPrioritet_size_ax;
        public int intTypeOfColorization;
        public int intLevelOfColorization;
        public bool boolIsOverlayParametersChanged;
        private Thread thread_Draw;
        public bool bool_istthread_Drawworking;
        public int counter_of_clearmemory;
        /// <summary>
        /// Null until a delegate is assigned, and invoking a null delegate throws
        /// NullReferenceException.
        /// </summary>
        private MainForm.SetUlRichTextBoxDelegate1 ulSetRichTextBoxDelegate1;
        public bool b_tablet_mode;
        /// <summary>
        /// A long, so values beyond int's 2147483647 fit. It starts at 0.
        /// </summary>
        public long collage_id;
        public bool cell_images_collected;
        private bool is_split_cell;
        private IniFileWorker iniFileWorker_InitParams;
        private IniFileWorker iniFileWorker_Options;
        public bool isTheProgramRunTheFirstTime;
        public Thread loading_thread;
        private bool isItAllOk;
        public DataModel_Local1 dm_local;
        /// <summary>
        /// Four more process-wide lock objects. The Monitor that lock uses is re-entrant, so a
        /// thread already holding one of these can lock it again without blocking itself.
        /// </summary>
        public static readonly object localLockerForThumbNailCreation = new object();
        public static readonly object localLockerForArrayList = new object();
        public static readonly object local1dbLocker = new object();
        public static readonly object tndbLocker = new object();
        public ENUM_PROGRAM_MODES currentProgramMode;
        /// <summary>
        /// Private and static, so the lock is shared by all instances but reachable only from
        /// inside this class.
        /// </summary>
        private static readonly object countLock2 = new object();
        /// <summary>
        /// Three more private static lock objects. A lock held across a long operation blocks every
        /// other thread waiting on the same object, in all instances.
        /// </summary>
        private static readonly object countLock_JPG = new object();
        private static readonly object countLock7 = new object();
        private static readonly object locker_forResizer = new object();
        public bool boolIsMustShowLoadingPicture;
        public bool boolIsThreadRuning;
        public bool boolIsPreparePreviewThreadRuning;
        private int intIndexOfFileOfCurrentDirectory;
        private bool isInsOn;
        /// <summary>
        /// A double starting at 0.0. Floating-point division by zero does not throw, so dividing by
        /// this field before it is set gives Infinity or NaN instead of an exception.
        /// </summary>
        private double temp_currentZoomFactor;
        public ArrayList AllFilesOfCurrentDirArray;
        private int iNumberOfFiles;
        /// <summary>
        /// Has no initialiser, so it starts null. In getFiles, a null Extensions adds every file,
        /// while a non-null list passes each file's extension to checkFile and adds only the files
        /// it accepts.
        /// </summary>
        public ArrayList Extensions;
        /// <summary>
        /// Starts false, so getFiles returns after listing the starting folder unless this is set
        /// to true first.
        /// </summary>
        private bool Recursive;
        /// <summary>
        /// Null until InitZoomValueStrings runs. That method assigns a new ArrayList here and makes
        /// 26 Add calls, from the "1:20" entry to the "15:1" entry.
        /// </summary>
        public ArrayList ZoomValueStrings;
        public ArrayList ZoomValuesArray;
        private ENUM_ZOOM_MODES CurrentZoomType;
        public bool boolIsCtrlToZoom;
        public ArrayList ShutterSpeedStrings;
        /// <summary>
        /// Controls may only be touched from the thread that created them. From a worker thread,
        /// delegates like these must run through Invoke or BeginInvoke, which execute them on the
        /// UI thread.
        /// </summary>
        private MainForm.SetToolStripEnableDelegate ulSetToolStrEnableDelegate;
        private MainForm.SetUlFormDelegate ulSetFormDelegate;
        private MainForm.SetUlLabelDelegate ulSetLabelDelegate;
        private MainForm.SetUlFormWindowDelegate ulSetFormWindowDelegate;
        private MainForm.SetUlPictureBoxDelegate ulSetPictureBoxDelegate;
        private MainForm.SetUlRichTextBoxDelegate ulSetRichTextBoxDelegate;
        private MainForm.SetUlToolStripStatusLabelDelegate ulSetToolStripStatusLabelDelegate;
        private MainForm.SetUlToolStripStatusLabelDelegate2 ulSetToolStripStatusLabelDelegate2;
        private MainForm.SetUlToolStripStatusLabelImageDelegate ulSetToolStripStatusLabelImageDelegate;
        private MainForm.SetUlToolStripStatusLabelWithBarDelegate ulSetToolStripStatusLabelWithBarDelegate;
        private MainForm.SetUlLabelWithBarDelegate ulSetLabelWithBarDelegate;
        private MainForm.SetUlSSDelegate ulSetSSDelegate;
        public int rr1;
        public int rr2;
        public int rr3;
        private Thread thread_SavePhotomosaic;
        public bool boolStartSavingOfMosaicFactoryRunning;
        public int intMaxZizeOfBestImages;
        public bool boolStartCreationOfMosaic;
        public bool boolStartCreationOfMosaicFactoryRunning_2;
        public bool boolStartCreationOfMosaicFactoryRunning_Segmentation;
        private Thread thread_mainCreation_2;
        private Thread thread_mainCreation_Segmentation;
        public int intGetMaxRadius;
        public int int_modeisOnlyLights;

        #endregion

        #endregion
    }
}
