/*
 * Builds a fixed-size dialog whose texts and trial-day counts are read from MainForm.Instance
 * once, when constructed; Enter, Esc and its one button all close it with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Reminder shown by the MainForm constructor while the program is unregistered, with the
    /// trial days left (MainForm.intTrialDaysLeft of intTrialDaysTotal).
    /// </summary>
    public class NagScreeen : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label label_Notify;
        private Label label_DaysLeft;
        private Button button_Close;

        public NagScreeen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            label_Notify = new Label();
            label_DaysLeft = new Label();
            button_Close = new Button();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Padding = new Padding(12);
            tableLayoutPanel1.Location = new Point(0, 0);

            label_Notify.AutoSize = true;
            label_Notify.MaximumSize = new Size(400, 0);
            label_Notify.Text = mf.GS("ep_NotifyUnregistered");
            label_DaysLeft.AutoSize = true;
            label_DaysLeft.Margin = new Padding(3, 9, 3, 3);
            label_DaysLeft.Text = mf.GS("nag_TrialDaysLeft") + " " + mf.intTrialDaysLeft + " / " + mf.intTrialDaysTotal;
            tableLayoutPanel1.Controls.Add(label_Notify, 0, 0);
            tableLayoutPanel1.Controls.Add(label_DaysLeft, 0, 1);

            button_Close.Anchor = AnchorStyles.Right;
            button_Close.Margin = new Padding(3, 12, 3, 3);
            button_Close.Text = mf.GS("dlg_Close");
            button_Close.DialogResult = DialogResult.OK;
            tableLayoutPanel1.Controls.Add(button_Close, 0, 2);

            // NagScreeen
            AcceptButton = button_Close;
            CancelButton = button_Close;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = mf.GS("mdUnregisteredversion");
            Controls.Add(tableLayoutPanel1);
        }
    }
}
