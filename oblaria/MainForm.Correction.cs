/*
 * Handles the interactive correction and export steps of a mosaic built from nested grid cells. A
 * left click on panel2 hit-tests every first-level cell, or every sub-cell of a split one, and
 * records the hit in numberOfSelectedImage1 and id_of_selected_block_of_first_level. A later click
 * on panel3 reads those fields to swap the cell's image for one of its alternatives and to delete
 * the cached PNG renders of the affected block, so the panel2 click must come first. The remaining
 * handlers manage zoom steps, folder deletion and tab gating. The save path clones the working
 * image under a lock and hands the export to a low-priority background thread; two helpers find
 * the largest Bitmap that can actually be allocated.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace oblaria
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Id of the first-level block whose sub-cell was last hit on panel2, or -1 for none.
        /// panel2_MouseDown sets it only on a hit inside a split block and never resets it itself.
        /// panel3_MouseDown consumes it and resets it to -1 once that block's cached renders are
        /// deleted.
        /// </summary>
        int id_of_selected_block_of_first_level = -1;


        /// <summary>
        /// Ignored while booltartCreationOfMosaicFactoryRunning3 is set. AutoScrollPosition is zero
        /// or negative when the panel is scrolled, so subtracting it turns the click point into
        /// coordinates within the whole scrolled content.
        /// </summary>
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            int x; int y;
            if (booltartCreationOfMosaicFactoryRunning3 == false)
            {
                x = e.X - panel2.AutoScrollPosition.X;
                y = e.Y - panel2.AutoScrollPosition.Y;


                if (e.Button == MouseButtons.Left)
                {
                    // Starts each click with no selection. The loop below rewrites every cell's
                    // selected flag, and if several cells were hit, the last one in list order
                    // wins.
                    numberOfSelectedImage1 = -1;
                    iSelectedImage = 0;

                    int CURR_X = 0;
                    int CURR_Y = 0;

                    int height_one_mini_cel = 0;


                    int width = panel2.Width;
                    int heigth = panel2.Height;



                    int CURR_size_of_border = SourceZoomFactor * (int)Math.Pow(2, intLevels - 1);


                    for (int ii = 0; ii < array_SourceMiniCells2_FirstLevel_ids.Count; ii++)
                    {
                        int ker = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[ii];

                        SCellSimpleObj2 so = Instance.dict_SourceMiniCells2_simple[ker];

                        // A cell's side halves with each deeper level. With SourceZoomFactor 2 and
                        // intLevels 3, a level-1 cell is 2*2^3 = 16 px and a level-2 cell is 8 px.
                        // A cell at grid position (3,1) on level 1 then starts at (48,16).
                        height_one_mini_cel = SourceZoomFactor * (int)Math.Pow(2, intLevels - so.level + 1);

                        width = height_one_mini_cel;

                        CURR_X = so.intXOfLevel * height_one_mini_cel;
                        CURR_Y = so.intYOfLevel * height_one_mini_cel;

                        // For a split block only its sub-cells are hit-tested, not the block
                        // itself. The loop walks so.arrayList_WithAllSplittedCells, and the list
                        // returned into arr1 is only cleared afterwards.
                        if (so.bool_firstLevel_and_Splitted)
                        {
                            ArrayList arr1 = so.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);

                            for (int ii1 = 0; ii1 < so.arrayList_WithAllSplittedCells.Count; ii1++)
                            {
                                SCellSimpleObj2 so1 = dict_SourceMiniCells2_simple[(int)so.arrayList_WithAllSplittedCells[ii1]];


                                int size_one_mini_cel__splitted = 0;

                                int CURR_X__splitted = 0;
                                int CURR_Y__splitted = 0;

                                int width__splitted = 0;
                                int heigth__splitted = 0;




                                int w_pixels = SourceZoomFactor * (int)Math.Pow(2, intLevels - so1.level + 1);

                                size_one_mini_cel__splitted = w_pixels;



                                CURR_X__splitted = so1.intXOfLevel * w_pixels;
                                CURR_Y__splitted = so1.intYOfLevel * w_pixels;



                                // The comparisons are strict, so a click exactly on a cell edge
                                // hits neither neighbour. The parent block id is kept as well so
                                // panel3 knows which block's cached renders to remove.
                                if ((x > (CURR_X__splitted) && x < (CURR_X__splitted + size_one_mini_cel__splitted) && y > CURR_Y__splitted && y < (CURR_Y__splitted + size_one_mini_cel__splitted)))
                                {
                                    so1.selected = 1;
                                    iSelectedImage = 1;
                                    numberOfSelectedImage1 = so1.id;
                                    id_of_selected_block_of_first_level = so.id;
                                }
                                else
                                {
                                    so1.selected = 0;
                                }
                            }


                            arr1.Clear();
                        }
                        else
                        {
                            // An unsplit cell is tested with its own square, using width as the
                            // side because cells are square.
                            if ((x > (CURR_X) && x < (CURR_X + width) && y > CURR_Y && y < (CURR_Y + width)))
                            {
                                so.selected = 1;
                                iSelectedImage = 1;
                                numberOfSelectedImage1 = so.id;
                            }
                            else
                            {
                                so.selected = 0;
                            }
                        }
                    }


                    // The three views are repainted only when some cell was hit.
                    if (iSelectedImage != 0)
                    {
                        panel3.Refresh();
                        panel2.Refresh();
                        RedrawPanel1();
                    }
                }
            }
        }




        /// <summary>
        /// Does nothing unless a cell id is recorded, still exists in the dictionary and is still
        /// flagged selected, which ties this handler to a prior hit on panel2.
        /// </summary>
        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            if (numberOfSelectedImage1 >= 0)
            {
                if (dict_SourceMiniCells2_simple.ContainsKey(numberOfSelectedImage1))
                {
                    SCellSimpleObj2 so = dict_SourceMiniCells2_simple[numberOfSelectedImage1];

                    if (so.selected == 1)
                    {
                        // Usable width is the panel width minus system metric 2 and a 6-pixel
                        // margin. heigth is derived from the width as well and is not used below.
                        int width = panel3.Width - PlatformInvokeUSER32.GetSystemMetrics(2) - 6;
                        int heigth = panel3.Width - PlatformInvokeUSER32.GetSystemMetrics(2) - 6;


                        int x = e.X - panel3.AutoScrollPosition.X;
                        int y = e.Y - panel3.AutoScrollPosition.Y;

                        if (e.Button == MouseButtons.Left)
                        {
                            // The column count is how many previews of int_sizeOfPreviews plus a
                            // 3-pixel gap fit, with a minimum of 1. The spare width is then shared
                            // out. Example: width 400 and previews of 64 give 400/67 → 5 columns,
                            // each (400 - 15) / 5 = 77 px wide.
                            double d1 = ((double)width / (double)(int_sizeOfPreviews + 3));
                            int numXofBigBox = (int)(d1);

                            if (numXofBigBox < 1)
                            {
                                numXofBigBox = 1;
                            }


                            int width_of_one_mini_box = (width - numXofBigBox * 3) / numXofBigBox;


                            int X__OFFSET = 0;

                            // The row bound over-covers, e.g. 12 alternatives in 5 columns test
                            // 12/5 + 5 = 7 rows. Hits past the last alternative are dropped by the
                            // Length check below.
                            for (int add = 0; add < (so.array.Length / numXofBigBox + numXofBigBox); add++)
                            {
                                for (int addx = 0; addx < numXofBigBox; addx++)
                                {
                                    bool bool_select = false;


                                    // Rows start at add*(w+3)+3 and are w tall. Columns start at 3
                                    // + w*addx and are w wide, so horizontally no gap is added
                                    // between boxes.
                                    if ((y > add * (width_of_one_mini_box + 3) + X__OFFSET + 3) && (y < add * (width_of_one_mini_box + 3) + X__OFFSET + 3 + width_of_one_mini_box) && (x > (X__OFFSET + 3 + width_of_one_mini_box * addx) && x < (X__OFFSET + 3 + width_of_one_mini_box * addx + width_of_one_mini_box)))
                                        bool_select = true;


                                    if (bool_select)
                                    {
                                        // The index runs row-major; row 1, column 2 with 5 columns
                                        // gives alternative 7.
                                        int ker = add * numXofBigBox + addx;

                                        if (so.array.Length > ker)
                                        {
                                            // so.array holds the candidate image ids for this
                                            // cell, and newid records the user's choice among
                                            // them.
                                            so.newid = so.array[ker];


                                            // The MD5 of the chosen alternative is stored
                                            // alongside its id. cellImages_2x2Box must hold an
                                            // oblaria.CellImage at so.newid, or the cast throws.
                                            so.newMD5_user_selected = ((oblaria.CellImage)cellImages_2x2Box[so.newid]).MD5;


                                            // Only when the chosen cell was a sub-cell of a split
                                            // block: the block is found by id among the
                                            // first-level cells, and its rendered PNGs are removed
                                            // from the temp folder.
                                            if (id_of_selected_block_of_first_level >= 0)
                                            {


                                                for (int eker = 0; eker < array_SourceMiniCells2_FirstLevel_ids.Count; eker++)
                                                {
                                                    int myid = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[eker];


                                                    SCellSimpleObj2 my_sso = Instance.dict_SourceMiniCells2_simple[myid];
                                                    if (my_sso.id == id_of_selected_block_of_first_level)
                                                    {
                                                        int size_one_mini_cel = intLastLevelSizeForView * (int)Math.Pow(2, intLevels - my_sso.level + 1);
                                                        int height_one_mini_cel = size_one_mini_cel;

                                                        // Cached renders are named
                                                        // "<n>_devided_<id>_<x>x<y>.png" in the temp folder,
                                                        // for six values of n, keyed by the block's id and
                                                        // grid position.
                                                        string strImageName256 = GetCurrentApplicationDataFolder_TEMP() + "\\128_devided_" + my_sso.id + "_" + my_sso.intXOfLevel + "x" + my_sso.intYOfLevel + ".png";

                                                        string strImageName128 = GetCurrentApplicationDataFolder_TEMP() + "\\64_devided_" + my_sso.id + "_" + my_sso.intXOfLevel + "x" + my_sso.intYOfLevel + ".png";

                                                        string strImageName64 = GetCurrentApplicationDataFolder_TEMP() + "\\32_devided_" + my_sso.id + "_" + my_sso.intXOfLevel + "x" + my_sso.intYOfLevel + ".png";

                                                        string strImageName32 = GetCurrentApplicationDataFolder_TEMP() + "\\16_devided_" + my_sso.id + "_" + my_sso.intXOfLevel + "x" + my_sso.intYOfLevel + ".png";

                                                        string strImageName16 = GetCurrentApplicationDataFolder_TEMP() + "\\8_devided_" + my_sso.id + "_" + my_sso.intXOfLevel + "x" + my_sso.intYOfLevel + ".png";

                                                        string strImageName8 = GetCurrentApplicationDataFolder_TEMP() + "\\4_devided_" + my_sso.id + "_" + my_sso.intXOfLevel + "x" + my_sso.intYOfLevel + ".png";


                                                        // Each file is deleted in its own try block, so a
                                                        // file that cannot be deleted is silently skipped
                                                        // and the remaining deletions still run.
                                                        if (File.Exists(strImageName256))
                                                        {
                                                            try
                                                            {
                                                                File.Delete(strImageName256);
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }


                                                        if (File.Exists(strImageName128))
                                                        {
                                                            try
                                                            {
                                                                File.Delete(strImageName128);
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }

                                                        if (File.Exists(strImageName64))
                                                        {
                                                            try
                                                            {
                                                                File.Delete(strImageName64);
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }

                                                        if (File.Exists(strImageName32))
                                                        {
                                                            try
                                                            {
                                                                File.Delete(strImageName32);
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }

                                                        if (File.Exists(strImageName16))
                                                        {
                                                            try
                                                            {
                                                                File.Delete(strImageName16);
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }

                                                        if (File.Exists(strImageName8))
                                                        {
                                                            try
                                                            {
                                                                File.Delete(strImageName8);
                                                            }
                                                            catch
                                                            {

                                                            }
                                                        }


                                                        // Cleared only after the matching block is
                                                        // processed, so the next pick on an unsplit cell
                                                        // deletes nothing.
                                                        id_of_selected_block_of_first_level = -1;

                                                    }
                                                }
                                            }
                                            // Repaints after every valid pick, whether or not any
                                            // cached files were removed.
                                            panel3.Refresh();
                                            panel2.Refresh();
                                            RedrawPanel1();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Forwards delitel to OutputImages[i].PutData only for output zoom indices up to 4; for
        /// higher indices nothing happens.
        /// </summary>
        void CreateOneZoomedImage(int delitel, int i)
        {
            if (indexOfOutputZoomedImage <= 4)
                OutputImages[i].PutData(delitel);
        }


        /// <summary>
        /// Accepts a message and does nothing with it, so the trace calls made through it have no
        /// effect.
        /// </summary>
        public void WriteLogFile1(string str1)
        {
        }


        /// <summary>
        /// Resets all six zoom buttons to Standard, then makes the one matching
        /// indexOfOutputZoomedImage (1 to 6) Flat. Any other value leaves all six Standard.
        /// </summary>
        public void UpdateBSelectdZoomFont()
        {
            OutputViewZoomMin.FlatStyle = FlatStyle.Standard;
            button4.FlatStyle = FlatStyle.Standard;
            button5.FlatStyle = FlatStyle.Standard;
            button6.FlatStyle = FlatStyle.Standard;
            button7.FlatStyle = FlatStyle.Standard;
            OutputViewZoomMax.FlatStyle = FlatStyle.Standard;
            if (indexOfOutputZoomedImage == 1)
                OutputViewZoomMin.FlatStyle = FlatStyle.Flat;
            if (indexOfOutputZoomedImage == 2)
                button4.FlatStyle = FlatStyle.Flat;
            if (indexOfOutputZoomedImage == 3)
                button5.FlatStyle = FlatStyle.Flat;
            if (indexOfOutputZoomedImage == 4)
                button6.FlatStyle = FlatStyle.Flat;
            if (indexOfOutputZoomedImage == 5)
                button7.FlatStyle = FlatStyle.Flat;
            if (indexOfOutputZoomedImage == 6)
                OutputViewZoomMax.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Sets the background-clear flag before the redraw so RedrawPanel1 runs with it already
        /// set.
        /// </summary>
        public void clearZooms()
        {
            bool_clearbackground = true;
            this.UpdateBSelectdZoomFont();
            this.RedrawPanel1();
        }


        /// <summary>
        /// The factor halves only while it is at least 2, so it never drops below 1. The index
        /// moves down in step with it.
        /// </summary>
        void SrcViewZoomOut_Click(object sender, EventArgs e)
        {
            if (SourceZoomFactor >= 2)
            {
                indexOfSourceZoomedImage--;
                SourceZoomFactor = SourceZoomFactor / 2;
                lZoomInfo.Refresh();
                panel2.Refresh();
            }
        }


        /// <summary>
        /// Doubling is allowed up to 8, so repeated clicks go 1, 2, 4, 8, 16. The index moves up in
        /// step with the factor.
        /// </summary>
        void SrcViewZoomIn_Click(object sender, EventArgs e)
        {
            if (SourceZoomFactor <= 8)
            {
                indexOfSourceZoomedImage++;
                SourceZoomFactor = SourceZoomFactor * 2;
                lZoomInfo.Refresh();
                panel2.Refresh();
            }
        }


        /// <summary>
        /// Jumps straight to factor 8 with index 3, which is one step below what zoom-in can reach.
        /// </summary>
        void bmaxZoom_Click(object sender, EventArgs e)
        {
            indexOfSourceZoomedImage = 3;
            SourceZoomFactor = 8;
            lZoomInfo.Refresh();
            panel2.Refresh();
        }



        /// <summary>
        /// Only forces panel2 to repaint.
        /// </summary>
        void InterpolationEnabled_Click(object sender, EventArgs e)
        {
            panel2.Refresh();
        }


        /// <summary>
        /// Only forces panel2 to repaint.
        /// </summary>
        void chackBoxShowBoxes_Click(object sender, EventArgs e)
        {
            panel2.Refresh();
        }


        /// <summary>
        /// Count compared against max150 in updateinfo; it is reset to the same constant on every
        /// call there.
        /// </summary>
        int intCellImagesCnumber = 11000;

        /// <summary>
        /// button8 is enabled only when the count reaches max150 and no mosaic creation run is
        /// active; in every other case it is disabled.
        /// </summary>
        public void updateinfo()
        {
            intCellImagesCnumber = 11000;
            if (intCellImagesCnumber >= max150)
            {
                if (boolStartCreationOfMosaicFactoryRunning_2)
                {
                    button8.Enabled = false;
                }
                else
                {
                    button8.Enabled = true;
                }
            }
            else
            {
                button8.Enabled = false;
            }
        }


        /// <summary>
        /// Runs only after the user confirms. Deletion is done in two calls to dm_local, and
        /// between them any files of this folder still waiting to be added are dropped.
        /// </summary>
        void button2_Click(object sender, System.EventArgs e)
        {
            DialogResult ff = MessageBox.Show(GS("str_AreyoushureremoveselectedFolder"), GS("str_CellImagesFolderdeletionconfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (ff == DialogResult.Yes)
            {
                if (checkedListBox1.SelectedItems.Count >= 1)
                {
                    // Takes the folder node at SelectedIndex; the SelectedItems count only guards
                    // against having no selection.
                    FolderNode fn1 = (FolderNode)this.checkedListBox1.Items[this.checkedListBox1.SelectedIndex];

                    Instance.dm_local.DeleteFolder_FirstStep(fn1.IdFolders);




                    if (stackForNewAddedFiles.Count > 0)
                    {

                        // Stack.ToArray lists items top first, so pushing the kept items back in
                        // that order leaves them reversed on the stack. Items from other folders
                        // are kept; those of the deleted folder are discarded.
                        object[] ar1 = stackForNewAddedFiles.ToArray();
                        stackForNewAddedFiles.Clear();

                        for (int k = 0; k < ar1.Length; k++)
                        {
                            QueueElement qe1 = (QueueElement)ar1[k];


                            if (qe1.IdFolders != fn1.IdFolders)
                            {
                                stackForNewAddedFiles.Push(qe1);
                            }

                        }

                    }


                    // Clears the pending-file name and the progress bar so they no longer show a
                    // file from the removed folder.
                    strForWaiterCurrentFileNameToAdd = "";
                    progressBar2.Value = 0;



                    Instance.dm_local.DeleteFolder(fn1.IdFolders);



                    // Reloads the folder list so the deleted folder disappears from
                    // checkedListBox1.
                    FillListOfFolders();

                }
            }
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (this.checkedListBox1.SelectedItems.Count >= 1)
            {
                if (stackForNewAddedFiles.Count > 0)
                {

                }
                else
                {

                }
            }
            else
            {

            }
        }

        private void button12_Click(object sender, System.EventArgs e)
        {
            // Reloads the folder list from storage on demand.
            FillListOfFolders();
        }


        /// <summary>
        /// Returns the largest output bitmap that can be allocated, size_ax by size_by first-level
        /// blocks, each cell size * 2^(intLevels-1) pixels. Each failed allocation lowers the cell
        /// size by 1 and retries. The cell size is written back through the ref parameter only if
        /// some allocation failed; otherwise the requested size is kept.
        /// </summary>
        public Bitmap GetBitmapMaxQ(ref int q_intLastLevelSizeForView)
        {
            int sizex = 0;
            int sizey = 0;
            int x = 0;
            int y = 0;

            int width = panel1.Width;
            int heigth = panel1.Height;

            int level_Z = q_intLastLevelSizeForView * (int)Math.Pow(2, intLevels - 1);

            int henderson_TERRAZ = q_intLastLevelSizeForView;



            bool bool_end = false;

            Bitmap bitmap2_img = new Bitmap(1, 1);

            bool bool_MonoeCopies = false;


            while (!bool_end)
            {
                int henderson1234_TERRAZ;

                try
                {


                    level_Z = henderson_TERRAZ * (int)Math.Pow(2, intLevels - 1);

                    bitmap2_img = new Bitmap(size_ax * level_Z, size_by *
                            level_Z);


                    // After any failure, a size that finally allocates is shrunk further for
                    // headroom: first to 3/4, then to 4/5, with a minimum of 2. The 4/5 size is
                    // returned. Example: 20 and 19 fail and 18 succeeds, then 18 - 4 = 14 is
                    // allocated, then 18 - 3 = 15, and q becomes 15.
                    if (bool_MonoeCopies)
                    {
                        henderson1234_TERRAZ = henderson_TERRAZ - (int)(henderson_TERRAZ / 4f);

                        if (henderson1234_TERRAZ < 2)
                        {
                            henderson1234_TERRAZ = 2;
                        }

                        if (bitmap2_img != null)
                        {
                            bitmap2_img.Dispose();
                        }

                        level_Z = henderson1234_TERRAZ * (int)Math.Pow(2, intLevels - 1);

                        bitmap2_img = new Bitmap(size_ax * level_Z, size_by *
                                 level_Z);


                        henderson1234_TERRAZ = henderson_TERRAZ - (int)(henderson_TERRAZ / 5f);

                        if (henderson1234_TERRAZ < 2)
                        {
                            henderson1234_TERRAZ = 2;
                        }

                        if (bitmap2_img != null)
                        {
                            bitmap2_img.Dispose();
                        }

                        level_Z = henderson1234_TERRAZ * (int)Math.Pow(2, intLevels - 1);

                        bitmap2_img = new Bitmap(size_ax * level_Z, size_by *
                                 level_Z);

                        q_intLastLevelSizeForView = henderson1234_TERRAZ;
                    }

                    bool_end = true;
                }
                catch
                {
                    // Any exception in the try, including a failure on one of the shrunken
                    // allocations, lowers the size by one and repeats the loop.
                    bool_MonoeCopies = true;

                    henderson_TERRAZ = henderson_TERRAZ - 1;
                }
            }




            return bitmap2_img;
        }

        /// <summary>
        /// Finds the largest square Bitmap that allocates, starting at 22000 px per side and
        /// shrinking by 50 after each failure, e.g. 22000, then 21950, then 21900.
        /// </summary>
        public Bitmap GetBitmapMax()
        {
            int first_granica = 22000;
            int sizex = first_granica;
            int sizey = first_granica;
            int x = 0;
            int y = 0;


            bool bool_end = false;

            Bitmap bitmap2_img = new Bitmap(1, 1);

            bool bool_MonoeCopies = false;


            while (!bool_end)
            {


                try
                {

                    if (bool_MonoeCopies)
                    {

                        sizex = sizex - 50;
                        sizey = sizey - 50;

                        if (bitmap2_img != null)
                        {
                            bitmap2_img.Dispose();
                        }

                    }



                    // Success here ends the loop. On a failure the flag makes the next pass shrink
                    // the size first.
                    bitmap2_img = new Bitmap(sizex, sizey);


                    bool_end = true;

                }
                catch
                {
                    bool_MonoeCopies = true;
                }
            }




            return bitmap2_img;
        }


        /// <summary>
        /// Export entry point. It snapshots the watermark and tree-render checkbox states into
        /// fields, collects resources and asks for a target file. For a new file it locks the UI,
        /// copies the working image and starts methodSavingOfMosaic on a background thread.
        /// </summary>
        private void bSave_Click(object sender, System.EventArgs e)
        {
            Instance.WriteLogFile1("c_1");
            boolWatermarkCheckboxChecked = this.checkBox_boolAddWatermarkCheckboxView.Checked;
            bool_tree_renders_enable = this.checkBox_tree_renders_enable.Checked;


            Instance.WriteLogFile1("c_2");
            CollectAllResources();
            Instance.WriteLogFile1("c_3");
            saveFileDialog2 = new SaveFileDialog();

            string se1 = "";

            Instance.WriteLogFile1("c_4");


            try
            {
                // If this throws, se1 stays empty and the previously remembered export folder is
                // kept.
                se1 = Path.GetDirectoryName(Instance.strImageName);
            }
            catch
            {
                Instance.WriteLogFile1("c__error1");
            }

            if (se1.Length > 0)
            {
                global_strLastSelectedFolderForExport = se1;
            }
            Instance.WriteLogFile1("c_5");

            // InitialDirectory is set only when the folder still exists; any error setting it is
            // ignored.
            if (Directory.Exists(global_strLastSelectedFolderForExport))
            {
                try
                {
                    this.saveFileDialog2.InitialDirectory = global_strLastSelectedFolderForExport;
                }
                catch
                {
                }
            }

            this.saveFileDialog2.Filter = "JPEG " + GS("str_File") + "(*.jpg)|*.jpg|Bitmap " + GS("str_File") + "(*.bmp)|*.bmp|TIF " + GS("str_File") + "(*.tif)|*.tif|PNG " + GS("str_File") + "(*.png)|*.png";
            this.saveFileDialog2.Title = GS("str_SavetheFile");
            // The suggested name is the source image's base name plus a fixed suffix.
            this.saveFileDialog2.FileName = Path.GetFileNameWithoutExtension(strImageName) + "_created_using_Evlalin_Photo_Collage_Maker";


            Instance.WriteLogFile1("c_6");


            if (this.saveFileDialog2.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = this.saveFileDialog2.FileName;

                if (this.saveFileDialog2.FileName != "")
                {
                    // An existing file is never written to; the user only gets a message and has
                    // to choose again.
                    if (!File.Exists(fileName))
                    {

                        Instance.WriteLogFile1("c_6_a");

                        try
                        {
                            global_strLastSelectedFolderForExport = Path.GetDirectoryName(saveFileDialog2.FileName);
                        }
                        catch (Exception)
                        {
                            Instance.WriteLogFile1("c_7");
                        }

                        // The chosen path is stored in a field where the saving thread code can
                        // read it.
                        FileNmaeToSavePhotomosaic = fileName;




                        // The controls are disabled before the running-flag check, so they are
                        // also disabled when a save is already in progress.
                        SetSaveElemetsEnable(false);
                        Instance.WriteLogFile1("c_8");

                        // This flag keeps a second click from starting another save thread while
                        // one is active.
                        if (!boolStartSavingOfMosaicFactoryRunning)
                        {
                            boolStartSavingOfMosaicFactoryRunning = true;

                            Instance.WriteLogFile1("c_8");

                            ChackPrevNext();

                            this.button21.Enabled = false;

                            Instance.WriteLogFile1("c_9");

                            // The clone covers the full MainImage_1500_1500 bitmap in 32bpp
                            // premultiplied ARGB.
                            Rectangle cloneRect = new Rectangle(0, 0, MainImage_1500_1500.Width, MainImage_1500_1500.Height);

                            bool lockTaken = false;
                            // The current object is held in a local because the field is
                            // reassigned inside the lock, and Monitor.Exit must release the same
                            // object that Monitor.Enter took. Monitor.Enter throws if this object
                            // is null.
                            Image lockedImage = MainImage_Large_Original;
                            try
                            {
                                System.Threading.Monitor.Enter(lockedImage, ref lockTaken);

                                MainImage_Large_Original = ((Bitmap)MainImage_1500_1500).Clone(cloneRect, PixelFormat.Format32bppPArgb);
                            }
                            finally
                            {
                                if (lockTaken) System.Threading.Monitor.Exit(lockedImage);
                            }



                            Instance.WriteLogFile1("c_10");
                            // As a background thread it does not keep the process alive on exit,
                            // and lowest priority keeps the UI thread responsive. The argument 0
                            // is passed to methodSavingOfMosaic.
                            thread_SavePhotomosaic = new Thread(new ParameterizedThreadStart(methodSavingOfMosaic));
                            thread_SavePhotomosaic.IsBackground = true;
                            thread_SavePhotomosaic.Priority = System.Threading.ThreadPriority.Lowest;
                            thread_SavePhotomosaic.Start(0);
                            Instance.WriteLogFile1("c_11");
                        }
                    }
                    else
                    {
                        MessageBox.Show(GS("str_Thisfilealreadyexists"));
                    }
                }
            }
        }


        /// <summary>
        /// When id_enable is set, the save button also requires boolIsEnableSaveButton_id_entered.
        /// The progress bar is shown exactly while these controls are disabled.
        /// </summary>
        public void SetSaveElemetsEnable(bool enabled)
        {
            if (id_enable)
            {
                bSave.Enabled = enabled && boolIsEnableSaveButton_id_entered;
            }
            else
            {
                bSave.Enabled = enabled;
            }


            button21.Enabled = enabled;
            colorSlider_sizeofphotomosaic.Enabled = enabled;


            progressBar_SavingProcess.Visible = !enabled;
        }


        private void tableLayoutPanel9_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button21_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Skipped while creation runs or before any first-level cells exist. The slider value
        /// becomes radius, the side of the smallest cell, and a first-level block is radius *
        /// 2^(intLevels-1). Example: slider 4 and intLevels 3 give 16 px blocks, so 30 by 20 blocks
        /// show as 480*320 pixels.
        /// </summary>
        public void UpdateLabelWithSize()
        {
            if (!booltartCreationOfMosaicFactoryRunning3)
            {
                if (array_SourceMiniCells2_FirstLevel_ids.Count > 0)
                {
                    radius = colorSlider_sizeofphotomosaic.Value;

                    int size_one_mini_cel_current = radius * (int)Math.Pow(2, intLevels - 1);

                    radius = colorSlider_sizeofphotomosaic.Value;

                    int sx = size_ax * size_one_mini_cel_current;
                    int sy = size_by * size_one_mini_cel_current;


                    labelSizeInPixels.Text = sx.ToString() + "*" + sy.ToString() + GS("dlg_exp_pixels") + "(" + GetMegapixelSizeByVIO(sx, sy) + ")";
                }
            }
        }

        private void colorSlider_Zoom_ValueChanged(object sender, EventArgs e)
        {
            UpdateLabelWithSize();
        }


        /// <summary>
        /// Decides which tab the user may stay on. Later checks override earlier ones: a missing
        /// master image sends them to tab 1, a missing photo base or mosaic sends them back to
        /// lastSelectedTab, a creation run forces tab 3 and saving forces tab 5. A result of 0 or
        /// less keeps the current selection.
        /// </summary>
        public void ChackTabPages()
        {

            int indextoview = -1;


            if (!is1MasterImageLoaded)
            {
                if (intSelectedTabPage > 1)
                {
                    indextoview = 1;
                }
            }

            if (!is2IsBaseMoreThen150Photos)
            {
                if (intSelectedTabPage > 2)
                {
                    indextoview = lastSelectedTab;
                }
            }


            if (!is3MosaicCreated)
            {
                if (intSelectedTabPage > 3)
                {
                    indextoview = lastSelectedTab;
                }
            }

            if (boolStartCreationOfMosaicFactoryRunning_2)
            {
                indextoview = 3;
            }


            if (boolStartCreationOfMosaicFactoryRunning_Segmentation)
            {
                indextoview = 3;
            }



            if (boolStartSavingOfMosaicFactoryRunning)
            {
                indextoview = 5;
            }

            // A lastSelectedTab of 0 or less is not applied here.
            if (indextoview > 0)
            {
                intSelectedTabPage = indextoview;
            }
            else
            {
            }





            // The prev/next controls and the visible page are updated on every call, whether or
            // not the selection changed.
            ChackPrevNext();
            UpdateSelectedTabPage();
        }

        /// <summary>
        /// Maps the selected tab to 1 to 5 and reapplies the gating rules, but only when flagTP is
        /// clear. The size label is refreshed in both cases.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!flagTP)
            {
                if (this.tabControl1.SelectedTab == this.tabPage1)
                {
                    intSelectedTabPage = 1;
                }

                if (this.tabControl1.SelectedTab == this.tabPage2)
                {
                    intSelectedTabPage = 2;
                }

                if (this.tabControl1.SelectedTab == this.tabPage3)
                {
                    intSelectedTabPage = 3;
                }

                if (this.tabControl1.SelectedTab == this.tabPage4)
                {
                    intSelectedTabPage = 4;
                }

                if (this.tabControl1.SelectedTab == this.tabPage5)
                {
                    intSelectedTabPage = 5;
                }

                ChackTabPages();
            }


            UpdateLabelWithSize();
        }
    }
}
