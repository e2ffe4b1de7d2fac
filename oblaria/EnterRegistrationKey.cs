/*
 * Builds a small modal dialog in code, takes its texts from MainForm.GS, and checks the typed key
 * through MainForm.Instance before storing it. MainForm.Instance must already exist when the form
 * is constructed, since InitializeComponent reads strings from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace oblaria
{
    /// <summary>
    /// Asks for a registration key. On OK the key is checked with IsValidKeyFunction_2; only a
    /// key that passes is written where the MainForm constructor reads it (HKCU ...\Registration,
    /// value "Key") and the dialog closes with OK. A key that fails gets the "not correct"
    /// message and the dialog stays open.
    /// </summary>
    public class EnterRegistrationKey : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label label_Key;
        private TextBox textBox_Key;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private Button button_OK;
        private Button button_Cancel;

        public EnterRegistrationKey()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            MainForm mf = MainForm.Instance;
            // Surrounding spaces are trimmed, so both the check and the stored value use the
            // trimmed text.
            string key = textBox_Key.Text.Trim();
            if (mf.IsValidKeyFunction_2(key, mf.special_hash) == 1)
            {
                Registry.SetValue(Registry.CurrentUser.Name + "\\SOFTWARE\\Evlalin\\Evlalin Photo Collage Maker\\Registration", "Key", key);
                // Setting DialogResult closes the modal form and returns OK to ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
            {
                mf.MESSAGE_License_Key_Not_Correct();
            }
        }

        /// <summary>
        /// Lays out one column holding label, text box and buttons; Enter triggers OK and Esc
        /// triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            label_Key = new Label();
            textBox_Key = new TextBox();
            flowLayoutPanel_buttons = new FlowLayoutPanel();
            button_OK = new Button();
            button_Cancel = new Button();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Padding = new Padding(8);
            tableLayoutPanel1.Location = new Point(0, 0);

            label_Key.AutoSize = true;
            label_Key.Text = mf.GS("label_Enterregistrationkey") + ":";
            textBox_Key.Width = 400;
            tableLayoutPanel1.Controls.Add(label_Key, 0, 0);
            tableLayoutPanel1.Controls.Add(textBox_Key, 0, 1);

            // OK closes the dialog only when the key passes (button_OK_Click).
            button_OK.Text = mf.GS("dlg_OK");
            button_OK.Click += new EventHandler(button_OK_Click);
            button_Cancel.Text = mf.GS("dlg_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            flowLayoutPanel_buttons.AutoSize = true;
            flowLayoutPanel_buttons.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel_buttons.Dock = DockStyle.Fill;
            flowLayoutPanel_buttons.Controls.Add(button_Cancel);
            flowLayoutPanel_buttons.Controls.Add(button_OK);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel_buttons, 0, 2);

            // EnterRegistrationKey
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = mf.GS("label_Enterregistrationkey");
            Controls.Add(tableLayoutPanel1);
        }
    }
}
