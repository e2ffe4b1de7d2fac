namespace oblaria
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls of the five wizard tabs, the menu and the status
        /// strip, and wires their events. Captions are English defaults; the constructor
        /// replaces most of them with the language pack's strings after this call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_options = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.languageЯзыкToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTheTutorialVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.evlalinHomePagewwwevlalincomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.drawingBoard1 = new oblaria.MyDrawingBoard();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.button13 = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label_numberOfOriginals = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label_FileName = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.button14 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button9 = new System.Windows.Forms.Button();
            this.groupBox_gridtype = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton_fill = new System.Windows.Forms.RadioButton();
            this.radioButton_gray = new System.Windows.Forms.RadioButton();
            this.radioButton_white = new System.Windows.Forms.RadioButton();
            this.radioButton_black = new System.Windows.Forms.RadioButton();
            this.radioButton_red = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.button10 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label_creationOfMosaicStatus = new System.Windows.Forms.Label();
            this.progressBar_CreationOfMosaic = new System.Windows.Forms.ProgressBar();
            this.label_createCashesStatus = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.labelNumberOfSourceImages = new System.Windows.Forms.Label();
            this.labelSizeOfSourceBMP = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.drawingBoard2 = new oblaria.MyDrawingBoard();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.button16 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            this.OutputViewZoomOut = new System.Windows.Forms.Button();
            this.OutputViewZoomMin = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.OutputViewZoomMax = new System.Windows.Forms.Button();
            this.OutputViewZoomIn = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer_right_controls = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel25 = new System.Windows.Forms.TableLayoutPanel();
            this.lZoomInfo = new System.Windows.Forms.Label();
            this.SrcViewZoomOut = new System.Windows.Forms.Button();
            this.SrcViewZoomIn = new System.Windows.Forms.Button();
            this.bmaxZoom = new System.Windows.Forms.Button();
            this.chackBoxShowBoxes = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel26 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox_OverlayType = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton_none = new System.Windows.Forms.RadioButton();
            this.radioButton_classic = new System.Windows.Forms.RadioButton();
            this.radioButton_advanced = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel27 = new System.Windows.Forms.TableLayoutPanel();
            this.colorSlider1 = new MB.Controls.ColorSlider();
            this.label_overlayPercent = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.button_applyOverlay = new System.Windows.Forms.Button();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.button20 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.tableLayoutPanel29 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label26 = new System.Windows.Forms.Label();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.colorSlider_sizeofphotomosaic = new MB.Controls.ColorSlider();
            this.label20 = new System.Windows.Forms.Label();
            this.labelSizeInPixels = new System.Windows.Forms.Label();
            this.checkBox_boolAddWatermarkCheckboxView = new System.Windows.Forms.CheckBox();
            this.checkBox_tree_renders_enable = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel28 = new System.Windows.Forms.TableLayoutPanel();
            this.label_cid = new System.Windows.Forms.Label();
            this.textBox_cid = new System.Windows.Forms.TextBox();
            this.bSave = new System.Windows.Forms.Button();
            this.progressBar_SavingProcess = new System.Windows.Forms.ProgressBar();
            this.label11 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label_SelectedFolder = new System.Windows.Forms.Label();
            this.button_browseToFolder = new System.Windows.Forms.Button();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.checkBox_isPutToSubfolder = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel31 = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label_header_of_registration_info = new System.Windows.Forms.Label();
            this.tableLayoutPanel36 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label_before_registration = new System.Windows.Forms.Label();
            this.label_after_registration = new System.Windows.Forms.Label();
            this.label_before_registration_full = new System.Windows.Forms.Label();
            this.label_after_registration_full = new System.Windows.Forms.Label();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.button21 = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_NumberOfImages = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip_Merge_Layer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_l3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_l4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_l5 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer___2 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer3_progressbar = new System.Windows.Forms.Timer(this.components);
            this.timer4_step4 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_right_controls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.groupBox_gridtype.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            this.tableLayoutPanel22.SuspendLayout();
            this.splitContainer_right_controls.Panel1.SuspendLayout();
            this.splitContainer_right_controls.Panel2.SuspendLayout();
            this.splitContainer_right_controls.SuspendLayout();
            this.tableLayoutPanel24.SuspendLayout();
            this.tableLayoutPanel25.SuspendLayout();
            this.tableLayoutPanel26.SuspendLayout();
            this.groupBox_OverlayType.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel27.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.tableLayoutPanel29.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.tableLayoutPanel28.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel31.SuspendLayout();
            this.tableLayoutPanel36.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contextMenuStrip_Merge_Layer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemClose,
            this.viewToolStripMenuItem,
            this.toolStripMenuItem_options,
            this.languageЯзыкToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1264, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // menuItemClose
            // 
            this.menuItemClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem11,
            this.addFolderToolStripMenuItem,
            this.toolStripSeparator4,
            this.menuItemExit});
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.Size = new System.Drawing.Size(220, 22);
            this.menuItemClose.Text = "&File";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem11.Text = "Load master image...";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // addFolderToolStripMenuItem
            // 
            this.addFolderToolStripMenuItem.Image = oblaria.Resource.AddNewFolder_16;
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.addFolderToolStripMenuItem.Text = "Add folder with cell images...";
            this.addFolderToolStripMenuItem.Click += new System.EventHandler(this.addFolderToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(217, 6);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Image = oblaria.Resource.exit_16;
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Size = new System.Drawing.Size(220, 22);
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // viewToolStripMenuItem
            // 
            // No code fills or handles the View menu, so it stays hidden.
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem3.Text = "View";
            // 
            // toolStripMenuItem_options
            // 
            this.toolStripMenuItem_options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.toolStripMenuItem_options.Name = "toolStripMenuItem_options";
            this.toolStripMenuItem_options.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem_options.Text = "&Options";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = oblaria.Resource.options;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem1.Text = "Options...";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // languageЯзыкToolStripMenuItem
            // 
            // The constructor adds one item per language pack.
            this.languageЯзыкToolStripMenuItem.Name = "languageЯзыкToolStripMenuItem";
            this.languageЯзыкToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.languageЯзыкToolStripMenuItem.Text = "&Language";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemHelp,
            this.viewTheTutorialVideoToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.evlalinHomePagewwwevlalincomToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripMenuItem10,
            this.toolStripMenuItem8,
            this.toolStripSeparator13,
            this.MenuItemAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpening);
            // 
            // MenuItemHelp
            // 
            this.MenuItemHelp.Image = oblaria.Resource.help_16;
            this.MenuItemHelp.Name = "MenuItemHelp";
            this.MenuItemHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.MenuItemHelp.Size = new System.Drawing.Size(220, 22);
            this.MenuItemHelp.Text = "Contents and index";
            this.MenuItemHelp.Click += new System.EventHandler(this.MenuItemHelp_Click);
            // 
            // viewTheTutorialVideoToolStripMenuItem
            // 
            this.viewTheTutorialVideoToolStripMenuItem.Name = "viewTheTutorialVideoToolStripMenuItem";
            this.viewTheTutorialVideoToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.viewTheTutorialVideoToolStripMenuItem.Text = "View the tutorial video";
            this.viewTheTutorialVideoToolStripMenuItem.Click += new System.EventHandler(this.viewTheTutorialVideoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem2.Text = "Download photo bases";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // evlalinHomePagewwwevlalincomToolStripMenuItem
            // 
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Name = "evlalinHomePagewwwevlalincomToolStripMenuItem";
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Text = "Home page";
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Click += new System.EventHandler(this.evlalinHomePagewwwevlalincomToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem5.Text = "Order a license";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Image = oblaria.Resource.key;
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem10.Text = "Enter registration key...";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem8.Text = "Check for updates...";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(217, 6);
            // 
            // MenuItemAbout
            // 
            this.MenuItemAbout.Name = "MenuItemAbout";
            this.MenuItemAbout.Size = new System.Drawing.Size(220, 22);
            this.MenuItemAbout.Text = "About";
            this.MenuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1264, 939);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1256, 913);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Master image";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutPanel4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1256, 913);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Cell images";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tableLayoutPanel9);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1256, 913);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Grid and mosaic";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tableLayoutPanel19);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1256, 913);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Correct cells";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tableLayoutPanel29);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1256, 913);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Save";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel14, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel14, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.button1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.linkLabel6, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox2, 0, 4);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Master image";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.MaximumSize = new System.Drawing.Size(290, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "The master image is not selected";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 34);
            this.button1.TabIndex = 2;
            this.button1.Text = "Browse...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // linkLabel6
            // 
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel6.Location = new System.Drawing.Point(3, 0);
            this.linkLabel6.MaximumSize = new System.Drawing.Size(290, 0);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(100, 13);
            this.linkLabel6.TabIndex = 3;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "How to choose a master image";
            this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel6_LinkClicked);
            this.linkLabel6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabel6_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = oblaria.ResourceAdditional.youtube;
            this.pictureBox2.Location = new System.Drawing.Point(3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(120, 40);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "Video tutorials");
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.drawingBoard1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(303, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(950, 860);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Master image preview";
            // 
            // drawingBoard1
            // 
            this.drawingBoard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingBoard1.Location = new System.Drawing.Point(3, 16);
            this.drawingBoard1.Name = "drawingBoard1";
            this.drawingBoard1.Size = new System.Drawing.Size(944, 841);
            this.drawingBoard1.TabIndex = 0;
            this.drawingBoard1.Resize += new System.EventHandler(this.drawingBoard1_Resize);
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.AutoSize = true;
            this.tableLayoutPanel14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.Controls.Add(this.button13, 2, 0);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 1;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel14.TabIndex = 2;
            // 
            // button13
            // 
            this.button13.AutoSize = true;
            this.button13.Location = new System.Drawing.Point(3, 3);
            this.button13.MinimumSize = new System.Drawing.Size(140, 34);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(140, 34);
            this.button13.TabIndex = 0;
            this.button13.Tag = "NEXT1";
            this.button13.Text = "Next >";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tableLayoutPanel4.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel8, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel15, 0, 1);
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel15, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel6);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(920, 860);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Source folders with cell images";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.checkedListBox1, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.label_numberOfOriginals, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.label18, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.linkLabel3, 0, 4);
            this.tableLayoutPanel6.SetColumnSpan(this.label10, 2);
            this.tableLayoutPanel6.SetColumnSpan(this.label_numberOfOriginals, 2);
            this.tableLayoutPanel6.SetColumnSpan(this.label18, 2);
            this.tableLayoutPanel6.SetColumnSpan(this.linkLabel3, 2);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Cell images";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Location = new System.Drawing.Point(3, 16);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(700, 700);
            this.checkedListBox1.TabIndex = 1;
            this.checkedListBox1.Click += new System.EventHandler(this.checkedListBox1_Click);
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck_1);
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.button3, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.button2, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.button12, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.checkBox2, 0, 3);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel7.TabIndex = 2;
            // 
            // button3
            // 
            this.button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3.Image = oblaria.Resource.AddNewFolder_16;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(3, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(170, 32);
            this.button3.TabIndex = 0;
            this.button3.Text = "Add folder...";
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Location = new System.Drawing.Point(3, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(170, 32);
            this.button2.TabIndex = 1;
            this.button2.Text = "Remove";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button12
            // 
            this.button12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button12.Image = oblaria.Resource.refresh_16;
            this.button12.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button12.Location = new System.Drawing.Point(3, 3);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(170, 32);
            this.button12.TabIndex = 2;
            this.button12.Text = "Refresh list";
            this.button12.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // checkBox2
            // 
            // timer2 shows it while files wait to be indexed; the constructor sets its image.
            this.checkBox2.AutoSize = true;
            this.checkBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox2.Location = new System.Drawing.Point(3, 3);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(100, 17);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "Pause";
            this.checkBox2.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox2.MinimumSize = new System.Drawing.Size(170, 32);
            this.checkBox2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label_numberOfOriginals
            // 
            this.label_numberOfOriginals.AutoSize = true;
            this.label_numberOfOriginals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_numberOfOriginals.Location = new System.Drawing.Point(3, 0);
            this.label_numberOfOriginals.Name = "label_numberOfOriginals";
            this.label_numberOfOriginals.Size = new System.Drawing.Size(100, 13);
            this.label_numberOfOriginals.TabIndex = 3;
            this.label_numberOfOriginals.Text = "Number of selected cell image originals: 0";
            this.label_numberOfOriginals.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.ForeColor = System.Drawing.Color.DarkRed;
            this.label18.Location = new System.Drawing.Point(3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Add more photos: the mosaic needs a large library of cell images.";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel3.Location = new System.Drawing.Point(3, 0);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(100, 13);
            this.linkLabel3.TabIndex = 5;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Where to download archives with photos";
            this.linkLabel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabel3_MouseClick);
            this.linkLabel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkLabel3_MouseDown);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.label_FileName, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.checkBox1, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.pictureBox1, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.linkLabel2, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.label14, 0, 6);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 8;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel8.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 0);
            this.label4.MaximumSize = new System.Drawing.Size(320, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Reading file";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(3, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 20);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // label_FileName
            // 
            this.label_FileName.AutoSize = true;
            this.label_FileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_FileName.Location = new System.Drawing.Point(3, 0);
            this.label_FileName.MaximumSize = new System.Drawing.Size(320, 0);
            this.label_FileName.Name = "label_FileName";
            this.label_FileName.Size = new System.Drawing.Size(100, 13);
            this.label_FileName.TabIndex = 2;
            this.label_FileName.Text = "from";
            this.label_FileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_FileName.Visible = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox1.Location = new System.Drawing.Point(3, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(100, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Show previews (slower)";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 240);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel2.Location = new System.Drawing.Point(3, 0);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(100, 13);
            this.linkLabel2.TabIndex = 5;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "View the gallery of photo mosaics";
            this.linkLabel2.Visible = false;
            this.linkLabel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabel2_MouseClick);
            this.linkLabel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkLabel2_MouseDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Location = new System.Drawing.Point(3, 0);
            this.label14.MaximumSize = new System.Drawing.Size(320, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Add folders with your photos. Every photo becomes a cell image of the mosaic; tick the folders to use.";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.AutoSize = true;
            this.tableLayoutPanel15.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel15.ColumnCount = 3;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.Controls.Add(this.button14, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.button15, 2, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel15.TabIndex = 2;
            // 
            // button14
            // 
            this.button14.AutoSize = true;
            this.button14.Location = new System.Drawing.Point(3, 3);
            this.button14.MinimumSize = new System.Drawing.Size(140, 34);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(140, 34);
            this.button14.TabIndex = 0;
            this.button14.Tag = "PREV2";
            this.button14.Text = "< Back";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // button15
            // 
            this.button15.AutoSize = true;
            this.button15.Location = new System.Drawing.Point(3, 3);
            this.button15.MinimumSize = new System.Drawing.Size(140, 34);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(140, 34);
            this.button15.TabIndex = 1;
            this.button15.Tag = "NEXT2";
            this.button15.Text = "Next >";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel11, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel16, 0, 1);
            this.tableLayoutPanel9.SetColumnSpan(this.tableLayoutPanel16, 2);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel9.TabIndex = 0;
            this.tableLayoutPanel9.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel9_Paint);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.numericUpDown1, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.button9, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.groupBox_gridtype, 0, 3);
            this.tableLayoutPanel11.Controls.Add(this.groupBox4, 0, 4);
            this.tableLayoutPanel11.Controls.Add(this.button8, 0, 5);
            this.tableLayoutPanel11.Controls.Add(this.label_creationOfMosaicStatus, 0, 6);
            this.tableLayoutPanel11.Controls.Add(this.progressBar_CreationOfMosaic, 0, 7);
            this.tableLayoutPanel11.Controls.Add(this.label_createCashesStatus, 0, 8);
            this.tableLayoutPanel11.Controls.Add(this.progressBar2, 0, 9);
            this.tableLayoutPanel11.Controls.Add(this.labelNumberOfSourceImages, 0, 10);
            this.tableLayoutPanel11.Controls.Add(this.labelSizeOfSourceBMP, 0, 11);
            this.tableLayoutPanel11.Controls.Add(this.label15, 0, 12);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 14;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Select the full size in cells";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown1.Increment = new decimal(new int[] {
                100,
                0,
                0,
                0});
            this.numericUpDown1.Location = new System.Drawing.Point(3, 16);
            this.numericUpDown1.Maximum = new decimal(new int[] {
                100000,
                0,
                0,
                0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(314, 20);
            this.numericUpDown1.TabIndex = 1;
            this.numericUpDown1.Value = new decimal(new int[] {
                1500,
                0,
                0,
                0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            this.numericUpDown1.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown1_Validating_1);
            // 
            // button9
            // 
            this.button9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button9.Location = new System.Drawing.Point(3, 3);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(150, 32);
            this.button9.TabIndex = 2;
            this.button9.Text = "Additional settings...";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // groupBox_gridtype
            // 
            this.groupBox_gridtype.Controls.Add(this.tableLayoutPanel13);
            this.groupBox_gridtype.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_gridtype.Location = new System.Drawing.Point(3, 3);
            this.groupBox_gridtype.Name = "groupBox_gridtype";
            this.groupBox_gridtype.Size = new System.Drawing.Size(314, 70);
            this.groupBox_gridtype.TabIndex = 3;
            this.groupBox_gridtype.TabStop = false;
            this.groupBox_gridtype.Text = "Grid type";
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.ColumnCount = 3;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.tableLayoutPanel13.Controls.Add(this.radioButton_fill, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.radioButton_gray, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.radioButton_white, 2, 0);
            this.tableLayoutPanel13.Controls.Add(this.radioButton_black, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.radioButton_red, 1, 1);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 2;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel13.TabIndex = 0;
            // 
            // radioButton_fill
            // 
            this.radioButton_fill.AutoSize = true;
            this.radioButton_fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_fill.Location = new System.Drawing.Point(3, 3);
            this.radioButton_fill.Name = "radioButton_fill";
            this.radioButton_fill.Size = new System.Drawing.Size(100, 17);
            this.radioButton_fill.TabIndex = 0;
            this.radioButton_fill.TabStop = true;
            this.radioButton_fill.Tag = "fill";
            this.radioButton_fill.Text = "Fill";
            this.radioButton_fill.UseVisualStyleBackColor = true;
            this.radioButton_fill.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton_gray
            // 
            this.radioButton_gray.AutoSize = true;
            this.radioButton_gray.Checked = true;
            this.radioButton_gray.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_gray.Location = new System.Drawing.Point(3, 3);
            this.radioButton_gray.Name = "radioButton_gray";
            this.radioButton_gray.Size = new System.Drawing.Size(100, 17);
            this.radioButton_gray.TabIndex = 1;
            this.radioButton_gray.Tag = "gray";
            this.radioButton_gray.Text = "Gray";
            this.radioButton_gray.UseVisualStyleBackColor = true;
            this.radioButton_gray.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton_white
            // 
            this.radioButton_white.AutoSize = true;
            this.radioButton_white.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_white.Location = new System.Drawing.Point(3, 3);
            this.radioButton_white.Name = "radioButton_white";
            this.radioButton_white.Size = new System.Drawing.Size(100, 17);
            this.radioButton_white.TabIndex = 2;
            this.radioButton_white.TabStop = true;
            this.radioButton_white.Tag = "white";
            this.radioButton_white.Text = "White";
            this.radioButton_white.UseVisualStyleBackColor = true;
            this.radioButton_white.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton_black
            // 
            this.radioButton_black.AutoSize = true;
            this.radioButton_black.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_black.Location = new System.Drawing.Point(3, 3);
            this.radioButton_black.Name = "radioButton_black";
            this.radioButton_black.Size = new System.Drawing.Size(100, 17);
            this.radioButton_black.TabIndex = 3;
            this.radioButton_black.TabStop = true;
            this.radioButton_black.Tag = "black";
            this.radioButton_black.Text = "Black";
            this.radioButton_black.UseVisualStyleBackColor = true;
            this.radioButton_black.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton_red
            // 
            this.radioButton_red.AutoSize = true;
            this.radioButton_red.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_red.Location = new System.Drawing.Point(3, 3);
            this.radioButton_red.Name = "radioButton_red";
            this.radioButton_red.Size = new System.Drawing.Size(100, 17);
            this.radioButton_red.TabIndex = 4;
            this.radioButton_red.TabStop = true;
            this.radioButton_red.Tag = "red";
            this.radioButton_red.Text = "Red";
            this.radioButton_red.UseVisualStyleBackColor = true;
            this.radioButton_red.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tableLayoutPanel18);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(314, 60);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Merge the cells of a level";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 3;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.tableLayoutPanel18.Controls.Add(this.button10, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.button18, 1, 0);
            this.tableLayoutPanel18.Controls.Add(this.button19, 2, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel18.TabIndex = 0;
            // 
            // button10
            // 
            this.button10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button10.Location = new System.Drawing.Point(3, 3);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(90, 30);
            this.button10.TabIndex = 0;
            this.button10.Text = "Level 4";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button18
            // 
            this.button18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button18.Location = new System.Drawing.Point(3, 3);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(90, 30);
            this.button18.TabIndex = 1;
            this.button18.Text = "Level 5";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button19
            // 
            this.button19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button19.Location = new System.Drawing.Point(3, 3);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(90, 30);
            this.button19.TabIndex = 2;
            this.button19.Text = "Level 6";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button8
            // 
            this.button8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.Location = new System.Drawing.Point(3, 3);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(150, 40);
            this.button8.TabIndex = 5;
            this.button8.Text = "Make grid";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label_creationOfMosaicStatus
            // 
            this.label_creationOfMosaicStatus.AutoSize = true;
            this.label_creationOfMosaicStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_creationOfMosaicStatus.Location = new System.Drawing.Point(3, 0);
            this.label_creationOfMosaicStatus.MaximumSize = new System.Drawing.Size(314, 0);
            this.label_creationOfMosaicStatus.Name = "label_creationOfMosaicStatus";
            this.label_creationOfMosaicStatus.Size = new System.Drawing.Size(100, 13);
            this.label_creationOfMosaicStatus.TabIndex = 6;
            this.label_creationOfMosaicStatus.Text = "";
            this.label_creationOfMosaicStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_creationOfMosaicStatus.Visible = false;
            // 
            // progressBar_CreationOfMosaic
            // 
            this.progressBar_CreationOfMosaic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_CreationOfMosaic.Location = new System.Drawing.Point(3, 3);
            this.progressBar_CreationOfMosaic.Name = "progressBar_CreationOfMosaic";
            this.progressBar_CreationOfMosaic.Size = new System.Drawing.Size(100, 20);
            this.progressBar_CreationOfMosaic.TabIndex = 7;
            this.progressBar_CreationOfMosaic.Visible = false;
            // 
            // label_createCashesStatus
            // 
            this.label_createCashesStatus.AutoSize = true;
            this.label_createCashesStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_createCashesStatus.Location = new System.Drawing.Point(3, 0);
            this.label_createCashesStatus.MaximumSize = new System.Drawing.Size(314, 0);
            this.label_createCashesStatus.Name = "label_createCashesStatus";
            this.label_createCashesStatus.Size = new System.Drawing.Size(100, 13);
            this.label_createCashesStatus.TabIndex = 8;
            this.label_createCashesStatus.Text = "";
            this.label_createCashesStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_createCashesStatus.Visible = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar2.Location = new System.Drawing.Point(3, 3);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(100, 20);
            this.progressBar2.TabIndex = 9;
            this.progressBar2.Visible = false;
            // 
            // labelNumberOfSourceImages
            // 
            this.labelNumberOfSourceImages.AutoSize = true;
            this.labelNumberOfSourceImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNumberOfSourceImages.Location = new System.Drawing.Point(3, 0);
            this.labelNumberOfSourceImages.Name = "labelNumberOfSourceImages";
            this.labelNumberOfSourceImages.Size = new System.Drawing.Size(100, 13);
            this.labelNumberOfSourceImages.TabIndex = 10;
            this.labelNumberOfSourceImages.Text = "Number of source images = 0";
            this.labelNumberOfSourceImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSizeOfSourceBMP
            // 
            this.labelSizeOfSourceBMP.AutoSize = true;
            this.labelSizeOfSourceBMP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSizeOfSourceBMP.Location = new System.Drawing.Point(3, 0);
            this.labelSizeOfSourceBMP.Name = "labelSizeOfSourceBMP";
            this.labelSizeOfSourceBMP.Size = new System.Drawing.Size(100, 13);
            this.labelSizeOfSourceBMP.TabIndex = 11;
            this.labelSizeOfSourceBMP.Text = "";
            this.labelSizeOfSourceBMP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Location = new System.Drawing.Point(3, 0);
            this.label15.MaximumSize = new System.Drawing.Size(314, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 13);
            this.label15.TabIndex = 12;
            this.label15.Text = "Left click on the grid splits a cell, right click merges it. Then create the photomosaic.";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.drawingBoard2);
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(323, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(930, 860);
            this.panel4.TabIndex = 1;
            // 
            // drawingBoard2
            // 
            this.drawingBoard2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingBoard2.Location = new System.Drawing.Point(0, 0);
            this.drawingBoard2.Name = "drawingBoard2";
            this.drawingBoard2.Size = new System.Drawing.Size(928, 858);
            this.drawingBoard2.TabIndex = 0;
            this.drawingBoard2.Load += new System.EventHandler(this.drawingBoard2_Load);
            this.drawingBoard2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drawingBoard2_MouseDown);
            this.drawingBoard2.Resize += new System.EventHandler(this.drawingBoard2_Resize);
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.AutoSize = true;
            this.tableLayoutPanel16.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel16.ColumnCount = 3;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.Controls.Add(this.button16, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.button17, 2, 0);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel16.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 1;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel16.TabIndex = 2;
            // 
            // button16
            // 
            this.button16.AutoSize = true;
            this.button16.Location = new System.Drawing.Point(3, 3);
            this.button16.MinimumSize = new System.Drawing.Size(140, 34);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(140, 34);
            this.button16.TabIndex = 0;
            this.button16.Tag = "PREV3";
            this.button16.Text = "< Back";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // button17
            // 
            this.button17.AutoSize = true;
            this.button17.Location = new System.Drawing.Point(3, 3);
            this.button17.MinimumSize = new System.Drawing.Size(140, 34);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(140, 34);
            this.button17.TabIndex = 1;
            this.button17.Tag = "NEXT3";
            this.button17.Text = "Next >";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.ColumnCount = 1;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.tableLayoutPanel20, 0, 1);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel19.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 2;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel19.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel21);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer_right_controls);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(1250, 860);
            this.splitContainer1.SplitterDistance = 790;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.ColumnCount = 1;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.Controls.Add(this.tableLayoutPanel22, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 2;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel21.TabIndex = 0;
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.AutoSize = true;
            this.tableLayoutPanel22.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel22.ColumnCount = 11;
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel22.Controls.Add(this.label22, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.OutputViewZoomOut, 1, 0);
            this.tableLayoutPanel22.Controls.Add(this.OutputViewZoomMin, 2, 0);
            this.tableLayoutPanel22.Controls.Add(this.button4, 3, 0);
            this.tableLayoutPanel22.Controls.Add(this.button5, 4, 0);
            this.tableLayoutPanel22.Controls.Add(this.button6, 5, 0);
            this.tableLayoutPanel22.Controls.Add(this.button7, 6, 0);
            this.tableLayoutPanel22.Controls.Add(this.OutputViewZoomMax, 7, 0);
            this.tableLayoutPanel22.Controls.Add(this.OutputViewZoomIn, 8, 0);
            this.tableLayoutPanel22.Controls.Add(this.checkBox3, 9, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel22.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel22.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.RowCount = 1;
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel22.TabIndex = 0;
            // 
            // OutputViewZoomOut
            // 
            this.OutputViewZoomOut.AutoSize = true;
            this.OutputViewZoomOut.Location = new System.Drawing.Point(3, 3);
            this.OutputViewZoomOut.MinimumSize = new System.Drawing.Size(32, 28);
            this.OutputViewZoomOut.Name = "OutputViewZoomOut";
            this.OutputViewZoomOut.Size = new System.Drawing.Size(32, 28);
            this.OutputViewZoomOut.TabIndex = 1;
            this.OutputViewZoomOut.Tag = "ZOOMOUT";
            this.OutputViewZoomOut.Text = "-";
            this.OutputViewZoomOut.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.OutputViewZoomOut, "Zoom out");
            this.OutputViewZoomOut.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // OutputViewZoomMin
            // 
            this.OutputViewZoomMin.AutoSize = true;
            this.OutputViewZoomMin.Location = new System.Drawing.Point(3, 3);
            this.OutputViewZoomMin.MinimumSize = new System.Drawing.Size(32, 28);
            this.OutputViewZoomMin.Name = "OutputViewZoomMin";
            this.OutputViewZoomMin.Size = new System.Drawing.Size(32, 28);
            this.OutputViewZoomMin.TabIndex = 2;
            this.OutputViewZoomMin.Tag = "MIN";
            this.OutputViewZoomMin.Text = "1";
            this.OutputViewZoomMin.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.OutputViewZoomMin, "Smallest cells");
            this.OutputViewZoomMin.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // button4
            // 
            this.button4.AutoSize = true;
            this.button4.Location = new System.Drawing.Point(3, 3);
            this.button4.MinimumSize = new System.Drawing.Size(32, 28);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(32, 28);
            this.button4.TabIndex = 3;
            this.button4.Tag = "ZOOM2";
            this.button4.Text = "2";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // button5
            // 
            this.button5.AutoSize = true;
            this.button5.Location = new System.Drawing.Point(3, 3);
            this.button5.MinimumSize = new System.Drawing.Size(32, 28);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(32, 28);
            this.button5.TabIndex = 4;
            this.button5.Tag = "ZOOM3";
            this.button5.Text = "3";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // button6
            // 
            this.button6.AutoSize = true;
            this.button6.Location = new System.Drawing.Point(3, 3);
            this.button6.MinimumSize = new System.Drawing.Size(32, 28);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(32, 28);
            this.button6.TabIndex = 5;
            this.button6.Tag = "ZOOM4";
            this.button6.Text = "4";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // button7
            // 
            this.button7.AutoSize = true;
            this.button7.Location = new System.Drawing.Point(3, 3);
            this.button7.MinimumSize = new System.Drawing.Size(32, 28);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(32, 28);
            this.button7.TabIndex = 6;
            this.button7.Tag = "ZOOM5";
            this.button7.Text = "5";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // OutputViewZoomMax
            // 
            this.OutputViewZoomMax.AutoSize = true;
            this.OutputViewZoomMax.Location = new System.Drawing.Point(3, 3);
            this.OutputViewZoomMax.MinimumSize = new System.Drawing.Size(32, 28);
            this.OutputViewZoomMax.Name = "OutputViewZoomMax";
            this.OutputViewZoomMax.Size = new System.Drawing.Size(32, 28);
            this.OutputViewZoomMax.TabIndex = 7;
            this.OutputViewZoomMax.Tag = "MAX";
            this.OutputViewZoomMax.Text = "6";
            this.OutputViewZoomMax.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.OutputViewZoomMax, "Largest cells");
            this.OutputViewZoomMax.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // OutputViewZoomIn
            // 
            this.OutputViewZoomIn.AutoSize = true;
            this.OutputViewZoomIn.Location = new System.Drawing.Point(3, 3);
            this.OutputViewZoomIn.MinimumSize = new System.Drawing.Size(32, 28);
            this.OutputViewZoomIn.Name = "OutputViewZoomIn";
            this.OutputViewZoomIn.Size = new System.Drawing.Size(32, 28);
            this.OutputViewZoomIn.TabIndex = 8;
            this.OutputViewZoomIn.Tag = "ZOOMIN";
            this.OutputViewZoomIn.Text = "+";
            this.OutputViewZoomIn.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.OutputViewZoomIn, "Zoom in");
            this.OutputViewZoomIn.Click += new System.EventHandler(this.OutputViewZoom_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.Location = new System.Drawing.Point(3, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Zoom:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox3.Location = new System.Drawing.Point(3, 3);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(100, 17);
            this.checkBox3.TabIndex = 9;
            this.checkBox3.Text = "Mark duplicates";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 820);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel1_Scroll);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // splitContainer_right_controls
            // 
            this.splitContainer_right_controls.Panel1.Controls.Add(this.tableLayoutPanel24);
            this.splitContainer_right_controls.Panel2.Controls.Add(this.tableLayoutPanel26);
            this.splitContainer_right_controls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_right_controls.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_right_controls.Name = "splitContainer_right_controls";
            this.splitContainer_right_controls.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer_right_controls.Size = new System.Drawing.Size(454, 860);
            this.splitContainer_right_controls.SplitterDistance = 360;
            this.splitContainer_right_controls.SplitterWidth = 6;
            this.splitContainer_right_controls.TabIndex = 1;
            // 
            // tableLayoutPanel24
            // 
            this.tableLayoutPanel24.ColumnCount = 1;
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.Controls.Add(this.tableLayoutPanel25, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel24.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel24.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            this.tableLayoutPanel24.RowCount = 2;
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel24.TabIndex = 0;
            // 
            // tableLayoutPanel25
            // 
            this.tableLayoutPanel25.AutoSize = true;
            this.tableLayoutPanel25.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel25.ColumnCount = 6;
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel25.Controls.Add(this.lZoomInfo, 0, 0);
            this.tableLayoutPanel25.Controls.Add(this.SrcViewZoomOut, 1, 0);
            this.tableLayoutPanel25.Controls.Add(this.SrcViewZoomIn, 2, 0);
            this.tableLayoutPanel25.Controls.Add(this.bmaxZoom, 3, 0);
            this.tableLayoutPanel25.Controls.Add(this.chackBoxShowBoxes, 4, 0);
            this.tableLayoutPanel25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel25.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel25.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel25.Name = "tableLayoutPanel25";
            this.tableLayoutPanel25.RowCount = 1;
            this.tableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel25.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel25.TabIndex = 0;
            // 
            // lZoomInfo
            // 
            this.lZoomInfo.AutoSize = true;
            this.lZoomInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lZoomInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lZoomInfo.Location = new System.Drawing.Point(3, 0);
            this.lZoomInfo.Name = "lZoomInfo";
            this.lZoomInfo.Size = new System.Drawing.Size(100, 13);
            this.lZoomInfo.TabIndex = 0;
            this.lZoomInfo.Text = "Image preview";
            this.lZoomInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SrcViewZoomOut
            // 
            this.SrcViewZoomOut.AutoSize = true;
            this.SrcViewZoomOut.Location = new System.Drawing.Point(3, 3);
            this.SrcViewZoomOut.MinimumSize = new System.Drawing.Size(32, 28);
            this.SrcViewZoomOut.Name = "SrcViewZoomOut";
            this.SrcViewZoomOut.Size = new System.Drawing.Size(32, 28);
            this.SrcViewZoomOut.TabIndex = 1;
            this.SrcViewZoomOut.Text = "-";
            this.SrcViewZoomOut.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.SrcViewZoomOut, "Zoom out");
            this.SrcViewZoomOut.Click += new System.EventHandler(this.SrcViewZoomOut_Click);
            // 
            // SrcViewZoomIn
            // 
            this.SrcViewZoomIn.AutoSize = true;
            this.SrcViewZoomIn.Location = new System.Drawing.Point(3, 3);
            this.SrcViewZoomIn.MinimumSize = new System.Drawing.Size(32, 28);
            this.SrcViewZoomIn.Name = "SrcViewZoomIn";
            this.SrcViewZoomIn.Size = new System.Drawing.Size(32, 28);
            this.SrcViewZoomIn.TabIndex = 2;
            this.SrcViewZoomIn.Text = "+";
            this.SrcViewZoomIn.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.SrcViewZoomIn, "Zoom in");
            this.SrcViewZoomIn.Click += new System.EventHandler(this.SrcViewZoomIn_Click);
            // 
            // bmaxZoom
            // 
            this.bmaxZoom.AutoSize = true;
            this.bmaxZoom.Location = new System.Drawing.Point(3, 3);
            this.bmaxZoom.MinimumSize = new System.Drawing.Size(44, 28);
            this.bmaxZoom.Name = "bmaxZoom";
            this.bmaxZoom.Size = new System.Drawing.Size(44, 28);
            this.bmaxZoom.TabIndex = 3;
            this.bmaxZoom.Text = "Max";
            this.bmaxZoom.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.bmaxZoom, "Largest preview");
            this.bmaxZoom.Click += new System.EventHandler(this.bmaxZoom_Click);
            // 
            // chackBoxShowBoxes
            // 
            this.chackBoxShowBoxes.AutoSize = true;
            this.chackBoxShowBoxes.Checked = true;
            this.chackBoxShowBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chackBoxShowBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chackBoxShowBoxes.Location = new System.Drawing.Point(3, 3);
            this.chackBoxShowBoxes.Name = "chackBoxShowBoxes";
            this.chackBoxShowBoxes.Size = new System.Drawing.Size(100, 17);
            this.chackBoxShowBoxes.TabIndex = 4;
            this.chackBoxShowBoxes.Text = "Grid";
            this.chackBoxShowBoxes.UseVisualStyleBackColor = true;
            this.chackBoxShowBoxes.Click += new System.EventHandler(this.chackBoxShowBoxes_Click);
            this.chackBoxShowBoxes.CheckedChanged += new System.EventHandler(this.chackBoxShowBoxes_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(448, 320);
            this.panel2.TabIndex = 1;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            this.panel2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel2_Scroll);
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // tableLayoutPanel26
            // 
            this.tableLayoutPanel26.ColumnCount = 1;
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel26.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel26.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel26.Controls.Add(this.groupBox_OverlayType, 0, 2);
            this.tableLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel26.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel26.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";
            this.tableLayoutPanel26.RowCount = 3;
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel26.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel26.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Cell images";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(448, 300);
            this.panel3.TabIndex = 1;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            this.panel3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel3_Scroll);
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            // 
            // groupBox_OverlayType
            // 
            this.groupBox_OverlayType.Controls.Add(this.tableLayoutPanel12);
            this.groupBox_OverlayType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_OverlayType.Location = new System.Drawing.Point(3, 3);
            this.groupBox_OverlayType.Name = "groupBox_OverlayType";
            this.groupBox_OverlayType.Size = new System.Drawing.Size(448, 120);
            this.groupBox_OverlayType.TabIndex = 2;
            this.groupBox_OverlayType.TabStop = false;
            this.groupBox_OverlayType.Text = "Overlay type";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 3;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.tableLayoutPanel12.Controls.Add(this.radioButton_none, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.radioButton_classic, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.radioButton_advanced, 2, 0);
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel27, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.pictureBox7, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.button_applyOverlay, 2, 2);
            this.tableLayoutPanel12.SetColumnSpan(this.tableLayoutPanel27, 3);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // radioButton_none
            // 
            this.radioButton_none.AutoSize = true;
            this.radioButton_none.Checked = true;
            this.radioButton_none.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_none.Location = new System.Drawing.Point(3, 3);
            this.radioButton_none.Name = "radioButton_none";
            this.radioButton_none.Size = new System.Drawing.Size(100, 17);
            this.radioButton_none.TabIndex = 0;
            this.radioButton_none.Text = "None";
            this.radioButton_none.UseVisualStyleBackColor = true;
            this.radioButton_none.CheckedChanged += new System.EventHandler(this.radioButton_none_CheckedChanged);
            // 
            // radioButton_classic
            // 
            this.radioButton_classic.AutoSize = true;
            this.radioButton_classic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_classic.Location = new System.Drawing.Point(3, 3);
            this.radioButton_classic.Name = "radioButton_classic";
            this.radioButton_classic.Size = new System.Drawing.Size(100, 17);
            this.radioButton_classic.TabIndex = 1;
            this.radioButton_classic.TabStop = true;
            this.radioButton_classic.Text = "Classic";
            this.radioButton_classic.UseVisualStyleBackColor = true;
            this.radioButton_classic.CheckedChanged += new System.EventHandler(this.radioButton_none_CheckedChanged);
            // 
            // radioButton_advanced
            // 
            this.radioButton_advanced.AutoSize = true;
            this.radioButton_advanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_advanced.Location = new System.Drawing.Point(3, 3);
            this.radioButton_advanced.Name = "radioButton_advanced";
            this.radioButton_advanced.Size = new System.Drawing.Size(100, 17);
            this.radioButton_advanced.TabIndex = 2;
            this.radioButton_advanced.TabStop = true;
            this.radioButton_advanced.Text = "Advanced";
            this.radioButton_advanced.UseVisualStyleBackColor = true;
            this.radioButton_advanced.CheckedChanged += new System.EventHandler(this.radioButton_none_CheckedChanged);
            // 
            // tableLayoutPanel27
            // 
            this.tableLayoutPanel27.AutoSize = true;
            this.tableLayoutPanel27.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel27.ColumnCount = 2;
            this.tableLayoutPanel27.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel27.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel27.Controls.Add(this.colorSlider1, 0, 0);
            this.tableLayoutPanel27.Controls.Add(this.label_overlayPercent, 1, 0);
            this.tableLayoutPanel27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel27.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel27.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";
            this.tableLayoutPanel27.RowCount = 1;
            this.tableLayoutPanel27.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel27.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel27.TabIndex = 3;
            // 
            // colorSlider1
            // 
            this.colorSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider1.Location = new System.Drawing.Point(3, 3);
            this.colorSlider1.Maximum = 255;
            this.colorSlider1.Name = "colorSlider1";
            this.colorSlider1.Size = new System.Drawing.Size(380, 26);
            this.colorSlider1.TabIndex = 0;
            this.colorSlider1.ThumbSize = 10;
            this.colorSlider1.Value = 0;
            this.colorSlider1.ValueChanged += new System.EventHandler(this.colorSlider1_ValueChanged);
            // 
            // label_overlayPercent
            // 
            this.label_overlayPercent.AutoSize = true;
            this.label_overlayPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_overlayPercent.Location = new System.Drawing.Point(3, 0);
            this.label_overlayPercent.Name = "label_overlayPercent";
            this.label_overlayPercent.Size = new System.Drawing.Size(100, 13);
            this.label_overlayPercent.TabIndex = 1;
            this.label_overlayPercent.Text = "0%";
            this.label_overlayPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Location = new System.Drawing.Point(3, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(24, 24);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.TabStop = false;
            // 
            // button_applyOverlay
            // 
            this.button_applyOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_applyOverlay.Location = new System.Drawing.Point(3, 3);
            this.button_applyOverlay.Name = "button_applyOverlay";
            this.button_applyOverlay.Size = new System.Drawing.Size(140, 30);
            this.button_applyOverlay.TabIndex = 5;
            this.button_applyOverlay.Text = "Apply";
            this.button_applyOverlay.UseVisualStyleBackColor = true;
            this.button_applyOverlay.Click += new System.EventHandler(this.button_applyOverlay_Click);
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel20.ColumnCount = 3;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.Controls.Add(this.button20, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.button11, 2, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel20.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 1;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel20.TabIndex = 1;
            // 
            // button20
            // 
            this.button20.AutoSize = true;
            this.button20.Location = new System.Drawing.Point(3, 3);
            this.button20.MinimumSize = new System.Drawing.Size(140, 34);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(140, 34);
            this.button20.TabIndex = 0;
            this.button20.Tag = "PREV4";
            this.button20.Text = "< Back";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // button11
            // 
            this.button11.AutoSize = true;
            this.button11.Location = new System.Drawing.Point(3, 3);
            this.button11.MinimumSize = new System.Drawing.Size(140, 34);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(140, 34);
            this.button11.TabIndex = 1;
            this.button11.Tag = "NEXT4";
            this.button11.Text = "Next >";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.buttonPrevNext_Click);
            // 
            // tableLayoutPanel29
            // 
            this.tableLayoutPanel29.ColumnCount = 2;
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel29.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel29.Controls.Add(this.tableLayoutPanel31, 1, 0);
            this.tableLayoutPanel29.Controls.Add(this.tableLayoutPanel23, 0, 1);
            this.tableLayoutPanel29.SetColumnSpan(this.tableLayoutPanel23, 2);
            this.tableLayoutPanel29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel29.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel29.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";
            this.tableLayoutPanel29.RowCount = 2;
            this.tableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel29.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel29.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel10);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(620, 860);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Save the photomosaic";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.label26, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel17, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelSizeInPixels, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.checkBox_boolAddWatermarkCheckboxView, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.checkBox_tree_renders_enable, 0, 4);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel28, 0, 5);
            this.tableLayoutPanel10.Controls.Add(this.bSave, 0, 6);
            this.tableLayoutPanel10.Controls.Add(this.progressBar_SavingProcess, 0, 7);
            this.tableLayoutPanel10.Controls.Add(this.label11, 0, 8);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel3, 0, 9);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel5, 0, 10);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 12;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(3, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(100, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Select the full size in pixels";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.AutoSize = true;
            this.tableLayoutPanel17.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel17.ColumnCount = 4;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.Controls.Add(this.label23, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.label21, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.colorSlider_sizeofphotomosaic, 2, 0);
            this.tableLayoutPanel17.Controls.Add(this.label20, 3, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel17.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Location = new System.Drawing.Point(3, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(100, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Zoom";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label21.Location = new System.Drawing.Point(3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "Small file";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorSlider_sizeofphotomosaic
            // 
            this.colorSlider_sizeofphotomosaic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_sizeofphotomosaic.Location = new System.Drawing.Point(3, 3);
            this.colorSlider_sizeofphotomosaic.Maximum = 450;
            this.colorSlider_sizeofphotomosaic.Minimum = 1;
            this.colorSlider_sizeofphotomosaic.Name = "colorSlider_sizeofphotomosaic";
            this.colorSlider_sizeofphotomosaic.Size = new System.Drawing.Size(400, 30);
            this.colorSlider_sizeofphotomosaic.TabIndex = 2;
            this.colorSlider_sizeofphotomosaic.ThumbSize = 10;
            this.colorSlider_sizeofphotomosaic.Value = 100;
            this.colorSlider_sizeofphotomosaic.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Location = new System.Drawing.Point(3, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Large file";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSizeInPixels
            // 
            this.labelSizeInPixels.AutoSize = true;
            this.labelSizeInPixels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSizeInPixels.Location = new System.Drawing.Point(3, 0);
            this.labelSizeInPixels.Name = "labelSizeInPixels";
            this.labelSizeInPixels.Size = new System.Drawing.Size(100, 13);
            this.labelSizeInPixels.TabIndex = 2;
            this.labelSizeInPixels.Text = "";
            this.labelSizeInPixels.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_boolAddWatermarkCheckboxView
            // 
            this.checkBox_boolAddWatermarkCheckboxView.AutoSize = true;
            this.checkBox_boolAddWatermarkCheckboxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_boolAddWatermarkCheckboxView.Location = new System.Drawing.Point(3, 3);
            this.checkBox_boolAddWatermarkCheckboxView.Name = "checkBox_boolAddWatermarkCheckboxView";
            this.checkBox_boolAddWatermarkCheckboxView.Size = new System.Drawing.Size(100, 17);
            this.checkBox_boolAddWatermarkCheckboxView.TabIndex = 3;
            this.checkBox_boolAddWatermarkCheckboxView.Text = "Add watermark";
            this.checkBox_boolAddWatermarkCheckboxView.UseVisualStyleBackColor = true;
            // 
            // checkBox_tree_renders_enable
            // 
            this.checkBox_tree_renders_enable.AutoSize = true;
            this.checkBox_tree_renders_enable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_tree_renders_enable.Location = new System.Drawing.Point(3, 3);
            this.checkBox_tree_renders_enable.Name = "checkBox_tree_renders_enable";
            this.checkBox_tree_renders_enable.Size = new System.Drawing.Size(100, 17);
            this.checkBox_tree_renders_enable.TabIndex = 4;
            this.checkBox_tree_renders_enable.Text = "Tree renders";
            this.checkBox_tree_renders_enable.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel28
            // 
            this.tableLayoutPanel28.AutoSize = true;
            this.tableLayoutPanel28.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel28.ColumnCount = 2;
            this.tableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel28.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel28.Controls.Add(this.label_cid, 0, 0);
            this.tableLayoutPanel28.Controls.Add(this.textBox_cid, 1, 0);
            this.tableLayoutPanel28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel28.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel28.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel28.Name = "tableLayoutPanel28";
            this.tableLayoutPanel28.RowCount = 1;
            this.tableLayoutPanel28.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel28.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel28.TabIndex = 5;
            // 
            // label_cid
            // 
            this.label_cid.AutoSize = true;
            this.label_cid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_cid.Location = new System.Drawing.Point(3, 0);
            this.label_cid.Name = "label_cid";
            this.label_cid.Size = new System.Drawing.Size(100, 13);
            this.label_cid.TabIndex = 0;
            this.label_cid.Text = "Collage ID:";
            this.label_cid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_cid
            // 
            this.textBox_cid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_cid.Location = new System.Drawing.Point(3, 3);
            this.textBox_cid.Name = "textBox_cid";
            this.textBox_cid.Size = new System.Drawing.Size(300, 20);
            this.textBox_cid.TabIndex = 1;
            this.textBox_cid.TextChanged += new System.EventHandler(this.textBox_cid_TextChanged);
            this.textBox_cid.VisibleChanged += new System.EventHandler(this.textBox_cid_VisibleChanged);
            // 
            // bSave
            // 
            this.bSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSave.Location = new System.Drawing.Point(3, 3);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(150, 40);
            this.bSave.TabIndex = 6;
            this.bSave.Text = "Save as...";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            this.bSave.TextChanged += new System.EventHandler(this.bSave_TextChanged);
            // 
            // progressBar_SavingProcess
            // 
            this.progressBar_SavingProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_SavingProcess.Location = new System.Drawing.Point(3, 3);
            this.progressBar_SavingProcess.Name = "progressBar_SavingProcess";
            this.progressBar_SavingProcess.Size = new System.Drawing.Size(100, 20);
            this.progressBar_SavingProcess.TabIndex = 7;
            this.progressBar_SavingProcess.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(3, 0);
            this.label11.MaximumSize = new System.Drawing.Size(600, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 13);
            this.label11.TabIndex = 8;
            this.label11.Text = "Choose the size of the photomosaic and save it as JPEG, BMP, TIF or PNG.";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            // No code reads the controls of this row and the next; they stay hidden.
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Controls.Add(this.label_SelectedFolder, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.button_browseToFolder, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel3.TabIndex = 9;
            this.tableLayoutPanel3.Visible = false;
            // 
            // label_SelectedFolder
            // 
            this.label_SelectedFolder.AutoSize = true;
            this.label_SelectedFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SelectedFolder.Location = new System.Drawing.Point(3, 0);
            this.label_SelectedFolder.Name = "label_SelectedFolder";
            this.label_SelectedFolder.Size = new System.Drawing.Size(100, 13);
            this.label_SelectedFolder.TabIndex = 0;
            this.label_SelectedFolder.Text = "";
            this.label_SelectedFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_browseToFolder
            // 
            this.button_browseToFolder.AutoSize = true;
            this.button_browseToFolder.Location = new System.Drawing.Point(3, 3);
            this.button_browseToFolder.MinimumSize = new System.Drawing.Size(100, 28);
            this.button_browseToFolder.Name = "button_browseToFolder";
            this.button_browseToFolder.Size = new System.Drawing.Size(100, 28);
            this.button_browseToFolder.TabIndex = 1;
            this.button_browseToFolder.Text = "Browse...";
            this.button_browseToFolder.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBox2, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.checkBox_isPutToSubfolder, 2, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel5.TabIndex = 10;
            this.tableLayoutPanel5.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Subfolder:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox2
            // 
            this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox2.Location = new System.Drawing.Point(3, 3);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            this.textBox2.TabIndex = 1;
            // 
            // checkBox_isPutToSubfolder
            // 
            this.checkBox_isPutToSubfolder.AutoSize = true;
            this.checkBox_isPutToSubfolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_isPutToSubfolder.Location = new System.Drawing.Point(3, 3);
            this.checkBox_isPutToSubfolder.Name = "checkBox_isPutToSubfolder";
            this.checkBox_isPutToSubfolder.Size = new System.Drawing.Size(100, 17);
            this.checkBox_isPutToSubfolder.TabIndex = 2;
            this.checkBox_isPutToSubfolder.Text = "Put to subfolder";
            this.checkBox_isPutToSubfolder.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel31
            // 
            this.tableLayoutPanel31.ColumnCount = 1;
            this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel31.Controls.Add(this.label17, 0, 0);
            this.tableLayoutPanel31.Controls.Add(this.linkLabel1, 0, 1);
            this.tableLayoutPanel31.Controls.Add(this.label_header_of_registration_info, 0, 2);
            this.tableLayoutPanel31.Controls.Add(this.tableLayoutPanel36, 0, 3);
            this.tableLayoutPanel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel31.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel31.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel31.Name = "tableLayoutPanel31";
            this.tableLayoutPanel31.RowCount = 5;
            this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel31.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel31.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.ForeColor = System.Drawing.Color.DarkRed;
            this.label17.Location = new System.Drawing.Point(3, 0);
            this.label17.MaximumSize = new System.Drawing.Size(600, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "This is an unregistered version: the saved photomosaic carries a watermark.";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel1.Location = new System.Drawing.Point(3, 0);
            this.linkLabel1.MaximumSize = new System.Drawing.Size(600, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(100, 13);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Purchase";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            this.linkLabel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.linkLabel1_MouseClick);
            this.linkLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.linkLabel1_MouseDown);
            // 
            // label_header_of_registration_info
            // 
            this.label_header_of_registration_info.AutoSize = true;
            this.label_header_of_registration_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_header_of_registration_info.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_header_of_registration_info.Location = new System.Drawing.Point(3, 0);
            this.label_header_of_registration_info.Name = "label_header_of_registration_info";
            this.label_header_of_registration_info.Size = new System.Drawing.Size(100, 13);
            this.label_header_of_registration_info.TabIndex = 2;
            this.label_header_of_registration_info.Text = "Registration";
            this.label_header_of_registration_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel36
            // 
            this.tableLayoutPanel36.AutoSize = true;
            this.tableLayoutPanel36.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel36.ColumnCount = 2;
            this.tableLayoutPanel36.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel36.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel36.Controls.Add(this.pictureBox3, 0, 0);
            this.tableLayoutPanel36.Controls.Add(this.pictureBox4, 1, 0);
            this.tableLayoutPanel36.Controls.Add(this.label_before_registration, 0, 1);
            this.tableLayoutPanel36.Controls.Add(this.label_after_registration, 1, 1);
            this.tableLayoutPanel36.Controls.Add(this.label_before_registration_full, 0, 2);
            this.tableLayoutPanel36.Controls.Add(this.label_after_registration_full, 1, 2);
            this.tableLayoutPanel36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel36.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel36.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel36.Name = "tableLayoutPanel36";
            this.tableLayoutPanel36.RowCount = 3;
            this.tableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel36.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel36.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel36.TabIndex = 3;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Location = new System.Drawing.Point(3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(240, 180);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click_1);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Location = new System.Drawing.Point(3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(240, 180);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 1;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            // 
            // label_before_registration
            // 
            this.label_before_registration.AutoSize = true;
            this.label_before_registration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_before_registration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_before_registration.Location = new System.Drawing.Point(3, 0);
            this.label_before_registration.Name = "label_before_registration";
            this.label_before_registration.Size = new System.Drawing.Size(100, 13);
            this.label_before_registration.TabIndex = 2;
            this.label_before_registration.Text = "Before registration";
            this.label_before_registration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_after_registration
            // 
            this.label_after_registration.AutoSize = true;
            this.label_after_registration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_after_registration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_after_registration.Location = new System.Drawing.Point(3, 0);
            this.label_after_registration.Name = "label_after_registration";
            this.label_after_registration.Size = new System.Drawing.Size(100, 13);
            this.label_after_registration.TabIndex = 3;
            this.label_after_registration.Text = "After registration";
            this.label_after_registration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_before_registration_full
            // 
            this.label_before_registration_full.AutoSize = true;
            this.label_before_registration_full.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_before_registration_full.Location = new System.Drawing.Point(3, 0);
            this.label_before_registration_full.MaximumSize = new System.Drawing.Size(300, 0);
            this.label_before_registration_full.Name = "label_before_registration_full";
            this.label_before_registration_full.Size = new System.Drawing.Size(100, 13);
            this.label_before_registration_full.TabIndex = 4;
            this.label_before_registration_full.Text = "The photomosaic is saved with a watermark.";
            this.label_before_registration_full.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_after_registration_full
            // 
            this.label_after_registration_full.AutoSize = true;
            this.label_after_registration_full.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_after_registration_full.Location = new System.Drawing.Point(3, 0);
            this.label_after_registration_full.MaximumSize = new System.Drawing.Size(300, 0);
            this.label_after_registration_full.Name = "label_after_registration_full";
            this.label_after_registration_full.Size = new System.Drawing.Size(100, 13);
            this.label_after_registration_full.TabIndex = 5;
            this.label_after_registration_full.Text = "The photomosaic is saved without a watermark.";
            this.label_after_registration_full.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel23
            // 
            this.tableLayoutPanel23.AutoSize = true;
            this.tableLayoutPanel23.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel23.ColumnCount = 3;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel23.Controls.Add(this.button21, 0, 0);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel23.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 1;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel23.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel23.TabIndex = 2;
            // 
            // button21
            // 
            this.button21.AutoSize = true;
            this.button21.Location = new System.Drawing.Point(3, 3);
            this.button21.MinimumSize = new System.Drawing.Size(140, 34);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(140, 34);
            this.button21.TabIndex = 0;
            this.button21.Tag = "PREV5";
            this.button21.Text = "< Back";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.buttonPrevNext_Click);
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_NumberOfImages,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel2});
            this.statusStrip.Location = new System.Drawing.Point(0, 963);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1264, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_NumberOfImages
            // 
            this.toolStripStatusLabel_NumberOfImages.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel_NumberOfImages.Name = "toolStripStatusLabel_NumberOfImages";
            this.toolStripStatusLabel_NumberOfImages.Size = new System.Drawing.Size(900, 17);
            this.toolStripStatusLabel_NumberOfImages.Spring = true;
            this.toolStripStatusLabel_NumberOfImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel_NumberOfImages.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(200, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.IsLink = true;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(110, 17);
            this.toolStripStatusLabel2.Text = "Video tutorials";
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // contextMenuStrip_Merge_Layer
            // 
            // No code uses this menu or its items; it is attached to no control.
            this.contextMenuStrip_Merge_Layer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_l3,
            this.toolStripMenuItem_l4,
            this.toolStripMenuItem_l5});
            this.contextMenuStrip_Merge_Layer.Name = "contextMenuStrip_Merge_Layer";
            this.contextMenuStrip_Merge_Layer.Size = new System.Drawing.Size(160, 70);
            // 
            // toolStripMenuItem_l3
            // 
            this.toolStripMenuItem_l3.Name = "toolStripMenuItem_l3";
            this.toolStripMenuItem_l3.Size = new System.Drawing.Size(159, 22);
            this.toolStripMenuItem_l3.Text = "Merge layer 3";
            // 
            // toolStripMenuItem_l4
            // 
            this.toolStripMenuItem_l4.Name = "toolStripMenuItem_l4";
            this.toolStripMenuItem_l4.Size = new System.Drawing.Size(159, 22);
            this.toolStripMenuItem_l4.Text = "Merge layer 4";
            // 
            // toolStripMenuItem_l5
            // 
            this.toolStripMenuItem_l5.Name = "toolStripMenuItem_l5";
            this.toolStripMenuItem_l5.Size = new System.Drawing.Size(159, 22);
            this.toolStripMenuItem_l5.Text = "Merge layer 5";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(22, 22);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolTip1
            // 
            // 
            // timer1
            // 
            // Started by initImage.
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer___2
            // 
            // Started by initImage2.
            this.timer___2.Interval = 100;
            this.timer___2.Tick += new System.EventHandler(this.timer___2_Tick);
            // 
            // timer2
            // 
            // timer2, timer3, timer3_progressbar and timer4_step4 are started by the constructor.
            this.timer2.Interval = 100;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 100;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // timer3_progressbar
            // 
            this.timer3_progressbar.Interval = 200;
            this.timer3_progressbar.Tick += new System.EventHandler(this.timer3_progressbar_Tick);
            // 
            // timer4_step4
            // 
            this.timer4_step4.Interval = 100;
            this.timer4_step4.Tick += new System.EventHandler(this.timer4_step4_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog2
            // 
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 985);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStripMain);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "oblaria";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_right_controls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.contextMenuStrip_Merge_Layer.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tableLayoutPanel23.ResumeLayout(false);
            this.tableLayoutPanel23.PerformLayout();
            this.tableLayoutPanel36.ResumeLayout(false);
            this.tableLayoutPanel36.PerformLayout();
            this.tableLayoutPanel31.ResumeLayout(false);
            this.tableLayoutPanel31.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel28.ResumeLayout(false);
            this.tableLayoutPanel28.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel29.ResumeLayout(false);
            this.tableLayoutPanel29.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.tableLayoutPanel27.ResumeLayout(false);
            this.tableLayoutPanel27.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.groupBox_OverlayType.ResumeLayout(false);
            this.groupBox_OverlayType.PerformLayout();
            this.tableLayoutPanel26.ResumeLayout(false);
            this.tableLayoutPanel26.PerformLayout();
            this.tableLayoutPanel25.ResumeLayout(false);
            this.tableLayoutPanel25.PerformLayout();
            this.tableLayoutPanel24.ResumeLayout(false);
            this.tableLayoutPanel24.PerformLayout();
            this.splitContainer_right_controls.Panel1.ResumeLayout(false);
            this.splitContainer_right_controls.Panel2.ResumeLayout(false);
            this.splitContainer_right_controls.ResumeLayout(false);
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tableLayoutPanel22.PerformLayout();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel19.PerformLayout();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.groupBox_gridtype.ResumeLayout(false);
            this.groupBox_gridtype.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
