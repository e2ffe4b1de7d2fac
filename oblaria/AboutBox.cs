/*
 * Builds a fixed-size, auto-sized dialog whose labels and caption are filled from
 * MainForm.Instance. Its single button closes the dialog with OK, on a click or on Enter or
 * Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Shows the program's title, version, copyright and company from the assembly attributes.
    /// </summary>
    public class AboutBox : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelCompanyName;
        private Button okButton;

        public AboutBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            MainForm mf = MainForm.Instance;

            tableLayoutPanel1 = new TableLayoutPanel();
            labelProductName = new Label();
            labelVersion = new Label();
            labelCopyright = new Label();
            labelCompanyName = new Label();
            okButton = new Button();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Padding = new Padding(12);
            tableLayoutPanel1.Location = new Point(0, 0);
            // Wide enough for the window caption.
            tableLayoutPanel1.MinimumSize = new Size(260, 0);

            labelProductName.AutoSize = true;
            labelProductName.Margin = new Padding(3, 3, 3, 6);
            labelProductName.Font = new Font(Font, FontStyle.Bold);
            labelProductName.Text = mf.AssemblyTitle;
            labelVersion.AutoSize = true;
            labelVersion.Text = "Version " + mf.AssemblyVersion;
            labelCopyright.AutoSize = true;
            labelCopyright.Text = mf.AssemblyCopyright;
            labelCompanyName.AutoSize = true;
            labelCompanyName.Text = mf.AssemblyCompany;
            tableLayoutPanel1.Controls.Add(labelProductName, 0, 0);
            tableLayoutPanel1.Controls.Add(labelVersion, 0, 1);
            tableLayoutPanel1.Controls.Add(labelCopyright, 0, 2);
            tableLayoutPanel1.Controls.Add(labelCompanyName, 0, 3);

            okButton.Anchor = AnchorStyles.Right;
            okButton.Margin = new Padding(3, 12, 3, 3);
            okButton.Text = mf.GS("dlg_OK");
            okButton.DialogResult = DialogResult.OK;
            tableLayoutPanel1.Controls.Add(okButton, 0, 4);

            // AboutBox
            AcceptButton = okButton;
            CancelButton = okButton;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = mf.GS("mmAbout") + " " + mf.AssemblyProduct;
            Controls.Add(tableLayoutPanel1);
        }
    }
}
