using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Tells that a newer version can be downloaded. OK: the caller (ShowUpdateDialog) opens the
    /// download pages; Cancel: nothing. The caller sets Left, so the position is manual.
    /// </summary>
    public class UpdateForm : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label label_NewVersion;
        private Label label_CurrentVersion;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private Button button_OK;
        private Button button_Cancel;

        public UpdateForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            label_NewVersion = new Label();
            label_CurrentVersion = new Label();
            flowLayoutPanel_buttons = new FlowLayoutPanel();
            button_OK = new Button();
            button_Cancel = new Button();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Padding = new Padding(12);
            tableLayoutPanel1.Location = new Point(0, 0);

            label_NewVersion.AutoSize = true;
            label_NewVersion.MaximumSize = new Size(400, 0);
            label_NewVersion.Text = mf.GS("upd_NewVersion");
            label_CurrentVersion.AutoSize = true;
            label_CurrentVersion.Margin = new Padding(3, 9, 3, 3);
            label_CurrentVersion.Text = mf.GS("upd_CurrentVersion") + " " + mf.AssemblyVersion;
            tableLayoutPanel1.Controls.Add(label_NewVersion, 0, 0);
            tableLayoutPanel1.Controls.Add(label_CurrentVersion, 0, 1);

            button_OK.AutoSize = true;
            button_OK.Text = mf.GS("upd_Download");
            button_OK.DialogResult = DialogResult.OK;
            button_Cancel.AutoSize = true;
            button_Cancel.Text = mf.GS("dlg_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            flowLayoutPanel_buttons.AutoSize = true;
            flowLayoutPanel_buttons.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel_buttons.Dock = DockStyle.Fill;
            flowLayoutPanel_buttons.Margin = new Padding(3, 12, 3, 3);
            flowLayoutPanel_buttons.Controls.Add(button_Cancel);
            flowLayoutPanel_buttons.Controls.Add(button_OK);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel_buttons, 0, 2);

            // UpdateForm
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = mf.GS("Dlg_Update2");
            Controls.Add(tableLayoutPanel1);
        }
    }
}
