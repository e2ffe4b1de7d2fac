/*
 * Builds a fixed, auto-sized dialog whose three buttons each close it with a different
 * DialogResult. The button panel flows right to left, so the buttons read OK, Later, Cancel from
 * the left. Enter gives OK and Escape gives Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Says that a new language applies after a restart. OK: the caller saves the language and
    /// closes the program; Abort ("later"): it only saves the language; Cancel: nothing.
    /// </summary>
    public class ChangeLanguageCloseNotify : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label label_Notify;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private Button button_OK;
        private Button button_Later;
        private Button button_Cancel;

        public ChangeLanguageCloseNotify()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            label_Notify = new Label();
            flowLayoutPanel_buttons = new FlowLayoutPanel();
            button_OK = new Button();
            button_Later = new Button();
            button_Cancel = new Button();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Padding = new Padding(12);
            tableLayoutPanel1.Location = new Point(0, 0);

            label_Notify.AutoSize = true;
            label_Notify.MaximumSize = new Size(400, 0);
            label_Notify.Text = mf.GS("lang_RestartNotify");
            tableLayoutPanel1.Controls.Add(label_Notify, 0, 0);

            button_OK.AutoSize = true;
            button_OK.Text = mf.GS("lang_CloseNow");
            button_OK.DialogResult = DialogResult.OK;
            button_Later.AutoSize = true;
            button_Later.Text = mf.GS("lang_Later");
            button_Later.DialogResult = DialogResult.Abort;
            button_Cancel.AutoSize = true;
            button_Cancel.Text = mf.GS("dlg_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            flowLayoutPanel_buttons.AutoSize = true;
            flowLayoutPanel_buttons.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel_buttons.Dock = DockStyle.Fill;
            flowLayoutPanel_buttons.Margin = new Padding(3, 12, 3, 3);
            flowLayoutPanel_buttons.Controls.Add(button_Cancel);
            flowLayoutPanel_buttons.Controls.Add(button_Later);
            flowLayoutPanel_buttons.Controls.Add(button_OK);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel_buttons, 0, 1);

            // ChangeLanguageCloseNotify
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = mf.GS("Language");
            Controls.Add(tableLayoutPanel1);
        }
    }
}
