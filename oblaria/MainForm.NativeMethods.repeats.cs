// Repeats of declarations from MainForm.NativeMethods.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{
        /// <summary>
        /// Windows message number of WM_SETREDRAW, which switches a window's redrawing off or on.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        /// <summary>
        /// Shared count of cells started by the method_bN workers; each worker bumps it and copies
        /// it into progressbarCreation_current.
        /// </summary>
        public int int_counterForProgressBar1;
        /// <summary>
        /// One running flag per worker. Each method_bN clears only its own flag and then reads all
        /// eight; bool_Is777ThreadsFinishFlag is set only when every one of them reads false.
        /// </summary>
        private bool boolFRunning_1;
        private bool boolFRunning_2;
        private bool boolFRunning_3;
        private bool boolFRunning_4;
        private bool boolFRunning_5;
        private bool boolFRunning_6;
        private bool boolFRunning_7;
        private bool boolFRunning_8;
        public Stack stackForNewAddedFiles2;
        private Thread thr_1;
        private Thread thr_2;
        private Thread thr_3;
        private Thread thr_4;
        private Thread thr_5;
        private Thread thr_6;
        private Thread thr_7;
        private Thread thr_8;
        public int int_forstatus_N_stackForNewAddedFiles2;
        /// <summary>
        /// Set to true by a method_bN worker that finds all eight running flags false; none of
        /// those methods sets it back to false.
        /// </summary>
        public bool bool_Is777ThreadsFinishFlag;
        public bool bool_isBegin1;
        /// <summary>
        /// Per-worker key lists. Each holds boxed int keys into dict_SourceMiniCells2_simple;
        /// method_bN reads the list with its own number and clears it when done.
        /// </summary>
        public ArrayList ar1;
        public ArrayList ar2;
        public ArrayList ar3;
        public ArrayList ar4;
        public ArrayList ar5;
        public ArrayList ar6;
        public ArrayList ar7;
        public ArrayList ar8;
        private bool is_split_cell;
        public int intMaxZizeOfBestImages;

        public bool boolStartCreationOfMosaic;
        /// <summary>
        /// Read by timer3_Tick: while this or any of the other creation and saving flags is true,
        /// the status bar shows the waiting animation.
        /// </summary>
        public bool boolStartCreationOfMosaicFactoryRunning_2;
        public bool boolStartCreationOfMosaicFactoryRunning_Segmentation;

        private System.Threading.Thread thread_mainCreation_2;
        private System.Threading.Thread thread_mainCreation_Segmentation;

        public int intGetMaxRadius;
        public int int_modeisOnlyLights;

        /// <summary>
        /// Component container of the form; Dispose releases it when called with disposing set.
        /// </summary>
        private IContainer components;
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
        private Timer timer1;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private Button button2;
        private Button button3;
        private CheckedListBox checkedListBox1;
        private FolderBrowserDialog folderBrowserDialog1;
        private Timer timer2;
        public ProgressBar progressBar1;
        private Label label4;
        private Label label_FileName;
        private Timer timer3_progressbar;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel8;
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
        private ImageList imageList1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private Timer timer3;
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
        private Timer timer___2;
        private GroupBox groupBox3;
        public ProgressBar progressBar_SavingProcess;
        private Label label22;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel27;
        private Timer timer4_step4;
        private ToolStripMenuItem toolStripMenuItem8;
        private SplitContainer splitContainer_right_controls;
        private TableLayoutPanel tableLayoutPanel36;
        private GroupBox groupBox_OverlayType;
        private TableLayoutPanel tableLayoutPanel12;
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
        public Label label_before_registration;
        public Label label_after_registration;
        public Label label_before_registration_full;
        public Label label_after_registration_full;
        public Label label_header_of_registration_info;

        public ArrayList Extensions;
        private bool Recursive;
        public ArrayList ZoomValueStrings;
        public ArrayList ZoomValuesArray;
        private ENUM_ZOOM_MODES CurrentZoomType;
        public bool boolIsCtrlToZoom;
        public ArrayList ShutterSpeedStrings;
        public int rr1;
        public int rr2;
        public int rr3;
        private Thread thread_SavePhotomosaic;
        /// <summary>
        /// Also keeps the waiting animation running in timer3_Tick while true.
        /// </summary>
        public bool boolStartSavingOfMosaicFactoryRunning;
        private IniFileWorker iniFileWorker_InitParams;
        /// <summary>
        /// Options store; timer3_Tick writes the last checked week through it under section
        /// NumberOfRun, key AutoUpdateWeek.
        /// </summary>
        private IniFileWorker iniFileWorker_Options;
        /// <summary>
        /// When true, timer3_Tick skips the weekly update check.
        /// </summary>
        public bool isTheProgramRunTheFirstTime;
        public Thread loading_thread;
        private bool isItAllOk;
        public DataModel_Local1 dm_local;
        public ENUM_PROGRAM_MODES currentProgramMode;
        public bool boolIsMustShowLoadingPicture;
        public bool boolIsThreadRuning;
        public bool boolIsPreparePreviewThreadRuning;
        private int intIndexOfFileOfCurrentDirectory;
        private bool isInsOn;
        private double temp_currentZoomFactor;
        public ArrayList AllFilesOfCurrentDirArray;
        private int iNumberOfFiles;
        private SetToolStripEnableDelegate ulSetToolStrEnableDelegate;
        private SetUlFormDelegate ulSetFormDelegate;
        private SetUlLabelDelegate ulSetLabelDelegate;
        private SetUlFormWindowDelegate ulSetFormWindowDelegate;
        private SetUlPictureBoxDelegate ulSetPictureBoxDelegate;
        private SetUlRichTextBoxDelegate ulSetRichTextBoxDelegate;
        private SetUlToolStripStatusLabelDelegate ulSetToolStripStatusLabelDelegate;
        private SetUlToolStripStatusLabelDelegate2 ulSetToolStripStatusLabelDelegate2;
        private SetUlToolStripStatusLabelImageDelegate ulSetToolStripStatusLabelImageDelegate;
        private SetUlToolStripStatusLabelWithBarDelegate ulSetToolStripStatusLabelWithBarDelegate;
        private SetUlLabelWithBarDelegate ulSetLabelWithBarDelegate;
        private SetUlSSDelegate ulSetSSDelegate;
        public bool developing;
        public bool shouw_duplicate_images;
        public bool bool_max_radius_for_1level;
        private bool pressed_left_botton_on_grid;
        private bool pressed_right_botton_on_grid;
        public bool specialversion;
        public bool id_enable;
        public bool profeatures;
        public bool boolAddWatermarkCheckboxView;
        public bool isForRegNow;
        /// <summary>
        /// Latch for the update check: timer3_Tick sets it on its first pass outside JP mode, so
        /// later ticks skip the check.
        /// </summary>
        public bool bool_isUpdateUatoChecked;
        /// <summary>
        /// Gates the update download in timer3_Tick; when false, the latch is still set and no
        /// check follows.
        /// </summary>
        public bool global_isAutoUpdate;
        public int levelonly;
        public bool isWriteLog;
        public bool IsItParserMode;
        public bool boolHighQualityPreview;
        public int intBackColor_R;
        public int intBackColor_G;
        public int intBackColor_B;
        public bool isRotatedImagesAreDuplacate;
        public bool isBlackAreasInclude;
        public bool isCutBlacks;
        public bool isCutWhites;
        private int intnumberofRuns;
        private bool clearAllDbBeforeStart;
        public bool is1MasterImageLoaded;
        public bool is2IsBaseMoreThen150Photos;
        public bool is3MosaicCreated;
        /// <summary>
        /// Tile images as CellImage entries; the ids picked by Get_ID_OfBestBlockForBoxColors_short
        /// index this list, and the workers copy MD5 and IdCARCI from the chosen entry.
        /// </summary>
        public ArrayList cellImages_2x2Box;
        private OutputImage[] OutputImages;
        private int[,] str;
        private int flag;
        private int suorceWasLoadflag;
        private int indexOfSourceZoomedImage;
        private int iSelectedImage;
        private int selectedImageX;
        private int selectedImageY;
        private int numberOfSelectedImage1;
        private int id_carci_of_selected_image;
        public int carci_of_selected_newid;
        private int numberOfFiles;
        public bool boolIsProgramRegistered;
        private static Mutex mainmutex;
        public string strImageName;
        private ThumbnailFrameLargeSahdow largeframe;
        private bool lowThreadIsBisy;
        private bool parametersChanged_MustRedraw;
        public bool parametersChanged_MustRedraw2;
        private bool boolIsGoodRenderImageShowed;
        private bool boolIsGoodRenderImageShowed2;
        public int intVIOId;
        private Image imgWorkedImage_forMainView;
        private int intCounterOfTicksAfterChanges;
        private int intCounterOfTicksAfterChanges2;
        /// <summary>
        /// Language settings; timer3_Tick compares strShortName in upper case with JP.
        /// </summary>
        public MultiLanguage ML;
        /// <summary>
        /// Static form reference used by timer3_Tick and the update fetchers instead of this; only
        /// the close step checks it for null.
        /// </summary>
        public static MainForm Instance;
        public bool _Dragging;
        public int _DragSource;
        public Color colorBackColor;
        private int intnumberOfSelectedOriginals;
        public Stack stackForNewAddedFiles;
        /// <summary>
        /// A nonzero value keeps the waiting animation on in timer3_Tick, even with no creation or
        /// saving job running.
        /// </summary>
        public int int_forstatus_N_stackForNewAddedFiles;
        public int intCountOfStackForForNewAddedFiles;
        public bool boolIsSlideShowMode;
        private bool boolNewAddedFilesFactoryRunning_1;
        private bool boolNewAddedFilesFactoryRunning_2;
        private bool boolNewAddedFilesFactoryRunning_3;
        private bool boolNewAddedFilesFactoryRunning_4;
        private bool boolNewAddedFilesFactoryRunning_5;
        private bool boolNewAddedFilesFactoryRunning_6;
        private bool boolNewAddedFilesFactoryRunning_7;
        private bool boolNewAddedFilesFactoryRunning_8;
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
        public int progressbarCreation_max;
        /// <summary>
        /// Written by every method_bN worker as each cell is started.
        /// </summary>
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
        public Queue queue;
        public int intGlobalSummOfCash;
        public int counter0_false;
        public int counter0_true;
        public int counter2_show;
        public int counter2_notshow;
        public double[] arrayofMaxRaznost;
        public double[] coefficients2;
        public MasterImagePixel[] goodImages;
        public Image imgForPreview_Navigator;
        public Rectangle srcRect_Of_BaseBlock_OfOriginal;
        public bool boolStartCreationOfMosaic3;
        /// <summary>
        /// Third creation flag; timer3_Tick treats it like the other running flags when deciding on
        /// the waiting animation.
        /// </summary>
        public bool booltartCreationOfMosaicFactoryRunning3;
        private Thread thread_createCash;
        public bool flag_run_Update;
        public bool _shouldStop;
        public bool bool_stoptheThread1;
        public int intCellImagesCnumber;
        public int intResizedMasterImageProportions_w;
        public int intResizedMasterImageProportions_h;
        public bool boolWatermarkCheckboxChecked;
        public bool bool_tree_renders_enable;
        public bool flagTP;
        public int lastSelectedTab;
        /// <summary>
        /// Tick counter for timer3_Tick; the value 5 triggers the one-time image load, and above
        /// 1000 it falls back to 500.
        /// </summary>
        public int tickforopenfile;
        /// <summary>
        /// When already true at the fifth tick, timer3_Tick does not load
        /// global_strLastOpenedSourceImage.
        /// </summary>
        public bool bool_firstImage_was_loaded;
        private Thread checkupdates;
        /// <summary>
        /// Current waiting frame, from 1 to 8 once the animation has run.
        /// </summary>
        private int waitingcounter;
        /// <summary>
        /// Recomputed on every timer3_Tick pass that enters the waiting block.
        /// </summary>
        private bool isShowWaiting;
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
        private SetUlRichTextBoxDelegate1 ulSetRichTextBoxDelegate1;
        public bool b_tablet_mode;
        public long collage_id;
        public bool cell_images_collected;

        /// <summary>
        /// Worker over ar1: for each key it takes the cell from dict_SourceMiniCells2_simple, asks
        /// Get_ID_OfBestBlockForBoxColors_short for ranked ids from the cell's color_matrix, and
        /// stores the first id on the cell along with that tile's MD5 and IdCARCI. Afterwards it
        /// empties ar1, drops boolFRunning_1 and raises bool_Is777ThreadsFinishFlag if no worker is
        /// still running. method_b2 to method_b7 repeat this with their own list and flag.
        /// </summary>
        public void method_b1()
        {
            for (int i = 0; i < ar1.Count; i++)
            {
                // The counter goes up before the match is computed, so progressbarCreation_current
                // counts cells started, not finished.
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

               // Each element must be a boxed int; unboxing anything else throws
               // InvalidCastException and ends the loop.
               int num = (int)ar1[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    // The returned array must hold at least one element; index 0 is taken as the
                    // chosen tile, and that value must be a valid index into cellImages_2x2Box.
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    // The user-selected MD5 starts out equal to the automatic choice.
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                } 
            }

            // Emptied before the flag drops, so the list is ready to be filled for the next run.
            ar1.Clear();
            //Установка  статуса,  что это завершилось          

            boolFRunning_1 = false;
            // A full fence: the cleared flag is seen by the other workers before their flags are read,
            // so when the last two finish together, at least one of them sees both flags cleared.
            System.Threading.Thread.MemoryBarrier();
            // & is used instead of &&, so all eight flags are read every time; with plain bool
            // fields the outcome is the same. Example: if workers 1 to 7 have finished but
            // boolFRunning_8 is still true, nothing is set here and the finish flag is left for a
            // later finisher.
            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                // Set by whichever worker finishes last; when two finish together both may write
                // true, which gives the same result.
                bool_Is777ThreadsFinishFlag = true;
            }
        }

        /// <summary>
        /// Worker over ar2, paired with boolFRunning_2; the steps match method_b1 one for one.
        /// </summary>
        public void method_b2()
        {
            for (int i = 0; i < ar2.Count; i++)
            {
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

                int num = (int)ar2[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    // The first id in the ranked result becomes cell.newid and selects the tile
                    // whose MD5 and IdCARCI are copied below.
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                }
            }

            // Clearing ar2 here leaves it empty for the next fill.
            ar2.Clear();

            boolFRunning_2 = false;
            // Full fence, as in method_b1: the store to boolFRunning_2 becomes visible before the
            // eight flags are read below.
            System.Threading.Thread.MemoryBarrier();

            // True only if all eight flags read false at this moment.
            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                bool_Is777ThreadsFinishFlag = true;
            }
        }

        /// <summary>
        /// Worker over ar3 with flag boolFRunning_3; it uses the same matching and finish steps as
        /// method_b1.
        /// </summary>
        public void method_b3()
        {
            for (int i = 0; i < ar3.Count; i++)
            {
                // Shares int_counterForProgressBar1 with the other workers, so the bar rises with
                // the cells started by all of them.
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

                int num = (int)ar3[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    // Matching uses only the cell's color_matrix; the ranked ids beyond index 0
                    // stay in cell.array.
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                }
            }

            // ar3 is emptied only after every key has been matched.
            ar3.Clear();
            //Установка  статуса,  что это завершилось
            boolFRunning_3 = false;
            // Fence between clearing boolFRunning_3 and reading the other flags, as in method_b1.
            System.Threading.Thread.MemoryBarrier();
            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                // Reached only by a worker that sees no running flag left.
                bool_Is777ThreadsFinishFlag = true;
            }
        }

        /// <summary>
        /// Worker over ar4 with flag boolFRunning_4, following the same steps as method_b1.
        /// </summary>
        public void method_b4()
        {
            for (int i = 0; i < ar4.Count; i++)
            {
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

                // Keys in ar4 select cells in dict_SourceMiniCells2_simple, just as the keys in
                // ar1 do.
                int num = (int)ar4[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    // newIdMD5 and newMD5_user_selected get the same MD5 from the chosen tile.
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                }
            }
            // The list is cleared after the loop, so an empty ar4 leaves only the flag and finish
            // steps.
            ar4.Clear();
            //Установка  статуса,  что это завершилось

            boolFRunning_4 = false;
            // Makes the cleared boolFRunning_4 visible to the other workers before this one reads
            // their flags.
            System.Threading.Thread.MemoryBarrier();

            // All eight flags are checked, including this worker's own, which is already false.
            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                bool_Is777ThreadsFinishFlag = true;
            }
        }

        /// <summary>
        /// Worker over ar5 with flag boolFRunning_5; the same steps as method_b1.
        /// </summary>
        public void method_b5()
        {
            for (int i = 0; i < ar5.Count; i++)
            {
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

                int num = (int)ar5[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    // The ranked result is stored in cell.array, and element 0 drives the three
                    // tile fields below.
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                }
            }
            // ar5 is emptied once every key in it has been matched.
            ar5.Clear();
            //Установка  статуса,  что это завершилось

            boolFRunning_5 = false;
            // Fence between the flag store and the flag reads, as in the other workers.
            System.Threading.Thread.MemoryBarrier();
            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                // Set only when this worker is the last one still marked as running.
                bool_Is777ThreadsFinishFlag = true;
            }
        }

        /// <summary>
        /// Worker over ar6 with flag boolFRunning_6, matching cells like method_b1.
        /// </summary>
        public void method_b6()
        {
            for (int i = 0; i < ar6.Count; i++)
            {
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

                int num = (int)ar6[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    // The chosen tile's MD5 and IdCARCI come from cellImages_2x2Box at the index
                    // cell.array[0].
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                }
            }
            // Emptying ar6 before dropping the flag keeps the list and the flag in the same order
            // as in the other workers.
            ar6.Clear();
            //Установка  статуса,  что это завершилось

            boolFRunning_6 = false;
            // Full fence so that the false in boolFRunning_6 is seen before the other flags are
            // read.
            System.Threading.Thread.MemoryBarrier();

            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                // Any worker may be the one that sets this; which one depends on the order in
                // which they finish.
                bool_Is777ThreadsFinishFlag = true;
            }
        }

        /// <summary>
        /// Worker over ar7 with flag boolFRunning_7, with the same matching and finish steps as
        /// method_b1.
        /// </summary>
        public void method_b7()
        {
            for (int i = 0; i < ar7.Count; i++)
            {
                int_counterForProgressBar1 += 1;
                progressbarCreation_current = int_counterForProgressBar1;

                // Each boxed int in ar7 is a key of a cell to match.
                int num = (int)ar7[i];

                {
                    SCellSimpleObj2 cell = dict_SourceMiniCells2_simple[num];
                    cell.array = Get_ID_OfBestBlockForBoxColors_short(cell.color_matrix);
                    //поиск id подходящего изображения
                    cell.newid = cell.array[0];
                    cell.newIdMD5 = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newMD5_user_selected = ((CellImage)cellImages_2x2Box[cell.array[0]]).MD5;
                    cell.newCARCIId = ((CellImage)cellImages_2x2Box[cell.array[0]]).IdCARCI;
                }
            }
            // ar7 is left empty after the loop.
            ar7.Clear();
            //Установка  статуса,  что это завершилось

            boolFRunning_7 = false;
            // Same full fence as in method_b1, placed after the own flag is cleared.
            System.Threading.Thread.MemoryBarrier();

            // With an empty ar7 the loop is skipped and the worker goes straight to this check.
            if (((((((!boolFRunning_1 & !boolFRunning_2) & !boolFRunning_3)
                & !boolFRunning_4) & !boolFRunning_5) & !boolFRunning_6) & !boolFRunning_7) & !boolFRunning_8)
            {
                // Set only after this and every other running flag read false.
                bool_Is777ThreadsFinishFlag = true;
            }
        }
}
}
