/*
 * Runs timed housekeeping for the main form and supplies helpers for block sizing and update
 * history. Each tick advances a counter that triggers a one-time master image load, closes the
 * form when running is disallowed, makes a weekly update check whose week is saved to the options
 * file, and animates a waiting icon while work is pending. The history methods try remote sources
 * in order until one returns text.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Web.SessionState;
using System.Drawing.Drawing2D;

namespace oblaria
{
	public partial class MainForm : Form
	{
		private void timer3_Tick(object sender, EventArgs e)
		{
			tickforopenfile++;

			// Wrapping to 500 rather than 0 keeps the counter from reaching 5 again, so the load
			// below fires only on the fifth tick.
			if (tickforopenfile > 1000) {
				tickforopenfile = 500;
			}

			if (tickforopenfile == 5) {
				if (global_strLastOpenedSourceImage != null) {
					if (global_strLastOpenedSourceImage.Length > 0) {
						if (!bool_firstImage_was_loaded) {
							//load master image
							LoadMasterImage(global_strLastOpenedSourceImage);
						}
					}
				}
			}

			if (boolIsProgramCanRun == false) {
				if (Instance != null) {
					Instance.Close();
				}
			}

			if (ML.strShortName.ToUpper() != "JP") {
				// Setting the flag first means later ticks skip this block while it stays true.
				if (bool_isUpdateUatoChecked == false) {
					bool_isUpdateUatoChecked = true;
					if (global_isAutoUpdate) {
						if (isTheProgramRunTheFirstTime == false) {
							int intcurrentweek = GetWeekNumber(DateTime.Now);

							// The new week is saved before fetching, so a failed download still
							// counts as this week's check.
							if (intcurrentweek != intAutoUpdateWeek) {
								intAutoUpdateWeek = intcurrentweek;

								iniFileWorker_Options.IniWriteValue("NumberOfRun", "AutoUpdateWeek", String.Format("{0}", intAutoUpdateWeek));

								UpdateHistoryInformation mab = new UpdateHistoryInformation("", "", "", "", "", "");

								string xmlString = Instance.GetUpdateXML();
								if (xmlString.Length > 0) {
									mab = new UpdateHistoryInformation(xmlString);
								}
								else {
									mab.strVersionForAutomaticUpdate = Instance.AssemblyVersion;
									mab.strRealVersionNow = "-";
								}

								int b1 = Instance.GetBuildIdFromString(mab.strVersionForAutomaticUpdate);
								int b2 = Instance.GetBuildIdFromString(Instance.AssemblyVersion);

								// Example: a remote build id of 120 against a local 118 shows the
								// dialog, while an equal or lower id does nothing.
								if (b1 > b2) {
									ShowUpdateDialog();
								}
							}
						}
					}
				}
			}

			if (checkBox2.Checked != true || boolStartSavingOfMosaicFactoryRunning == true || boolStartCreationOfMosaicFactoryRunning_2 == true || boolStartCreationOfMosaicFactoryRunning_Segmentation == true || booltartCreationOfMosaicFactoryRunning3) {
				isShowWaiting = false;

				if (int_forstatus_N_stackForNewAddedFiles != 0 || boolStartCreationOfMosaicFactoryRunning_2 || boolStartCreationOfMosaicFactoryRunning_Segmentation || booltartCreationOfMosaicFactoryRunning3 || boolStartSavingOfMosaicFactoryRunning) {
					isShowWaiting = true;
				}

				if (isShowWaiting) {
					waitingcounter++;
					// Cycles the frame index through 1 to 8 for the animated image.
					if (waitingcounter > 8) {
						waitingcounter = 1;
					}

					toolStripStatusLabel_NumberOfImages.Image = Instance.GetCurrentWaitingImage(waitingcounter);
					toolStripStatusLabel_NumberOfImages.Invalidate();
				}
			}
		}

		//---------------------------
		public double Get_size_of_element(int currentlevel)
		{
			double intElementSize = 0;

			// Size halves per level from level 2: with a first-level size of 64, level 2 gives 64,
			// level 3 gives 32 and level 1 gives 128.
			double a = currentlevel - 2;

			intElementSize = size_of_block_1stLevel / Math.Pow(2, a);

			return intElementSize;
		}

		//---------------------------

		//---------------------------
		public string GetUpdateXML()
		{
			string xmlString = Instance.GetStringFromURL("http://www.evlalin.com.example/oblaria_history_" + Instance.GS("com") + ".xml");
			// Each fallback runs only when the previous request returned empty text.
			if (xmlString.Length <= 0) xmlString = Instance.GetStringFromURL("http://www.evlalin.com.example/oblaria_history_com.xml");
			if (xmlString.Length <= 0) xmlString = Instance.GetStringFromURL("http://download2.evlalin.com.example/evlalin_photo_mosaic_wizard/oblaria_history_com.xml");

			return xmlString;
		}
		public string GetUpdateRTF()
		{
			string rtf = Instance.GetStringFromURL("http://www.evlalin.com.example/oblaria_history_" + Instance.GS("com") + ".rtf");
			if (rtf.Length <= 0) rtf = Instance.GetStringFromURL("http://www.evlalin.com.example/oblaria_history_com.rtf");
			if (rtf.Length <= 0) rtf = Instance.GetStringFromURL("http://download2.evlalin.com.example/evlalin_photo_mosaic_wizard/oblaria_history_com.rtf");

			return rtf;
		}
	}
}
