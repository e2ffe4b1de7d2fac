/*
 * Builds the picture cache and the database records for imported images, saves settings when the
 * form closes, and keeps the form's progress widgets in step with background workers.
 * AddFilesToCashedDirectory loads a queued file, refuses unreadable or small pictures, and writes
 * a cache JPEG of s2×s3 by copying it as-is or by cropping or padding, resizing and calling
 * SavePik. AddClonesToDbCARCI reads that cache file back and stores the eight orientation variants
 * that AddToArrayListAllVariants builds. timer3_progressbar_Tick polls shared running flags and
 * counters that are set elsewhere; for each task it latches a "started" flag and calls the
 * matching ImportIsCompleted method once the task's flag clears. On close the form waits for the
 * import workers, writes the INI settings and closes dm_local, and panel2_Paint draws the scaled
 * source navigator with cell outlines.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace oblaria
{
    public partial class MainForm : Form
    {
        #region Additional methods from 14.09.2015

        /// <summary>
        ///     Добавление клонов в БД
        /// </summary>
        public void AddClonesToDbCARCI(QueueElement tempQE, string strCurMD5)
        {
            // When no cache file exists these keep their initial values, and the empty list is
            // what reaches InsertNewCARCIToDB below.
            var carci_temp = new CARCIElement();
            var arrayOfNewCarci = new ArrayList();
            arrayOfNewCarci.Clear();
            // A 1×1 placeholder means the Dispose call after the if always has a bitmap, even when
            // no cache file is read.
            var b = new Bitmap(1, 1);
            bool bBroken = false;
            // The cache path uses the same four arguments that AddFilesToCashedDirectory uses for
            // its copy and for its final existence check.
            if (File.Exists(GetFullNameOfCashedFile_old(strCurMD5, "_b", "qqq", "qqq")))
            {
                try
                {
                    b = new Bitmap(GetFullNameOfCashedFile_old(strCurMD5, "_b", "qqq", "qqq"));
                    // The element is built from the decoded pixels, the queue entry and the MD5,
                    // and it is marked vertical before the variants are derived from it.
                    carci_temp = new CARCIElement(b, tempQE, strCurMD5);
                    carci_temp.OrientationOrig = ENUM_ORIENTATION.Vertical;
                    arrayOfNewCarci = AddToArrayListAllVariants(arrayOfNewCarci, carci_temp);
                }
                catch
                {
                    // Any failure while decoding or building the element sets bBroken, and that
                    // skips the database insert, so a bad cache file adds no partial set of
                    // variants.
                    bBroken = true;
                }
            }
            // The variants keep only the values read from the picture, so the cache file is let go.
            b.Dispose();

            if (!bBroken)
            {
                // All eight variants go to the database in one call.
                Instance.dm_local.InsertNewCARCIToDB(arrayOfNewCarci);
            }
        }

        /// <summary>
        ///     AddToArrayListAllVariants
        /// </summary>
        /// <param name="arrayOfNewCarci"></param>
        /// <param name="carci_"></param>
        /// <returns></returns>
        public ArrayList AddToArrayListAllVariants(ArrayList arrayOfNewCarci, CARCIElement carci_)
        {
            // Appends eight entries to the given list and returns that same list object. The
            // entries are the unchanged element, Left, Right, Rotate180, Mirrorr alone, and
            // Mirrorr followed by Right, Left or Rotate180. Each entry comes from its own
            // CloneCARCIElement call on carci_, so one entry's transforms are not stacked on
            // another's.
            CARCIElement temp_carci;

            // First entry: a clone with no transform applied.
            temp_carci = carci_.CloneCARCIElement();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            // Only this entry skips Reset before its transform; every later entry calls Reset on
            // its new clone first.
            temp_carci.Left();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            temp_carci.Reset();
            temp_carci.Right();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            temp_carci.Reset();
            temp_carci.Rotate180();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            temp_carci.Reset();
            temp_carci.Mirrorr();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            temp_carci.Reset();
            // In the mirrored entries Mirrorr runs before the rotation, so each one is a mirror of
            // the original followed by a turn.
            temp_carci.Mirrorr();
            temp_carci.Right();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            temp_carci.Reset();
            temp_carci.Mirrorr();
            temp_carci.Left();
            arrayOfNewCarci.Add(temp_carci);

            temp_carci = carci_.CloneCARCIElement();
            temp_carci.Reset();
            temp_carci.Mirrorr();
            temp_carci.Rotate180();
            arrayOfNewCarci.Add(temp_carci);


            return arrayOfNewCarci;
        }

        /// <summary>
        ///     AddFilesToCashedDirectory
        /// </summary>
        /// <returns></returns>
        public bool AddFilesToCashedDirectory(QueueElement tempQE, string strCurMD5)
        {
            // Returns true only when the source exists, decodes to a picture whose shorter side is
            // at least intMinSize, and a cache file of at least 10 bytes is on disk afterwards.
            // Decoding, copying and saving errors are swallowed, so the closing file check decides
            // the result. A missing source file returns false at once.
            if (File.Exists(tempQE.FullName))
            {
                // The extension keeps its leading dot, which is why it is compared against ".png"
                // and ".jpg".
                string name = Path.GetFileNameWithoutExtension(tempQE.FullName);
                string extension = Path.GetExtension(tempQE.FullName);
                string path = Path.GetDirectoryName(tempQE.FullName);

                // Every branch below replaces this placeholder. A null from the loaders is turned
                // into false by the check after the branches.
                Image bmpBuferSource = new Bitmap(1, 1);

                bool boolNeedLOGO = false;
                string TEMPstrTXT;
                TEMPstrTXT = name + "0000";
                if (TEMPstrTXT.Substring(0, 4) == "oblaria")
                {
                    boolNeedLOGO = true;
                }

                //если картинка PNG
                if (extension.ToLower() == ".png")
                {
                    // PNG files are opened directly as a Bitmap. If GDI+ rejects one,
                    // GetImageFromFileName2 gets a second try with the same path and extension.
                    try
                    {
                        bmpBuferSource = new Bitmap(tempQE.FullName);
                    }
                    catch
                    {
                        //сбойная PNG-шка
                        bmpBuferSource = GetImageFromFileName2(tempQE.FullName, extension);
                    }
                }
                else
                {
                    if (extension.ToLower() == ".jpg" && boolNeedLOGO)
                    {
                        //если картинка JPG с нужными нам свойствами
                        //-----------------------------------------------------
                        try
                        {
                            //если картинка подходит под наше описание исходного jpg
                            bmpBuferSource = new Bitmap(tempQE.FullName);
                        }
                        catch
                        {
                            //сбойная JPG-шка
                            bmpBuferSource = GetImageFromFileName2(tempQE.FullName, extension);
                        }
                    }
                    else
                    {
                        // All other formats are loaded only through GetImageFromFileName2.
                        bmpBuferSource = GetImageFromFileName2(tempQE.FullName, extension);
                    }
                }

                if (bmpBuferSource == null)
                {
                    return false;
                }

                // Pictures whose shorter side is under intMinSize are refused. With intMinSize 64,
                // a 1000×50 image is dropped because Math.Min gives 50.
                if (Math.Min(bmpBuferSource.Width, bmpBuferSource.Height) < intMinSize)
                {
                    if (bmpBuferSource != null)
                    {
                        bmpBuferSource.Dispose();
                    }
                    return false;
                }


                // The preview in pictureBox1 is optional and uses the slow, high-quality resize;
                // it has no effect on what is cached.
                if (bool_ShowPreviewThumbnail)
                {
                    var tempImage = GetResizedImage_EasyMethod(bmpBuferSource, pictureBox1.Width, pictureBox1.Height, ENUM_SPEED_MODES.BESTQUALITYANDSLOW);
                    SetPictureBoxText(pictureBox1, tempImage);
                }


                //make CASH jpg
                bool boolNeedLOGO2 = false;
                string TEMPstrTXT2;
                TEMPstrTXT2 = name + "0000";
                if (TEMPstrTXT2.Substring(0, 4) == "oblaria")
                {
                    boolNeedLOGO2 = true;
                }

                // A JPEG that is already exactly s2 wide and s3 high is copied byte for byte,
                // overwriting any old cache file, instead of being decoded and re-encoded.
                if (bmpBuferSource.Width == s2 & bmpBuferSource.Height == s3 & extension.ToLower() == ".jpg")
                {
                    // A failed copy is ignored here; the existence and size check after both
                    // branches turns it into false.
                    try
                    {
                        //оригинал является таким же как и его CASH-JPG
                        File.Copy(tempQE.FullName, 
                                  GetFullNameOfCashedFile_old(strCurMD5, "_b", "qqq", "qqq"), true);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Otherwise the picture is reshaped to the s2:s3 frame and resized. koef_c is
                    // s2/s3 and koef_d is its inverse, and alfa_koef (source height over width)
                    // decides which source side is kept whole.
                    int sourceWidth = bmpBuferSource.Width;
                    int sourceHeight = bmpBuferSource.Height;

                    int minX, minY, maxX, maxY;

                    double delta_for_cash = s2;
                    double gamma_for_cash = s3;

                    var koef_c = delta_for_cash / gamma_for_cash;
                    var koef_d = gamma_for_cash / delta_for_cash;

                    Bitmap ProPic;

                    // Crop mode cuts a centred window out of the source. Every other export mode
                    // instead draws the whole source onto a square padded canvas.
                    if(exportmode_global == ENUM_EXPORTMODES.C1rop)
                    {
                        
                        double alfa_koef = ((double)sourceHeight / (double)sourceWidth);
                        // Example with s2 = s3 = 100, so both koefs are 1, and a 400×200 source:
                        // alfa_koef is 0.5, below 1, so the full height is kept and x runs from
                        // 200 − 100 = 100 to 300, giving a centred 200×200 window. A 200×400
                        // source takes the else branch and keeps the full width.
                        if (alfa_koef < koef_c)
                        {
                            minY = 0;
                            maxY = sourceHeight;

                            // sourceWidth/2 is integer division, and both sums are truncated to
                            // int by the casts.
                            minX = (int) (sourceWidth/2 - (double) sourceHeight*koef_d/2);
                            maxX = (int) (sourceWidth/2 + (double) sourceHeight*koef_d/2);
                        }
                        else
                        {
                            minX = 0;
                            maxX = sourceWidth;

                            minY = (int)(sourceHeight / 2 - (double)sourceWidth * koef_c / 2);
                            maxY = (int)(sourceHeight / 2 + (double)sourceWidth * koef_c / 2);
                        }

                        // fromRect is the window in source pixels, and ProPic is a canvas of
                        // exactly that size, so the draw below copies the window at 1:1 scale.
                        var fromRect = new Rectangle(minX, minY, maxX - minX, maxY - minY);
                        ProPic = new Bitmap(fromRect.Width, fromRect.Height);
                        var ProPic_g = Graphics.FromImage(ProPic);

                        // прямоугольник, на который отображаем выделенную область
                        var toRect = new Rectangle(0, 0, fromRect.Width, fromRect.Height);
                        // копируем выделенную область в рисунок предпросмотра с увеличением
                        if (bmpBuferSource != null)
                        {
                            // The canvas is first filled with the intBackColor_R/G/B colour, which
                            // stays visible wherever the drawn source does not cover it.
                            ProPic_g.FillRectangle(new SolidBrush(Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B)), 0, 0, ProPic.Width, ProPic.Height);
               
                            // units is the GraphicsUnit in which fromRect is read.
                            ProPic_g.DrawImage(bmpBuferSource, toRect,
                                               fromRect, units);
                        }
                        var ProPicFull = ProPic;
                        // The full-size crop is scaled by GetResizedImageFromEnotherImage with s3,
                        // s2 and 6. When that call returns a new bitmap, the intermediate is
                        // disposed. When it returns the same object, disposing it would destroy
                        // the result, which is why the ReferenceEquals test comes before the
                        // Dispose.
                        ProPic = (Bitmap) GetResizedImageFromEnotherImage(ProPicFull, s3, s2, 6);
                        ProPic_g.Dispose();
                        if (!ReferenceEquals(ProPicFull, ProPic))
                        {
                            ProPicFull.Dispose();
                        }

                    }
                    else
                    {
                        // Pad mode: the canvas is mx × mx, where mx is the longer source side. It
                        // is filled with backColor, and the whole source (fromRect at 0,0) is
                        // drawn into toRect at its own size.
                        int mx = Math.Max(sourceWidth, sourceHeight);

                        double alfa_koef = ((double)sourceHeight / (double)sourceWidth);
                        // With a 400×200 source and s2 = s3, mx is 400 and alfa_koef 0.5 is below
                        // 1, so ppp = (400 − 200) / 2 = 100 and toRect is (0, 100, 400, 200), a
                        // band centred vertically. A 200×400 source instead gets minX = 100 and
                        // toRect (100, 0, 200, 400).
                        if (alfa_koef < koef_c)
                        {
                            var ppp = (int)((mx - sourceHeight) / (double)2);
                            maxY = ppp + sourceHeight;
                            minX = 0;
                            maxX = mx;
                            minY = ppp;
                        }
                        else
                        {
                            minX = (int)((mx - sourceWidth) / (double)2);
                            maxX = minX + sourceWidth;
                            minY = 0;
                            maxY = sourceHeight;
                        }

                        var fromRect = new Rectangle(0, 0, sourceWidth, sourceHeight);
                        ProPic = new Bitmap(mx, mx);
                        var ProPic_g = Graphics.FromImage(ProPic);

                        ProPic_g.FillRectangle(new SolidBrush(backColor), 0, 0, mx, mx);

                        // прямоугольник, на который отображаем выделенную область
                        var toRect = new Rectangle(minX, minY, maxX - minX, maxY - minY);
                        // копируем выделенную область в рисунок предпросмотра с увеличением
                        if (bmpBuferSource != null)
                        {
                               ProPic_g.DrawImage(bmpBuferSource, toRect,
                                               fromRect, units);
                        }
                        var ProPicFull = ProPic;
                        // The same resize and the same rule for disposing the intermediate apply
                        // as in crop mode.
                        ProPic = (Bitmap) GetResizedImageFromEnotherImage(ProPicFull, s3, s2, 6);
                        ProPic_g.Dispose();
                        if (!ReferenceEquals(ProPicFull, ProPic))
                        {
                            ProPicFull.Dispose();
                        }

                    }

                    // In parser mode the black percentage of the resized picture is measured and
                    // passed to SavePik as its subfolder argument; in any other mode "0" is
                    // passed.
                    int intTemp_source_perc_black = 0;
                    if(IsItParserMode)
                    {
                        intTemp_source_perc_black = GetPercentOfBlack(ProPic);
                    }

                    // SavePik writes ProPic only if no file exists yet at its target. SavePik
                    // saves a clone, so ProPic is still disposed here afterwards.
                    SavePik(ProPic, strCurMD5, "_b", intTemp_source_perc_black.ToString(), name);

                    if (ProPic != null)
                    {
                        ProPic.Dispose();
                    }
                }


                // The result is read from disk: a missing cache file, or one under 10 bytes,
                // counts as failure. On every exit path the decoded source is disposed before
                // returning.
                if (File.Exists(GetFullNameOfCashedFile_old(strCurMD5, "_b", "qqq", "qqq")))
                {
                    var fi_2 = new FileInfo(GetFullNameOfCashedFile_old(strCurMD5, "_b", "qqq", "qqq"));
                    if (fi_2.Length < 10)
                    {
                        if (bmpBuferSource != null)
                        {
                            bmpBuferSource.Dispose();
                        }
                        return false;
                    }
                }
                else
                {
                    if (bmpBuferSource != null)
                    {
                        bmpBuferSource.Dispose();
                    }
                    return false;
                }

                if (bmpBuferSource != null)
                {
                    bmpBuferSource.Dispose();
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///     save img to cashe
        /// </summary>
        public void SavePik(Image img, string strMD5, string postfix, string subfolder, string name)
        {
            // Writes a JPEG to the path that GetFullNameOfCashedFile_old builds from the four
            // string arguments, at the quality held in Instance.long_Save_CashQuality. A null
            // image or an already existing file leaves the disk untouched, and all errors are
            // swallowed, so callers must check the file afterwards.
            if (img != null)
            {
                ImageCodecInfo myImageCodecInfo;
                var myEncoder = Encoder.Quality;
                // A single encoder parameter slot, filled below with the Quality value.
                var myEncoderParameters = new EncoderParameters(1);
                EncoderParameter myEncoderParameter;


                string filename = "";
                filename = GetFullNameOfCashedFile_old(strMD5, postfix, subfolder, name);


                try
                {
                    if (!File.Exists(filename))
                    {
                        //сообщяем праймари код JPG
                        myImageCodecInfo = GetEncoder(ImageFormat.Jpeg);


                        //создаём партнёра для праймари код
                        long compression;
                        compression = Instance.long_Save_CashQuality;
                        myEncoderParameter = new EncoderParameter(myEncoder, compression);


                        //связываем Праймари и Секондари енкодер
                        myEncoderParameters.Param[0] = myEncoderParameter;


                        //сохраняем картинку 
                        Image temp_image = (Image) img.Clone();

                        // A clone of img is saved, so the caller keeps ownership of img and
                        // disposes it. The JPEG is written under the name with "_temp" appended
                        // and then moved into place, so the final name appears only after the
                        // encoder has finished; if Save throws, the move is skipped.
                        try
                        {
                            temp_image.Save(filename + "_temp", myImageCodecInfo, myEncoderParameters);
                            File.Move(filename + "_temp", filename);
                        }
                        catch
                        {
                        }

                        // The clone is disposed even when saving failed.
                        temp_image.Dispose();
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region ini-location

        /// <summary>
        ///     Сохранение параметров в INI
        /// </summary>
        public void SaveIniParams()
        {
            // Stores window geometry and option fields in the options INI through
            // iniFileWorker_Options, grouped by section name. Values are written as text: numbers
            // through ToString or string.Format, and flags through BoolToString.
            string strTemp_str = GeometryToString(this);

            iniFileWorker_Options.IniWriteValue("Options", "strWindowGeometry", strTemp_str);
            iniFileWorker_Options.IniWriteValue("Options", "intTypeOfColorization", string.Format("{0}", intTypeOfColorization));
            iniFileWorker_Options.IniWriteValue("Options", "intLevelOfColorization", string.Format("{0}", intLevelOfColorization));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "bool_CIvariants_Originals", BoolToString(bool_CIvariants_Originals));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "bool_CIvariants_Mirror", BoolToString(bool_CIvariants_Mirror));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "bool_CIvariants_R90", BoolToString(bool_CIvariants_R90));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "bool_CIvariants_L90", BoolToString(bool_CIvariants_L90));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "bool_CIvariants_R180", BoolToString(bool_CIvariants_R180));
            iniFileWorker_Options.IniWriteValue("NumberOfRun", "AutoUpdateWeek", string.Format("{0}", intAutoUpdateWeek));
            iniFileWorker_Options.IniWriteValue("Options", "profeatures", string.Format("{0}", profeatures));



            //------------------------------------
            iniFileWorker_Options.IniWriteValue("LastOpenedFolderWithSourceImages", "Value", global_strLastOpenedFolderWithSourceImages);
            iniFileWorker_Options.IniWriteValue("LastOpenedSourceImage", "Value", global_strLastOpenedSourceImage);
            iniFileWorker_Options.IniWriteValue("LastOpenedImagesFolder", "Value", global_LastOpenedImagesFolder);
            iniFileWorker_Options.IniWriteValue("LastOpenedFolder", "Value", global_strLastSelectedFolder);
            iniFileWorker_Options.IniWriteValue("LastOpenedFolderOther", "Value", global_strLastSelectedFolderOther);
            iniFileWorker_Options.IniWriteValue("LastSelectedFolderForExport", "Value", global_strLastSelectedFolderForExport);
            // The stored run count is intnumberofRuns + 1, so the run that is now ending is
            // included.
            iniFileWorker_Options.IniWriteValue("NumberOfRun", "Value", string.Format("{0}", intnumberofRuns + 1));
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "IsBaseFolderSelectedByDefault", BoolToString(IsBaseFolderSelectedByDefault));
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "IsAddSubfolders", BoolToString(IsAddSubfolders));
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "IsBaseFolderSelectedByDefault", BoolToString(IsBaseFolderSelectedByDefault));
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "strBaseFolderOther", strBaseFolderOther);
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "long_Save_CashQuality", long_Save_CashQuality.ToString());
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "intOutputJPEGQuality", intOutputJPEGQuality.ToString());
            iniFileWorker_Options.IniWriteValue("Others", "intMasterImageSizeInCells", intMasterImageSizeInCells.ToString());
            iniFileWorker_Options.IniWriteValue("Others", "intLevels", intLevels.ToString());
            iniFileWorker_Options.IniWriteValue("Options", "pressed_left_botton_on_grid", BoolToString(pressed_left_botton_on_grid));
            iniFileWorker_Options.IniWriteValue("Options", "pressed_right_botton_on_grid", BoolToString(pressed_right_botton_on_grid));
            iniFileWorker_Options.IniWriteValue("Options", "bool_max_radius_for_1level", BoolToString(bool_max_radius_for_1level));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "boolHighQualityPreview", BoolToString(boolHighQualityPreview));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "isDeleteDubles", BoolToString(isDeleteDubles));
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "boolShowGridInSourcePreview", BoolToString(boolShowGridInSourcePreview));
            iniFileWorker_Options.IniWriteValue("Options", "profeatures", BoolToString(profeatures));
            // Writing the settings also resets the form: the controls tied to profeatures follow
            // its current value, and the import progress widgets are hidden.
            label4.Visible = false;
            groupBox4.Visible = profeatures;
            checkBox3.Visible = profeatures;
            checkBox_tree_renders_enable.Visible = profeatures;
            
            label_FileName.Visible = false;
            progressBar1.Visible = false;

            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "intBackColor_R", intBackColor_R.ToString());
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "intBackColor_G", intBackColor_G.ToString());
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "intBackColor_B", intBackColor_B.ToString());

            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "intTypeOfAreasIncluded", intTypeOfAreasIncluded.ToString());

            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "Radius", intRadiusOfDuplicates.ToString());

            // The double is stored as a scaled integer: 0.125 becomes "125", and the int cast
            // drops any digits after the third decimal.
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "doubleCorrectionOfFirstLevel", ((int)(doubleCorrectionOfFirstLevel * 1000)).ToString());

            // The export mode is stored as its enum's integer value under the key intTypeOfImport.
            iniFileWorker_Options.IniWriteValue("AdditionalOptions", "intTypeOfImport", ((int)exportmode_global).ToString());
        }

        #endregion

        #region ClearStack

        /// <summary>
        ///     Опустошение стека очереди
        /// </summary>
        public void ClearingOfStack()
        {
            // Empties the queue, then checks every 10 ms until the queue is empty and all eight
            // factory running flags read false. The calling thread is blocked the whole time, and
            // there is no timeout: the method returns only once every flag has cleared.
            stackForNewAddedFiles.Clear();
            bool boolFinish = false;
            while (boolFinish == false)
            {
                Thread.Sleep(10);
                if (stackForNewAddedFiles.Count == 0)
                {
                    if (!boolNewAddedFilesFactoryRunning_1 &&
                        !boolNewAddedFilesFactoryRunning_2 &&
                        !boolNewAddedFilesFactoryRunning_3 &&

                        !boolNewAddedFilesFactoryRunning_5 &&
                        !boolNewAddedFilesFactoryRunning_6 &&
                        !boolNewAddedFilesFactoryRunning_7 &&
                        !boolNewAddedFilesFactoryRunning_8 && 
                        !boolNewAddedFilesFactoryRunning_4
                        
                        )
                    {
                        boolFinish = true;
                    }
                }
            }
        }

        #endregion

        #region : MainForm_FormClosing():

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The response from SentandGetURLData is not used further. Closing then runs in order:
            // wait for the import workers, write the INI file, close dm_local.
            string aTempRespons = SentandGetURLData("5");

            ClearingOfStack();
            SaveIniParams();

            dm_local.close();
        }

        #endregion

        #region timer3_progressbar_Tick

        #region bool part

        private void timer3_progressbar_Tick(object sender, EventArgs e)
        {
            // Each tick copies background-task state into controls. Each task has a latch
            // (bool_firstStart, bool_firstStart2_, bool_Start_Segmentation, bool_firstStart3,
            // bool_firstStart_sp) that is set on the first tick its running flag or counter is
            // seen. Progress is copied while the latch is set, and the task's ImportIsCompleted
            // method clears it when the flag drops. This first step clears flag_run_Update
            // whenever cache creation is not running.
            if (!booltartCreationOfMosaicFactoryRunning3)
            {
                if (flag_run_Update)
                {
                    flag_run_Update = false;
                }
            }

            if (!bool_firstStart)
            {
                // The import display turns on once the counter
                // int_forstatus_N_stackForNewAddedFiles is non-zero.
                if (Instance.int_forstatus_N_stackForNewAddedFiles != 0)
                {
                    linkLabel2.AutoSize = true;
                    linkLabel2.Visible = true;

                    bool_firstStart = true;
                    bool_firstStart = true;
                    label4.Visible = true;
                    label_FileName.Visible = true;
                    progressBar1.Visible = true;
                    checkBox1.Visible = true;
                    pictureBox1.Visible = true;
                    toolStripStatusLabel_NumberOfImages.Text = "";
                }
            }

            if (bool_firstStart)
            {
                // Files done = total queued − files still in the stack, so with 50 queued and 12
                // left the label reads 38 of 50.
                int TEMP_dddd = Instance.intCountOfStackForForNewAddedFiles - Instance.stackForNewAddedFiles.Count;
                label4.Text = Instance.GS("dlg_waiter_Readingfile") + " " + TEMP_dddd + " " + Instance.GS("other_of") + " " + Instance.intCountOfStackForForNewAddedFiles;

                progressBar1.Maximum = Instance.intCountOfStackForForNewAddedFiles;
                // ProgressBar.Value throws when set above Maximum, so a count out of range is
                // skipped for this tick.
                if (TEMP_dddd <= progressBar1.Maximum)
                {
                    progressBar1.Value = TEMP_dddd;
                }
                label_FileName.Text = Instance.GS("dlg_waiter_from") + " " + Instance.strForWaiterCurrentFileNameToAdd;
                toolStripStatusLabel_NumberOfImages.Text = GS("str_AddingOfFile") + " " + strForWaiterCurrentFileNameToAdd + " " + GS("str_ToTheProgremDatabase") + " (" + TEMP_dddd + "/" + intCountOfStackForForNewAddedFiles + ")";

                // The end of the import is judged by the counter, not by the stack's Count.
                if (Instance.int_forstatus_N_stackForNewAddedFiles == 0)
                {
                    ImportIsCompleted();
                }
            }

            if (!bool_firstStart2_)
            {
                // Generation's display starts the first time
                // boolStartCreationOfMosaicFactoryRunning_2 is seen set; the bar is zeroed and
                // shown together with its status label.
                if (Instance.boolStartCreationOfMosaicFactoryRunning_2)
                {
                    toolStripStatusLabel_NumberOfImages.Text = "";
                    button1.Refresh();
                    bool_firstStart2_ = true;
                    progressBar_CreationOfMosaic.Value = 0;
                    progressBar_CreationOfMosaic.Visible = true;

                    label_creationOfMosaicStatus.Visible = true;

                    label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic;
                }
            }

            if (bool_firstStart2_)
            {
                // Maximum is raised only while the reported total is above the current count, and
                // the Value guard below skips any count past Maximum.
                if (progressbarCreation_max > progressbarCreation_current)
                {
                    progressBar_CreationOfMosaic.Maximum = progressbarCreation_max;
                }
                if (progressbarCreation_current <= progressBar_CreationOfMosaic.Maximum)
                {
                    progressBar_CreationOfMosaic.Value = progressbarCreation_current;
                }
                label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic + " (" + progressbarCreation_current + "/" +
                                                    progressbarCreation_max + ")";

                toolStripStatusLabel_NumberOfImages.Text = strStatusOfCraationOfMosaic + " (" + progressbarCreation_current + "/" + progressbarCreation_max + ")";


                if (!Instance.boolStartCreationOfMosaicFactoryRunning_2)
                {
                    // After generation finishes, the shared counter is reset to 0 so the next run
                    // starts from zero.
                    ImportIsCompleted2_generation();
                    progressbarCreation_current = 0;
                }
            }

            if (!bool_Start_Segmentation)
            {
                if (Instance.boolStartCreationOfMosaicFactoryRunning_Segmentation)
                {
                    toolStripStatusLabel_NumberOfImages.Text = "";
                    button1.Refresh();
                    bool_Start_Segmentation = true;
                    progressBar_CreationOfMosaic.Value = 0;
                    progressBar_CreationOfMosaic.Visible = true;

                    label_creationOfMosaicStatus.Visible = true;

                    label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic;
                }
            }

            if (bool_Start_Segmentation)
            {
                // Segmentation copies its total into Maximum on every tick, with no condition.
                progressBar_CreationOfMosaic.Maximum = progressbarCreation_max;

                if (progressbarCreation_current <= progressBar_CreationOfMosaic.Maximum)
                {
                    progressBar_CreationOfMosaic.Value = progressbarCreation_current;
                }
                
                label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic + " (" + progressbarCreation_current + "/" +
                                                    progressbarCreation_max + ")";

                toolStripStatusLabel_NumberOfImages.Text = strStatusOfCraationOfMosaic + " (" + progressbarCreation_current + "/" + progressbarCreation_max + ")";


                if (!Instance.boolStartCreationOfMosaicFactoryRunning_Segmentation)
                {
                    ImportIsCompleted2_Segmentation();
                }
            }

            if (!bool_firstStart3)
            {
                if (Instance.booltartCreationOfMosaicFactoryRunning3)
                {
                    label_createCashesStatus.Visible = true;
                    progressBar2.Visible = true;

                    bool_firstStart3 = true;
                    progressBar2.Value = 0;
                    progressBar2.Visible = true;
                    label_createCashesStatus.Text = strStatusOfCraationOfMosaic3;
                }
            }

            if (bool_firstStart3)
            {
                // Cache creation has its own counters (the ones ending in 3) and its own bar,
                // progressBar2.
                progressBar2.Maximum = progressbarCreation_max3;
                if (progressbarCreation_current3 <= progressBar2.Maximum)
                {
                    progressBar2.Value = progressbarCreation_current3;
                }
                label_createCashesStatus.Text = strStatusOfCraationOfMosaic3 + " (" + progressbarCreation_current3 + "/" +
                                                progressbarCreation_max3 + ")";

                toolStripStatusLabel_NumberOfImages.Text = strStatusOfCraationOfMosaic3 + " (" + progressbarCreation_current3 + "/" + progressbarCreation_max3 + ")";

                if (!Instance.booltartCreationOfMosaicFactoryRunning3)
                {
                        ImportIsCompleted3();
                }
            }



            if (!bool_firstStart_sp)
            {
                if (Instance.boolStartSavingOfMosaicFactoryRunning)
                {
                    bool_firstStart_sp = true;
                    progressBar_SavingProcess.Value = 0;
                }
            }

            if (bool_firstStart_sp)
            {
                progressBar_SavingProcess.Maximum = progressbarSaving_max;
                // When the saving count reaches or passes Maximum it is clamped to Maximum, and
                // Value is left unchanged for this tick.
                if (progressbarSaving_current >= progressBar_SavingProcess.Maximum)
                {
                    progressbarSaving_current = progressBar_SavingProcess.Maximum;
                }
                else
                {
                    progressBar_SavingProcess.Value = progressbarSaving_current;
                }


                if (!Instance.boolStartSavingOfMosaicFactoryRunning)
                {
                    ImportIsCompleted_sp();
                }
            }
        }

        #endregion

        #region import completed

        /// <summary>
        /// Метод вызывается по завершению работы по сохранению фотомозаики
        /// </summary>
        public void ImportIsCompleted_sp()
        {
            // Clears the saving latch and resets its bar, then decides whether bSave is enabled.
            // bool_IsSaveButtonAnableAllTheTime enables it outright through SetSaveElemetsEnable.
            // Otherwise boolIsProgramRegistered is required, plus
            // boolIsEnableSaveButton_id_entered when id_enable is set.
            bool_firstStart_sp = false;

            progressBar_SavingProcess.Value = 0;

            if (bool_IsSaveButtonAnableAllTheTime == true)
            {
                SetSaveElemetsEnable(true);
            }
            else
            {
                if (id_enable == true)
                {
                    bSave.Enabled = Instance.boolIsProgramRegistered && boolIsEnableSaveButton_id_entered;
                }
                else
                {
                    bSave.Enabled = Instance.boolIsProgramRegistered;
                }
            }

            Instance.WriteLogFile1("ImportIsCompleted_sp");
        }

        /// <summary>
        /// Метод вызывается по завершению  создания кшей
        /// </summary>
        public void ImportIsCompleted3()
        {
            // Clears the cache-creation latch and status string and resets
            // booltartCreationOfMosaicFactoryRunning3 itself. The tick's first step and
            // panel2_Paint's outline drawing both then treat cache creation as finished.
            Instance.WriteLogFile1("ImportIsCompleted31");
            bool_firstStart3 = false;
            label_createCashesStatus.Visible = false;
            strStatusOfCraationOfMosaic3 = "";
            label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic3;
            booltartCreationOfMosaicFactoryRunning3 = false;
            Instance.WriteLogFile1("ImportIsCompleted3");
        }

        /// <summary>
        /// Метод вызывается по завершению  создания Фотомозаики
        /// </summary>
        public void ImportIsCompleted2_generation()
        {
            Instance.WriteLogFile1("ImportIsCompleted2");

            // Re-enables the generation controls, marks a mosaic as created, and switches to tab
            // page 4 with zoom index 3, divisor 10 and last-level size 8. It then calls
            // ChackPrevNext and repaints panel2 and panel3.
            button8.Enabled = true;
            button8.Enabled = true;
            numericUpDown1.Enabled = true;
            button9.Enabled = true;
            bool_firstStart2_ = false;
            progressBar_CreationOfMosaic.Visible = false;
            label_creationOfMosaicStatus.Visible = false;
            is3MosaicCreated = true;
            strStatusOfCraationOfMosaic = "";
            label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic;

            Instance.WriteLogFile1("ImportIsCompleted21");
            intSelectedTabPage = 4;
            ChackTabPages();
            indexOfOutputZoomedImage = 3;
            delitelOfOutputZoomedImage = 10;
            intLastLevelSizeForView = 8;

            Instance.WriteLogFile1("ImportIsCompleted22");
            indexOfOutputZoomedImage = 3;
            delitelOfOutputZoomedImage = 10;
            ChackPrevNext();

            Instance.WriteLogFile1("ImportIsCompleted23");

            Instance.WriteLogFile1("ImportIsCompleted24");
            panel2.Refresh();
            panel3.Refresh();
            Instance.WriteLogFile1("ImportIsCompleted2");
        }

        /// <summary>
        /// Метод вызывается по завершению работы по сегментации
        /// </summary>
        public void ImportIsCompleted2_Segmentation()
        {
            // When segmentation ends, the form switches to tab page 3, clears is3MosaicCreated,
            // requests a redraw through parametersChanged_MustRedraw2, and then clears
            // must_make_grid.
            button8.Enabled = true;
            button8.Text = GS("ep_Crteatephotomosaic");
            numericUpDown1.Enabled = true;
            button9.Enabled = true;
            bool_Start_Segmentation = false;
            progressBar_CreationOfMosaic.Visible = false;
            label_creationOfMosaicStatus.Visible = false;
            is3MosaicCreated = false;
            strStatusOfCraationOfMosaic = "";
            label_creationOfMosaicStatus.Text = strStatusOfCraationOfMosaic;

            intSelectedTabPage = 3;
            ChackTabPages();
            ChackPrevNext();

            parametersChanged_MustRedraw2 = true;

            // The mouse hint is shown unless both grid buttons have been recorded as pressed.
            // SaveIniParams stores both flags, so the hint persists across runs until both are
            // set.
            if (!pressed_left_botton_on_grid || !pressed_right_botton_on_grid)
            {
                MessageBox.Show(Instance.GS("left_and_right_mouse"));
            }
            must_make_grid = false;
        }

        /// <summary>
        /// Метод вызывается по завершению работы по добавлению файлов в БД
        /// </summary>
        public void ImportIsCompleted()
        {
            // Hides the import widgets that the tick showed; clearing bool_firstStart lets the
            // next import show them again.
            toolStripStatusLabel_NumberOfImages.Text = "";
            linkLabel2.AutoSize = false;

            linkLabel2.Visible = false;


            bool_firstStart = false;
            label4.Visible = false;
            label_FileName.Visible = false;
            progressBar1.Visible = false;
            checkBox1.Visible = false;
            pictureBox1.Visible = false;
        }

        #endregion
        #endregion

        #region panel2_Paint

        //draw preview of source
        
        // Callback method must have same signature as the
        // unmanaged DrawImageAbort delegate.
        private bool DrawImageCallback(IntPtr callBackData)
        {
            // Returns true only when callBackData is IntPtr.Zero, and false for any other pointer.
            if (callBackData == IntPtr.Zero)
            {
                return true;
            }
            
            // Stop drawing if the callBackData value is non-zero.
            return false;
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // Draws the source preview scaled by factor. When chackBoxShowBoxes is checked and
            // cache creation is not running, it also outlines each visible cell, and the selected
            // cell is drawn last in red and white.
            var selectedArea = new Rectangle();
            bool boolHasSelected = false;
            int cchislo = 0;
            int syachislo = 0;
            int size_of_one = 0;
            int size_of_onesize_of_one = 0;
            int pos_x = panel2.Width;
            int pos_y = panel2.Height;

            // factor = SourceZoomFactor × 2^(intLevels − 1), so zoom 2 with 3 levels gives 8 and a
            // size_ax of 40 gives a 320-pixel-wide navigator. Setting AutoScrollMinSize to this
            // size makes panel2 scroll over it.
            int factor = SourceZoomFactor * (int)Math.Pow(2, intLevels - 1);
            var navigatorSize = new Size(size_ax * factor,
                size_by * factor);
            panel2.AutoScrollMargin = navigatorSize;
            panel2.AutoScrollMinSize = navigatorSize;

            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255,
                                                                   255,
                                                                   255)), 0, 0, size_ax * factor,
                                     size_by * factor);

            // AutoScrollPosition is zero or negative, so drawing at it shifts the image left and
            // up by the amount scrolled.
            e.Graphics.DrawImage(imgForPreview_Navigator,
                                 panel2.AutoScrollPosition.X, panel2.AutoScrollPosition.Y,
                                 size_ax * factor,
                                 size_by * factor);
            
            if (chackBoxShowBoxes.Checked)
            {
                for (int i = 0; i < array_SourceMiniCells2_FirstLevel_ids.Count; i++)
                {
                    // Only first-level cells are walked here; their ids are resolved to objects
                    // through dict_SourceMiniCells2_simple.
                    int currentID = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];
                    SCellSimpleObj2 TestedElemElem = Instance.dict_SourceMiniCells2_simple[currentID];


                    if (!booltartCreationOfMosaicFactoryRunning3)
                    {
                        // Cell side = SourceZoomFactor × 2^(intLevels − level + 1), halving at
                        // each level: zoom 2 with 3 levels gives 16 px at level 1, 8 at level 2
                        // and 4 at level 3. The cell's position is its index on its level times
                        // that side.
                        size_of_one = SourceZoomFactor *
                                      (int)Math.Pow(2,
                                                    intLevels - TestedElemElem.level + 1);

                        size_of_onesize_of_one = size_of_one;

                        cchislo = TestedElemElem.intXOfLevel * size_of_one;
                        syachislo = TestedElemElem.intYOfLevel * size_of_one;
                        

                        // −AutoScrollPosition is the visible top-left corner in content pixels, so
                        // a cell is processed only if its corner lies between one cell-width
                        // before that edge and the panel's width or height after it. Scrolled 100
                        // px right, a 16-px cell at x = 90 passes, since 90 ≥ 84.
                        if (cchislo >= -panel2.AutoScrollPosition.X - size_of_onesize_of_one
                            && cchislo <= -panel2.AutoScrollPosition.X + pos_x &&
                            syachislo >= -panel2.AutoScrollPosition.Y - size_of_onesize_of_one
                            && syachislo <= -panel2.AutoScrollPosition.Y + pos_y)
                        {
                            // A split first-level cell is drawn as its listed sub-cells instead of
                            // as one box. The sub-cells are culled only through the parent's
                            // position.
                            if (TestedElemElem.bool_firstLevel_and_Splitted)
                            {
                                var minitiles4 = TestedElemElem.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);

                                for (int j = 0; j < TestedElemElem.arrayList_WithAllSplittedCells.Count; j++)
                                {
                                    var tattile = dict_SourceMiniCells2_simple[
                                        (int)TestedElemElem.arrayList_WithAllSplittedCells[j]];

                                    int cchislo2 = 0;
                                    int syachislo2 = 0;
                                    int size_of_one2 = 0;
                                    int size_of_onesize_of_one2 = 0;

                                    size_of_one2 = SourceZoomFactor *
                                                   (int)Math.Pow(2,
                                                                 intLevels - tattile.level + 1);

                                    size_of_onesize_of_one2 = size_of_one2;

                                    cchislo2 = tattile.intXOfLevel * size_of_one2;
                                    syachislo2 = tattile.intYOfLevel * size_of_one2;
                                    
                                    
                                    // Selected cells get no grey outline. Their rectangle, grown
                                    // by one pixel on each side, is kept for the final pass, and a
                                    // later selected cell replaces an earlier one.
                                    if (tattile.selected == 1)
                                    {
                                        boolHasSelected = true;
                                        selectedArea =
                                            new Rectangle(cchislo2 + panel2.AutoScrollPosition.X - 1, syachislo2 +
                                                                                                      panel2.
                                                                                                          AutoScrollPosition.
                                                                                                          Y - 1,
                                                          size_of_onesize_of_one2 + 2,
                                                          size_of_onesize_of_one2 + 2);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawRectangle(new Pen(Color.Gray, 1),
                                                                 cchislo2 + panel2.AutoScrollPosition.X, syachislo2 +
                                                                                                         panel2.
                                                                                                             AutoScrollPosition.
                                                                                                             Y,
                                                                 size_of_onesize_of_one2, size_of_onesize_of_one2);
                                    }
                                }
                                minitiles4.Clear();
                            }
                            else
                            {
                                if (TestedElemElem.selected == 1)
                                {
                                    boolHasSelected = true;
                                    selectedArea =
                                        new Rectangle(cchislo + panel2.AutoScrollPosition.X - 1, syachislo +
                                                                                                 panel2.
                                                                                                     AutoScrollPosition.
                                                                                                     Y - 1,
                                                      size_of_onesize_of_one + 2,
                                                      size_of_onesize_of_one + 2);
                                }
                                else
                                {
                                    e.Graphics.DrawRectangle(new Pen(Color.Gray, 1),
                                                             cchislo + panel2.AutoScrollPosition.X, syachislo +
                                                                                                    panel2.
                                                                                                        AutoScrollPosition.
                                                                                                        Y,
                                                             size_of_onesize_of_one, size_of_onesize_of_one);
                                }
                            }
                        }
                    }
                }
            }
            // The selection is painted after all grey boxes so it lies on top: red on the cell's
            // own bounds and white one pixel outside them.
            if (boolHasSelected)
            {
                e.Graphics.DrawRectangle(new Pen(Color.Red, 1), selectedArea.Left + 1, selectedArea.Top + 1,
                                         selectedArea.Width - 2, selectedArea.Height - 2);
                e.Graphics.DrawRectangle(new Pen(Color.White, 1), selectedArea.Left, selectedArea.Top,
                                         selectedArea.Width, selectedArea.Height);

            }
        }

        #endregion
    }
}
