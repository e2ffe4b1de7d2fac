/*
 * Loads a chosen master image and fills a list of cell images from database records, and it also
 * indexes folders of images through a database queue that background workers drain. A master image
 * is hashed, drawn over the configured background colour, and shrunk when its longer side exceeds
 * 1500 pixels. Adding a folder stores a folder node, queues the folder's files, and loads the
 * queue into stackForNewAddedFiles. Each timer2 tick starts up to eight worker threads, depending
 * on the processor count, and each worker pops and handles one file, then clears its slot flag.
 * The stack, the eight running flags and bool_Is4ThreadsFinishFlag are shared between the UI
 * thread and the workers. The finish flag tells the next tick to refresh the folder list.
 */
using oblaria;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace oblaria
{
    public partial class MainForm
    {
        /// <summary>
        /// Sets strImageName before anything can fail, so the name changes even if decoding throws.
        /// Any exception inside the try is swallowed, and then the label and caption keep their old
        /// text. A missing file leaves every field untouched.
        /// </summary>
        public void OpeningSourceFile(string filename)
        {
            if (File.Exists(filename))
            {
                strImageName = filename;

                try
                {

                    // Size is stored in whole kilobytes by integer division: 2,500,000 bytes /
                    // 1024 gives "2441", and any file under 1024 bytes gives "0".
                    FileInfo fofo=new FileInfo(filename);
                    Instance.master_image_size = (fofo.Length/1024).ToString();
                    // The MD5 is taken from the file on disk before the image is decoded, so it
                    // identifies the file bytes rather than the processed bitmap.
                    Instance.master_image_md5 = GetMD5FromFileName(filename);
                    // Image.FromFile keeps the file open until the image is disposed, which
                    // happens below once its pixels have been copied into the new bitmap.
                    MainImage_1500_1500 = Image.FromFile(strImageName);
                    // A fresh bitmap of the same size is filled with the background colour first
                    // and the source is drawn over it, so transparent areas come out in that
                    // colour instead of staying transparent.
                    Bitmap ff = new Bitmap(MainImage_1500_1500.Width, MainImage_1500_1500.Height);
                    Graphics gg = Graphics.FromImage(ff);
                    gg.FillRectangle(new SolidBrush(Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B)), 0, 0, ff.Width, ff.Height);
                    gg.DrawImage(MainImage_1500_1500, 0, 0, MainImage_1500_1500.Width, MainImage_1500_1500.Height);
                    // The decoded source and the Graphics are released here, and the field is
                    // pointed at the flattened copy so later code only sees the opaque version.
                    MainImage_1500_1500.Dispose();
                    gg.Dispose();
                    MainImage_1500_1500 = ff;

                    // Only images whose longer side exceeds 1500 are resized: 3000x2000 has a
                    // maximum of 3000 and goes through GetResizedImage_EasyMethod with a 1500 by
                    // 1500 target, while 1200x800 is kept as is.
                    if (Math.Max(MainImage_1500_1500.Width,MainImage_1500_1500.Height) >1500)
                    MainImage_1500_1500 = Instance.GetResizedImage_EasyMethod((Bitmap)MainImage_1500_1500, 1500, 1500 ,ENUM_SPEED_MODES.BESTQUALITYANDSLOW);
                    // The label and window caption are updated only after loading and resizing
                    // succeed, because an exception above skips these lines.
                    label1.TextAlign = ContentAlignment.MiddleLeft;
                    label1.Text = strImageName;

                    SetCaptionOfMainWindow(strImageName);
                }
                catch
                { }


                

            }
        }

        /// <summary>
        /// Empties the temp folder by deleting it recursively and recreating it. When the folder
        /// does not exist nothing is created. Errors are swallowed, so if Delete throws,
        /// CreateDirectory is skipped.
        /// </summary>
        public void ClearTEMPFolder()
        {
            try
            {
                if (Directory.Exists(GetCurrentApplicationDataFolder_TEMP()))
                {
                    Directory.Delete(GetCurrentApplicationDataFolder_TEMP(), true);
                    Directory.CreateDirectory(GetCurrentApplicationDataFolder_TEMP());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds cellImages_2x2Box from every CARCI record, keeping only the records whose
        /// cached "_b" file exists and is larger than 10 bytes. The progress fields are updated as
        /// it goes for whatever displays creation progress.
        /// </summary>
        private void LoadIndexFile()
        {
            ArrayList arrayListCarciElements = Instance.dm_local.SelectAllCARCIToArrayList();

            cellImages_2x2Box = new ArrayList();

            
            // The maximum is the record count, while the current value runs from 0 to count minus
            // 1, so it never equals the maximum inside the loop.
            progressbarCreation_max = arrayListCarciElements.Count ;
            for (int i = 0; i < arrayListCarciElements.Count; i++)
            {
                progressbarCreation_current = i;
                CARCIElement eloEl = (CARCIElement)arrayListCarciElements[i];

                // ParseLabData(0) is called on each element before its nine L, A and B values are
                // copied out below.
                eloEl.ParseLabData(0);

                int cellsize1 = 0;
                int cellsize2 = 0;


                string star = "";

                int intWhatIsThisCell = eloEl.IdCARCI;


                    short l1 = eloEl.L1;
                short l2 = eloEl.L2;
                short l3 = eloEl.L3;

                short l4 = eloEl.L4;
                short l5 = eloEl.L5;
                short l6 = eloEl.L6;
                short l7 = eloEl.L7;
                short l8 = eloEl.L8;
                short l9 = eloEl.L9;

                short a1 = eloEl.A1;
                short a2 = eloEl.A2;
                short a3 = eloEl.A3;

                short a4 = eloEl.A4;
                short a5 = eloEl.A5;
                short a6 = eloEl.A6;
                short a7 = eloEl.A7;
                short a8 = eloEl.A8;
                short a9 = eloEl.A9;


                short b1 = eloEl.B1;
                short b2 = eloEl.B2;
                short b3 = eloEl.B3;

                short b4 = eloEl.B4;
                short b5 = eloEl.B5;
                short b6 = eloEl.B6;
                short b7 = eloEl.B7;
                short b8 = eloEl.B8;
                short b9 = eloEl.B9;

                    // The cached file path is built from the element's MD5 with the same arguments
                    // used in isThisMD5InOriginalsExistInDB, so both places agree on which cached
                    // file belongs to a record.
                    star = GetFullNameOfCashedFile_old(eloEl.MD5, "_b", "qqq", "qqq");
                    if (File.Exists(star))
                    {
                        FileInfo ffff = new FileInfo(star);
                        // Files of 10 bytes or less count as not cached and are skipped, which
                        // matches the length test in isThisMD5InOriginalsExistInDB.
                        if (ffff.Length > 10)
                        {
                            // Both cell sizes come from Instance.s2 and Instance.s3, so every
                            // entry in the list gets the same pair.
                            cellsize1 = Instance.s2;
                            cellsize2 = Instance.s3;
                            // The id is passed twice, once as intWhatIsThisCell and once as
                            // eloEl.IdCARCI, and both hold the same value. The orientation and
                            // mirror flags are copied from the record as they stand.
                            cellImages_2x2Box.Add(
                                new CellImage(star, intWhatIsThisCell, cellsize1, cellsize2,
                                l1, l2, l3, l4, l5, l6, l7, l8, l9,
                                a1, a2, a3, a4, a5, a6, a7, a8, a9,
                                b1, b2, b3, b4, b5, b6, b7, b8, b9,
                                eloEl.IdCARCI, eloEl.IdFolders, eloEl.MD5,
                                eloEl.OrientationCurrent, eloEl.OrientationOrig, eloEl.Mirror, eloEl.L90, eloEl.R90, eloEl.R180));
                        }

                    }
            }
        }

        /// <summary>
        /// The clicked menu item's Tag holds the language value written to the ini file. OK writes
        /// it and closes the main form, Abort writes it and keeps the form open, and any other
        /// dialog result writes nothing.
        /// </summary>
        private void menuItemSelectLanguage_Click(object sender, EventArgs e)
        {
            string str = (sender as ToolStripDropDownItem).Tag.ToString();
            ChangeLanguageCloseNotify frm2 = new ChangeLanguageCloseNotify();
            DialogResult dlg = frm2.ShowDialog();
            if (dlg == DialogResult.OK)
            {
                {
                    iniFileWorker_InitParams.IniWriteValue("Language", "Name", str);
                    this.Close();
                }
            }
            else if (DialogResult.Abort == dlg)
            {
                iniFileWorker_InitParams.IniWriteValue("Language", "Name", str);
            }
        }
        /// <summary>
        /// Records the file and its folder as the last opened ones and sets
        /// bool_firstImage_was_loaded before loading, so these change even when the file turns out
        /// to be missing. initImage and initImage2 run after OpeningSourceFile in that order.
        /// Exceptions thrown inside OpeningSourceFile's own try are swallowed there and never reach
        /// this message box.
        /// </summary>
        public void LoadMasterImage(string filename)
        {
           
                try
                {
                    strImageName = filename;
                    global_strLastOpenedSourceImage = filename;
                    global_strLastOpenedFolderWithSourceImages = Path.GetDirectoryName(filename);
                    bool_firstImage_was_loaded = true;
                    OpeningSourceFile(strImageName);
                    initImage();
                    initImage2();
                }
                catch (Exception exc)
                {
                  
                    MessageBox.Show("Error: Could not read file from disk. Original error: " +
                        exc.Message);

                }
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LoadMasterImage();
        }

        /// <summary>
        /// Lets the user pick a folder, stores it as a root folder node, queues its image files and
        /// refreshes the folder list. A folder that AddNewGroupFolderNode reports as already
        /// present stops the method before any files are queued.
        /// </summary>
        public void AddFolderWithCellImagesToIndex()
        {
            string strPath = "";

            // The dialog starts at the last opened images folder when it still exists. A failure
            // to preset the path is ignored and the dialog opens at its default.
            if (Directory.Exists(global_LastOpenedImagesFolder))
            { try { folderBrowserDialog1.SelectedPath = global_LastOpenedImagesFolder; } catch { } }

            DialogResult dlg = folderBrowserDialog1.ShowDialog();
            if (dlg == DialogResult.OK)
            {
               
                strPath = folderBrowserDialog1.SelectedPath;
                // The chosen folder is remembered for the next time the dialog opens, even though
                // indexing below may still stop on a duplicate.
                if (Directory.Exists(strPath))
                {
                    try
                    {
                        global_strLastSelectedFolder = strPath;
                        global_LastOpenedImagesFolder = strPath;
                    }
                    catch (Exception exc)
                    {

                        MessageBox.Show(
                            "Error: Could not read file from disk. Original error2: " + exc.Message);
                    }
                }


                    // The folder's existence is checked again here, so a folder removed after
                    // selection gets the message instead of being indexed.
                    if (Directory.Exists(strPath))
                    {
                        FolderNode folnode = new FolderNode(strPath, new DirectoryInfo(strPath).Name, FolderNodeTypes.FOLDERNODE);
                        int idOfRootNode_FolderNode = 0;
                        
                            // The parent id set on the node and passed to AddNewGroupFolderNode is
                            // taken from WM_SETREDRAW.
                            idOfRootNode_FolderNode = WM_SETREDRAW;
                        
                        folnode.IdUpperFolders = idOfRootNode_FolderNode;
                        backColor = Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B);
                    
                        // The node is passed by ref so the call can update it.
                        // AddFolderWithImagesToDatabase below reads fn.IdFolders from this same
                        // node.
                        DbQueryResult result = Instance.dm_local.AddNewGroupFolderNode(ref folnode, idOfRootNode_FolderNode);
                        // On a duplicate the method returns here, so the folder's files are not
                        // queued again and the list is not refreshed.
                        if (result == DbQueryResult.ALRADYPRESENT) { UserMessages.CustomMessageShow("The file is exist", "Wrong input parameter 2"); return; }

                        //start the factory directory content indexing
                        AddFolderWithImagesToDatabase(folnode, strPath);
                        // The list is reloaded after queuing so the new root node appears in
                        // checkedListBox1.
                        FillListOfFolders();
                    }
                    else { UserMessages.CustomMessageShow("The file is exist", "Wrong input parameter 2"); }
            }
        }
        //Add Folders With cell images

        private void button3_Click(object sender, EventArgs e)
        {
            AddFolderWithCellImagesToIndex();
        }

        /// <summary>
        /// метод для заполнения группы Изображения-источники
        /// </summary>
        public void FillListOfFolders()
        {

            // Both Instance and its dm_local are tested before reading folder nodes from the
            // database.
            if (!(Instance == null) & !(Instance.dm_local == null))
            {
                // Folders is replaced with the current root folder nodes. If the read returns
                // null, the existing list items are left unchanged.
                Folders = Instance.dm_local.ReadRootFolderNodes();
                if (null != Folders)
                {
                    // The list is cleared before it is refilled so reloads do not duplicate
                    // entries. Each node keeps its stored chacked state as its checkbox state.
                    checkedListBox1.Items.Clear();
                    for (int i = 0; i < Folders.Count; i++)
                    {
                        FolderNode eloEl = (FolderNode)Folders[i];
                        checkedListBox1.Items.Add(eloEl, eloEl.chacked);
                    }
                    // Counts and navigation buttons are refreshed after the list is rebuilt so
                    // they reflect the new check states.
                    ShowNumberOfSelectedOriginals();
                    ChackPrevNext();
                }


            }
        }

        private void checkedListBox1_Click(object sender, EventArgs e)
        {        }

        /// <summary>
        /// Loads every pending queue row from the database into the worker stack, which replaces
        /// whatever the stack held before. When rows exist the status counter is set to 1 and the
        /// buttons are refreshed. The timer starts workers later; this method only fills the stack.
        /// </summary>
        public void RunQueueFactory()
        {
                QueueElementsArrayList = Instance.dm_local.GetQueueElementsArrayList();
                 PutArrayListWithNewFilesToStackFactory(QueueElementsArrayList);
            if (QueueElementsArrayList.Count>0)
            {
            int_forstatus_N_stackForNewAddedFiles = 1;
            ChackPrevNext();
            }
            // Clearing the list does not empty the stack, because the stack already holds its own
            // references to the queue elements.
            QueueElementsArrayList.Clear();
        }

        /// <summary>
        /// Queues the image files found in folderName under the node's folder id and then reloads
        /// the whole queue into the worker stack.
        /// </summary>
        public void AddFolderWithImagesToDatabase(FolderNode fn, string folderName)
        {
            ArrayList arrayListOfFiles = GetAllFilesFromFolder(folderName, allSuportedExtensions, false);


            // When files were found, their count is sent through SentandGetURLData("11") by way of
            // number_of_images, which is reset to an empty string right after the call.
            if (arrayListOfFiles.Count > 0)
            {
                number_of_images = arrayListOfFiles.Count.ToString();
                SentandGetURLData("11"); number_of_images = "";
            }

            // The insert runs even for an empty list. RunQueueFactory then reloads all pending
            // rows, including rows left over from earlier folders.
            Instance.dm_local.InsertIdFoldersAndFilesToQueue(arrayListOfFiles, fn.IdFolders);

            RunQueueFactory();
            arrayListOfFiles.Clear();
        }

        /// <summary>
        /// e.NewValue is the state about to be applied; the control has not updated the item yet
        /// when this event fires, so the code reads the new value from the event. Indeterminate is
        /// stored as unchecked. The node is saved to the database before the counts are refreshed.
        /// </summary>
        private void checkedListBox1_ItemCheck_1(object sender, ItemCheckEventArgs e)
        {
            FolderNode ffnn = (FolderNode)checkedListBox1.Items[e.Index];
            ffnn.chacked = false;
            if (e.NewValue == CheckState.Checked)
            {
                ffnn.chacked = true;
            }
            Instance.dm_local.UpdateFolderNodes_Chacked(ffnn);
            ShowNumberOfSelectedOriginals();
            ChackPrevNext();
        }

        /// <summary>
        /// Replaces the stack contents with the given queue elements. Because a stack pops the last
        /// pushed item first, a list [A, B, C] is processed C, B, A. The count is kept in
        /// intCountOfStackForForNewAddedFiles.
        /// </summary>
        public void PutArrayListWithNewFilesToStackFactory(ArrayList arraylistwithnewFiles)
        {
            stackForNewAddedFiles.Clear();
            for (int i = 0; i < arraylistwithnewFiles.Count; i++)
            {
                stackForNewAddedFiles.Push((QueueElement)arraylistwithnewFiles[i]);
            }
            intCountOfStackForForNewAddedFiles = stackForNewAddedFiles.Count;
        }

        /// <summary>
        /// Runs on the UI thread. checkBox2 is shown only while files wait in the stack, and
        /// checking it stops new workers from starting, although running workers finish. Slot 1 is
        /// always considered; slots 2 to 8 are skipped in parser mode. Slot 2 needs at least 2
        /// processors, slots 3 and 4 need 4, and slots 5 to 8 need 6. For example, with 4
        /// processors and 10 queued files, one tick starts four workers and leaves 6 files. Each
        /// worker handles one file and exits, and free slots are refilled on later ticks.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (checkBox2.Visible)
            { if (stackForNewAddedFiles.Count == 0) checkBox2.Visible = false; }
            else if (stackForNewAddedFiles.Count != 0) checkBox2.Visible = true;

            if (!checkBox2.Checked)
            {
                if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                {
                    // The slot flag is set true here on the UI thread before Start, so the next
                    // tick cannot start a second thread in a slot whose worker has not yet begun.
                    if (!boolNewAddedFilesFactoryRunning_1)
                    {
                        int_forstatus_N_stackForNewAddedFiles = 1;
                        boolNewAddedFilesFactoryRunning_1 = true;
                        thread_1 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_1));
                        thread_1.IsBackground = true;
                        thread_1.Priority = ThreadPriority.Normal;
                        // The popped element becomes the thread's start argument, and each worker
                        // casts it back to QueueElement.
                        thread_1.Start(stackForNewAddedFiles.Pop());
                    }
                }
                if (!IsItParserMode)
                {
                    if (intProcessorCount >= 2)
                    {
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            if (!boolNewAddedFilesFactoryRunning_2)
                            {
                                int_forstatus_N_stackForNewAddedFiles = 1;
                                boolNewAddedFilesFactoryRunning_2 = true;
                                thread_2 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_2));
                                thread_2.IsBackground = true;
                                thread_2.Priority = ThreadPriority.Normal;
                                thread_2.Start(stackForNewAddedFiles.Pop());
                            }
                        }
                    }
                    if (intProcessorCount >= 4)
                    {
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            if (!boolNewAddedFilesFactoryRunning_3)
                            {
                                int_forstatus_N_stackForNewAddedFiles = 1;
                                boolNewAddedFilesFactoryRunning_3 = true;
                                thread_3 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_3));
                                thread_3.IsBackground = true;
                                thread_3.Priority = ThreadPriority.Normal;
                                thread_3.Start(stackForNewAddedFiles.Pop());
                            }
                        }
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            if (!boolNewAddedFilesFactoryRunning_4)
                            {
                                int_forstatus_N_stackForNewAddedFiles = 1;
                                boolNewAddedFilesFactoryRunning_4 = true;
                                thread_4 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_4));
                                thread_4.IsBackground = true;
                                thread_4.Priority = ThreadPriority.Normal;
                                thread_4.Start(stackForNewAddedFiles.Pop());
                            }
                        }
                    }
                    if (intProcessorCount >= 6)
                    {
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            {
                                if (!boolNewAddedFilesFactoryRunning_5)
                                {
                                    int_forstatus_N_stackForNewAddedFiles = 1;
                                    boolNewAddedFilesFactoryRunning_5 = true;
                                    thread_5 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_5));
                                    thread_5.IsBackground = true;
                                    thread_5.Priority = ThreadPriority.Normal;
                                    thread_5.Start(stackForNewAddedFiles.Pop());
                                }
                            }
                        }
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            if (!boolNewAddedFilesFactoryRunning_6)
                            {
                                int_forstatus_N_stackForNewAddedFiles = 1;
                                boolNewAddedFilesFactoryRunning_6 = true;
                                thread_6 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_6));
                                thread_6.IsBackground = true;
                                thread_6.Priority = ThreadPriority.Normal;
                                thread_6.Start(stackForNewAddedFiles.Pop());
                            }
                        }
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            if (!boolNewAddedFilesFactoryRunning_7)
                            {
                                int_forstatus_N_stackForNewAddedFiles = 1;
                                boolNewAddedFilesFactoryRunning_7 = true;
                                thread_7 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_7));
                                thread_7.IsBackground = true;
                                thread_7.Priority = ThreadPriority.Normal;
                                thread_7.Start(stackForNewAddedFiles.Pop());
                            }
                        }
                        if (stackForNewAddedFiles.Count > 0 && !Instance.boolIsSlideShowMode)
                        {
                            if (!boolNewAddedFilesFactoryRunning_8)
                            {
                                int_forstatus_N_stackForNewAddedFiles = 1;
                                boolNewAddedFilesFactoryRunning_8 = true;
                                thread_8 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_8));
                                thread_8.IsBackground = true;
                                thread_8.Priority = ThreadPriority.Normal;
                                thread_8.Start(stackForNewAddedFiles.Pop());
                            }
                        }
                    }
                }
            }

            // A worker sets this flag when the stack is empty and no slot is running. The tick
            // resets it and refreshes the folder list and buttons on the UI thread. This part runs
            // even while checkBox2 pauses new workers.
            if (bool_Is4ThreadsFinishFlag)
                {
                    bool_Is4ThreadsFinishFlag = false;
                    ChackPrevNext();
                FillListOfFolders();
                    ChackPrevNext();
                }


        }

        /// <summary>
        /// Returns true only when the Originals table has at least one row with this MD5 and the
        /// cached "_b" file exists with a length of at least 10 bytes. For example, a row whose
        /// cached file is 5 bytes or missing returns false, so that file is processed again.
        /// </summary>
        public bool isThisMD5InOriginalsExistInDB(string strMD5)
        {
            bool is_it_cached = false;

            int counts = Instance.dm_local.ReadCountOfRows("Originals", "MD5", DbType.String, strMD5);
            if (counts > 0)
            {
                is_it_cached = true;
            }
            if (File.Exists(GetFullNameOfCashedFile_old(strMD5, "_b", "qqq", "qqq")))
            {
                FileInfo fff = new FileInfo(GetFullNameOfCashedFile_old(strMD5, "_b", "qqq", "qqq"));
                if (fff.Length < 10)
                {
                    is_it_cached = false;
                }
            }
            else { is_it_cached = false; }
            return is_it_cached;
        }

        /// <summary>
        /// Worker entry for slot 1. It hashes the queued file and, when the MD5 is new, caches the
        /// file and records it in Originals and CARCI; a file already known, or one that fails
        /// caching, is only removed from the queue. A missing file is removed from the queue as
        /// well. An empty MD5 leaves the queue row in place, so a later RunQueueFactory loads that
        /// file again.
        /// </summary>
        public void methodNewAddedFilesFactory_1(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            // This field is shared by all eight workers, so it shows the file most recently
            // started by any of them.
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        // AddFilesToCashedDirectory returning false marks the image invalid, and
                        // an invalid image is not written to Originals or CARCI.
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);
                        // Only this slot checks parser mode; in parser mode the file is cached but
                        // no database rows are added. The timer starts only this slot in parser
                        // mode.
                        if (!IsItParserMode)
                        {

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                // Clones are added after the Originals insert, using the same MD5.
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                        }

                    }
                    // The queue row is removed whether the file was new, already known or invalid,
                    // so it is not loaded into the stack again.
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // The slot flag is cleared only after all work is done, which lets the timer reuse
            // this slot. The status field then takes the number of files still waiting.
            boolNewAddedFilesFactoryRunning_1 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                // All eight flags are tested, this worker's own included, so only a worker that
                // finds the stack empty and every slot idle sets the finish flag for the timer.
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }
            
        }
        /// <summary>
        /// Worker for slot 2, with the same steps as slot 1 but without the parser mode check,
        /// because the timer never starts this slot in parser mode.
        /// </summary>
        public void methodNewAddedFilesFactory_2(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        // As in slot 1, a false result from caching skips the Originals and CARCI
                        // inserts, but the queue row is still removed below.
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);
                            
                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Clearing this slot's flag lets the next tick start a new thread here while files
            // remain.
            boolNewAddedFilesFactoryRunning_2 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
        /// <summary>
        /// Worker for slot 3, started only with at least 4 processors. It follows the same hash,
        /// cache, record and dequeue steps as slot 2.
        /// </summary>
        public void methodNewAddedFilesFactory_3(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Frees slot 3, then checks whether every slot is idle with an empty stack before
            // setting the finish flag.
            boolNewAddedFilesFactoryRunning_3 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
        /// <summary>
        /// Worker for slot 4, started under the same processor condition as slot 3 and running the
        /// same steps.
        /// </summary>
        public void methodNewAddedFilesFactory_4(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Frees slot 4. If this is the last running worker and the stack is empty, it sets the
            // finish flag.
            boolNewAddedFilesFactoryRunning_4 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
        /// <summary>
        /// Worker for slot 5, started only with at least 6 processors. It runs the same steps as
        /// the other slots.
        /// </summary>
        public void methodNewAddedFilesFactory_5(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Frees slot 5 and reports the remaining stack size through the status field.
            boolNewAddedFilesFactoryRunning_5 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
        /// <summary>
        /// Worker for slot 6, started under the same 6-processor condition as slot 5.
        /// </summary>
        public void methodNewAddedFilesFactory_6(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Frees slot 6. The finish flag is set only when the stack is empty and all eight
            // flags are false.
            boolNewAddedFilesFactoryRunning_6 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
        /// <summary>
        /// Worker for slot 7, started under the 6-processor condition and running the same steps.
        /// </summary>
        public void methodNewAddedFilesFactory_7(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Frees slot 7 so the timer can start another thread for it on a later tick.
            boolNewAddedFilesFactoryRunning_7 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
        /// <summary>
        /// Worker for slot 8, the last slot the timer fills on a tick, started only with at least 6
        /// processors.
        /// </summary>
        public void methodNewAddedFilesFactory_8(object objNewFileToAdd)
        {
            QueueElement newqeFile = (QueueElement)objNewFileToAdd;
            strForWaiterCurrentFileNameToAdd = newqeFile.FullName;
            if (File.Exists(newqeFile.FullName))
            {
                string fileMD5 = Instance.GetMD5FromFileName(newqeFile.FullName);

                if (fileMD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(fileMD5))
                    {
                        bool isInvalidImage = !AddFilesToCashedDirectory(newqeFile, fileMD5);

                            if (!isInvalidImage)
                            {
                                Instance.dm_local.InsertNewFileToOriginals(newqeFile, fileMD5, isInvalidImage);
                                AddClonesToDbCARCI(newqeFile, fileMD5);
                            }

                    }
                    Instance.dm_local.DeleteFromQueue(newqeFile);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(newqeFile);
            }


            // Frees slot 8. When nothing else is running and the stack is empty, the next tick
            // will refresh the folder list.
            boolNewAddedFilesFactoryRunning_8 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (stackForNewAddedFiles.Count == 0)
            {
                if ((!boolNewAddedFilesFactoryRunning_1 & !boolNewAddedFilesFactoryRunning_2 & !boolNewAddedFilesFactoryRunning_3
                    & !boolNewAddedFilesFactoryRunning_5 & !boolNewAddedFilesFactoryRunning_6 & !boolNewAddedFilesFactoryRunning_7 &
                    !boolNewAddedFilesFactoryRunning_8 & !boolNewAddedFilesFactoryRunning_4))
                {
                    bool_Is4ThreadsFinishFlag = true;
                }
            }

        }
    }
}
