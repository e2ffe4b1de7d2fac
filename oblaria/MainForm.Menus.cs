/*
 * Drives the main form's tab pages, menus, dialogs and small helpers. ChackPrevNext is the hub: it
 * adds or removes tabPage2 to tabPage5 and enables buttons from a handful of state flags, and
 * handlers that change those flags (the pause checkbox, the Options dialog) call it again
 * afterwards. The Options handler may also wait for the file-adding workers to drain, rebuild the
 * data model and rescan folders when the base folder choice changes. A timer tick starts one
 * matching thread per non-empty list ar1 to ar8. Other members work out the grid cell size for the
 * master image, paint the candidate tiles of the selected cell, and read assembly, registry and
 * web data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Media;
using System.Net;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace oblaria
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Recomputes the visible tab pages and button states from is1MasterImageLoaded,
        /// is2IsBaseMoreThen150Photos, the pending-file count, checkBox2 (pause) and
        /// is3MosaicCreated. Every Add and Remove is guarded by Contains, so the method can be
        /// called repeatedly without duplicating or missing a page. TabPages.Add appends, so a page
        /// that is re-added lands after the pages already present.
        /// </summary>
        private void ChackPrevNext()
        {

            // With no master image, every later page depends on tabPage2 being absent, so it is
            // removed here first.
            if (!is1MasterImageLoaded)
            {

                button13.Enabled = false;
                button13.Enabled = false;

                if (tabControl1.TabPages.Contains(tabPage2))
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

            // button15 is disabled whenever the flag is false or files are still pending. Pages 3
            // to 5 survive only in the paused case with the flag true. Example: paused, flag true,
            // 5 pending keeps the pages, and the block at the next if re-enables button15.
            if ((!is2IsBaseMoreThen150Photos) || (int_forstatus_N_stackForNewAddedFiles != 0))
            {
                button15.Enabled = false;

                if (checkBox2.Checked && is2IsBaseMoreThen150Photos)
                {
                }
                else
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
                // Only reached with the flag true and no pending files, so tabPage3 appears only
                // once a master image is loaded.
                if (is1MasterImageLoaded)
                {
                    if (int_forstatus_N_stackForNewAddedFiles == 0)
                    {
                        button15.Enabled = true;

                        if (!tabControl1.TabPages.Contains(tabPage3))
                        {
                            tabControl1.TabPages.Add(tabPage3);
                        }
                    }
                }
            }



            // Overrides the disable above: while paused, button15 and tabPage3 stay usable even
            // though files are still pending, provided the master image is loaded.
            if (checkBox2.Checked && int_forstatus_N_stackForNewAddedFiles != 0 && is2IsBaseMoreThen150Photos)
            {

                if (is1MasterImageLoaded)
                {
                    if (int_forstatus_N_stackForNewAddedFiles != 0)
                    {
                        button15.Enabled = true;

                        if (!tabControl1.TabPages.Contains(tabPage3))
                        {
                            tabControl1.TabPages.Add(tabPage3);
                        }
                    }
                }
            }
            // Buttons 21 and 11 are locked while the mosaic save runs, and are released on the
            // next call after the flag clears.
            if (boolStartSavingOfMosaicFactoryRunning)
            {
                button21.Enabled = false;
                button11.Enabled = false;

            }
            else
            {
                button21.Enabled = true;
                button11.Enabled = true;
            }

            // Pages 4 and 5 need the flag, a created mosaic, and either the pause checkbox on or
            // no pending files. Example: mosaic created, 3 pending, not paused removes both pages.
            if ((!is2IsBaseMoreThen150Photos) || (!is3MosaicCreated) || ((!checkBox2.Checked) && (int_forstatus_N_stackForNewAddedFiles != 0)))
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
        /// Maps intSelectedTabPage 1 to 5 onto tabPage1 to tabPage5. Any other value selects
        /// tabPage1, but lastSelectedTab still records the raw value.
        /// </summary>
        private void UpdateSelectedTabPage()
        {
            // flagTP is true only while SelectedTab is being set here. Code that reads it during
            // the resulting selection change sees true.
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

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            bool_ShowPreviewThumbnail = checkBox1.Checked;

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
        /// Uses the current culture's calendar with the rule that a week belongs to the year
        /// holding at least four of its days, Monday first. The first days of January can therefore
        /// report week 52 or 53.
        /// </summary>
        public static int GetWeekNumber(DateTime dtPassed)
        {
            System.Globalization.CultureInfo ciCurr = System.Globalization.CultureInfo.CurrentCulture;
            int weekNum = ciCurr.Calendar.GetWeekOfYear(dtPassed, System.Globalization.CalendarWeekRule.FirstFourDayWeek, System.DayOfWeek.Monday);
            return weekNum;
        }


        /// <summary>
        /// counter 1 to 8 picks the matching animation frame. Any other value, including 0 or
        /// negatives, returns frame 8.
        /// </summary>
        public Image GetCurrentWaitingImage(int counter)
        {
            switch (counter)
            {
                case 1:
                    return Resource.waitinganimation1;
                case 2:
                    return Resource.waitinganimation2;
                case 3:
                    return Resource.waitinganimation3;
                case 4:
                    return Resource.waitinganimation4;
                case 5:
                    return Resource.waitinganimation5;
                case 6:
                    return Resource.waitinganimation6;
                case 7:
                    return Resource.waitinganimation7;
                case 8:
                    return Resource.waitinganimation8;
                default:
                    return Resource.waitinganimation8;
            }

        }

        /// <summary>
        /// checkBox2 works as a pause toggle. When checked, its caption switches to the continue
        /// text and the folder list is refilled. ChackPrevNext runs last because several page rules
        /// read checkBox2.Checked.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                // Pause
                checkBox2.Text = GS("ep_Continue");
                checkBox2.Image = Resource._31; //run
                FillListOfFolders();
            }
            else
            {
                checkBox2.Text = GS("ep_Pause");
                checkBox2.Image = Resource._41; // pause
            }
            ChackPrevNext();
        }

        /// <summary>
        /// Applies the Options dialog. The base-folder choice and path are captured before the
        /// dialog so a change can be detected afterwards.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool IsBaseFolderSelectedByDefault_1 = IsBaseFolderSelectedByDefault;
            string strBaseFolderOther_1 = strBaseFolderOther;

            Options optionsform = new Options();



            optionsform.ShowDialog();

            // Only OK applies settings. Any other result, including Abort, leaves every field
            // unchanged.
            if (DialogResult.OK == optionsform.DialogResult)
            {
                Instance.intBackColor_R = optionsform.panel_cropColor.BackColor.R;
                Instance.intBackColor_G = optionsform.panel_cropColor.BackColor.G;
                Instance.intBackColor_B = optionsform.panel_cropColor.BackColor.B;

                exportmode_global = optionsform.exportmode;
                long_Save_CashQuality = optionsform.colorSlider1.Value;

                intOutputJPEGQuality = optionsform.colorSlider2.Value;



                IsBaseFolderSelectedByDefault = optionsform.radioButton1.Checked;
                IsAddSubfolders = optionsform.apmw_opt_IncludeSubFolders.Checked;

                profeatures = optionsform.checkBox_profeatures.Checked;


                Instance.boolHighQualityPreview = optionsform.apmw_opt_ChackBoxQuality.Checked;



                strBaseFolderOther = optionsform.label_SelectedFolder.Text;

                // backColor is composed from intBackColor_R/G/B after the dialog values have been
                // stored.
                backColor = Color.FromArgb(intBackColor_R, intBackColor_G, intBackColor_B);

                SaveIniParams();

                // bbot marks a base-folder change: a switch between the default and the other
                // folder, or, while the other folder is used, a different path. Example: other
                // folder kept but path edited sets bbot. A path edit while the default folder is
                // selected does not.
                bool bbot = false;

                if (IsBaseFolderSelectedByDefault_1 != IsBaseFolderSelectedByDefault)
                {
                    bbot = true;
                }
                if (IsBaseFolderSelectedByDefault == false)
                {
                    if (strBaseFolderOther_1 != strBaseFolderOther)
                    {
                        bbot = true;
                    }
                }

                if (bbot)
                {
                    // Clearing the stack before polling lets the four file-adding workers run out
                    // of input. The loop sleeps in 100 ms steps on the UI thread and ends only
                    // when the stack is empty and all four running flags are false.
                    stackForNewAddedFiles.Clear();

                    bool tflag3 = true;

                    while (tflag3)
                    {
                        Thread.Sleep(100);
                        if (stackForNewAddedFiles.Count == 0)
                        {
                            if (!boolNewAddedFilesFactoryRunning_1 && !boolNewAddedFilesFactoryRunning_2 && !boolNewAddedFilesFactoryRunning_3 && !boolNewAddedFilesFactoryRunning_4)
                            {
                                tflag3 = false;
                            }
                        }
                    }

                    // After the workers stop, the folders are re-checked and a new data model
                    // replaces the old one, so nothing from the previous base folder remains in
                    // it.
                    testConfigurationFolders();

                    dm_local = new DataModel_Local1();

                    intSelectedTabPage = 1;
                    UpdateSelectedTabPage();

                    // Pages 2 to 5 are removed outright. ChackPrevNext at the end re-adds
                    // whichever ones the new state allows.
                    tabControl1.TabPages.Remove(tabPage2);
                    tabControl1.TabPages.Remove(tabPage3);
                    tabControl1.TabPages.Remove(tabPage4);
                    tabControl1.TabPages.Remove(tabPage5);

                    // A fresh stack replaces the cleared one before FillListOfFolders and
                    // RunQueueFactory start refilling it.
                    stackForNewAddedFiles = new Stack();
                    FillListOfFolders();





                    RunQueueFactory();

                    GetProrortionsForMasterImage();
                    ChackPrevNext();

                }


                // Settings are saved a second time so the file reflects the state after any
                // rescan.
                SaveIniParams();
            } // if (DialogResult.OK == optionsform.DialogResult)
            else if (DialogResult.Abort == optionsform.DialogResult)
            {
            }
        }

        /// <summary>
        /// Writes "1" or "0", the form StringToBool reads back.
        /// </summary>
        public string BoolToString(bool in_bool)
        {
            if (in_bool)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// Empty text gives false, and null throws at Length. Text that parses as an integer gives
        /// true only for 1: "0" and "2" give false. Text that does not parse, such as "yes", is
        /// treated as 1 and gives true.
        /// </summary>
        public bool StringToBool(string in_str)
        {
            bool бул = false;
            if (in_str.Length > 0)
            {
                int inin = 0;
                try
                {
                    inin = int.Parse(in_str);
                }
                catch
                {
                    inin = 1;
                }
                if (inin == 1)
                {
                    бул = true;
                }
                else
                {
                    бул = false;
                }
            }
            return бул;
        }

        private void MenuItemAbout_Click(object sender, EventArgs e)
        {



            AboutBox aboutbox = new AboutBox();
            if (aboutbox.ShowDialog() == DialogResult.OK)
            {

            }
        }



        /// <summary>
        /// Falls back to the assembly file name without extension when the title attribute is
        /// missing or empty.
        /// </summary>
        public string AssemblyTitle
        {

            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }
        public string AssemblyVersion
        {
            get

            {
                string assmbly = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                return assmbly.Substring(0, assmbly.Length - 2);
            }
        }
        /// <summary>
        /// This and the three properties below return an empty string when the attribute is absent,
        /// and otherwise return its first instance.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }
        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        /// <summary>
        /// The registration menu item is enabled only while boolIsProgramRegistered is false,
        /// re-evaluated each time the menu opens.
        /// </summary>
        private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (boolIsProgramRegistered)
            {
                toolStripMenuItem10.Enabled = false;
            }
            else
            {
                toolStripMenuItem10.Enabled = true;
            }
        }

        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            EnterRegistrationKey enterkeyform = new EnterRegistrationKey();
            enterkeyform.ShowDialog();
        }


        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }





        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            LoadMasterImage();
        }





        private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddFolderWithCellImagesToIndex();
        }

        private void panel1_Scroll(object sender, ScrollEventArgs e)
        {


        }

        #region buildingquadtreeofimage

        /// <summary>
        /// Squares the element size, so a size of 4 gives 16.
        /// </summary>
        public double Get_Qsize_of_element(int currentlevel)
        {
            double siz = Get_size_of_element(currentlevel);
            return siz * siz;
        }

        /// <summary>
        /// Applies the additional-settings dialog. Changes take effect only on OK.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            AdditionalSettings adsettings = new AdditionalSettings();

            adsettings.ShowDialog();
            if (DialogResult.OK == adsettings.DialogResult)
            {
                Instance.updateinfo();
                Instance.updateinfo();
                // intLevels first takes intLevels_temporary. If a radio button is checked, the
                // level is overridden afterwards, and the last checked one of 1 to 5 wins.
                Instance.intLevels = intLevels_temporary;

                Instance.bool_CIvariants_Originals = adsettings.checkBox3.Checked;
                Instance.bool_CIvariants_Mirror = adsettings.checkBox4.Checked;
                Instance.bool_CIvariants_R90 = adsettings.checkBox5.Checked;
                Instance.bool_CIvariants_L90 = adsettings.checkBox6.Checked;
                Instance.bool_CIvariants_R180 = adsettings.checkBox7.Checked;

                Instance.isDeleteDubles = adsettings.checkBox8.Checked;
                Instance.intRadiusOfDuplicates = (int)adsettings.numericUpDown1.Value;

                Instance.bool_max_radius_for_1level = adsettings.checkBox_max_radius_for_1level.Checked;

                // Maps the slider to a factor of 100/(100+v): v = 0 gives 1.0 and v = 100 gives
                // 0.5.
                Instance.doubleCorrectionOfFirstLevel = 100.0 / (((double)100) + adsettings.colorSlider2.Value);

                // initAreas runs before the radio-button overrides below, so it sees intLevels as
                // taken from intLevels_temporary.
                Instance.initAreas();

                if (adsettings.radioButton_1.Checked)
                {
                    Instance.intLevels = 1;
                }
                if (adsettings.radioButton_2.Checked)
                {
                    Instance.intLevels = 2;
                }
                if (adsettings.radioButton_3.Checked)
                {
                    Instance.intLevels = 3;
                }
                if (adsettings.radioButton_4.Checked)
                {
                    Instance.intLevels = 4;
                }
                if (adsettings.radioButton_5.Checked)
                {
                    Instance.intLevels = 5;
                }




                // flag2 gates the grid recompute. When it is set, the grid is marked for
                // rebuilding and the cell images as not collected.
                if (flag2)
                {
                    GetProrortionsForMasterImage();
                    GetValuesFromControlsAndRefreshLabels();
                    parametersChanged_MustRedraw2 = true;
                    must_make_grid = true;
                    cell_images_collected = false;
                    button8.Text = GS("ep_MakeGrid");

                }

                SaveIniParams();
            }
            else if (DialogResult.Abort == adsettings.DialogResult)
            {
            }
        }

        /// <summary>
        /// Leaves flag2 true, which later handlers read to allow grid recomputation.
        /// </summary>
        public void GetValuesFromControlsAndRefreshLabels()
        {
            flag2 = false;

            flag2 = true;
        }

        /// <summary>
        /// Changing the cell count only triggers a recompute once flag2 is true. The same dirty
        /// flags and button text are then set as in the settings handler.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (flag2)
            {
                GetProrortionsForMasterImage();

                GetValuesFromControlsAndRefreshLabels();
                parametersChanged_MustRedraw2 = true;
                must_make_grid = true;
                cell_images_collected = false;
                button8.Text = GS("ep_MakeGrid");

            }
        }

        /// <summary>
        /// Finds a square cell edge length1 for MainImage_1500_1500 so the grid holds about
        /// numericUpDown1 cells. If the image is null or at most 1 pixel wide, only
        /// intMasterImageSizeInCells changes.
        /// </summary>
        public void GetProrortionsForMasterImage()
        {
            intMasterImageSizeInCells = (int)numericUpDown1.Value;



            if (MainImage_1500_1500 != null)
            {

                if (MainImage_1500_1500.Width > 1)
                {
                    int ax = MainImage_1500_1500.Width;
                    int ay = MainImage_1500_1500.Height;

                    bool tr = true;
                    int samp = 0;

                    // The search starts at half the longer side and shrinks the edge by one pixel
                    // per pass.
                    length1 = Math.Max(ax / 2, ay / 2);

                    while (tr)
                    {
                        tr = false;
                        int tmpi = length1 - 1;
                        // Each factor is truncated before multiplying. The test uses length1-1,
                        // while the sizes below use length1. Example: 1500x1000 and a target of
                        // 600. At edge 51, 29*19 = 551 is too few, so length1 becomes 51. The next
                        // test at edge 50 gives 30*20 = 600, so the loop stops with length1 = 51,
                        // size_ax = 29 and size_by = 19.
                        samp = (int)(((double)ax) / ((double)tmpi)) * (int)(((double)ay) / ((double)tmpi));
                        if (samp >= intMasterImageSizeInCells)
                        {
                            tr = false;

                            size_ax = (int)(((double)ax) / ((double)length1));
                            size_by = (int)(((double)ay) / ((double)length1));
                        }
                        else
                        {
                            length1 = tmpi;
                            tr = true;
                        }
                    }
                }

            }
        }

        #endregion


        private void drawingBoard2_Resize(object sender, EventArgs e)
        {
        }

        private void panel2_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void panel3_Scroll(object sender, ScrollEventArgs e)
        {
        }

        /// <summary>
        /// Every resize reopens the source file and reinitializes the second image, so the work
        /// repeats for each resize event.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            OpeningSourceFile(strImageName);
            initImage2();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        private void chackBoxShowBoxes_CheckedChanged(object sender, EventArgs e)
        {
            boolShowGridInSourcePreview = chackBoxShowBoxes.Checked;

        }

        /// <summary>
        /// Runs only after bool_isBegin1 is set. A list gets a worker only when it has entries and
        /// its running flag is clear. Lists that are empty at the tick get no thread and their
        /// flags are left untouched.
        /// </summary>
        private void timer4_step4_Tick(object sender, EventArgs e)
        {
            if (bool_isBegin1)
            {
                if (ar1.Count > 0)
                {
                    if (!boolFRunning_1)
                    {
                        // The flag is set on the UI thread before Start, so the next tick cannot
                        // launch a second worker on the same list. The worker clears it when it
                        // finishes.
                        boolFRunning_1 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_1 = new Thread(new ThreadStart(MatchCellsOfList1));
                        // Background threads do not keep the process alive when the form closes.
                        thr_1.IsBackground = true;
                        thr_1.Priority = ThreadPriority.Normal;
                        thr_1.Start();
                    }
                }

                if (ar2.Count > 0)
                {
                    if (!boolFRunning_2)
                    {
                        boolFRunning_2 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_2 = new Thread(new ThreadStart(MatchCellsOfList2));
                        thr_2.IsBackground = true;
                        thr_2.Priority = ThreadPriority.Normal;
                        thr_2.Start();
                    }
                }

                if (ar3.Count > 0)
                {
                    if (!boolFRunning_3)
                    {
                        boolFRunning_3 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_3 = new Thread(new ThreadStart(MatchCellsOfList3));
                        thr_3.IsBackground = true;
                        thr_3.Priority = ThreadPriority.Normal;
                        thr_3.Start();
                    }
                }

                if (ar4.Count > 0)
                {
                    if (!boolFRunning_4)
                    {
                        boolFRunning_4 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_4 = new Thread(new ThreadStart(MatchCellsOfList4));
                        thr_4.IsBackground = true;
                        thr_4.Priority = ThreadPriority.Normal;
                        thr_4.Start();
                    }
                }

                if (ar5.Count > 0)
                {
                    if (!boolFRunning_5)
                    {
                        boolFRunning_5 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_5 = new Thread(new ThreadStart(MatchCellsOfList5));
                        thr_5.IsBackground = true;
                        thr_5.Priority = ThreadPriority.Normal;
                        thr_5.Start();
                    }
                }

                if (ar6.Count > 0)
                {
                    if (!boolFRunning_6)
                    {
                        boolFRunning_6 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_6 = new Thread(new ThreadStart(MatchCellsOfList6));
                        thr_6.IsBackground = true;
                        thr_6.Priority = ThreadPriority.Normal;
                        thr_6.Start();
                    }
                }

                if (ar7.Count > 0)
                {
                    if (!boolFRunning_7)
                    {
                        boolFRunning_7 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_7 = new Thread(new ThreadStart(MatchCellsOfList7));
                        thr_7.IsBackground = true;
                        thr_7.Priority = ThreadPriority.Normal;
                        thr_7.Start();
                    }
                }

                if (ar8.Count > 0)
                {
                    if (!boolFRunning_8)
                    {
                        boolFRunning_8 = true;
                        int_forstatus_N_stackForNewAddedFiles2 = 1;
                        thr_8 = new Thread(new ThreadStart(MatchCellsOfList8));
                        thr_8.IsBackground = true;
                        thr_8.Priority = ThreadPriority.Normal;
                        thr_8.Start();
                    }
                }
            }
        }

        /// <summary>
        /// On OK, settings are saved and two web pages are opened through xdg-open. Each attempt
        /// has its own try, so one failing does not stop the other. The form closes if either start
        /// succeeded, and the dialog is disposed in every path.
        /// </summary>
        public void ShowUpdateDialog()
        {
            UpdateForm updateForm = new UpdateForm();
            updateForm.Left = Instance.Left;
            updateForm.ShowDialog();
            if (DialogResult.OK == updateForm.DialogResult)
            {

                SaveIniParams();

                bool runok = false;

                try
                {

                    Process.Start("xdg-open", Instance.GetSubStringForAffilates("http://www.vendor-" + Instance.GS("com") + ".example/product/" + Instance.GetSpecialSubstring("")));
                    runok = true;
                }
                catch
                {
                }

                try
                {
                    Process.Start("xdg-open", Instance.GetSubStringForAffilates(@"https://www.vendor.example/product/download/product-setup.exe" + Instance.GetSpecialSubstring("")));
                    runok = true;
                }
                catch
                {
                }

                if (runok)
                {
                    Close();
                }
            }

            updateForm.Dispose();
        }



        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            ShowUpdateDialog();
        }

        /// <summary>
        /// Builds a query suffix of the form
        /// "?V&lt;version&gt;_SR=&lt;special&gt;_r&lt;runs&gt;_&lt;N or R&gt;". Example: version
        /// 1.2.3, 5 runs, unregistered gives "?V1.2.3_SR=&lt;special&gt;_r5_N". Any exception while
        /// building leaves the result empty.
        /// </summary>
        public string GetSpecialSubstring()
        {
            string regverint = "N";

            if (Instance.boolIsProgramRegistered)
            {
                regverint = "R";
            }

            string sg = "";

            try
            {
                sg += "?V" + Instance.AssemblyVersion + "_SR=" + global_strSpecialVersion + "_r" + intnumberofRuns.ToString()
                     + "_" + regverint;
            }
            catch
            {
            }


            return sg;
        }

        /// <summary>
        /// Draws every candidate tile listed in the selected cell's array as a grid, and frames the
        /// one equal to newid in red inside white.
        /// </summary>
        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            if (numberOfSelectedImage1 >= 0)
            {
                if (dict_SourceMiniCells2_simple.ContainsKey(numberOfSelectedImage1))
                {
                    SCellSimpleObj2 ssimpleobj2 = dict_SourceMiniCells2_simple[numberOfSelectedImage1];
                    if (ssimpleobj2.selected == 1)
                    {
                        Rectangle rect;
                        rect = new Rectangle();
                        // GetSystemMetrics index 2 is the vertical scrollbar width. That width and
                        // a 6-pixel margin are removed from the drawable width.
                        int blockwidht = panel3.Width - PlatformInvokeUSER32.GetSystemMetrics(2) - 6;



                        // ksi is the number of columns, at least 1, and px is the tile edge.
                        // Example: usable width 377 with previews of 64 gives 377/67 = 5 columns
                        // and px = (377-15)/5 = 72.
                        double ksi1 = ((double)blockwidht) / ((double)(int_sizeOfPreviews + 3));
                        int ksi = (int)ksi1;

                        if (ksi < 1) ksi = 1;

                        int px = (blockwidht - ksi * 3) / ksi;

                        // The height is rows rounded up times the row pitch. Example: 12 tiles in
                        // 5 columns give 3 rows of 75, so 225 pixels.
                        Size dim_1 = new Size(ksi * px + 6, ((ssimpleobj2.array.Length + ksi - 1) / ksi) * (3 + px));

                        panel3.AutoScrollMargin = dim_1;
                        panel3.AutoScrollMinSize = dim_1;

                        // The row bound goes past the last row. The index check below skips the
                        // cells beyond the array.
                        for (int i = 0; i < ssimpleobj2.array.Length / ksi + ksi; i++)
                        {
                            for (int j = 0; j < ksi; j++)
                            {
                                int ij = i * ksi + j;
                                if (ssimpleobj2.array.Length > (ij))
                                {
                                    int sdvig_x = 3 + panel3.AutoScrollPosition.X + j * (px + 3);
                                    int sdvig_y = 3 + panel3.AutoScrollPosition.Y + i * (px + 3);
                                    // AutoScrollPosition is negative when scrolled, so only rows
                                    // overlapping the visible band are drawn.
                                    if (
                                        (i + 1) * (px + 3) >= -panel3.AutoScrollPosition.Y &&
                                        3 + i * (px + 3) <= -panel3.AutoScrollPosition.Y + panel3.Height
                                      )
                                    {
                                        Bitmap bmp1 = ((CellImage)cellImages_2x2Box[ssimpleobj2.array[ij]]).GetBitmapWithTrans();

                                        if (bmp1 != null)
                                        {
                                            e.Graphics.DrawImage(bmp1, sdvig_x, sdvig_y, px, px);
                                            // Each bitmap from GetBitmapWithTrans is disposed
                                            // right after drawing.
                                            bmp1.Dispose();
                                        }

                                        if (ssimpleobj2.newid == ssimpleobj2.array[ij])
                                        {
                                            rect = new Rectangle(sdvig_x - 2, sdvig_y - 2, px + 3, px + 2);
                                        }
                                    }
                                }
                            }
                        }

                        // If the chosen tile was not drawn, rect is still empty and both frames
                        // are drawn near the top-left corner.
                        e.Graphics.DrawRectangle(new Pen(Color.Red, 3), rect.Left, rect.Top, rect.Width, rect.Height);
                        e.Graphics.DrawRectangle(new Pen(Color.White, 3), rect.Left - 3, rect.Top - 3,
                         rect.Width + 6, rect.Height + 6);
                    }
                }
            }
        }

        public int GetBuildIdFromString(string buildversion)
        {
            int co = buildversion.LastIndexOf(@".");
            string s = buildversion.Substring(co + 1, buildversion.Length - co - 1);
            int i1 = 0;
            try
            {
                i1 = int.Parse(s);
            }
            catch
            {
            }
            return i1;
        }


        /// <summary>
        /// Returns the body as ASCII text, read in 8192-byte chunks. Non-ASCII bytes decode as '?'.
        /// </summary>
        public string GetStringFromURL(string strUrl)
        {
            string returnedstring = "";

            try
            {
                StringBuilder stb1 = new StringBuilder();
                Byte[] data = new Byte[8192];
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUrl);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                // The final URI must equal the request string exactly. After a redirect, or when
                // AbsoluteUri adds a trailing slash (for example, a bare host name), the result is
                // empty.
                if (response.ResponseUri.AbsoluteUri == strUrl)
                {
                    Stream stream = response.GetResponseStream();
                    String Response = null;
                    int readed = 0;
                    do
                    {
                        readed = stream.Read(data, 0, data.Length);
                        if (readed != 0)
                        {
                            Response = Encoding.ASCII.GetString(data, 0, readed);
                            stb1.Append(Response);
                        }
                    } while (readed > 0);

                    returnedstring = stb1.ToString();
                }
                else
                {
                    returnedstring = "";
                }

                request.Abort();
                response.Close();
            }
            catch
            {
            }
            // Any exception during the request or the read yields an empty string.
            return returnedstring;
        }

        private void drawingBoard2_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the overlay as changed and refreshes the labels, which enables the apply button.
        /// </summary>
        private void colorSlider1_ValueChanged(object sender, EventArgs e)
        {
            boolIsOverlayParametersChanged = true;
            UpdateOverlayTypeLabels();
        }

        private void radioButton_none_CheckedChanged(object sender, EventArgs e)
        {
            boolIsOverlayParametersChanged = true;
            UpdateOverlayTypeLabels();
        }

        /// <summary>
        /// Frees memory and clears the temporary folder before redrawing. Resetting the changed
        /// flag first makes UpdateOverlayTypeLabels disable the apply button again.
        /// </summary>
        private void button_applyOverlay_Click(object sender, EventArgs e)
        {
            CollectAllResources();
            ClearTEMPFolder();

            boolIsOverlayParametersChanged = false;
            UpdateOverlayTypeLabels();

            RedrawPanel1();
        }

        /// <summary>
        /// Does nothing while bool_flag_IsToUpdateLabelsColorOverlay is false. When several radio
        /// buttons report checked, the last one tested wins.
        /// </summary>
        public void UpdateOverlayTypeLabels()
        {
            if (bool_flag_IsToUpdateLabelsColorOverlay)
            {
                if (radioButton_none.Checked)
                {
                    intTypeOfColorization = 0;
                }
                if (radioButton_classic.Checked)
                {
                    intTypeOfColorization = 1;
                }
                if (radioButton_advanced.Checked)
                {
                    intTypeOfColorization = 2;
                }
                intLevelOfColorization = colorSlider1.Value;

                // Scales the 0 to 255 slider to a truncated percentage: 128 gives 50 and 255 gives
                // 100.
                int percent = (int)(((double)intLevelOfColorization) / (255d) * 100d);

                label_overlayPercent.Text = percent.ToString() + @"%";

                if (boolIsOverlayParametersChanged)
                {
                    button_applyOverlay.Enabled = true;
                }
                else
                {
                    button_applyOverlay.Enabled = false;
                }

                // Type 0 (none) hides the slider and its percentage label.
                if (intTypeOfColorization == 0)
                {
                    label_overlayPercent.Visible = false;
                    colorSlider1.Visible = false;
                }
                else
                {
                    label_overlayPercent.Visible = true;
                    colorSlider1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Reads the registry key listing installed framework versions. A v-prefixed subkey whose
        /// Version value is longer than four characters and has "2.0" in its first three characters
        /// records its SP value. The last such key with a non-empty SP wins. Only that SP value
        /// decides the result, and the Install checks change nothing.
        /// </summary>
        public bool isFramework20sp1installed()
        {
            bool isinexists = false;

            try
            {
                using (Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
                {
                    String version = "";
                    foreach (String versionKeyName in ndpKey.GetSubKeyNames())
                    {
                        if (versionKeyName.StartsWith("v"))
                        {
                            Microsoft.Win32.RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                            string name = (string)versionKey.GetValue("Version", "");
                            string sp = versionKey.GetValue("SP", "").ToString();
                            if (name.Length > 4)
                            {
                                if (name.Substring(0, 3).Contains("2.0"))
                                {
                                    if (sp != "") version = sp;
                                }
                            }

                            string install = versionKey.GetValue("Install", "").ToString();
                            if (install == "") //no install info, must be later
                            { }
                            else
                            {
                                if (sp != "" && install == "1")
                                { }
                            }

                            if (name != "") { continue; }
                            foreach (String subKeyName in versionKey.GetSubKeyNames())
                            {
                                Microsoft.Win32.RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                                name = (string)subKey.GetValue("Version", "");
                                if (name != "")
                                    sp = subKey.GetValue("SP", "").ToString();
                                install = subKey.GetValue("Install", "").ToString();
                                if (install == "") //no install info, must be later
                                { }
                                else
                                {
                                    if (sp != "" && install == "1")
                                    { }
                                    else if (install == "1")
                                    { }

                                }
                            }
                        }
                    }

                    // A recorded SP of "1" to "4" gives true. Example: a 2.0 entry with SP 2 gives
                    // true. Any exception, including a missing key, gives false.
                    if (version == "1" || version == "2" || version == "3" || version == "4")
                    {
                        isinexists = true;
                    }
                }
            }
            catch
            {
            }

            return isinexists;
        }

        /// <summary>
        /// The second Collect reclaims objects whose finalizers ran during
        /// WaitForPendingFinalizers.
        /// </summary>
        public void CollectAllResources()
        {
            try
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            }
            catch
            {
                System.GC.Collect();
            }
        }
    }
}
