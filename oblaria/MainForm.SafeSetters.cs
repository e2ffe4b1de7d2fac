using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Reflection;
using System.Security.Cryptography;
using System.Net;
using System.Web;
using System.Resources;
using System.Web.UI;
using System.Text.RegularExpressions;
using System.IO.Compression;
using Goheer.EXIF;

namespace oblaria
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// "C:\a\photo.jpg" with "_1" gives "C:\a\photo_1.jpg", and a bare "photo.jpg" gives
        /// "photo_1.jpg".
        /// </summary>
        public string AddSuffix(string filename, string suffix)
        {
            string fileNameWithoutExt = Path.GetDirectoryName(filename);
            string fileName = Path.GetFileNameWithoutExtension(filename);
            string extension = Path.GetExtension(filename);
            return Path.Combine(fileNameWithoutExt, fileName + suffix + extension);
        }

        /// <summary>
        /// "C:\a\photo.jpg" with "s_" gives "C:\a\s_photo.jpg".
        /// </summary>
        public string AddPrefix(string filename, string prefix)
        {
            string fileNameWithoutExt = Path.GetDirectoryName(filename);
            string fileName = Path.GetFileNameWithoutExtension(filename);
            string extension = Path.GetExtension(filename);
            return Path.Combine(fileNameWithoutExt, prefix + fileName + extension);
        }

        /// <summary>
        /// A new GUID plus the UTC time make each call's input distinct, so each result is a fresh
        /// 28-character string.
        /// </summary>
        private string GetUniqueBase64hash()
        {
            string _unique_base64hash = ar_generate_salt(Guid.NewGuid() + GetDateTimeSQL_UtcNow());

            return _unique_base64hash;
        }


          /// <summary>
          /// Each unit is used up to 999 of itself, so values just past it show below 1 of the next
          /// unit. 1000 bytes gives "0.98 KB", and 1500 bytes gives 1500/1024 = "1.46 KB". Plain
          /// byte counts are printed unformatted.
          /// </summary>
          public static string ConvertDoubleToKbMbGbFormat(double bytes)
        {
            if ((double)bytes <= 999)
                return bytes.ToString() + " " + Instance.GS("sizevalue_bytes");
            
            if ((double)bytes <= 1024 * 999)
                return ThreeNonZeroDigits((double)bytes / 1024) + " " + Instance.GS("sizevalue_KB");
            
            if ((double)bytes <= 1024 * 1024 * 999)
                return ThreeNonZeroDigits((double)bytes / (1024 * 1024)) + " " + Instance.GS("sizevalue_MB");
           
            // From here on the limits are built in double, since 1024³ × 999 is beyond the range
            // of int.
            if ((double)bytes <= (double)1024 * (double)1024 * (double)1024 * (double)999)
                return ThreeNonZeroDigits((double)bytes / (1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_GB");
            
            if ((double)bytes <= (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)999)
                return ThreeNonZeroDigits((double)bytes / (1024.0 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_TB");
            
            if ((double)bytes <= (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)999)
                return ThreeNonZeroDigits((double)bytes / (1024.0 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_PB");
            
            if ((double)bytes <= (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)999)
                return ThreeNonZeroDigits((double)bytes / (1024.0 * 1024 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_EB");
            
            if ((double)bytes <= (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)1024 * (double)999)
                return ThreeNonZeroDigits((double)bytes / (1024.0 * 1024 * 1024 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_ZB");
            
            return ThreeNonZeroDigits((double)bytes / (1024.0 * 1024 * 1024 * 1024 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_YB");
        }
        //////////////////////////////////////////////////////



        ////////////// Набор методов для GUI ///////////////
        public void SetToolStripEnable(ToolStripButton toolstr, bool en) //для АГТ элементов
        {
            // Invoke is synchronous, so the calling thread waits until the UI thread has applied
            // the change.
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetToolStrEnableDelegate, toolstr, en);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                toolstr.Enabled = en;
            }
        }

        public void SetFormText(Form ul, string text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetFormDelegate, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = text;
            }
        }
        public void SetLabelText(Label ul, string text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetLabelDelegate, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = text;
            }
        }
        public void SetFormWindowText(Form ul, string text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetFormWindowDelegate, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = text;
            }
        }

        public void SetPictureBoxText(PictureBox ul, Image text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use BeginInvoke: a worker must not wait for the
                // UI thread, which waits for the workers while the form closes (ClearingOfStack)
                this.BeginInvoke(ulSetPictureBoxDelegate, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Image = text;
            }
        }
        /// <summary>
        /// Appends the text plus "\n" instead of replacing the contents.
        /// </summary>
        public void SetRichTextBoxText(RichTextBox ul, string text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetRichTextBoxDelegate, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = ul.Text + text + "\n";
            }
        }
        public void SetToolStripStatusLabelText(ToolStripStatusLabel ul, string text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetToolStripStatusLabelDelegate, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = text;
            }
        }
        /// <summary>
        /// Sets the tooltip, not the visible text.
        /// </summary>
        public void SetToolStripStatusLabelText2(ToolStripStatusLabel ul, string text)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetToolStripStatusLabelDelegate2, ul, text);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.ToolTipText = text;
            }
        }
        public void SetToolStripStatusLabelImageText(ToolStripStatusLabel ul, Image img)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetToolStripStatusLabelImageDelegate, ul, img);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Image = img;
            }
        }
        /// <summary>
        /// No repaint is forced here, unlike SetLabelWithBarText. UpdateStatusStrip_Safe can force
        /// one.
        /// </summary>
        public void SetToolStripStatusLabelWithBarText(ToolStripStatusLabelWithBar ul, string text, int currentValue, int maxValue)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetToolStripStatusLabelWithBarDelegate, ul, text, currentValue, maxValue);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = text;
                ul.mVal = currentValue;
                ul.maxVal = maxValue;
            }
        }
        // bar control
        public void SetLabelWithBarText(LabelWithBar ul, string text, int currentValue, int maxValue)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetLabelWithBarDelegate, ul, text, currentValue, maxValue);

            }
            else
            {
                // It's on the same thread, no need for Invoke
                ul.Text = text;
                ul.mVal = currentValue;
                ul.maxVal = maxValue;
                // Forces an immediate repaint so progress shows even while the UI thread stays
                // busy.
                ul.Update();
            }
        }

        public void UpdateStatusStrip_Safe(StatusStrip ss)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                this.Invoke(ulSetSSDelegate, ss);
            }
            else
            {
                // It's on the same thread, no need for Invoke
                ss.Update();
            }
        }


    }
}
