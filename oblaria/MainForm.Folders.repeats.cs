/*
 * Builds the per-user folder paths the form uses, and runs a timer that re-renders the working
 * image after parameters change. The folder getters start from Application.UserAppDataPath, most
 * adding a fixed subfolder name. The cached-file path builder also creates its subfolder before
 * returning the file name.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace oblaria
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Adds each tick's milliseconds to the running count, and drops it back to 5000 once
            // it passes 10000, so the count stays bounded.
            intCounterOfTicksAfterChanges += timer1.Interval;
            if (intCounterOfTicksAfterChanges > 10000) intCounterOfTicksAfterChanges = 5000;

            if (parametersChanged_MustRedraw)
            {
                // Marks the shown image as no longer a good render and clears the flag, so one
                // batch of changes gives one fast redraw.
                boolIsGoodRenderImageShowed = false;
                parametersChanged_MustRedraw = false;

                UpdateCurrentWorkedImage_(ENUM_SPEED_MODES.FAST);
            }
        }

        public string GetCurrentApplicationDataFolderWithDatabase()
        {
            if (IsBaseFolderSelectedByDefault == true)
            {
                return Application.UserAppDataPath + @"\database";
            }
            else
            {
                return Application.UserAppDataPath + @"\database";
            }
        }


        public string GetFullNameOfCashedFile_old(string strMD5, string postfix, string str_count, string name)
        {
            string s = strMD5;
            // The first two characters of the hash pick the subfolder. For example, "ab12" goes to
            // index\ab. A hash shorter than two characters makes Substring throw.
            string temp = s.Substring(0, 2);
            string path = this.GetCurrentMyPicturesFolder() + "\\index\\" + temp;

            // In parser mode, str_count names the subfolder instead, and the file name becomes
            // name plus ".jpg".
            if (IsItParserMode == true) path = this.GetCurrentMyPicturesFolder() + "\\index\\" + str_count;

            // Errors while creating the folder are swallowed, and the path is returned anyway.
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception ee) { }

            // Example: hash "ab12" with postfix "_s" gives ...\index\ab\ab12_s.jp_.
            string _result_file = this.GetCurrentMyPicturesFolder() + "\\index\\" + temp + @"\" + s + postfix + ".jp_";

            if (IsItParserMode == true) _result_file = this.GetCurrentMyPicturesFolder() + "\\index\\" + str_count + @"\" + name + ".jpg";

            // Collapses any doubled backslash left by the concatenation into one.
            return _result_file.Replace(@"\\", @"\");
        }
        public string GetCurrentApplicationDataFolder_PARAMS()
        {
            return Application.UserAppDataPath + @"\params";
        }
        public string GetCurrentMyPicturesFolder()
        {
            if (IsBaseFolderSelectedByDefault == true)
            {
                return Application.UserAppDataPath;
            }
            else
            {
                return Application.UserAppDataPath;
            }
        }
        public string GetCurrentApplicationDataFolder_TEMP()
        {
            if (IsBaseFolderSelectedByDefault == true)
            {
                return Application.UserAppDataPath + @"\temp";
            }
            else
            {
                return Application.UserAppDataPath + @"\temp";
            }
        }
        public string GetCurrentApplicationDataFolder_SAVE()
        {
            if (IsBaseFolderSelectedByDefault == true)
            {
                return Application.UserAppDataPath + @"\save";
            }
            else
            {
                return Application.UserAppDataPath + @"\save";
            }
        }

	

    };
}
