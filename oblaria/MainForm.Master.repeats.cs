// Repeats of declarations from MainForm.Master.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{

        public void OpeningSourceFile(String filename)
        {
            // A path that does not exist is ignored completely: strImageName, the image and the
            // label all keep their previous state.
            if (File.Exists(filename))
            {
                strImageName = filename;
                try
                {
                    // FileInfo.Length is in bytes and the integer division truncates, so a
                    // 1536-byte file is stored as "1" and any file under 1024 bytes as "0".
                    FileInfo fi = new FileInfo(filename);
                    // get file size in KB, shouldbe the size of the image byte[] array
                    Instance.master_image_size = (fi.Length / 1024).ToString();

                    // The MD5 is taken from the file on disk before the image is decoded, so it is
                    // recorded even if decoding below throws.
                    Instance.master_image_md5 = GetMD5FromFileName(filename);

                    // lets load the image now
                    MainImage_1500_1500 = Image.FromFile(strImageName);

                    // The decoded image is drawn onto a same-sized bitmap that was first filled
                    // with the configured background colour, so transparent pixels take on that
                    // colour in the result.
                    Bitmap img1 = new Bitmap(MainImage_1500_1500.Width, MainImage_1500_1500.Height);
                    Graphics g = Graphics.FromImage(img1);
                    g.FillRectangle(new SolidBrush(Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B)), 0, 0, img1.Width, img1.Height);
                    g.DrawImage(MainImage_1500_1500, 0, 0, MainImage_1500_1500.Width, MainImage_1500_1500.Height);
                    // Image.FromFile keeps the source file locked until the image is disposed.
                    // Disposing it here, after its pixels are copied into img1, releases the file
                    // while img1 keeps the picture.
                    MainImage_1500_1500.Dispose();
                    g.Dispose();
                    MainImage_1500_1500 = (Image)img1;

                    // Only images whose longer side exceeds 1500 pixels are resized, with 1500 by
                    // 1500 passed as the bounds. A 3000 by 2000 image is resized; a 1500 by 900
                    // image is kept as it is.
                    if (Math.Max(MainImage_1500_1500.Width, MainImage_1500_1500.Height) > 1500)
                    {
                      MainImage_1500_1500 = Instance.GetResizedImage_EasyMethod((Bitmap)MainImage_1500_1500, 1500, 1500, ENUM_SPEED_MODES.BESTQUALITYANDSLOW);
                    }

                    // display the file name in the displaylabel
                    label1.TextAlign = ContentAlignment.MiddleLeft;
                    // The label and caption change only after a successful load. The empty catch
                    // swallows every exception in this block, so on failure they keep their old
                    // text while strImageName already holds the new path.
                    label1.Text = strImageName;
                    SetCaptionOfMainWindow(strImageName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Empties the application's TEMP data folder by deleting it recursively and then
        /// recreating it; when the folder does not exist, nothing is created. All exceptions are
        /// swallowed, so a failed delete can leave the folder partly emptied and a failed create
        /// can leave it missing.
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
        /// Load the index file 
        /// in order to know which images you actually have
        /// Just need to do it once at the start of the application
        /// </summary>
        private void LoadIndexFile()
        {
            // Every CARCI record is read in one call, and cellImages_2x2Box is replaced by a new
            // list, so entries from an earlier call are dropped rather than merged.
            var cellImagesAll = Instance.dm_local.SelectAllCARCIToArrayList();

            cellImages_2x2Box = new ArrayList();

            // The progress value is set before each element is handled, so it runs from 0 to Count
            // minus 1 and never reaches the maximum inside this loop.
            progressbarCreation_max = cellImagesAll.Count;
            for (var i = 0; i < cellImagesAll.Count; i++)
            {
                progressbarCreation_current = i;
                var carciElem = (CARCIElement)cellImagesAll[i];
                // ParseLabData(0) is called on each element before its L, A and B values are
                // copied into the locals below.
                carciElem.ParseLabData(0);
                int _x = 0, _y = 0;
                string _fname = "";

                int _idCarci = carciElem.IdCARCI;
                short tmptmp_L1 = carciElem.L1;
                short tmptmp_L2 = carciElem.L2;
                short tmptmp_L3 = carciElem.L3;
                short tmptmp_L4 = carciElem.L4;
                short tmptmp_L5 = carciElem.L5;
                short tmptmp_L6 = carciElem.L6;
                short tmptmp_L7 = carciElem.L7;
                short tmptmp_L8 = carciElem.L8;
                short tmptmp_L9 = carciElem.L9;

                short tmptmp_A1 = carciElem.A1;
                short tmptmp_A2 = carciElem.A2;
                short tmptmp_A3 = carciElem.A3;
                short tmptmp_A4 = carciElem.A4;
                short tmptmp_A5 = carciElem.A5;
                short tmptmp_A6 = carciElem.A6;
                short tmptmp_A7 = carciElem.A7;
                short tmptmp_A8 = carciElem.A8;
                short tmptmp_A9 = carciElem.A9;

                short tmptmp_B1 = carciElem.B1;
                short tmptmp_B2 = carciElem.B2;
                short tmptmp_B3 = carciElem.B3;
                short tmptmp_B4 = carciElem.B4;
                short tmptmp_B5 = carciElem.B5;
                short tmptmp_B6 = carciElem.B6;
                short tmptmp_B7 = carciElem.B7;
                short tmptmp_B8 = carciElem.B8;
                short tmptmp_B9 = carciElem.B9;

                { _fname = GetFullNameOfCashedFile_old(carciElem.MD5, "_b", "qqq", "qqq"); }

                // The cached file name is built from the record's MD5 and "_b". A record is added
                // only if that file exists and is longer than 10 bytes, so records whose cache
                // file is missing or 10 bytes or smaller are silently left out.
                if (File.Exists(_fname))
                {
                    FileInfo fi = new FileInfo(_fname);
                    if (fi.Length > 10)
                    {
                        {_x = Instance.s2; _y = Instance.s3; }
                            // Every added CellImage gets the same _x and _y, taken from
                            // Instance.s2 and Instance.s3. IdCARCI is passed twice: once as
                            // _idCarci and once alongside the folder id, MD5 and orientation
                            // fields.
                            cellImages_2x2Box.Add(new CellImage(_fname,
                                   _idCarci, _x, _y,
                                   tmptmp_L1, tmptmp_L2, tmptmp_L3, tmptmp_L4, tmptmp_L5, 
                                   tmptmp_L6, tmptmp_L7, tmptmp_L8, tmptmp_L9,
                                   tmptmp_A1, tmptmp_A2, tmptmp_A3, tmptmp_A4, tmptmp_A5, 
                                   tmptmp_A6, tmptmp_A7, tmptmp_A8, tmptmp_A9,
                                   tmptmp_B1, tmptmp_B2, tmptmp_B3, tmptmp_B4, tmptmp_B5,
                                   tmptmp_B6, tmptmp_B7, tmptmp_B8, tmptmp_B9,
                                    carciElem.IdCARCI, carciElem.IdFolders, carciElem.MD5, carciElem.OrientationCurrent,
                                    carciElem.OrientationOrig, carciElem.Mirror, carciElem.L90, carciElem.R90, carciElem.R180
                                   ));
                    }
                }
            }
        }

        /// <summary>
        /// The language name comes from the clicked item's Tag, so the sender must be a
        /// ToolStripDropDownItem with a non-null Tag or a NullReferenceException is thrown. OK
        /// writes the name to the INI file and closes this form; Abort writes it but keeps the form
        /// open; any other result writes nothing.
        /// </summary>
        private void menuItemSelectLanguage_Click(object sender, EventArgs e)
        {
            var selectedLanguage = (sender as ToolStripDropDownItem).Tag.ToString();
            var ncn = new ChangeLanguageCloseNotify();
            var result = ncn.ShowDialog();
            if (DialogResult.OK == result)
            {
                iniFileWorker_InitParams.IniWriteValue("Language", "Name", selectedLanguage);
                Close();
            }
            else if (DialogResult.Abort == result)
            {
                iniFileWorker_InitParams.IniWriteValue("Language", "Name", selectedLanguage);
            }

        }

        public void LoadMasterImage(string filename)
        {
            try
            {
                // Never fails if selected a file, all the error checking done on opnFileDialog

                strImageName = filename;
                // The path is stored as the last opened image and its directory as the last opened
                // folder; for pics\a.jpg that directory is pics.
                global_strLastOpenedSourceImage = filename;
                global_strLastOpenedFolderWithSourceImages = Path.GetDirectoryName(filename);

                // The flag is set before loading. OpeningSourceFile swallows its own errors and
                // ignores missing files, so the flag is true even when no image was loaded. The
                // catch below sees only exceptions from Path.GetDirectoryName, initImage or
                // initImage2.
                bool_firstImage_was_loaded = true;

                OpeningSourceFile(strImageName);
                //now draw the image in the mages compatible format

                initImage();
                initImage2();
            }
            catch (Exception x)
            {
                MessageBox.Show("Error: Could not read file from disk. Original error: " + x.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            LoadMasterImage();
        }

        /// <summary>
        /// Lets the user pick a folder, registers it as a folder node, queues its supported image
        /// files for processing and refreshes the folder list. The dialog opens on the last images
        /// folder if it still exists; the try only guards the SelectedPath assignment.
        /// </summary>
        public void AddFolderWithCellImagesToIndex()
        {
            string strSelectedPath = "";

            if (Directory.Exists(global_LastOpenedImagesFolder))
            {
                try
                { folderBrowserDialog1.SelectedPath = global_LastOpenedImagesFolder; }
                catch 
                { };
            }

            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // On OK, the path is saved as both the last selected folder and the last images
                // folder before any indexing starts, so the next dialog opens there even if
                // indexing throws.
                strSelectedPath = folderBrowserDialog1.SelectedPath;
                if (Directory.Exists(strSelectedPath))
                {
                    try
                    {
                        global_strLastSelectedFolder = strSelectedPath;
                        global_LastOpenedImagesFolder = strSelectedPath;
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show("Error: Could not read file from disk. Original error2: " + x.Message);
                    }
                }

                if (Directory.Exists(strSelectedPath))
                {
                    // The node's display name is the last path segment from DirectoryInfo.Name, so
                    // a selection of photos\trip is named trip.
                    var fFO = new FolderNode(strSelectedPath,
                        new DirectoryInfo(strSelectedPath).Name,
                        FolderNodeTypes.FOLDERNODE);

                    // The parent id comes from WM_SETREDRAW; it is both stored on the node and
                    // passed to AddNewGroupFolderNode.
                    int idUpperFolders = WM_SETREDRAW;
                    fFO.IdUpperFolders = idUpperFolders;

                    backColor = Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B);

                    // fFO is passed by ref, so AddFolderWithImagesToDatabase receives the node as
                    // AddNewGroupFolderNode leaves it, including the IdFolders it then uses for
                    // the queued files. The two calls must keep this order.
                    var qrAddingNewFolders = Instance.dm_local.AddNewGroupFolderNode(ref fFO, idUpperFolders);
                    AddFolderWithImagesToDatabase(fFO, strSelectedPath);

                    FillListOfFolders();
                }
                else
                {
                    // Reached when the dialog returned OK but the chosen path is not an existing
                    // directory; no node is created.
                    UserMessages.CustomMessageShow("The file is exist", "Wrong input parameter 2");
                }
            }

        }

        private void button3_Click(object sender, EventArgs e)
        {
            AddFolderWithCellImagesToIndex();
        }


        /// <summary>
        /// Rebuilds checkedListBox1 from the root folder nodes in the order returned, each item
        /// ticked according to its chacked field, then refreshes the selected-originals count and
        /// the previous/next state. If ReadRootFolderNodes returns null, the list box keeps its
        /// current items.
        /// </summary>
        public void FillListOfFolders()
        {
            if ((Instance != null) & (Instance.dm_local != null))
            {
                Folders = Instance.dm_local.ReadRootFolderNodes();
                if (Folders != null)
                {
                    checkedListBox1.Items.Clear();
                    for (int i = 0; i < Folders.Count; i++)
                    {
                        FolderNode KA = (FolderNode)Folders[i];
                        checkedListBox1.Items.Add(KA, KA.chacked);
                    }
                    ShowNumberOfSelectedOriginals();
                    ChackPrevNext();
                }
            }
        }

        private void checkedListBox1_Click(object sender, EventArgs e)
        {
        }

        public void RunQueueFactory()
        {
            // PutArrayListWithNewFilesToStackFactory empties the stack before filling it, so
            // afterwards the stack holds exactly this database queue.
            QueueElementsArrayList = Instance.dm_local.GetQueueElementsArrayList();
            PutArrayListWithNewFilesToStackFactory(QueueElementsArrayList);

            if (QueueElementsArrayList.Count > 0)
            {
                int_forstatus_N_stackForNewAddedFiles = 1;
                ChackPrevNext();
            }
            // Clearing the list does not touch the stack, which is a separate collection that
            // already holds the elements.
            QueueElementsArrayList.Clear();
        }
        /// <summary>
        /// Queues every file that GetAllFilesFromFolder returns for the supported extensions under
        /// the node's IdFolders, then calls RunQueueFactory, which reloads the whole queue and not
        /// only these files.
        /// </summary>
        public void AddFolderWithImagesToDatabase(FolderNode fn, string folderName)
        {
            ArrayList allFilesInFolder = new ArrayList();
            allFilesInFolder = GetAllFilesFromFolder(folderName, allSuportedExtensions, false);

            if (allFilesInFolder.Count > 0)
            {
                // number_of_images holds the count as text only around the SentandGetURLData call
                // and is reset to an empty string right after. An empty folder skips that call but
                // still goes through the queue insert and RunQueueFactory.
                number_of_images = allFilesInFolder.Count.ToString();
                SentandGetURLData("11"); // start add new folder with images
                number_of_images = "";
            }

            Instance.dm_local.InsertIdFoldersAndFilesToQueue(allFilesInFolder, fn.IdFolders);
            RunQueueFactory();
            allFilesInFolder.Clear();
        }

        private void checkedListBox1_ItemCheck_1(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the list box applies the new state, so the handler reads
            // e.NewValue; both Unchecked and Indeterminate store false. The change is written to
            // the database at once, before the count and previous/next state are refreshed.
            FolderNode KA = (FolderNode)checkedListBox1.Items[e.Index];
            KA.chacked = false;
            if (e.NewValue == CheckState.Checked)
            {
                KA.chacked = true;
            }

            Instance.dm_local.UpdateFolderNodes_Chacked(KA);
            ShowNumberOfSelectedOriginals();

            ChackPrevNext();
        }

        /// <summary>
        /// Put or update the files into the stackForNewAddedFiles; multithreaded!
        /// </summary>
        public void PutArrayListWithNewFilesToStackFactory(ArrayList arraylistwithnewFiles)
        {
            {
                // Emptying the stack first discards any elements from an earlier fill that workers
                // have not popped yet.
                stackForNewAddedFiles.Clear();
                for (int i = 0; i < arraylistwithnewFiles.Count; i++)
                {
                    // Pushing in list order makes the stack last-in-first-out: for a list a, b, c,
                    // the first Pop in timer2_Tick returns c.
                    stackForNewAddedFiles.Push((QueueElement)arraylistwithnewFiles[i]);
                }
            }

            intCountOfStackForForNewAddedFiles = stackForNewAddedFiles.Count;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {

            // checkBox2 is shown only while files wait in the stack and hidden as soon as the
            // stack is empty.
            if (checkBox2.Visible)
            {
                if (stackForNewAddedFiles.Count == 0)
                {
                    checkBox2.Visible = false;
                }
            }
            else
            {
                if (stackForNewAddedFiles.Count > 0)
                {
                    checkBox2.Visible = true;
                }
            }

            // While checkBox2 is unchecked and no slide show is running, each idle worker slot
            // whose processor threshold is met pops one file per tick. Example: outside parser
            // mode, with four processors, ten waiting files and all slots idle, slots 1 to 4 each
            // take one file and six remain for later ticks.
            if (!checkBox2.Checked)
            {
                // Slot 1 needs no processor threshold and is the only slot used in parser mode.
                // Its running flag is set before the thread starts, so a later tick cannot start a
                // second thread for this slot; the worker clears the flag when it is done.
                if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_1))
                {
                    int_forstatus_N_stackForNewAddedFiles = 1;
                    boolNewAddedFilesFactoryRunning_1 = true;

                    thread_1 = new Thread(methodNewAddedFilesFactory_1);
                    thread_1.IsBackground = true;
                    thread_1.Priority = ThreadPriority.Normal;

                    thread_1.Start(stackForNewAddedFiles.Pop());
                }

                // *************

                if (!IsItParserMode)
                {
                    // Slot 2 needs at least two processors; slots 3 and 4 need four, and slots 5
                    // to 8 need six.
                    if ((intProcessorCount >= 2) && (stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_2))
                    {
                        int_forstatus_N_stackForNewAddedFiles = 1;
                        boolNewAddedFilesFactoryRunning_2 = true;

                        thread_2 = new Thread(methodNewAddedFilesFactory_2);
                        thread_2.IsBackground = true;
                        thread_2.Priority = ThreadPriority.Normal;

                        thread_2.Start(stackForNewAddedFiles.Pop());
                    }
                    // *************

                    if (intProcessorCount >= 4)
                    {
                        if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_3))
                        {
                            int_forstatus_N_stackForNewAddedFiles = 1;
                            boolNewAddedFilesFactoryRunning_3 = true;

                            thread_3 = new Thread(methodNewAddedFilesFactory_3);
                            thread_3.IsBackground = true;
                            thread_3.Priority = ThreadPriority.Normal;

                            thread_3.Start(stackForNewAddedFiles.Pop());
                        }
                    }
                    // *************

                    if ((intProcessorCount>=4) && (stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_4))
                    {
                        int_forstatus_N_stackForNewAddedFiles = 1;
                        boolNewAddedFilesFactoryRunning_4 = true;

                        thread_4 = new Thread(methodNewAddedFilesFactory_4);
                        thread_4.IsBackground = true;
                        thread_4.Priority = ThreadPriority.Normal;

                        thread_4.Start(stackForNewAddedFiles.Pop());
                    }

                    // Slots 5 to 8 are tried in turn inside this block, each popping one more file
                    // while any remain.
                    if (intProcessorCount >= 6)
                    {
                        // *************

                        if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_5))
                        {
                            int_forstatus_N_stackForNewAddedFiles = 1;
                            boolNewAddedFilesFactoryRunning_5 = true;

                            thread_5 = new Thread(methodNewAddedFilesFactory_5);
                            thread_5.IsBackground = true;
                            thread_5.Priority = ThreadPriority.Normal;

                            thread_5.Start(stackForNewAddedFiles.Pop());
                        }
                        // *************

                        if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_6))
                        {
                            int_forstatus_N_stackForNewAddedFiles = 1;
                            boolNewAddedFilesFactoryRunning_6 = true;

                            thread_6 = new Thread(methodNewAddedFilesFactory_6);
                            thread_6.IsBackground = true;
                            thread_6.Priority = ThreadPriority.Normal;

                            thread_6.Start(stackForNewAddedFiles.Pop());
                        }

                        // *************

                        if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_7))
                        {
                            int_forstatus_N_stackForNewAddedFiles = 1;
                            boolNewAddedFilesFactoryRunning_7 = true;

                            thread_7 = new Thread(methodNewAddedFilesFactory_7);
                            thread_7.IsBackground = true;
                            thread_7.Priority = ThreadPriority.Normal;

                            thread_7.Start(stackForNewAddedFiles.Pop());
                        }

                        // *************

                        if ((stackForNewAddedFiles.Count > 0) && (!Instance.boolIsSlideShowMode) && (!boolNewAddedFilesFactoryRunning_8))
                        {
                            int_forstatus_N_stackForNewAddedFiles = 1;
                            boolNewAddedFilesFactoryRunning_8 = true;

                            thread_8 = new Thread(methodNewAddedFilesFactory_8);
                            thread_8.IsBackground = true;
                            thread_8.Priority = ThreadPriority.Normal;

                            thread_8.Start(stackForNewAddedFiles.Pop());
                        }

                    }

                }
                // ***************************
            }

            // Workers only raise bool_Is4ThreadsFinishFlag. The tick resets it and refreshes the
            // folder list and previous/next state, so that work runs in this handler rather than
            // in the worker that finished last.
            if (bool_Is4ThreadsFinishFlag)
            {
                bool_Is4ThreadsFinishFlag = false;
                ChackPrevNext();
                FillListOfFolders();
                ChackPrevNext();
            }

        }

        /// <summary>
        /// Returns true only when Originals has a row with this MD5 and its cached "_b" file exists
        /// and is at least 10 bytes long. A row whose cache file is missing or shorter counts as
        /// absent, so the workers process that file again.
        /// </summary>
        public bool isThisMD5InOriginalsExistInDB(string strMD5)
        {
            var thisMD5Exist = false;
            var rowscount = Instance.dm_local.ReadCountOfRows("Originals", "MD5", DbType.String, strMD5);
            if (rowscount > 0)
            {
                thisMD5Exist = true;
            }

            if (File.Exists(GetFullNameOfCashedFile_old(strMD5, "_b", "qqq", "qqq")))
            {
                var fz = new FileInfo(GetFullNameOfCashedFile_old(strMD5, "_b", "qqq", "qqq"));
                if (fz.Length < 10)
                {
                    thisMD5Exist = false;
                }
            }
            else
            {
                thisMD5Exist = false;
            }

            return thisMD5Exist;
        }


        /// <summary>
        /// Worker for slot 1, run on its own background thread with one QueueElement popped by
        /// timer2_Tick. A file that no longer exists is only removed from the queue. Otherwise its
        /// MD5 is computed: a known MD5 is just dequeued, while a new file is cached and, if
        /// caching succeeds, added to Originals and CARCI.
        /// </summary>
        public void methodNewAddedFilesFactory_1(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            // strForWaiterCurrentFileNameToAdd is shared by all eight workers, so it shows
            // whichever worker wrote it last.
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                // When the MD5 comes back empty, nothing is added and the queue row is not
                // deleted, so the element stays in the database queue.
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5)) 
                    {
                    // badprojectdata is the negation of the caching result, so Originals and CARCI
                    // are written only for files that AddFilesToCashedDirectory accepted.
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    // Only slot 1 checks IsItParserMode here, and it is the only slot timer2_Tick
                    // starts in parser mode; in that mode the file is cached but not inserted.
                    if (!IsItParserMode && !badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement , MD5);
                    }
                    }

                    // The queue row is deleted whether the file was new, already known or failed
                    // caching.
                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }


            // The slot's own flag is cleared first so the all-idle check below counts this worker
            // as finished. If this was the last busy slot and the stack is empty, the finish flag
            // is set and the next tick refreshes the folder list.
            boolNewAddedFilesFactoryRunning_1 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
            if (
                (stackForNewAddedFiles.Count == 0) &&
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }
        }


        /// <summary>
        /// Same steps as methodNewAddedFilesFactory_1, for slot 2, except that the inserts do not
        /// check IsItParserMode; timer2_Tick starts this slot only outside parser mode and with at
        /// least two processors.
        /// </summary>
        public void methodNewAddedFilesFactory_2(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 2's own flag before the all-idle check, which is the same in every
            // worker.
            boolNewAddedFilesFactoryRunning_2 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) & 
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }

        }

        /// <summary>
        /// Same steps as the slot 2 worker, for slot 3, which timer2_Tick starts only outside
        /// parser mode with at least four processors.
        /// </summary>
        public void methodNewAddedFilesFactory_3(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 3's flag; the remaining stack count becomes the status value before the
            // all-idle check.
            boolNewAddedFilesFactoryRunning_3 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) &
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }
        }
            
        /// <summary>
        /// Same steps as the slot 2 worker, for slot 4, which also needs at least four processors.
        /// </summary>
        public void methodNewAddedFilesFactory_4(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 4's flag before the all-idle check; slot 4 is checked last in that
            // condition, but all eight flags are checked.
            boolNewAddedFilesFactoryRunning_4 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) &
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }

        }

        /// <summary>
        /// Same steps as the slot 2 worker, for slot 5, which timer2_Tick starts only outside
        /// parser mode with at least six processors.
        /// </summary>
        public void methodNewAddedFilesFactory_5(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 5's flag before the all-idle check.
            boolNewAddedFilesFactoryRunning_5 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) &
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }

        }

        /// <summary>
        /// Same steps as the slot 2 worker, for slot 6, which needs at least six processors.
        /// </summary>
        public void methodNewAddedFilesFactory_6(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 6's flag before the all-idle check.
            boolNewAddedFilesFactoryRunning_6 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) &
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }

        }

        /// <summary>
        /// Same steps as the slot 2 worker, for slot 7, which needs at least six processors.
        /// </summary>
        public void methodNewAddedFilesFactory_7(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 7's flag before the all-idle check.
            boolNewAddedFilesFactoryRunning_7 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) &
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }

        }

        /// <summary>
        /// Same steps as the slot 2 worker, for slot 8, the last slot timer2_Tick tries, which
        /// needs at least six processors.
        /// </summary>
        public void methodNewAddedFilesFactory_8(object objNewFileToAdd)
        {
            var tmpQueueElement = ((QueueElement)objNewFileToAdd);
            var file = tmpQueueElement.FullName;
            strForWaiterCurrentFileNameToAdd = file;

            if (File.Exists(file) == true)
            {
                var MD5 = Instance.GetMD5FromFileName(file);
                if (MD5 != "")
                {
                    if (!isThisMD5InOriginalsExistInDB(MD5))
                    {
                    var badprojectdata = !AddFilesToCashedDirectory(tmpQueueElement, MD5);
                    if (!badprojectdata)
                    {
                        Instance.dm_local.InsertNewFileToOriginals(tmpQueueElement, MD5, badprojectdata);
                        AddClonesToDbCARCI(tmpQueueElement, MD5);
                    }
                    }

                    Instance.dm_local.DeleteFromQueue(tmpQueueElement);
                }
            }
            else
            {
                Instance.dm_local.DeleteFromQueue(tmpQueueElement);
            }

            // Clears slot 8's flag; the finish flag is raised only if the stack is empty and no
            // slot flag is still set.
            boolNewAddedFilesFactoryRunning_8 = false;
            int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;

            if (
                (stackForNewAddedFiles.Count == 0) &
                (!boolNewAddedFilesFactoryRunning_1) &
                (!boolNewAddedFilesFactoryRunning_2) &
                (!boolNewAddedFilesFactoryRunning_3) &
                (!boolNewAddedFilesFactoryRunning_5) &
                (!boolNewAddedFilesFactoryRunning_6) &
                (!boolNewAddedFilesFactoryRunning_7) &
                (!boolNewAddedFilesFactoryRunning_8) &
                (!boolNewAddedFilesFactoryRunning_4)
               )
            {
                bool_Is4ThreadsFinishFlag = true;
            }

        }
}
}
