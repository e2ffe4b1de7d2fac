/*
 * InitializeComponent has to run first in the constructor, because it creates the controls that
 * the constructor then loads from MainForm.Instance. Each loaded value is first clamped to its
 * control's range, so an out-of-range setting shows the nearest allowed value instead of throwing.
 * While the dialog is open, the only extra logic is the slider's ValueChanged handler, which keeps
 * the number label next to the slider in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Additional mosaic settings. The dialog opens with MainForm's current values; on OK the
    /// caller (button9_Click) reads the public controls back into MainForm.
    /// </summary>
    public class AdditionalSettings : Form
    {
        /// <summary>Tile variants: originals, mirrored, rotated 90 right, 90 left, 180.</summary>
        public CheckBox checkBox3;
        public CheckBox checkBox4;
        public CheckBox checkBox5;
        public CheckBox checkBox6;
        public CheckBox checkBox7;
        /// <summary>Delete duplicates within numericUpDown1 cells.</summary>
        public CheckBox checkBox8;
        public NumericUpDown numericUpDown1;
        public CheckBox checkBox_max_radius_for_1level;
        /// <summary>
        /// First-level correction v; the caller sets doubleCorrectionOfFirstLevel = 100 / (100 + v).
        /// </summary>
        public MB.Controls.ColorSlider colorSlider2;
        /// <summary>Number of levels, 1 to 5.</summary>
        public RadioButton radioButton_1;
        public RadioButton radioButton_2;
        public RadioButton radioButton_3;
        public RadioButton radioButton_4;
        public RadioButton radioButton_5;

        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox_variants;
        private FlowLayoutPanel flowLayoutPanel_variants;
        private Label label_numericUpDown1;
        private Label label_colorSlider2;
        private Label label_colorSlider2Value;
        private GroupBox groupBox_levels;
        private FlowLayoutPanel flowLayoutPanel_levels;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private Button button_OK;
        private Button button_Cancel;

        public AdditionalSettings()
        {
            // The controls exist only after this call, so none of the assignments below may move
            // above it.
            InitializeComponent();

            MainForm mf = MainForm.Instance;
            checkBox3.Checked = mf.bool_CIvariants_Originals;
            checkBox4.Checked = mf.bool_CIvariants_Mirror;
            checkBox5.Checked = mf.bool_CIvariants_R90;
            checkBox6.Checked = mf.bool_CIvariants_L90;
            checkBox7.Checked = mf.bool_CIvariants_R180;
            checkBox8.Checked = mf.isDeleteDubles;
            // NumericUpDown throws when Value is outside Minimum..Maximum, so the stored radius is
            // clamped first. For example, 500 shows as 300 and -4 shows as 0.
            numericUpDown1.Value = Math.Max(numericUpDown1.Minimum, Math.Min(numericUpDown1.Maximum, mf.intRadiusOfDuplicates));
            checkBox_max_radius_for_1level.Checked = mf.bool_max_radius_for_1level;

            // Inverse of the caller's formula: 4.0 gives -75, 1.25 gives -20.
            double v = 100.0 / mf.doubleCorrectionOfFirstLevel - 100.0;
            // This clamps to the slider's -90..100 range. For example, a factor of 20 gives 100 /
            // 20 - 100 = -95, which is shown as -90.
            v = Math.Max(colorSlider2.Minimum, Math.Min(colorSlider2.Maximum, v));
            colorSlider2.Value = (int)Math.Round(v);
            // The label is also set directly, so it is right even if the Value assignment above
            // raised no ValueChanged, for example when the value did not change.
            label_colorSlider2Value.Text = colorSlider2.Value.ToString();

            // Out-of-range level counts are pulled into 1..5 so that exactly one radio button is
            // checked. For example, 0 selects "1" and 9 selects "5".
            int levels = Math.Max(1, Math.Min(5, mf.intLevels));
            radioButton_1.Checked = levels == 1;
            radioButton_2.Checked = levels == 2;
            radioButton_3.Checked = levels == 3;
            radioButton_4.Checked = levels == 4;
            radioButton_5.Checked = levels == 5;
        }

        /// <summary>
        /// The slider is wired to this handler in InitializeComponent, so the number label follows
        /// every move.
        /// </summary>
        private void colorSlider2_ValueChanged(object sender, EventArgs e)
        {
            label_colorSlider2Value.Text = colorSlider2.Value.ToString();
        }

        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox_variants = new GroupBox();
            flowLayoutPanel_variants = new FlowLayoutPanel();
            checkBox3 = new CheckBox();
            checkBox4 = new CheckBox();
            checkBox5 = new CheckBox();
            checkBox6 = new CheckBox();
            checkBox7 = new CheckBox();
            checkBox8 = new CheckBox();
            label_numericUpDown1 = new Label();
            numericUpDown1 = new NumericUpDown();
            checkBox_max_radius_for_1level = new CheckBox();
            label_colorSlider2 = new Label();
            colorSlider2 = new MB.Controls.ColorSlider();
            label_colorSlider2Value = new Label();
            groupBox_levels = new GroupBox();
            flowLayoutPanel_levels = new FlowLayoutPanel();
            radioButton_1 = new RadioButton();
            radioButton_2 = new RadioButton();
            radioButton_3 = new RadioButton();
            radioButton_4 = new RadioButton();
            radioButton_5 = new RadioButton();
            flowLayoutPanel_buttons = new FlowLayoutPanel();
            button_OK = new Button();
            button_Cancel = new Button();

            // tableLayoutPanel1: caption | control | value
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.Padding = new Padding(8);
            tableLayoutPanel1.Location = new Point(0, 0);

            checkBox3.AutoSize = true;
            checkBox3.Text = mf.GS("as_VariantOriginals");
            checkBox4.AutoSize = true;
            checkBox4.Text = mf.GS("as_VariantMirror");
            checkBox5.AutoSize = true;
            checkBox5.Text = mf.GS("as_VariantR90");
            checkBox6.AutoSize = true;
            checkBox6.Text = mf.GS("as_VariantL90");
            checkBox7.AutoSize = true;
            checkBox7.Text = mf.GS("as_VariantR180");
            flowLayoutPanel_variants.AutoSize = true;
            flowLayoutPanel_variants.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel_variants.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel_variants.Location = new Point(6, 19);
            flowLayoutPanel_variants.Controls.Add(checkBox3);
            flowLayoutPanel_variants.Controls.Add(checkBox4);
            flowLayoutPanel_variants.Controls.Add(checkBox5);
            flowLayoutPanel_variants.Controls.Add(checkBox6);
            flowLayoutPanel_variants.Controls.Add(checkBox7);
            groupBox_variants.AutoSize = true;
            groupBox_variants.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox_variants.Dock = DockStyle.Fill;
            groupBox_variants.Text = mf.GS("as_Variants");
            groupBox_variants.Controls.Add(flowLayoutPanel_variants);
            tableLayoutPanel1.Controls.Add(groupBox_variants, 0, 0);
            tableLayoutPanel1.SetColumnSpan(groupBox_variants, 3);

            checkBox8.AutoSize = true;
            checkBox8.Text = mf.GS("as_DeleteDuplicates");
            tableLayoutPanel1.Controls.Add(checkBox8, 0, 1);
            tableLayoutPanel1.SetColumnSpan(checkBox8, 3);

            label_numericUpDown1.AutoSize = true;
            label_numericUpDown1.Anchor = AnchorStyles.Left;
            label_numericUpDown1.Text = mf.GS("as_RadiusOfDuplicates");
            // GetMaxRadius keeps the radius in use at 1..300.
            numericUpDown1.Minimum = 0;
            numericUpDown1.Maximum = 300;
            numericUpDown1.Width = 70;
            tableLayoutPanel1.Controls.Add(label_numericUpDown1, 0, 2);
            tableLayoutPanel1.Controls.Add(numericUpDown1, 1, 2);

            checkBox_max_radius_for_1level.AutoSize = true;
            checkBox_max_radius_for_1level.Text = mf.GS("as_MaxRadiusFor1Level");
            tableLayoutPanel1.Controls.Add(checkBox_max_radius_for_1level, 0, 3);
            tableLayoutPanel1.SetColumnSpan(checkBox_max_radius_for_1level, 3);

            label_colorSlider2.AutoSize = true;
            label_colorSlider2.Anchor = AnchorStyles.Left;
            label_colorSlider2.Text = mf.GS("as_CorrectionOfFirstLevel");
            colorSlider2.Size = new Size(200, 30);
            // -90 gives a factor of 10, 100 a factor of 0.5.
            colorSlider2.Minimum = -90;
            colorSlider2.Maximum = 100;
            colorSlider2.ValueChanged += new EventHandler(colorSlider2_ValueChanged);
            label_colorSlider2Value.AutoSize = true;
            label_colorSlider2Value.Anchor = AnchorStyles.Left;
            tableLayoutPanel1.Controls.Add(label_colorSlider2, 0, 4);
            tableLayoutPanel1.Controls.Add(colorSlider2, 1, 4);
            tableLayoutPanel1.Controls.Add(label_colorSlider2Value, 2, 4);

            radioButton_1.AutoSize = true;
            radioButton_1.Text = "1";
            radioButton_2.AutoSize = true;
            radioButton_2.Text = "2";
            radioButton_3.AutoSize = true;
            radioButton_3.Text = "3";
            radioButton_4.AutoSize = true;
            radioButton_4.Text = "4";
            radioButton_5.AutoSize = true;
            radioButton_5.Text = "5";
            flowLayoutPanel_levels.AutoSize = true;
            flowLayoutPanel_levels.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel_levels.Location = new Point(6, 19);
            flowLayoutPanel_levels.Controls.Add(radioButton_1);
            flowLayoutPanel_levels.Controls.Add(radioButton_2);
            flowLayoutPanel_levels.Controls.Add(radioButton_3);
            flowLayoutPanel_levels.Controls.Add(radioButton_4);
            flowLayoutPanel_levels.Controls.Add(radioButton_5);
            groupBox_levels.AutoSize = true;
            groupBox_levels.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox_levels.Dock = DockStyle.Fill;
            groupBox_levels.Text = mf.GS("as_NumberOfLevels");
            groupBox_levels.Controls.Add(flowLayoutPanel_levels);
            tableLayoutPanel1.Controls.Add(groupBox_levels, 0, 5);
            tableLayoutPanel1.SetColumnSpan(groupBox_levels, 3);

            button_OK.Text = mf.GS("dlg_OK");
            button_OK.DialogResult = DialogResult.OK;
            button_Cancel.Text = mf.GS("dlg_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            flowLayoutPanel_buttons.AutoSize = true;
            flowLayoutPanel_buttons.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel_buttons.Dock = DockStyle.Fill;
            flowLayoutPanel_buttons.Controls.Add(button_Cancel);
            flowLayoutPanel_buttons.Controls.Add(button_OK);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel_buttons, 0, 6);
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel_buttons, 3);

            // AdditionalSettings
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = mf.GS("dlg_exp_Additionalsettings");
            Controls.Add(tableLayoutPanel1);
        }
    }
}
