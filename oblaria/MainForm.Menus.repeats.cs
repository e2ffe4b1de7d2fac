// Repeats of declarations from MainForm.Menus.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{
        /// <summary>
        /// Four steps run in turn on every tick: a one-time delayed load of the last source image,
        /// a close when the program may not run, a single weekly update check, and the status-bar
        /// waiting animation.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {

            // The counter wraps from 1001 back to 500 and never drops below 6 after that, so the
            // value 5 is met only on the fifth tick after start, unless other code resets
            // tickforopenfile.
            tickforopenfile++;
            if (tickforopenfile > 1000)
                tickforopenfile = 500;
            if (tickforopenfile == 5)
            {
                if (global_strLastOpenedSourceImage != null)
                {
                    if (global_strLastOpenedSourceImage.Length > 0)
                    {
                        // Skipped when an image was already loaded before the fifth tick, so a
                        // user's own choice is not replaced.
                        if (!bool_firstImage_was_loaded)
                        {
                            LoadMasterImage(global_strLastOpenedSourceImage);
                        }
                    }
                }
            }





            // Checked on every tick, so the form closes on the first tick after
            // boolIsProgramCanRun turns false.
            if (!boolIsProgramCanRun)
            {
                if (Instance != null)
                {
                    Instance.Close();

                }
            }



            // No update check runs when the language short name is JP, in any letter case.
            if (ML.strShortName.ToUpper() == "JP")
            {
            }
            else
            {
                if (!bool_isUpdateUatoChecked)
                {
                    // The latch is set before the inner checks, so the update check is tried at
                    // most once while this flag stays true, even when auto-update is off.
                    bool_isUpdateUatoChecked = true;
                    if (global_isAutoUpdate)
                    {

                        if (!isTheProgramRunTheFirstTime)
                        {
                            int currentWeek = GetWeekNumber(DateTime.Now);

                            if (currentWeek != intAutoUpdateWeek)
                            {
                                intAutoUpdateWeek = currentWeek;
                                // The week is stored before the download, so a failed fetch still
                                // counts as this week's check and the next try waits for a
                                // different week number.
                                iniFileWorker_Options.IniWriteValue("NumberOfRun", "AutoUpdateWeek", string.Format("{0}", intAutoUpdateWeek));

                                MainForm.UpdateHistoryInformation uh1 = new MainForm.UpdateHistoryInformation("", "", "", "", "", "");

                                string stringUpdate = Instance.GetUpdateXML();


                                if (stringUpdate.Length > 0)
                                {

                                    uh1 = new UpdateHistoryInformation(stringUpdate);

                                }
                                else
                                {
                                    // With no XML the remote version is set to the running
                                    // version, so the comparison below is equal and no dialog
                                    // shows.
                                    uh1.strVersionForAutomaticUpdate = Instance.AssemblyVersion;
                                    uh1.strRealVersionNow = "-";
                                }

                                // Only a strictly higher remote build number opens the dialog; an
                                // equal or lower one does nothing.
                                if (GetBuildIdFromString(uh1.strVersionForAutomaticUpdate) > GetBuildIdFromString(Instance.AssemblyVersion))
                                {
                                    ShowUpdateDialog();
                                }

                            }
                        }
                    }
                }
            }



            #region Show waiting
            // The whole block is skipped only when checkBox2 is checked and no creation or saving
            // job is running.
            if (!checkBox2.Checked || boolStartSavingOfMosaicFactoryRunning || boolStartCreationOfMosaicFactoryRunning_2 || boolStartCreationOfMosaicFactoryRunning_Segmentation
                                  || booltartCreationOfMosaicFactoryRunning3)
            {
                isShowWaiting = false;

                if (int_forstatus_N_stackForNewAddedFiles != 0 ||
                    boolStartCreationOfMosaicFactoryRunning_2 || boolStartCreationOfMosaicFactoryRunning_Segmentation ||
                    booltartCreationOfMosaicFactoryRunning3 || boolStartSavingOfMosaicFactoryRunning
                )
                {
                    isShowWaiting = true;
                }

                if (isShowWaiting)
                {
                    waitingcounter += 1;

                    // Cycles frames 1 to 8: after 8 the counter becomes 9, which resets it to 1.
                    if (waitingcounter > 8)
                    {
                        waitingcounter = 1;
                    }

                    toolStripStatusLabel_NumberOfImages.Image = Instance.GetCurrentWaitingImage(waitingcounter);
                    toolStripStatusLabel_NumberOfImages.Invalidate();
                }
            }
            #endregion
        }

        /// <summary>
        /// Halves the first-level block size for each level above 2 and doubles it for each level
        /// below: with size_of_block_1stLevel 64, level 2 gives 64, level 4 gives 64 / 4 = 16 and
        /// level 1 gives 128.
        /// </summary>
        public double Get_size_of_element(int currentlevel)
        {
            double curlev = ((double)currentlevel) - ((double)2);
            return size_of_block_1stLevel / Math.Pow(2.0, curlev);
        }

        public string GetUpdateXML()
        {
            // Tries three sources in order and moves on only when the previous result is the empty
            // string; the first address's name part comes from GS("com"). When all three give the
            // empty string, the empty string is returned.
            string returned_string = Instance.GetStringFromURL(@"http://www.vendor.example/history_" + Instance.GS("com") + ".xml");

            if (returned_string == "")
            {
                returned_string = Instance.GetStringFromURL(@"http://www.vendor.example/history_com.xml");
            }

            if (returned_string == "")
            {
                returned_string = Instance.GetStringFromURL(@"http://mirror.vendor.example/updates/history_com.xml");
            }

            return returned_string;
        }

        public string GetUpdateRTF()
        {
            // Same three-step fallback as GetUpdateXML, for the RTF form of the history.
            string returned_string = Instance.GetStringFromURL(@"http://www.vendor.example/history_" + Instance.GS("com") + ".rtf");

            if (returned_string == "")
            {
                returned_string = Instance.GetStringFromURL(@"http://www.vendor.example/history_com.rtf");
            }

            if (returned_string == "")
            {
                returned_string = Instance.GetStringFromURL(@"http://mirror.vendor.example/updates/history_com.rtf");
            }

            return returned_string;
        }
}
}
