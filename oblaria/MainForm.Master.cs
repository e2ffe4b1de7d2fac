/*
 * Lets the user pick the source image for a collage and summarises which image folders are
 * checked. LoadMasterImage shows a file dialog, remembers the chosen file and its folder, runs the
 * image set-up methods in a fixed order, then sets flags so the grid and cell images are rebuilt.
 * ShowNumberOfSelectedOriginals adds up image counts over checked FolderNode items and updates
 * labels. GetIdsOfSelectedFolders builds a parenthesised id list from the same checked items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Data;
using System.Collections;
using System.Threading;
using System.Drawing.Imaging;
using System.Web;

namespace oblaria
{
    partial class MainForm
    {
        #region init master image

        #endregion

        #region Load Index Method -- Load Index File 
        #endregion

        #region Menu Language Change Event

        #endregion

        #region Loading of master image. Getting data about markets and painting of image.

        public void LoadMasterImage()
        {
            openFileDialog1 = new OpenFileDialog();
            // The remembered folder is reused only if it still exists, and a failure assigning
            // InitialDirectory is swallowed so the dialog still opens.
            if (Directory.Exists(global_strLastOpenedFolderWithSourceImages))
            {
                try
                { openFileDialog1.InitialDirectory = global_strLastOpenedFolderWithSourceImages; }
                catch { };
            }

            // Filter entries come as description|pattern pairs, and the first pair covers all five
            // extensions at once.
            openFileDialog1.Filter = GS("str_Imagefiles")
                + " (*.BMP, *.JPG, *.GIF, *.TIF, *.PNG)" +
                @"| *.bmp;*.jpg;*.gif; *.tif; *.png;" +
 @"|Bitmap " + GS("str_File") + "(*.bmp)|*.bmp" +
 @"|GIF " + GS("str_File") + "(*.gif)|*.gif" +
 @"|JPEG " + GS("str_File") + "(*.jpg)|*.jpg" +
 @"|TIF " + GS("str_File") + "(*.tif)|*.tif" +
 @"|PNG " + GS("str_File") + "(*.png)|*.png";

            openFileDialog1.ShowHelp = true;
            openFileDialog1.ShowHelp = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Never fails if selected a file, all the error checking done on opnFileDialog

                    strImageName = openFileDialog1.FileName;
                    global_strLastOpenedSourceImage = openFileDialog1.FileName;
                    global_strLastOpenedFolderWithSourceImages = Path.GetDirectoryName(openFileDialog1.FileName);

                    // Order matters here: the file is opened, images are initialised, proportions
                    // are computed and control values are read before the redraw flags are set.
                    OpeningSourceFile(strImageName);
                    //now draw the image in the mages compatible format

                    initImage();
                    initImage2();

                    GetProrortionsForMasterImage();

                    GetValuesFromControlsAndRefreshLabels();

                    // These flags mark any earlier grid and collected cell images as stale for the
                    // newly loaded image.
                    parametersChanged_MustRedraw2 = true;
                    must_make_grid = true;
                    cell_images_collected = false;

                    button8.Text = GS("ep_MakeGrid"); // "Make a collage from this image";
                }
                catch (Exception x)
                {
                    // Any failure in the steps above lands here, but the remembered file and
                    // folder paths have already been updated by then.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + x.Message);
                }
            }
        }

        #endregion

        #region CheckList Box

        #endregion  

        #region stackForNewAddedFiles
        #endregion

        #region TreeView 

        #endregion

        #region Numbers_Of_Images 

        public void ShowNumberOfSelectedOriginals()
        {
            // The total is reset first so repeated calls do not add onto the previous count.
            intnumberOfSelectedOriginals = 0;
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                FolderNode KA = (FolderNode)checkedListBox1.Items[i];
                if (KA.chacked == true)
                {
                    intnumberOfSelectedOriginals = intnumberOfSelectedOriginals + KA.NumberOfImages;
                }
            }


            string _x = GS("str_Numberofselectedcellimageoriginals");
            label_numberOfOriginals.Text = _x + ": " + intnumberOfSelectedOriginals.ToString();
            toolStripStatusLabel3.Text = _x + ": " + intnumberOfSelectedOriginals.ToString();
            is2IsBaseMoreThen150Photos = false;

            // At or above max150 the flag is set and label18 is hidden; below it label18 is shown
            // again.
            if (intnumberOfSelectedOriginals >= max150)
            {
                is2IsBaseMoreThen150Photos = true;

                label18.Visible = false;
            }
            else
            {
               label18.Visible = true;
            }

            linkLabel3.Text = GS("str_Note_AboutDownloadingArchiveswithPhotos");
            updateinfo();
        }

        public string GetIdsOfSelectedFolders()
        {
            // The -7 and -8 entries bracket the ids, so the text is never an empty list: with
            // folders 3 and 5 checked it becomes "(-7, 3, 5, -8)", and with none checked it is
            // "(-7, -8)".
            string ret = "(-7";
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                FolderNode KA = (FolderNode)checkedListBox1.Items[i];
                if (KA.chacked == true)
                {
                    ret = ret + ", " + KA.IdFolders.ToString();
                }
            }
            ret = ret + ", -8)";

            return ret;
        }

        #endregion

        #region Main multithreaded worker


        #endregion
    }
}
