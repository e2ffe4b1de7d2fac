/*
 * Shows a modal box through the static Show method, which builds the form, blocks until the user
 * closes it, and disposes it. The constructor is private, so Show is the only way to open the box.
 * The link row is hidden when the link is empty, and the one OK button answers both Enter and
 * Escape.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// Modal message with an optional link and an OK button. UserMessages.CustomMessageShow
    /// passes the message first and the caption second.
    /// </summary>
    public class CustomMessageBox : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label label_Text;
        private LinkLabel linkLabel_Link;
        private Button button_OK;

        private CustomMessageBox(string text, string caption, string link)
        {
            InitializeComponent();
            label_Text.Text = text;
            Text = caption;
            linkLabel_Link.Text = link;
            linkLabel_Link.Visible = link != "";
        }

        /// <summary>
        /// Shows text under the window caption; a non-empty link is shown and opened on click.
        /// </summary>
        public static void Show(string text, string caption, string link)
        {
            using (CustomMessageBox box = new CustomMessageBox(text, caption, link))
            {
                box.ShowDialog();
            }
        }

        private void linkLabel_Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // xdg-open passes the link text to the desktop's default handler. Any exception,
                // such as the command not being present, is swallowed and the box stays open.
                Process.Start("xdg-open", linkLabel_Link.Text);
            }
            catch
            {
            }
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            label_Text = new Label();
            linkLabel_Link = new LinkLabel();
            button_OK = new Button();

            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.Padding = new Padding(12);
            tableLayoutPanel1.Location = new Point(0, 0);

            label_Text.AutoSize = true;
            label_Text.MaximumSize = new Size(450, 0);
            tableLayoutPanel1.Controls.Add(label_Text, 0, 0);

            linkLabel_Link.AutoSize = true;
            linkLabel_Link.Margin = new Padding(3, 9, 3, 3);
            linkLabel_Link.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_Link_LinkClicked);
            tableLayoutPanel1.Controls.Add(linkLabel_Link, 0, 1);

            // Plain "OK": this box can appear before the language pack is loaded
            // (MainForm constructor, missing Options.ini).
            button_OK.Anchor = AnchorStyles.Right;
            button_OK.Margin = new Padding(3, 12, 3, 3);
            button_OK.Text = "OK";
            button_OK.DialogResult = DialogResult.OK;
            tableLayoutPanel1.Controls.Add(button_OK, 0, 2);

            // CustomMessageBox
            AcceptButton = button_OK;
            CancelButton = button_OK;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(tableLayoutPanel1);
        }
    }
}
