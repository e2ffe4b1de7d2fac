// Repeats of declarations from MainForm.Navigator.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{
        
        /// <summary>
        /// Handles a click on the thumbnail panel for the currently selected source cell. It turns
        /// the click position into an index in a grid of preview thumbnails and records that image
        /// as the cell's chosen replacement. It then deletes the cached division PNGs of the
        /// selected first-level block and repaints. Nothing happens unless a cell index is set (0
        /// or more), that index exists in the dictionary, and the cell's selected flag equals 1.
        /// </summary>
        void panel3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (numberOfSelectedImage1 >= 0)
            {
                if (dict_SourceMiniCells2_simple.ContainsKey(numberOfSelectedImage1))
                {
                    SCellSimpleObj2 sCellSimpleObj2 = dict_SourceMiniCells2_simple[numberOfSelectedImage1];
                    if (sCellSimpleObj2.selected == 1)
                    {
                        // The usable width is the panel width minus system metric 2 and a further
                        // 6 pixels. The grid layout below is built from this width only.
                        int widh1 = panel3.Width - PlatformInvokeUSER32.GetSystemMetrics(2) - 6;
                        int height = panel3.Height - PlatformInvokeUSER32.GetSystemMetrics(2);
                        // AutoScrollPosition is zero or negative once the panel is scrolled, so
                        // subtracting it turns client coordinates into content coordinates. For
                        // example, with the content scrolled down by 100, a click at Y 50 becomes
                        // 50 - (-100) = 150, which is the same thumbnail whatever the scroll
                        // offset.
                        int mouseX = e.X - panel3.AutoScrollPosition.X;
                        int mouseY = e.Y - panel3.AutoScrollPosition.Y;
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            // Thumbnails per row is the usable width divided by the preview size
                            // plus a 3-pixel gap, truncated and never below 1. For example, width
                            // 500 and preview size 97 give 500 / 100 = 5 columns.
                            double delitel = (double)widh1 / (double)(int_sizeOfPreviews + 3);
                            int delitel2 = (int)delitel;
                            if (delitel2 < 1)
                                delitel2 = 1;
                            // Each cell is then sized to fill the row. Continuing the example,
                            // (500 - 5 * 3) / 5 = 97 pixels per cell.
                            int sizeByDel = (widh1 - delitel2 * 3) / delitel2;
                            // The row loop runs past the rows that hold images. Any cell whose
                            // computed index falls beyond the array is rejected by the length
                            // check below.
                            for (int j = 0; j < sCellSimpleObj2.array.Length / delitel2 + delitel2; j++)
                            {
                                for (int i = 0; i < delitel2; i++)
                                {
                                    // Row j spans vertically from j*(size+3)+3 to that value plus
                                    // size, and column i spans horizontally from 3+size*i to that
                                    // value plus size. Both comparisons are strict, so a click
                                    // exactly on an edge matches nothing. For example, with size
                                    // 97, a click at (150, 110) falls in row 1 (103 to 200) and
                                    // column 1 (100 to 197).
                                    if (mouseY > (j * (sizeByDel + 3) + 3) && mouseY < (j * (sizeByDel + 3) + 3) + sizeByDel &&      //по вертикали
                                        mouseX > (3 + sizeByDel * (i)) && mouseX < (3 + sizeByDel * (i) + sizeByDel))
                                    {
                                        // The index is row-major: row times columns plus column.
                                        // Continuing the example, 1 * 5 + 1 = 6.
                                        int numImageByXYScreen = j * delitel2 + i;
                                        if (sCellSimpleObj2.array.Length > numImageByXYScreen) //если изображение выводимое в этом экранном блоке существует
                                        {
                                            // newid stores the entry of the cell's array, which is
                                            // used as the key into cellImages_2x2Box. That image's
                                            // MD5 is stored as the user's selection.
                                            sCellSimpleObj2.newid = sCellSimpleObj2.array[numImageByXYScreen];
                                            sCellSimpleObj2.newMD5_user_selected = ((CellImage)cellImages_2x2Box[sCellSimpleObj2.newid]).MD5;

                                            // Runs only while a first-level block is selected. The
                                            // loop searches the first-level ids for that block and
                                            // removes its cached renders at six sizes.
                                            if (id_of_selected_block_of_first_level >= 0)
                                            {
                                                for (int i2 = 0; i2 < array_SourceMiniCells2_FirstLevel_ids.Count; i2++)
                                                {
                                                    int selectedBlock_ = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i2];
                                                    SCellSimpleObj2 sCellSimpleObj2_1 = Instance.dict_SourceMiniCells2_simple[selectedBlock_];
                                                    if (sCellSimpleObj2_1.id == id_of_selected_block_of_first_level)
                                                    {


                                                        //128_devided_10x0 .png

                                                        int size_lastLevel = intLastLevelSizeForView * (int)(Math.Pow(2, intLevels - sCellSimpleObj2_1.level + 1));
                                                        // Each name joins the size prefix with the block id,
                                                        // X and Y under the temp folder. For example, id 12,
                                                        // X 3 and Y 4 give "128_devided_123x4.png".
                                                        string str1_128__ = GetCurrentApplicationDataFolder_TEMP() + "\\" + "128_devided_" + sCellSimpleObj2_1.id.ToString() + sCellSimpleObj2_1.intXOfLevel.ToString() + "x" + sCellSimpleObj2_1.intYOfLevel.ToString() + ".png";
                                                        string str2_64__ = GetCurrentApplicationDataFolder_TEMP() + "\\" + "64_devided_" + sCellSimpleObj2_1.id.ToString() + sCellSimpleObj2_1.intXOfLevel.ToString() + "x" + sCellSimpleObj2_1.intYOfLevel.ToString() + ".png";
                                                        string str3_32__ = GetCurrentApplicationDataFolder_TEMP() + "\\" + "32_devided_" + sCellSimpleObj2_1.id.ToString() + sCellSimpleObj2_1.intXOfLevel.ToString() + "x" + sCellSimpleObj2_1.intYOfLevel.ToString() + ".png";
                                                        string str4_16__ = GetCurrentApplicationDataFolder_TEMP() + "\\" + "16_devided_" + sCellSimpleObj2_1.id.ToString() + sCellSimpleObj2_1.intXOfLevel.ToString() + "x" + sCellSimpleObj2_1.intYOfLevel.ToString() + ".png";
                                                        string str5_8__ = GetCurrentApplicationDataFolder_TEMP() + "\\" + "8_devided_" + sCellSimpleObj2_1.id.ToString() + sCellSimpleObj2_1.intXOfLevel.ToString() + "x" + sCellSimpleObj2_1.intYOfLevel.ToString() + ".png";
                                                        string str6_4__ = GetCurrentApplicationDataFolder_TEMP() + "\\" + "4_devided_" + sCellSimpleObj2_1.id.ToString() + sCellSimpleObj2_1.intXOfLevel.ToString() + "x" + sCellSimpleObj2_1.intYOfLevel.ToString() + ".png";

                                                        // Each delete is attempted only when the file
                                                        // exists, and any exception is swallowed. A file
                                                        // that is locked or already gone therefore does not
                                                        // abort the click handling or the remaining deletes.
                                                        if (File.Exists(str1_128__)) { try { File.Delete(str1_128__); } catch { } }
                                                        if (File.Exists(str2_64__)) { try { File.Delete(str2_64__); } catch { } }
                                                        if (File.Exists(str3_32__)) { try { File.Delete(str3_32__); } catch { } }
                                                        if (File.Exists(str4_16__)) { try { File.Delete(str4_16__); } catch { } }
                                                        if (File.Exists(str5_8__)) { try { File.Delete(str5_8__); } catch { } }
                                                        if (File.Exists(str6_4__)) { try { File.Delete(str6_4__); } catch { } }




                                                        // After this reset, later loop iterations and later
                                                        // clicks skip the cache cleanup until a block is
                                                        // selected again.
                                                        id_of_selected_block_of_first_level = -1;//на случай если не стал пересчитывать поиск блоков сверху
                                                    }
                                                }
                                            }


                                            // All three views are repainted so the new choice
                                            // shows at once in the thumbnails, the source view and
                                            // the main view.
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
		/// Passes the divisor to output image i only while the output zoom index is 4 or less.
		/// Higher indexes leave that image untouched.
		/// </summary>
		private void CreateOneZoomedImage(int delitel,int i)
		{  
			if (indexOfOutputZoomedImage<=4)
			{
                OutputImages[i].PutData(delitel); 
			}
		}
        public void WriteLogFile1(string str1)
        {
        }
        /// <summary>
        /// First sets all six output zoom buttons to Standard, then marks as Flat the one button
        /// that matches indexOfOutputZoomedImage (1 to 6). Any other index leaves all six Standard.
        /// </summary>
        public void UpdateBSelectdZoomFont()
        {
            OutputViewZoomMin.FlatStyle = FlatStyle.Standard;
            button4.FlatStyle = FlatStyle.Standard;
            button5.FlatStyle = FlatStyle.Standard;
            button6.FlatStyle = FlatStyle.Standard;
            button7.FlatStyle = FlatStyle.Standard;
            OutputViewZoomMax.FlatStyle = FlatStyle.Standard;

            if (indexOfOutputZoomedImage == 1) { OutputViewZoomMin.FlatStyle = FlatStyle.Flat; }
            if (indexOfOutputZoomedImage == 2) { button4.FlatStyle = FlatStyle.Flat; }
            if (indexOfOutputZoomedImage == 3) { button5.FlatStyle = FlatStyle.Flat; }
            if (indexOfOutputZoomedImage == 4) { button6.FlatStyle = FlatStyle.Flat; }
            if (indexOfOutputZoomedImage == 5) { button7.FlatStyle = FlatStyle.Flat; }
            if (indexOfOutputZoomedImage == 6) { OutputViewZoomMax.FlatStyle = FlatStyle.Flat; }
        }
        public void clearZooms()
        {


            // The flag is set before the button update and the redraw, so RedrawPanel1 already
            // sees it set.
            bool_clearbackground=true;//обходной путь
            UpdateBSelectdZoomFont();
            RedrawPanel1();
        }
		  
		/// <summary>
		/// Halves the source zoom only while it is 2 or more, stepping its index down by one each
		/// time. For example, 8 goes to 4, then 2, then 1, and at 1 the click does nothing.
		/// </summary>
		private void SrcViewZoomOut_Click(object sender, System.EventArgs e)
		{

            if (
                    (SourceZoomFactor >= 2)

                )
            {
                indexOfSourceZoomedImage -= 1;

                SourceZoomFactor /= 2;
                lZoomInfo.Refresh();
                panel2.Refresh();
            }
		}
		/// <summary>
		/// Doubles the source zoom while it is 8 or less, raising its index by one. From 8 it
		/// therefore reaches 16, and from 16 the click does nothing.
		/// </summary>
		private void SrcViewZoomIn_Click(object sender, System.EventArgs e)
		{ 
			if (
                    (SourceZoomFactor <= 8) 
                )
			{
                indexOfSourceZoomedImage += 1;

				SourceZoomFactor *= 2; 
				lZoomInfo.Refresh();
				panel2.Refresh();
			}
		} 
        /// <summary>
        /// Sets zoom factor 8 and index 3 directly, whatever their current values, then refreshes
        /// the zoom label and the source view.
        /// </summary>
        private void bmaxZoom_Click(object sender, System.EventArgs e)
        {
            indexOfSourceZoomedImage = 3; SourceZoomFactor = 8;
            lZoomInfo.Refresh();
            panel2.Refresh(); 
        }

        /// <summary>
        /// Only repaints the source panel, so its paint code picks up the checkbox state that was
        /// just changed.
        /// </summary>
        private void InterpolationEnabled_Click(object sender, System.EventArgs e)
        {
            panel2.Refresh();
        }

        /// <summary>
        /// Repaints the source panel so the new state of the show-boxes checkbox is drawn.
        /// </summary>
        private void chackBoxShowBoxes_Click(object sender, System.EventArgs e)
        {
            panel2.Refresh();
        }

        /// <summary>
        /// Decides whether button8 is enabled. It is enabled only when the image count is at least
        /// max150 and the creation flag is false, and disabled in every other case.
        /// </summary>
        public void updateinfo()
        {                         

            // Because the count is overwritten just before the comparison, the first branch is
            // taken exactly when max150 is 11000 or less.
            intCellImagesCnumber = 11000;//на случай если создание выбеого потока не активно и не хотелось изменить цифры поэтому введён настоящий флаг start ok                              
           

            if (intCellImagesCnumber >= max150)
            {
                if (boolStartCreationOfMosaicFactoryRunning_2 == true)//не показывается активность начавшегося создания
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
        /// Asks for confirmation, then removes the folder selected in checkedListBox1. It runs the
        /// first deletion step, drops that folder's entries from the pending-files stack, resets
        /// the progress display, runs the final deletion step and reloads the list.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult rs = MessageBox.Show(GS("str_AreyoushureremoveselectedFolder"), GS("str_CellImagesFolderdeletionconfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rs == DialogResult.Yes)
            {

                // Even after Yes, nothing is deleted when no item is selected.
                if (checkedListBox1.SelectedItems.Count >= 1)
                {
                    // The folder is taken from SelectedIndex, so only one item is removed even if
                    // several are selected.
                    FolderNode uploadLocationForm2 = (FolderNode)checkedListBox1.Items[checkedListBox1.SelectedIndex];

                    Instance.dm_local.DeleteFolder_FirstStep(uploadLocationForm2.IdFolders);


                    if (stackForNewAddedFiles.Count > 0)
                    {
                        // ToArray on a Stack lists items from the top down, so pushing them back
                        // in that order reverses the surviving entries. For example, with A on top
                        // of B on top of C, where C belongs to the deleted folder, the array is
                        // [A, B, C] and after pruning B is on top of A.
                        Object[] arr_ = stackForNewAddedFiles.ToArray();
                        stackForNewAddedFiles.Clear();

                        for (int i = 0; i < arr_.Length; i++)
                        {
                            QueueElement sr = (QueueElement)arr_[i];
                            if (sr.IdFolders != uploadLocationForm2.IdFolders)
                            {
                                stackForNewAddedFiles.Push(sr);
                            }
                        }
                    }



                    // Clears the name of the file being added and the progress bar before the
                    // final deletion step. The folder list is then reloaded so the removed folder
                    // disappears.
                    Instance.strForWaiterCurrentFileNameToAdd = "";
                    Instance.progressBar2.Value = 0;
                    Instance.dm_local.DeleteFolder(uploadLocationForm2.IdFolders);
                    FillListOfFolders();
                }
            }
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // Reloads the folder list when asked.
            FillListOfFolders();
        }

         /// <summary>
         /// Allocates the largest output bitmap it can. The bitmap is size_ax by size_by cells, and
         /// each cell side is the base size times 2^(intLevels-1). For example, base 10 and
         /// intLevels 4 give 80-pixel cells, so a 20 by 15 grid is 1600 by 1200. Any exception
         /// during allocation lowers the base size by 1 and the attempt is retried.
         /// </summary>
         public System.Drawing.Bitmap GetBitmapMaxQ(ref int q_intLastLevelSizeForView)
         {
             int W1= panel1.Width;
             int H1 = panel1.Height;
             int side_small = q_intLastLevelSizeForView * (int)(Math.Pow(2, intLevels - 1));
             int q_intLastLevelSizeForView_const=q_intLastLevelSizeForView;
             bool boolResult = false;
             System.Drawing.Bitmap bmp1 = new System.Drawing.Bitmap(1, 1);

             bool boolHalfStep = false;

             while (!boolResult)
             {
                 try
                 {
                     side_small = q_intLastLevelSizeForView_const * (int)(Math.Pow(2, intLevels - 1));

                     bmp1 = new System.Drawing.Bitmap(size_ax * side_small, size_by * side_small);

                     // This branch runs only after a failure has occurred. The bitmap that just
                     // succeeded is discarded, and two smaller bases are tried: base minus a
                     // quarter, then base minus a fifth, each at least 2. For example, base 20
                     // tries 15 and then 16. The last one is kept and written back through the ref
                     // parameter.
                     if (boolHalfStep)
                     {
                         int newValue1 = q_intLastLevelSizeForView_const - (int)(q_intLastLevelSizeForView_const / 4f);
                         if (newValue1 < 2) { newValue1 = 2; }

                         if (bmp1 != null)
                         {
                             bmp1.Dispose();
                         }

                         side_small = newValue1 * (int)(Math.Pow(2, intLevels - 1));

                         bmp1 = new System.Drawing.Bitmap(size_ax * side_small, size_by * side_small);

                         newValue1 = q_intLastLevelSizeForView_const - (int)(q_intLastLevelSizeForView_const / 5f);
                         if (newValue1 < 2) { newValue1 = 2; }

                         if (bmp1 != null)
                         {
                             bmp1.Dispose();
                         }

                         side_small = newValue1 * (int)(Math.Pow(2, intLevels - 1));

                         bmp1 = new System.Drawing.Bitmap(size_ax * side_small, size_by * side_small);
                         




                         // The caller's value changes only on this path. If the first allocation
                         // succeeds, the ref parameter keeps its original value.
                         q_intLastLevelSizeForView = newValue1;

                     }
                     boolResult = true;
                 }
                 catch
                 {
                     boolHalfStep = true;
                     q_intLastLevelSizeForView_const--;
                 }
             }
             
             return bmp1;
         }

        /// <summary>
        /// Finds the largest square bitmap that can be allocated. It starts at 22000 pixels per
        /// side and shrinks by 50 after each failed allocation, for example 22000, then 21950, then
        /// 21900.
        /// </summary>
        public System.Drawing.Bitmap GetBitmapMax()
        {
            int side = 22000;

            bool boolResult = false;
            System.Drawing.Bitmap bmp1 = new System.Drawing.Bitmap(1, 1);

            bool boolHalfStep = false;

            while (!boolResult)
            {
                try
                {
                    if (boolHalfStep)
                    {
                        side -= 50;

                        if (bmp1 != null)
                        {
                            bmp1.Dispose();
                        }

                    }

                    bmp1 = new System.Drawing.Bitmap(side, side);
                    boolResult = true;

                }
                catch 
                {
                    boolHalfStep = true;

                }
            }




            return bmp1;
        }

       
        /// <summary>
        /// Saves the mosaic. It copies the watermark and tree-render checkboxes into fields,
        /// collects resources and prepares the save dialog. When the user picks a new file name, it
        /// disables the saving controls, snapshots the main image and starts a background save
        /// thread.
        /// </summary>
        private void bSave_Click(object sender, System.EventArgs e)
        {
            Instance.WriteLogFile1("c_1");

            boolWatermarkCheckboxChecked = checkBox_boolAddWatermarkCheckboxView.Checked;
            bool_tree_renders_enable = checkBox_tree_renders_enable.Checked;

            Instance.WriteLogFile1("c_2");

            CollectAllResources();

            Instance.WriteLogFile1("c_3");
            saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            string strPath = "";

            Instance.WriteLogFile1("c_4");
            try
            {
                // GetDirectoryName can throw on an unusual path. The exception is logged and
                // strPath stays empty, so the last export folder is kept.
                strPath = System.IO.Path.GetDirectoryName(Instance.strImageName);
            }
            catch { Instance.WriteLogFile1("c__error1"); }
            if (strPath.Length > 0) { global_strLastSelectedFolderForExport = strPath; }
            Instance.WriteLogFile1("c_5");
            // The initial folder is set only when the remembered export folder still exists on
            // disk.
            if (System.IO.Directory.Exists(global_strLastSelectedFolderForExport))
            {
                try { saveFileDialog2.InitialDirectory = global_strLastSelectedFolderForExport; }
                catch { }
            }
            // The filter offers four types in this order: JPEG, Bitmap, TIF and PNG. Each label
            // comes from the localized string table.
            saveFileDialog2.Filter = "JPEG " + GS("str_File") + "(*.jpg)|*.jpg|Bitmap " + GS("str_File") + "(*.bmp)|*.bmp|TIF " + GS("str_File") + "(*.tif)|*.tif|PNG " + GS("str_File") + "(*.png)|*.png";
            saveFileDialog2.Title = GS("str_SavetheFile");

            // The suggested name is the source image's name without its extension, followed by a
            // fixed suffix.
            saveFileDialog2.FileName = System.IO.Path.GetFileNameWithoutExtension(Instance.strImageName) + "_created_using_Evlalin_Photo_Collage_Maker";
            Instance.WriteLogFile1("c_6");

            if (Instance.saveFileDialog2.ShowDialog(this) == DialogResult.OK)
            {

                string FileNmaeToSavePhotomosaic1 = saveFileDialog2.FileName;

                if (Instance.saveFileDialog2.FileName != "")
                {
                    // An existing target file is refused with a message, so choosing an existing
                    // name never starts a save.
                    if (!File.Exists(FileNmaeToSavePhotomosaic1))
                    {
                        Instance.WriteLogFile1("c_6_a");
                        try
                        {
                            global_strLastSelectedFolderForExport = Path.GetDirectoryName(Instance.saveFileDialog2.FileName);
                        }
                        catch
                        { Instance.WriteLogFile1("c_7"); }

                        // The chosen path is stored on Instance, where the saving method started
                        // below can reach it.
                        Instance.FileNmaeToSavePhotomosaic = FileNmaeToSavePhotomosaic1;

                        // The controls are disabled before the running-flag check. If a save is
                        // already running, nothing in this method enables them again.
                        Instance.SetSaveElemetsEnable(false);
                        Instance.WriteLogFile1("c_8");



                        // The running flag is set on the UI thread before the thread starts, so a
                        // second click cannot start another save while this one runs.
                        if (Instance.boolStartSavingOfMosaicFactoryRunning == false)
                        {
                            Instance.boolStartSavingOfMosaicFactoryRunning = true;
                            object threadCheker = Instance.thread_SavePhotomosaic;

                            Instance.WriteLogFile1("c_8");
                            ChackPrevNext();
                            button21.Enabled = false;

                            Instance.WriteLogFile1("c_9");
                            // The full-size rectangle makes the clone a complete copy of the main
                            // image. The clone uses 32-bit premultiplied ARGB.
                            System.Drawing.Rectangle cloneRect = new System.Drawing.Rectangle(0, 0, Instance.MainImage_1500_1500.Width, Instance.MainImage_1500_1500.Height);
                            // The lock is taken on the bitmap that MainImage_Large_Original
                            // referenced before it is replaced.
                            lock (Instance.MainImage_Large_Original)
                            {
                                Instance.MainImage_Large_Original = ((Bitmap)Instance.MainImage_1500_1500).Clone(cloneRect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                            }
                            Instance.WriteLogFile1("c_10");

                            // A background thread does not keep the process alive when the form
                            // closes, and the lowest priority keeps the UI responsive. The value 0
                            // is passed as the thread's argument.
                            Instance.thread_SavePhotomosaic = new Thread(
                                new
                                 ParameterizedThreadStart(
                                        Instance.methodSavingOfMosaic
                                 ));
                            Instance.thread_SavePhotomosaic.IsBackground = true;
                            Instance.thread_SavePhotomosaic.Priority = ThreadPriority.Lowest;
                            Instance.thread_SavePhotomosaic.Start(0);
                            Instance.WriteLogFile1("c_11");
                        }
                    }
                    else { MessageBox.Show(GS("str_Thisfilealreadyexists")); }
                }
            }
        }

        /// <summary>
        /// Enables or disables the saving controls together. The save button also needs
        /// boolIsEnableSaveButton_id_entered whenever id_enable is set. The saving progress bar is
        /// visible exactly when the controls are disabled.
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
        /// Shows the output size in pixels as grid size times the slider value times
        /// 2^(intLevels-1). For example, slider 10 with intLevels 4 gives 80 per cell, so a 30 by
        /// 20 grid shows 2400*1600. The label is left unchanged while the creation flag is set or
        /// when there are no first-level blocks. This size matches the per-cell formula in
        /// GetBitmapMaxQ.
        /// </summary>
        public void UpdateLabelWithSize()
        {
            if (!booltartCreationOfMosaicFactoryRunning3)
            {
                if (array_SourceMiniCells2_FirstLevel_ids.Count > 0)
                {
                    radius = colorSlider_sizeofphotomosaic.Value;

                    int size_real = radius * (int)(Math.Pow(2, intLevels - 1));
                    radius = colorSlider_sizeofphotomosaic.Value;

                    int width1 = size_ax * size_real;
                    int height1 = size_by * size_real;
                    labelSizeInPixels.Text = width1.ToString() + "*" + height1.ToString() +GS("dlg_exp_pixels")+ "(" + GetMegapixelSizeByVIO(width1, height1) + ")";
                }
            }
        }

        /// <summary>
        /// Recomputes the size label each time the slider moves.
        /// </summary>
        private void colorSlider_Zoom_ValueChanged(object sender, EventArgs e)
        {
            UpdateLabelWithSize();
        }

        /// <summary>
        /// Decides which tab is allowed. Tab 1 is forced without a master image, and a target
        /// beyond tab 2 or 3 falls back to the last selected tab when its prerequisite is missing.
        /// A running creation forces tab 3 and a running save forces tab 5. Later checks override
        /// earlier ones, so saving wins over creation. If no rule applies, inID stays -1 and the
        /// selection is kept.
        /// </summary>
        public void ChackTabPages()
        {
            int inID = -1;

            if (is1MasterImageLoaded == false)
            {
                if (intSelectedTabPage > 1)
                {
                    inID = 1;
                }
            }

            if (is2IsBaseMoreThen150Photos == false)
            {
                if (intSelectedTabPage > 2)
                {
                    inID = lastSelectedTab;
                }
            }

            if (is3MosaicCreated == false)
            {
                if (intSelectedTabPage > 3)
                {
                    inID = lastSelectedTab;
                }
            }

            if (boolStartCreationOfMosaicFactoryRunning_2)
            {
                inID = 3;
            }
            if (boolStartCreationOfMosaicFactoryRunning_Segmentation)
            {
                inID = 3;
            }
            if (boolStartSavingOfMosaicFactoryRunning)
            {
                inID = 5;
            }

            if (inID > 0)
            {
                intSelectedTabPage = inID;
            }
            // Tab pages are added or removed first, and only then is the selected page applied.
            ChackPrevNext();
            UpdateSelectedTabPage();
        }
        /// <summary>
        /// Maps the page the user picked to a number from 1 to 5. This is skipped while flagTP is
        /// set, which happens when UpdateSelectedTabPage changes the tab itself, so those changes
        /// are not checked again. The size label is updated in both cases.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flagTP == false)
            {
                //установка intSelectedTabPage от выбранного пользователем 
                if (tabControl1.SelectedTab == tabPage1)
                {
                    intSelectedTabPage = 1;
                }
                if (tabControl1.SelectedTab == tabPage2)
                {
                    intSelectedTabPage = 2;
                }
                if (tabControl1.SelectedTab == tabPage3)
                {
                    intSelectedTabPage = 3;
                }
                if (tabControl1.SelectedTab == tabPage4)
                {
                    intSelectedTabPage = 4;
                }
                if (tabControl1.SelectedTab == tabPage5)
                {
                    intSelectedTabPage = 5;
                }
               

                ChackTabPages();
            }
            UpdateLabelWithSize();
        }

        /// <summary>
        /// Shows or hides tab pages 2 to 5 and enables the navigation buttons to match the current
        /// state. Page 2 needs a master image. Page 3 also needs enough photos and no pending
        /// files, unless checkBox2 is checked. Pages 4 and 5 also need a created mosaic.
        /// </summary>
        void ChackPrevNext()
        {
            if (is1MasterImageLoaded == false)
            {
                button13.Enabled = false;
                button13.Enabled = false;
                if(tabControl1.TabPages.Contains(tabPage2))
                {
                    tabControl1.TabPages.Remove(tabPage2);
                }

            }
            else
            {
                button13.Enabled = true;
                if (!tabControl1.TabPages.Contains(tabPage2))
                {
                    tabControl1.TabPages.Add(tabPage2);
                }
            }

            if (is2IsBaseMoreThen150Photos == false || int_forstatus_N_stackForNewAddedFiles!=0)
            {
                button15.Enabled = false;
                // With checkBox2 checked and enough photos, pages 3 to 5 stay even while files are
                // still pending.
                if (!(checkBox2.Checked && is2IsBaseMoreThen150Photos))
                {
                    if (tabControl1.TabPages.Contains(tabPage3))
                    {
                        tabControl1.TabPages.Remove(tabPage3);
                    }

                    if (tabControl1.TabPages.Contains(tabPage4))
                    {
                        tabControl1.TabPages.Remove(tabPage4);
                    }

                    if (tabControl1.TabPages.Contains(tabPage5))
                    {
                        tabControl1.TabPages.Remove(tabPage5);
                    }
                }
            }
            else
            {
                if (is1MasterImageLoaded && int_forstatus_N_stackForNewAddedFiles==0)
                {
                    button15.Enabled = true;
                    if (!tabControl1.TabPages.Contains(tabPage3))
                    {
                        tabControl1.TabPages.Add(tabPage3);
                    }

                }
            }

            // When checkBox2 allows working while files are still pending, page 3 and button15 are
            // restored as long as there are enough photos and a master image is loaded.
            if (checkBox2.Checked && !(int_forstatus_N_stackForNewAddedFiles == 0) && (is2IsBaseMoreThen150Photos) && is1MasterImageLoaded  && int_forstatus_N_stackForNewAddedFiles!=0) 
            {
                button15.Enabled = true;
                if (!tabControl1.TabPages.Contains(tabPage3))
                {
                    tabControl1.TabPages.Add(tabPage3);
                }

            }



            // During a save, both buttons are disabled. Otherwise only button21 is enabled here,
            // and button11 keeps whatever state it already had.
            if (boolStartSavingOfMosaicFactoryRunning)
            {
                button21.Enabled = false;
                button11.Enabled = false;
            }
            else
            {
                button21.Enabled = true;
            }



            // && binds tighter than ||, so the pages are removed when photos are too few, or no
            // mosaic exists, or checkBox2 is unchecked while files are pending.
            if (is2IsBaseMoreThen150Photos == false || is3MosaicCreated == false || !(checkBox2.Checked) && (int_forstatus_N_stackForNewAddedFiles != 0))
            {
                if (tabControl1.TabPages.Contains(tabPage4))
                {
                    tabControl1.TabPages.Remove(tabPage4);
                }

                if (tabControl1.TabPages.Contains(tabPage5))
                {
                    tabControl1.TabPages.Remove(tabPage5);
                }
            }
            else
            {
                if (!tabControl1.TabPages.Contains(tabPage4))
                {
                    tabControl1.TabPages.Add(tabPage4);
                }

                if (!tabControl1.TabPages.Contains(tabPage5))
                {
                    tabControl1.TabPages.Add(tabPage5);
                }
            }
        }




        /// <summary>
        /// Selects the page that matches intSelectedTabPage, and any value outside 1 to 5 selects
        /// page 1. flagTP is raised around the change so that SelectedIndexChanged ignores it.
        /// lastSelectedTab keeps the value for the fallbacks in ChackTabPages.
        /// </summary>
        void UpdateSelectedTabPage()
        {
            flagTP = true;
            switch (intSelectedTabPage)
            {
                case 1:
                    tabControl1.SelectedTab = tabPage1;
                    break;
                case 2:
                    tabControl1.SelectedTab = tabPage2;
                    break;
                case 3:
                    tabControl1.SelectedTab = tabPage3;
                    break;
                case 4:
                    tabControl1.SelectedTab = tabPage4;
                    break;
                case 5:
                    tabControl1.SelectedTab = tabPage5;
                    break;
                default:
                    tabControl1.SelectedTab = tabPage1;
                    break;
            }
            flagTP = false;
            lastSelectedTab = intSelectedTabPage;
        }

        /// <summary>
        /// Copies checkBox1 into the thumbnail flag, then shows or hides the preview picture box to
        /// match it.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            bool_ShowPreviewThumbnail=checkBox1.Checked;
            if (bool_ShowPreviewThumbnail)
            {
                pictureBox1.Visible = true;
            }
            else
            {
                pictureBox1.Visible = false;
            }
        }

        /// <summary>
        /// Returns the week of the year using the current culture's calendar. Weeks start on
        /// Monday, and the first week of a year is the first one with at least four days in that
        /// year.
        /// </summary>
        public static int GetWeekNumber(DateTime dtPassed)
        {
            System.Globalization.CultureInfo ciCurr = CultureInfo.CurrentCulture;
            int weekNum = ciCurr.Calendar.GetWeekOfYear(dtPassed, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            return weekNum;
        }
}
}
