/*
 * Turns a loaded master image into a grid of square source cells and keeps that grid in sync with
 * the two drawing boards, the selection and the merge buttons.
 * method_CollectSourceCellsSegmentation tiles the resized source into first-level cells (level 2)
 * and computes a per-level threshold from sorted differences. It then rebuilds
 * dict_SourceMiniCells2_simple and array_SourceMiniCells2_FirstLevel_ids from
 * AllSourceBlocks_dict. panel1_MouseDown hit-tests clicks against that flattened grid to select a
 * block or one of its sub-cells, and MergeLevel folds every cell of a chosen level back into its
 * parent. Redraws of drawingBoard2 are requested through parametersChanged_MustRedraw2, which
 * timer___2_Tick consumes. MergeLevel does nothing until the collection pass has set
 * cell_images_collected and cleared the segmentation-running flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace oblaria
{
    public partial class MainForm : Form
    {

        #region Built midely on C# FUNCTIONS
        /// <summary>
        /// Loads the current master image into drawingBoard1, starts timer1 and marks the image as
        /// loaded and the mosaic as not yet created. It only does so when the image, Instance and
        /// the file named by strImageName all exist; otherwise no field is touched.
        /// </summary>
        public void initImage()
        {

            // The single & evaluates both null checks; both are plain comparisons, so the result
            // equals that of &&.
            if (MainImage_1500_1500 != null & Instance != null)
            {
                if (System.IO.File.Exists(strImageName))
                {
                    // A new image clears the entered id, so saving by id has to be re-enabled by
                    // fresh input.
                    boolIsEnableSaveButton_id_entered = false;
                    textBox_cid.Text = "";

                    // The resized copy matches drawingBoard1's current pixel size and is stored in
                    // imgWorkedImage_forMainView, the same field UpdateCurrentWorkedImage2_ shows
                    // on drawingBoard2.
                    imgWorkedImage_forMainView = Instance.GetResizedImage_EasyMethod(
                         (Bitmap)MainImage_1500_1500,
                          drawingBoard1.Width,
                          drawingBoard1.Height,
                          ENUM_SPEED_MODES.BESTQUALITYANDSLOW);

                    UpdateCurrentWorkedImage_(ENUM_SPEED_MODES.FAST);


                    this.boolFirstTime = false;
        
                    timer1.Enabled = true;
                    timer1.Start();

                    // Setting is3MosaicCreated to false here means any mosaic built from a
                    // previous image counts as stale once ChackPrevNext runs.
                    this.is1MasterImageLoaded = true;
                    this.is3MosaicCreated = false;
                    this.ChackPrevNext();
                }
            }
        }
        #endregion


        #region Built midely on C# FUNCTIONS

        /// <summary>
        /// Shows the master image on drawingBoard2 and starts timer___2, whose tick performs the
        /// debounced redraws. Unlike initImage, it does not check that strImageName exists on disk.
        /// </summary>
        public void initImage2()
        {


            if (MainImage_1500_1500 != null & Instance != null)
            {

                imgWorkedImage_forMainView = Instance.GetResizedImage_EasyMethod(
                     (Bitmap)MainImage_1500_1500,
                     drawingBoard1.Width,
                     drawingBoard1.Height,
                     ENUM_SPEED_MODES.BESTQUALITYANDSLOW);

                // The image is shown at once here; later changes only set
                // parametersChanged_MustRedraw2 and wait for timer___2_Tick.
                this.UpdateCurrentWorkedImage2_(ENUM_SPEED_MODES.FAST);


                this.boolFirstTime = false;

                // timer___2 must be running for any later parametersChanged_MustRedraw2 request to
                // reach the screen.
                timer___2.Enabled = true;
                timer___2.Start();



                this.ChackPrevNext();
                
            }

            // This block runs even when the image or Instance is null, because it sits outside the
            // first check.
            if (flag2)
            {
                GetProrortionsForMasterImage();
                GetValuesFromControlsAndRefreshLabels();
                // Queues a redraw instead of drawing now; timer___2_Tick picks it up after at
                // least 300 counted milliseconds.
                parametersChanged_MustRedraw2 = true;
            }

        }

        #endregion


        #region  // create 1-st level 

        /// <summary>
        /// Collapses cells of level_to_merge into their parents, one parent at a time, until a full
        /// pass finds no child at that level. After each merge the scan restarts from the first
        /// first-level block, because the dictionary it iterates has changed. A call with a level
        /// that no split child has leaves the grid unchanged apart from the selection fields.
        /// </summary>
        public void MergeLevel(int level_to_merge)
        {
            // Merging is refused while any of the three creation jobs is marked running, so the
            // dictionaries are never rewritten during a rebuild.
            if (booltartCreationOfMosaicFactoryRunning3 == false && Instance.boolStartCreationOfMosaicFactoryRunning_Segmentation == false
                 && this.boolStartCreationOfMosaicFactoryRunning_2 == false
                )
            {


                bool boolNeedToMerge = false;
                // size_ax greater than zero and cell_images_collected together mean
                // method_CollectSourceCellsSegmentation has finished at least once.
                if (Instance.size_ax > 0)
                {

                    is_split_cell = true;
                    boolNeedToMerge = false;
                    if ((Instance.cell_images_collected == true))
                    {
                        {
                            bool flag = true;

                            // flag is set to true only after a merge, so the loop stops after the
                            // first pass that merges nothing.
                            while (flag == true)
                            {
                                flag = false;
                                boolNeedToMerge = false;//невозможно присоединить больше ни одного изображения
                                // The & boolNeedToMerge == false condition ends both for loops
                                // right after one merge, so the while loop can restart on fresh
                                // data.
                                for (int i = 0; i < Instance.array_SourceMiniCells2_FirstLevel_ids.Count & boolNeedToMerge == false; i++)
                                {


                                    var key = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];

                                    var value = Instance.dict_SourceMiniCells2_simple[key];


                                    // Unsplit first-level blocks have no sub-cells to merge, so
                                    // only split ones are scanned.
                                    if (value.bool_firstLevel_and_Splitted == false)
                                    {
                                        continue;
                                    }

                                    ArrayList allcells3 = new ArrayList();
                                    allcells3 = value.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);

                                    for (int j = 0; j < value.arrayList_WithAllSplittedCells.Count & boolNeedToMerge == false; j++)
                                    {//take all children

                                        SCellSimpleObj2 child11 = dict_SourceMiniCells2_simple[(int)value.arrayList_WithAllSplittedCells[j]];


                                        // Every child visited is marked selected and recorded as
                                        // the current selection, so after the loop the selection
                                        // fields point at the last child examined.
                                        child11.selected = 1;
                                        iSelectedImage = 1;
                                        numberOfSelectedImage1 = child11.id;
                                        id_of_selected_block_of_first_level = value.id;


                                        // Example: MergeLevel(4) matches only children whose level
                                        // is exactly 4; cells at levels 5 or 6 are left alone in
                                        // that call.
                                        if (child11.level == level_to_merge)
                                        {
                                            boolNeedToMerge = true;

                                            {

                                                // Both lookups use AllSourceBlocks_dict, which still
                                                // holds every cell, including those hidden from the
                                                // flattened dictionary; a missing id there throws
                                                // KeyNotFoundException.
                                                SourceMiniCell cellchild = AllSourceBlocks_dict[child11.id];

                                                SourceMiniCell celpaarent = AllSourceBlocks_dict[child11.fatherid];

                                                //remove all children!!!!
                                                ArrayList allcells = celpaarent.GetAllFromcurrent(AllSourceBlocks_dict);

                                                // Every cell that GetAllFromcurrent returns for the
                                                // parent is hidden and dropped from the flattened
                                                // dictionary, so none of the parent's former
                                                // sub-cells can be hit or drawn any more.
                                                for (int unuse = 0; unuse < allcells.Count; unuse++)
                                                {
                                                    SourceMiniCell cellparent = (SourceMiniCell)allcells[unuse];
                                                    if (this.dict_SourceMiniCells2_simple.ContainsKey(cellparent.id))
                                                    {
                                                        this.dict_SourceMiniCells2_simple.Remove(cellparent.id);

                                                        cellparent.isShow1 = false;
                                                        AllSourceBlocks_dict[cellparent.id].isShow1 = false;

                                                    }
                                                    else
                                                    {
                                                        cellparent.isShow1 = false;
                                                    }
                                                }

                                                // The parent becomes the visible cell covering the
                                                // whole area its children used to cover.
                                                celpaarent.isShow1 = true;

                                                SCellSimpleObj2 Parentcell222 = new SCellSimpleObj2(celpaarent);

                                                // Removing any existing entry first keeps the Add
                                                // below from throwing on a duplicate key.
                                                if (this.dict_SourceMiniCells2_simple.ContainsKey(Parentcell222.id))
                                                {
                                                    this.dict_SourceMiniCells2_simple.Remove(Parentcell222.id);
                                                }


                                                this.dict_SourceMiniCells2_simple.Add(Parentcell222.id, Parentcell222);



                                                // The first-level ancestor is looked up because its
                                                // split state decides whether it is drawn as one
                                                // block or through its sub-cells.
                                                SourceMiniCell test1 = AllSourceBlocks_dict[child11.first_level_father_id];//выбрали все что нужно увидеть


                                                //show new
                                                SCellSimpleObj2 testSimpleCell = new SCellSimpleObj2(test1);
                                                // A level-2 parent is itself a first-level block, so
                                                // after the merge it is whole and no longer split.
                                                if (celpaarent.level == 2)
                                                {
                                                    testSimpleCell.bool_firstLevel_and_Splitted = false;
                                                    this.dict_SourceMiniCells2_simple[celpaarent.id].bool_firstLevel_and_Splitted = false;
                                                }
                                                else
                                                {//if now it`s first level then make splitted
                                                    // A deeper parent leaves its first-level ancestor
                                                    // split, because the area still holds more than one
                                                    // visible cell.
                                                    if (testSimpleCell.level == 2)
                                                    {//включить первый уровнеь
                                                        testSimpleCell.bool_firstLevel_and_Splitted = true;
                                                    }

                                                    if (this.dict_SourceMiniCells2_simple[celpaarent.id].level == 2)
                                                    {
                                                        this.dict_SourceMiniCells2_simple[celpaarent.id].bool_firstLevel_and_Splitted = true;
                                                    }

                                                }


                                                testSimpleCell.GetAllSCellFromcurrent1(AllSourceBlocks_dict);


                                                // Called on the dictionary entry for the first-level
                                                // block, the entry later scans and panel1_MouseDown
                                                // read through arrayList_WithAllSplittedCells.
                                                this.dict_SourceMiniCells2_simple[testSimpleCell.id].GetAllSCellFromcurrent1(AllSourceBlocks_dict);


                                                // Restarts the outer while loop so the next merge
                                                // sees the updated dictionary.
                                                flag = true;
                                            }



                                        }


                                    }

                                    allcells3.Clear();

                                }

                            }


                            // iSelectedImage is set whenever any child was visited, even if
                            // nothing was merged, so such a call still queues a redraw.
                            if (iSelectedImage != 0)
                            {
                                parametersChanged_MustRedraw2 = true;


                            }

                        }

                    }
                }

            }
        }
        #endregion


        /// <summary>
        /// Each of the three merge buttons fixes one level: button10 merges level 4, button18 level
        /// 5 and button19 level 6.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            //merge one 
            MergeLevel(4);
        }


        private void button18_Click(object sender, EventArgs e)
        {
            //merge one 
            MergeLevel(5);
        }

        private void button19_Click(object sender, EventArgs e)
        {
            //merge one 
            MergeLevel(6);
        }

       



       private void pictureBox2_Click_1(object sender, EventArgs e)
       {
           GoToYoutubePlaylist();
       }

       private void linkLabel4_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
       {
           Purchase();
       }

       private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
       {

       }

       private void linkLabel4_MouseClick(object sender, MouseEventArgs e)
       {
           Purchase();
       }

       /// <summary>
       /// Selects the grid cell under a left click on panel1. A split first-level block hands the
       /// selection to the sub-cell under the pointer, and an unsplit block is selected itself.
       /// Every block not under the pointer, and each of its children, is deselected.
       /// </summary>
       private void panel1_MouseDown(object sender, MouseEventArgs e)
       {
           // Clicks are ignored while the creation job flagged by
           // booltartCreationOfMosaicFactoryRunning3 is running.
           if (booltartCreationOfMosaicFactoryRunning3 == false)//1 sec
           {
               // AutoScrollPosition is zero or negative when scrolled, so subtracting it gives
               // content coordinates; for example, scrolled 200 px down, a click at e.Y = 50 gives
               // y_global = 250.
               int x_global = e.X - panel1.AutoScrollPosition.X;
               int y_global = e.Y - panel1.AutoScrollPosition.Y;

               //обработать клик
               if (e.Button == MouseButtons.Left)
               {



                   // The selection is cleared first, so a click that hits no cell leaves nothing
                   // selected.
                   numberOfSelectedImage1 = -1;

                   this.carci_of_selected_image_MD5 = "";
                   this.carci_of_selected_newid = 0;

               

                   iSelectedImage = 0; //0 ничего не выбрано или выбранное изображение выбранно впервые


                   Pen borderpen = new Pen(Color.Red, 3);//для одиночных кселлов - просто тонкий бордер
                   Pen borderpen2 = new Pen(Color.Red, 7);//для сложных кселлов - проверять каждый бордер


                   int t_x = 0;
                   int t_y = 0;
                   int t_w = 0; int t_h = 0;

                   int width1_z = panel1.Width;
                   int height1_z = panel1.Height;

                   int int_width2 = this.intLastLevelSizeForView * ((int)(Math.Pow(2, intLevels - 1)));


                   // The count comes from this.array_SourceMiniCells2_FirstLevel_ids while the ids
                   // come from Instance's list, so the two lists are expected to have the same
                   // length.
                   for (int t = 0; t < this.array_SourceMiniCells2_FirstLevel_ids.Count; t++)
                   {
                       int int_key_key2 = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[t];
                       SCellSimpleObj2 value = Instance.dict_SourceMiniCells2_simple[int_key_key2];

                       // Side length doubles for each level closer to the top; with
                       // intLastLevelSizeForView = 8 and intLevels = 4, a level-2 block is 8 * 2^3
                       // = 64 px and a level-3 cell 32 px.
                       t_w = this.intLastLevelSizeForView * ((int)(Math.Pow(2, intLevels - value.level + 1)));
                       t_h = t_w;//квадратный

                       t_x = value.intXOfLevel * t_w;
                       // Pixel position is the cell's grid index at its own level times its side.
                       // The test below includes all four edges, so a point on a shared edge
                       // matches both neighbours, and the later block in the list overwrites the
                       // recorded selection.
                       t_y = value.intYOfLevel * t_h;

                       ///find block!!!!
                       if (x_global >= t_x && x_global <= t_x + t_w
                           && y_global >= t_y && y_global <= t_y + t_h)
                       {

                           // For a split block, only the sub-cell under the pointer is selected;
                           // every other child is explicitly reset to 0.
                           if (value.bool_firstLevel_and_Splitted == true)
                           {

                               ArrayList allcells = new ArrayList();

                               allcells = value.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);

                               for (int t2 = 0; t2 < value.arrayList_WithAllSplittedCells.Count; t2++)
                               {

                                   SCellSimpleObj2 child11 = dict_SourceMiniCells2_simple[(int)value.arrayList_WithAllSplittedCells[t2]];

                                   int int_proc_t_x0 = 0;
                                   int int_procheight2 = 0;
                                   int int_processw2 = 0;
                                   int int_procheight3 = 0;
                                   int_procheight3 = this.intLastLevelSizeForView * ((int)(Math.Pow(2, intLevels - child11.level + 1)));
                                   int_processw2 = int_procheight3;//square

                                   int_proc_t_x0 = child11.intXOfLevel * int_procheight3;
                                   int_procheight2 = child11.intYOfLevel * int_procheight3;

                                   // Strict comparisons here mean a click exactly on a child's
                                   // border selects none of the children.
                                   if (x_global > int_proc_t_x0 &
                                       (x_global < int_proc_t_x0 + int_processw2) &
                                       (y_global > int_procheight2) &
                                       (y_global < int_procheight2 + int_procheight3))
                                   {
                                       // Besides the id, the child's newid and
                                       // newMD5_user_selected are kept so other code can work on
                                       // the chosen image.
                                       child11.selected = 1;

                                       iSelectedImage = 1;

                                       numberOfSelectedImage1 = child11.id;
                                       this.id_of_selected_block_of_first_level = value.id;
                                       this.carci_of_selected_newid = child11.newid;
                                       this.carci_of_selected_image_MD5 = child11.newMD5_user_selected;

                                       

                                   }
                                   else
                                   {
                                       child11.selected = 0;

                                   }

                               }
                               allcells.Clear();

                               // For a split block this value is overwritten to 0 by the else
                               // branch just below, so only the child keeps the selected mark.
                               value.selected = 1;

                           }

                           if (value.bool_firstLevel_and_Splitted == false)
                           {
                               value.selected = 1;

                               iSelectedImage = 1;
                               numberOfSelectedImage1 = value.id;
                               this.carci_of_selected_newid = value.newid;
                               this.carci_of_selected_image_MD5 = value.newMD5_user_selected;
                           }
                           else
                           {
                               value.selected = 0;
                           }

                       }////find blockend
                       else
                       {
                           // Blocks not under the pointer lose their own selection and that of
                           // every sub-cell, so at most one area stays highlighted.
                           ArrayList allcells = new ArrayList();
                           allcells = value.GetAllSCell2Fromcurrent(this.dict_SourceMiniCells2_simple);
                           for (int t2 = 0; t2 < value.arrayList_WithAllSplittedCells.Count; t2++)
                           {
                               SCellSimpleObj2 child11 = dict_SourceMiniCells2_simple[(int)value.arrayList_WithAllSplittedCells[t2]];

                               child11.selected = 0;


                           }

                           allcells.Clear();

                           value.selected = 0;


                       }





                   }

                   // panel3 is refreshed only when something was selected, while panel2 and panel1
                   // are redrawn after every left click.
                   if (iSelectedImage != 0)
                   {
                       panel3.Refresh();
                   }


                   panel2.Refresh();

                   RedrawPanel1();

               }





           }

       }

       /// <summary>
       /// Only stores the choice; no redraw is triggered here.
       /// </summary>
       private void checkBox3_CheckedChanged(object sender, EventArgs e)
       {
           this.shouw_duplicate_images = checkBox3.Checked;
       }

       private void pictureBox4_Click(object sender, EventArgs e)
       {
           Purchase();
       }

       private void pictureBox3_Click_1(object sender, EventArgs e)
       {
           Purchase();
       }

       private void groupBox4_Enter(object sender, EventArgs e)
       {

       }

        /// <summary>
        /// Debounces drawingBoard2 redraws: time accumulates per tick, and a pending redraw runs
        /// only once more than 300 ms have been counted since the last one.
        /// </summary>
        private void timer___2_Tick(object sender, EventArgs e)
        {
            // The increment uses timer1's Interval, not timer___2's, so the counted time follows
            // timer1's setting.
            intCounterOfTicksAfterChanges2 = intCounterOfTicksAfterChanges2 + timer1.Interval;
            // Capping at 10 s and resetting to 5 s keeps the counter from overflowing while
            // staying above the 300 ms threshold.
            if (intCounterOfTicksAfterChanges2 > 10 * 1000)
            {
                intCounterOfTicksAfterChanges2 = 5 * 1000;
            }

            #region параметры изменились - необходимо перерисовать картинку
            // Example with a 100 ms interval: after a redraw the counter is 0, so a new request
            // waits until the fourth tick, where 400 > 300.
            if (parametersChanged_MustRedraw2 == true && intCounterOfTicksAfterChanges2 > 300)
            {
                intCounterOfTicksAfterChanges2 = 0;
                //draw 
                boolIsGoodRenderImageShowed2 = false;
                parametersChanged_MustRedraw2 = false;
                UpdateCurrentWorkedImage2_(ENUM_SPEED_MODES.FAST);
            }
            #endregion
        }


        #region методы отображения


        /// <summary>
        /// Shows the shared imgWorkedImage_forMainView on drawingBoard2 and fits it to the board;
        /// TabId 3 is set before the image is assigned.
        /// </summary>
        public void UpdateCurrentWorkedImage2_(ENUM_SPEED_MODES quality)
        {

           
                            drawingBoard2.TabId = 3;
                            drawingBoard2.Image = imgWorkedImage_forMainView;
                            drawingBoard2.fittoscreen();
        }


        /// <summary>
        /// Same as UpdateCurrentWorkedImage2_ but for drawingBoard1, without changing TabId.
        /// </summary>
        public void UpdateCurrentWorkedImage_(ENUM_SPEED_MODES quality)
        {

          
                            drawingBoard1.Image = imgWorkedImage_forMainView;
                            drawingBoard1.fittoscreen();
        }

        #endregion

        #region Class experimental 0.3

        /// <summary>
        /// Rebuilds the whole cell grid from the master image in several passes. It tiles the image
        /// into first-level squares, then gives each cell a grid index at its level. Next it
        /// derives one difference threshold per level from sorted GetMaxRaznost values and updates
        /// each level's cells in turn. It links visible children to parents and flattens visible
        /// cells into dict_SourceMiniCells2_simple. Progress is published through
        /// progressbarCreation_max and progressbarCreation_current.
        /// </summary>
        public void method_CollectSourceCellsSegmentation(object objNewFileToAdd)
        {
            // Setting max to 1 and current to 0 shows an empty bar until the tiling loop sets the
            // real maximum.
            progressbarCreation_max = 1;
            progressbarCreation_current = 0;


            Image bmp = ReCreateResizedSourceImage2();

            

            int maxradius = this.GetCheckedMaxRadius();
            intGetMaxRadius = maxradius;


           
            this.intGlobalSummOfCash = 0;
            // Old block bitmaps are disposed before AllSourceBlocks_dict is cleared below, because
            // after the clear they could no longer be reached to release their GDI handles.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;
                if (objCell.bmpCurrentBlockSRC1 != null)
                {
                    objCell.bmpCurrentBlockSRC1.Dispose();
                }
            }

            if (array_SourceMiniCells2_FirstLevel_ids != null)
            {
                if (array_SourceMiniCells2_FirstLevel_ids.Count > 0)
                {
                    array_SourceMiniCells2_FirstLevel_ids.Clear();
                }
            }

            // The queue, the cell dictionary and the id counter are reset together so new cells
            // are numbered from 1 again.
            queue.Clear();
            this.intGlobalSummOfCash = 0;
            AllSourceBlocks_dict.Clear();


            Instance.cellIdCounter = 1;

            int dddd = 0;

            int i_maxWidthCountBlocks = 0;

            progressbarCreation_max = bmp.Width;


            // Columns and rows advance by size_of_block_1stLevel while counting their indexes.
            // Example: width 1000 with blocks of 256 gives x = 0, 256, 512, 768, so four columns,
            // the last one reaching past the image edge.
            for (int x = 0; x < bmp.Width; x += this.size_of_block_1stLevel, i_maxWidthCountBlocks++)
            {
                int intCounterTotal = 0;

                for (int y = 0; y < bmp.Height; y += this.size_of_block_1stLevel, intCounterTotal++)
                {
                    {

                        // Progress is reported per column: current is the column's x and max is
                        // bmp.Width.
                        progressbarCreation_current = x;

                        {

                            {
                                Bitmap collageMasterImage_CurrentColorBlock = new Bitmap(this.size_of_block_1stLevel, this.size_of_block_1stLevel);
                                Graphics gMasterImageBig = System.Drawing.Graphics.FromImage(collageMasterImage_CurrentColorBlock);

                 
                                // Nearest-neighbour copying keeps the tile's pixels identical to
                                // the source, with no blending at tile borders.
                                gMasterImageBig.InterpolationMode = InterpolationMode.NearestNeighbor;

                                gMasterImageBig.SmoothingMode = SmoothingMode.Default;
                                gMasterImageBig.PixelOffsetMode = PixelOffsetMode.Default;
                                gMasterImageBig.CompositingQuality = CompositingQuality.Default;

                     
                                  // Copies the square at (x, y) from the source into a tile of the
                                  // same size at (0, 0).
                                  gMasterImageBig.DrawImage(bmp,  new Rectangle(0, 0, this.size_of_block_1stLevel, this.size_of_block_1stLevel), new Rectangle(x, y, this.size_of_block_1stLevel, this.size_of_block_1stLevel),    GraphicsUnit.Pixel);

                                {
                                    //создаем елемент новый в системе, добавляем его в очередь для обработки на сплит и не разделяем! не нужно

                                    //block level with x init
                                    SourceMiniCell objSourceMiniCell1 = new SourceMiniCell(collageMasterImage_CurrentColorBlock,
                                        size_of_block_1stLevel,
                                        size_of_block_1stLevel);
                                    // Relative coordinates step by intBeginMaxSize1024 per column
                                    // or row, not by the pixel block size; the grid indexes
                                    // derived later rely on this scale.
                                    objSourceMiniCell1.intOtnositKoord_x = i_maxWidthCountBlocks * intBeginMaxSize1024;
                                    objSourceMiniCell1.intOtnositKoord_y = intCounterTotal * intBeginMaxSize1024;

                                    // src_global_x and src_global_y keep the tile's pixel origin
                                    // in the resized source image.
                                    objSourceMiniCell1.src_global_x = x;
                                    objSourceMiniCell1.src_global_y = y;
                                    objSourceMiniCell1.minimumwidth = Math.Min(this.size_of_block_1stLevel, this.size_of_block_1stLevel);
                                    // Each cell takes the current cellIdCounter as its id;
                                    // CreateObjects receives the same counter together with 0.
                                    objSourceMiniCell1.id = Instance.cellIdCounter;
                                     //block level with x end

                                    objSourceMiniCell1.CreateObjects(Instance.cellIdCounter, 0);//creation of level one

                                    // The tile bitmap and its Graphics are disposed as soon as the
                                    // cell has been created from them.
                                    collageMasterImage_CurrentColorBlock.Dispose();
                                    gMasterImageBig.Dispose();

                                }
                                dddd = dddd + 1;

                            }
                        }
                    }
                }
            }//all creation
            progressbarCreation_current = 0;


            // GetMaxRaznost runs on every cell before any level threshold is computed below.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objSourceMiniCells = kp.Value;
                objSourceMiniCells.GetMaxRaznost();
            }
            Instance.WriteLogFile1("7");


            // maxLevel starts at 1 and rises only through cells at least minimumwidth wide and
            // high, so smaller cells never raise it.
            maxLevel = 1;
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;

                if (objCell.src_h >= objCell.minimumwidth && objCell.src_w >= objCell.minimumwidth)
                {
                    if (objCell.level > maxLevel)
                    {
                        maxLevel = objCell.level;
                    }
                }
            }

            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;

                // Divides by 2^(log2(intBeginMaxSize1024) + 2 - level), with the log truncated.
                // With 1024, that is 2^(12 - level): a level-2 cell at relative x 3072 gets index
                // 3 and a level-3 cell at 1536 gets 3. Each deeper level thus has a grid twice as
                // fine, which matches the side lengths panel1_MouseDown computes.
                objCell.intXOfLevel = objCell.intOtnositKoord_x / ((int)Math.Pow(2, ((int)Math.Log(Instance.intBeginMaxSize1024, 2) + 2) - (objCell.level)));
                objCell.intYOfLevel = objCell.intOtnositKoord_y / ((int)Math.Pow(2, ((int)Math.Log(Instance.intBeginMaxSize1024, 2) + 2) - (objCell.level)));
            }


            double step_count_interpolation = 3;

            double int_count_of_steps = (maxLevel) - 2;

            double doubleAreaOfAllKSource = (bmp.Width * bmp.Height);

            double first_level_cell_size = this.size_of_block_1stLevel / (Math.Pow(2, int_count_of_steps));
            double first_level_cell_pixels = first_level_cell_size * first_level_cell_size;

            double spatial_smoothness = doubleAreaOfAllKSource / int_count_of_steps;

            bmp.Dispose();

            // Both arrays are indexed by level, so they have maxLevel + 1 slots; slots 0 and 1
            // stay unused.
            coefficients2 = new double[maxLevel + 1];

            arrayofMaxRaznost = new double[maxLevel + 1];

            double coefficienteeeee = 1;
            // Weights grow toward the first level. For maxLevel = 5 this gives coefficients2[5] =
            // 1, [4] = 2, [3] = 3 and [2] = 4.
            for (int levelBackwards = maxLevel; levelBackwards > 1; levelBackwards--)
            {

                coefficients2[levelBackwards] = coefficienteeeee;



                coefficienteeeee = coefficienteeeee + 1;
            }

            // Only the first-level weight is scaled by doubleCorrectionOfFirstLevel, and only when
            // more than one level is configured.
            if (intLevels > 1)
            {
                coefficients2[2] = coefficients2[2] * doubleCorrectionOfFirstLevel;
            }

            bool boolFirstTime = false;

            ArrayList a1 = new ArrayList();

            // Collects the max difference of every level-2 cell that has a non-negative
            // currentraznost.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {//first level


                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;

                if (objCell.level == 2)
                {
                    if (objCell.currentraznost >= 0)
                    {
                        a1.Add(new classFormaxraznost(objCell.GetMaxRaznost()));
                    }

                }

            }


            MyComparer2 comp = new MyComparer2();

            a1.Sort(comp);
            //not the first

            double max_bigcount = (double)a1.Count / coefficients2[2];

            // The threshold is the element at position count / weight, truncated and at least 1.
            // Example: 40 cells with weight 4 give 10, so arrayofMaxRaznost[2] is the tenth value
            // in sorted order.
            int someone = (int)max_bigcount;

            if (someone <= 1)
            {
                someone = 1;
            }

            // With no qualifying level-2 cell, a1 is empty and this index throws
            // ArgumentOutOfRangeException; the deeper levels below check for an empty list
            // instead.
            classFormaxraznost n = (classFormaxraznost)a1[someone - 1];
            arrayofMaxRaznost[2] = n.r1;


            // Level-2 cells are updated only after arrayofMaxRaznost[2] has been set above.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {//all from first level


                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;

                if (objCell.level == 2)
                {
                    if (objCell.currentraznost >= 0)
                    {
                        objCell.GetUpdatedBlockBitmap_forExperiments();
                    }
                }

            }




            // Levels run from 3 up to maxLevel - 1, so arrayofMaxRaznost[maxLevel] keeps its
            // default of 0. Each level's values are collected only after the previous level's
            // cells were updated.
            for (int levelBackwards = 3; levelBackwards <= maxLevel - 1; levelBackwards++)
            {

                ArrayList list12 = new ArrayList();

                foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
                {//find all lefels with this level


                    int int_key = kp.Key;
                    SourceMiniCell objCell = kp.Value;

                    if (objCell.level == levelBackwards)
                    {
                        if (objCell.currentraznost >= 0)
                        {

                            // Only cells with bool_flagIsShow set count toward this level's
                            // threshold.
                            if (objCell.bool_flagIsShow)
                            {
                                list12.Add(new classFormaxraznost(objCell.GetMaxRaznost()));
                            }

                        }
                    }


                }
                //sorting ascending
                MyComparer2 comp3 = new MyComparer2();

                list12.Sort(comp3);


                //not the first
                double max_bigcount7 = (double)list12.Count / coefficients2[levelBackwards];

                int someone7 = (int)max_bigcount7;

                if (someone7 <= 1)
                {
                    someone7 = 1;
                }


                // An empty list leaves this level's threshold at its default of 0, while the
                // update loop below still runs.
                if (list12.Count > 0)
                {
                    classFormaxraznost n7 = (classFormaxraznost)list12[someone7 - 1];
                    arrayofMaxRaznost[levelBackwards] = n7.r1;
                }


                foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
                {//all from first level


                    int int_key = kp.Key;
                    SourceMiniCell objCell = kp.Value;

                    if (objCell.level == levelBackwards)
                    {
                        if (objCell.currentraznost >= 0)
                        {
                            objCell.GetUpdatedBlockBitmap_forExperiments();
                        }
                    }
                }
            }


            #region 
            // The progress maximum switches to the cell count for the remaining passes.
            progressbarCreation_max = (AllSourceBlocks_dict.Count);
            #region минимальные по 

            // Only first-level cells get GetUpdatedBlockBitmap3 and then
            // GetUpdatedBlockWithMosaic55, in that order.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;
                if (objCell.level == 2)
                {

                    {
                        objCell.GetUpdatedBlockBitmap3();

                        objCell.GetUpdatedBlockWithMosaic55();

                    }

                }

            }
            #endregion

         


            int int_q2 = 0;
            int int_q3_2 = 0;
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;
                if (objCell.includeToList_Black_or_white_exc == true & objCell.isShow1 == true)
                {
                    int_q2 = int_q2 + 1;
                }
            }

            // Resets the shared counters and the new-file stack before the flattened view is
            // rebuilt.
            int_counterForProgressBar1 = 0;
            stackForNewAddedFiles2.Clear();

            bool_isBegin1 = false;

            int subcounter = 0;
            // Each visible child c1 to c4 of a visible cell gets that cell's id as fatherid;
            // MergeLevel later resolves a child's parent through fatherid in AllSourceBlocks_dict.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {
                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;
                if (objCell.includeToList_Black_or_white_exc == true && objCell.isShow1 == true)
                {
                    if (objCell.c1.includeToList_Black_or_white_exc == true & objCell.c1.isShow1 == true)
                    {
                        objCell.c1.fatherid = objCell.id;
                    }

                    if (objCell.c2.includeToList_Black_or_white_exc == true & objCell.c2.isShow1 == true)
                    {
                        objCell.c2.fatherid = objCell.id;
                    }

                    if (objCell.c3.includeToList_Black_or_white_exc == true & objCell.c3.isShow1 == true)
                    {
                        objCell.c3.fatherid = objCell.id;
                    }

                    if (objCell.c4.includeToList_Black_or_white_exc == true & objCell.c4.isShow1 == true)
                    {
                        objCell.c4.fatherid = objCell.id;
                    }

                }
            }


            subcounter = 0;


            // The flattened dictionary and the first-level id list are emptied so the rebuild
            // below starts from nothing.
            if (dict_SourceMiniCells2_simple != null)
            {
                if (dict_SourceMiniCells2_simple.Count > 0)
                {
                    dict_SourceMiniCells2_simple.Clear();
                }
            }

            if (array_SourceMiniCells2_FirstLevel_ids != null)
            {
                if (array_SourceMiniCells2_FirstLevel_ids.Count > 0)
                {
                    array_SourceMiniCells2_FirstLevel_ids.Clear();
                }
            }



            // Every visible cell gets one SCellSimpleObj2 entry, and each visible level-2 cell is
            // listed as a first-level block drawn whole.
            foreach (KeyValuePair<int, SourceMiniCell> kp in AllSourceBlocks_dict)
            {

                int int_key = kp.Key;
                SourceMiniCell objCell = kp.Value;

                if (objCell.includeToList_Black_or_white_exc == true && objCell.isShow1 == true)
                {
                    SCellSimpleObj2 objCell2 = new SCellSimpleObj2(objCell);
                    //simplification
                    dict_SourceMiniCells2_simple.Add(objCell2.id, objCell2);
                    if (objCell.level == 2)
                    {
                        array_SourceMiniCells2_FirstLevel_ids.Add(objCell2.id);
                    }
                }
                else
                {//if hides - find showed split first level and show it
                    // A hidden level-2 cell still enters both collections, marked split and with
                    // its sub-cells gathered, so every first-level tile appears in the list either
                    // whole or split.
                    if (objCell.level == 2)
                    {
                        SCellSimpleObj2 objCell22 = new SCellSimpleObj2(objCell);
                        objCell22.bool_firstLevel_and_Splitted = true;
                        objCell22.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
                        dict_SourceMiniCells2_simple.Add(objCell22.id, objCell22);

                        array_SourceMiniCells2_FirstLevel_ids.Add(objCell22.id);
                    }

                }

            }
            #endregion
            // MergeLevel checks flags of these names through Instance; once they are set here,
            // merging is allowed.
            this.boolStartCreationOfMosaicFactoryRunning_Segmentation = false;
            this.cell_images_collected = true;
        }
        #endregion
    }
}
