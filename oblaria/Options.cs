/*
 * Shows the options dialog. InitializeComponent creates and lays out every control, then the
 * constructor loads MainForm.Instance's current settings into them, so that order must stay. While
 * the dialog is open, handlers keep exportmode, the slider value labels, the crop colour and the
 * chosen folder in step with the user's input. Nothing is written back here: the caller copies the
 * public members into MainForm after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Program options. The dialog opens with MainForm's current values; on OK the caller
    /// (toolStripMenuItem1_Click) reads the public controls and fields back into MainForm.
    /// </summary>
    public class Options : Form
    {
        /// <summary>Background colour used when a photo is fitted into its cell; picked on click.</summary>
        public Panel panel_cropColor;
        /// <summary>How photos are fitted into cells: C1rop crops, Fit pads with panel_cropColor.</summary>
        public ENUM_EXPORTMODES exportmode;
        /// <summary>JPEG quality of the cached cell images.</summary>
        public MB.Controls.ColorSlider colorSlider1;
        /// <summary>JPEG quality of the saved photo mosaic.</summary>
        public MB.Controls.ColorSlider colorSlider2;
        /// <summary>Checked: the default base folder; otherwise radioButton2, label_SelectedFolder.</summary>
        public RadioButton radioButton1;
        public RadioButton radioButton2;
        public Label label_SelectedFolder;
        public CheckBox apmw_opt_IncludeSubFolders;
        public CheckBox checkBox_profeatures;
        public CheckBox apmw_opt_ChackBoxQuality;

        private TableLayoutPanel tableLayoutPanel1;
        private Label label_cropColor;
        private GroupBox groupBox_exportmode;
        private FlowLayoutPanel flowLayoutPanel_exportmode;
        private RadioButton radioButton_crop;
        private RadioButton radioButton_fit;
        private Label label_colorSlider1;
        private Label label_colorSlider1Value;
        private Label label_colorSlider2;
        private Label label_colorSlider2Value;
        private GroupBox groupBox_baseFolder;
        private FlowLayoutPanel flowLayoutPanel_baseFolder;
        private Button button_Browse;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private Button button_OK;
        private Button button_Cancel;

        public Options()
        {
            InitializeComponent();

            MainForm mf = MainForm.Instance;
            // The three stored channels become the panel colour, which the colour picker then
            // edits.
            panel_cropColor.BackColor = Color.FromArgb(mf.intBackColor_R, mf.intBackColor_G, mf.intBackColor_B);

            exportmode = mf.exportmode_global;
            radioButton_crop.Checked = exportmode == ENUM_EXPORTMODES.C1rop;
            radioButton_fit.Checked = !radioButton_crop.Checked;
            // Attached after the initial Checked values are set, so loading does not go through
            // the handler.
            radioButton_crop.CheckedChanged += new EventHandler(radioButton_exportmode_CheckedChanged);

            // Stored values are clamped to 0..100 to fit the slider's Maximum of 100; for example,
            // 120 becomes 100 and -5 becomes 0.
            colorSlider1.Value = Math.Max(0, Math.Min(100, (int)mf.long_Save_CashQuality));
            colorSlider2.Value = Math.Max(0, Math.Min(100, mf.intOutputJPEGQuality));
            label_colorSlider1Value.Text = colorSlider1.Value.ToString();
            label_colorSlider2Value.Text = colorSlider2.Value.ToString();

            radioButton1.Checked = mf.IsBaseFolderSelectedByDefault;
            radioButton2.Checked = !mf.IsBaseFolderSelectedByDefault;
            // The other folder path is shown even while the default folder is selected, so
            // switching back keeps it.
            label_SelectedFolder.Text = mf.strBaseFolderOther;

            apmw_opt_IncludeSubFolders.Checked = mf.IsAddSubfolders;
            checkBox_profeatures.Checked = mf.profeatures;
            apmw_opt_ChackBoxQuality.Checked = mf.boolHighQualityPreview;
        }

        /// <summary>
        /// Attached only to the crop button: both buttons share one panel, so any switch changes
        /// crop's state and fires this handler.
        /// </summary>
        private void radioButton_exportmode_CheckedChanged(object sender, EventArgs e)
        {
            exportmode = radioButton_crop.Checked ? ENUM_EXPORTMODES.C1rop : ENUM_EXPORTMODES.Fit;
        }

        /// <summary>
        /// Opens a colour picker on the current colour; only OK changes it.
        /// </summary>
        private void panel_cropColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = panel_cropColor.BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    panel_cropColor.BackColor = dlg.Color;
                }
            }
        }

        /// <summary>
        /// Keeps the number beside each slider equal to its value.
        /// </summary>
        private void colorSlider1_ValueChanged(object sender, EventArgs e)
        {
            label_colorSlider1Value.Text = colorSlider1.Value.ToString();
        }

        private void colorSlider2_ValueChanged(object sender, EventArgs e)
        {
            label_colorSlider2Value.Text = colorSlider2.Value.ToString();
        }

        /// <summary>
        /// Starts browsing at the shown folder; on OK it stores the path and checks radioButton2,
        /// which unchecks radioButton1 because they share a panel.
        /// </summary>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = label_SelectedFolder.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    label_SelectedFolder.Text = dlg.SelectedPath;
                    radioButton2.Checked = true;
                }
            }
        }

        /// <summary>
        /// Builds every control, with captions from mf.GS, in a three-column table of caption,
        /// control and value; group boxes, check boxes and buttons span all three columns. Enter
        /// means OK and Esc means Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            label_cropColor = new Label();
            panel_cropColor = new Panel();
            groupBox_exportmode = new GroupBox();
            flowLayoutPanel_exportmode = new FlowLayoutPanel();
            radioButton_crop = new RadioButton();
            radioButton_fit = new RadioButton();
            label_colorSlider1 = new Label();
            colorSlider1 = new MB.Controls.ColorSlider();
            label_colorSlider1Value = new Label();
            label_colorSlider2 = new Label();
            colorSlider2 = new MB.Controls.ColorSlider();
            label_colorSlider2Value = new Label();
            groupBox_baseFolder = new GroupBox();
            flowLayoutPanel_baseFolder = new FlowLayoutPanel();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            label_SelectedFolder = new Label();
            button_Browse = new Button();
            apmw_opt_IncludeSubFolders = new CheckBox();
            checkBox_profeatures = new CheckBox();
            apmw_opt_ChackBoxQuality = new CheckBox();
            flowLayoutPanel_buttons = new FlowLayoutPanel();
            button_OK = new Button();
            button_Cancel = new Button();

            // tableLayoutPanel1: caption | control | value
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.Padding = new Padding(8);
            tableLayoutPanel1.Location = new Point(0, 0);

            label_cropColor.AutoSize = true;
            label_cropColor.Anchor = AnchorStyles.Left;
            label_cropColor.Text = mf.GS("opt_BackgroundColor");
            panel_cropColor.BorderStyle = BorderStyle.FixedSingle;
            panel_cropColor.Size = new Size(60, 22);
            panel_cropColor.Cursor = Cursors.Hand;
            panel_cropColor.Click += new EventHandler(panel_cropColor_Click);
            tableLayoutPanel1.Controls.Add(label_cropColor, 0, 0);
            tableLayoutPanel1.Controls.Add(panel_cropColor, 1, 0);

            radioButton_crop.AutoSize = true;
            radioButton_crop.Text = mf.GS("opt_ExportCrop");
            radioButton_fit.AutoSize = true;
            radioButton_fit.Text = mf.GS("opt_ExportFit");
            flowLayoutPanel_exportmode.AutoSize = true;
            flowLayoutPanel_exportmode.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel_exportmode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel_exportmode.Location = new Point(6, 19);
            flowLayoutPanel_exportmode.Controls.Add(radioButton_crop);
            flowLayoutPanel_exportmode.Controls.Add(radioButton_fit);
            groupBox_exportmode.AutoSize = true;
            groupBox_exportmode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox_exportmode.Dock = DockStyle.Fill;
            groupBox_exportmode.Text = mf.GS("opt_ExportMode");
            groupBox_exportmode.Controls.Add(flowLayoutPanel_exportmode);
            tableLayoutPanel1.Controls.Add(groupBox_exportmode, 0, 1);
            tableLayoutPanel1.SetColumnSpan(groupBox_exportmode, 3);

            label_colorSlider1.AutoSize = true;
            label_colorSlider1.Anchor = AnchorStyles.Left;
            label_colorSlider1.Text = mf.GS("opt_CacheJPEGQuality");
            colorSlider1.Size = new Size(200, 30);
            colorSlider1.Maximum = 100;
            colorSlider1.ValueChanged += new EventHandler(colorSlider1_ValueChanged);
            label_colorSlider1Value.AutoSize = true;
            label_colorSlider1Value.Anchor = AnchorStyles.Left;
            tableLayoutPanel1.Controls.Add(label_colorSlider1, 0, 2);
            tableLayoutPanel1.Controls.Add(colorSlider1, 1, 2);
            tableLayoutPanel1.Controls.Add(label_colorSlider1Value, 2, 2);

            label_colorSlider2.AutoSize = true;
            label_colorSlider2.Anchor = AnchorStyles.Left;
            label_colorSlider2.Text = mf.GS("opt_OutputJPEGQuality");
            colorSlider2.Size = new Size(200, 30);
            colorSlider2.Maximum = 100;
            colorSlider2.ValueChanged += new EventHandler(colorSlider2_ValueChanged);
            label_colorSlider2Value.AutoSize = true;
            label_colorSlider2Value.Anchor = AnchorStyles.Left;
            tableLayoutPanel1.Controls.Add(label_colorSlider2, 0, 3);
            tableLayoutPanel1.Controls.Add(colorSlider2, 1, 3);
            tableLayoutPanel1.Controls.Add(label_colorSlider2Value, 2, 3);

            radioButton1.AutoSize = true;
            radioButton1.Text = mf.GS("opt_BaseFolderDefault");
            radioButton2.AutoSize = true;
            radioButton2.Text = mf.GS("opt_BaseFolderOther");
            label_SelectedFolder.AutoSize = true;
            label_SelectedFolder.MinimumSize = new Size(300, 0);
            label_SelectedFolder.BorderStyle = BorderStyle.Fixed3D;
            button_Browse.AutoSize = true;
            button_Browse.Text = mf.GS("dlg_Browse");
            button_Browse.Click += new EventHandler(button_Browse_Click);
            flowLayoutPanel_baseFolder.AutoSize = true;
            flowLayoutPanel_baseFolder.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel_baseFolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel_baseFolder.Location = new Point(6, 19);
            flowLayoutPanel_baseFolder.Controls.Add(radioButton1);
            flowLayoutPanel_baseFolder.Controls.Add(radioButton2);
            flowLayoutPanel_baseFolder.Controls.Add(label_SelectedFolder);
            flowLayoutPanel_baseFolder.Controls.Add(button_Browse);
            groupBox_baseFolder.AutoSize = true;
            groupBox_baseFolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox_baseFolder.Dock = DockStyle.Fill;
            groupBox_baseFolder.Text = mf.GS("opt_BaseFolder");
            groupBox_baseFolder.Controls.Add(flowLayoutPanel_baseFolder);
            tableLayoutPanel1.Controls.Add(groupBox_baseFolder, 0, 4);
            tableLayoutPanel1.SetColumnSpan(groupBox_baseFolder, 3);

            apmw_opt_IncludeSubFolders.AutoSize = true;
            apmw_opt_IncludeSubFolders.Text = mf.GS("opt_IncludeSubFolders");
            tableLayoutPanel1.Controls.Add(apmw_opt_IncludeSubFolders, 0, 5);
            tableLayoutPanel1.SetColumnSpan(apmw_opt_IncludeSubFolders, 3);

            checkBox_profeatures.AutoSize = true;
            checkBox_profeatures.Text = mf.GS("opt_ProFeatures");
            tableLayoutPanel1.Controls.Add(checkBox_profeatures, 0, 6);
            tableLayoutPanel1.SetColumnSpan(checkBox_profeatures, 3);

            apmw_opt_ChackBoxQuality.AutoSize = true;
            apmw_opt_ChackBoxQuality.Text = mf.GS("opt_HighQualityPreview");
            tableLayoutPanel1.Controls.Add(apmw_opt_ChackBoxQuality, 0, 7);
            tableLayoutPanel1.SetColumnSpan(apmw_opt_ChackBoxQuality, 3);

            button_OK.Text = mf.GS("dlg_OK");
            button_OK.DialogResult = DialogResult.OK;
            button_Cancel.Text = mf.GS("dlg_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            flowLayoutPanel_buttons.AutoSize = true;
            flowLayoutPanel_buttons.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel_buttons.Dock = DockStyle.Fill;
            flowLayoutPanel_buttons.Controls.Add(button_Cancel);
            flowLayoutPanel_buttons.Controls.Add(button_OK);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel_buttons, 0, 8);
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel_buttons, 3);

            // Options
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = mf.GS("mm1Options");
            Controls.Add(tableLayoutPanel1);
        }
    }
}
