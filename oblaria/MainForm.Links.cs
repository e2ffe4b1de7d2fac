/*
 * Handles this form's link, menu and label clicks by opening web pages in the default browser, and
 * draws the mosaic preview onto panel1. Most link addresses are put together from GS("com") and a
 * suffix from Instance.GetSpecialSubstring. Most openers swallow launch errors, but RunHelp,
 * Purchase and ViewTheTuturial let them reach the caller. runPaintThread starts a background
 * thread guarded by bool_istthread_Drawworking, and DrawPanel2 clears that flag when it finishes.
 * DrawPanel2 draws the visible cells from cached PNG tiles, or builds and caches missing tiles,
 * then adds a selection frame and watermarks.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Threading;

using System.Web;
using System.ComponentModel;
using Microsoft.CSharp;

namespace oblaria
{
public partial class MainForm : Form{

/// <summary>
/// Does nothing while flag2 is false. Otherwise it recomputes the master image proportions, rereads
/// the controls, refreshes the labels and raises parametersChanged_MustRedraw2.
/// </summary>
private void numericUpDown1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
{
	if (flag2 == true) {
		GetProrortionsForMasterImage();
		GetValuesFromControlsAndRefreshLabels();
		parametersChanged_MustRedraw2 = true;
	}

}
/// <summary>
/// Runs the same three steps as numericUpDown1_Validating under the same flag2 condition.
/// </summary>
private void numericUpDown1_Validating_1(object sender, System.ComponentModel.CancelEventArgs e)
{
	if (flag2 == true) {
		GetProrortionsForMasterImage();
		GetValuesFromControlsAndRefreshLabels();
		parametersChanged_MustRedraw2 = true;
	}
}

/// <summary>
/// pictureBox3, pictureBox2, linkLabel4 and toolStripStatusLabel6 all go to the same product page
/// through GoToPageOfTheProduct.
/// </summary>
private void pictureBox3_Click(object sender, EventArgs e)
{
	GoToPageOfTheProduct();
}
private void pictureBox2_Click(object sender, EventArgs e)
{
	GoToPageOfTheProduct();
}
private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
	GoToPageOfTheProduct();
}
private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
	ViewGalleryl();
}
/// <summary>
/// Only the host segment from GS("com") and the suffix from Instance.GetSpecialSubstring("") can
/// change here; the suffix is added straight after ".php".
/// </summary>
public void ViewGalleryl()
{
	try
	{
		// xdg-open opens the URL in the default browser (every link here names it: Mono 6.8 does
		// not hand a bare address on to it, mono/mono#19836). Any failure is ignored here.
		Process.Start("xdg-open", "http://www.photocollage-" + GS("com") + ".example/collagemaker/gallery.php" + Instance.GetSpecialSubstring(""));
	}
	catch
	{
	}
}
private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
	Purchase();
}
/// <summary>
/// Built the same way as the gallery address, and reached from both linkLabel3 and
/// toolStripMenuItem2.
/// </summary>
public void DownloadPhotoBases()
{
	try
	{
		Process.Start("xdg-open", "http://www.photocollage-" + GS("com") + ".example/collagemaker/photobases.php" + Instance.GetSpecialSubstring(""));
	}
	catch
	{
	}
}
private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
	DownloadPhotoBases();
}
private void toolStripMenuItem2_Click(object sender, EventArgs e)
{
	DownloadPhotoBases();
}
/// <summary>
/// Goes through Instance.Purchase, not this form's own Purchase method.
/// </summary>
private void toolStripMenuItem5_Click(object sender, EventArgs e)
{
	Instance.Purchase();
}
private void viewTheTutorialVideoToolStripMenuItem_Click(object sender, EventArgs e)
{
	ViewTheTuturial();
}
private void MenuItemHelp_Click(object sender, EventArgs e) 
{
	RunHelp();
}
/// <summary>
/// Picks the help page by language code, and ToUpper makes the match case-insensitive, so "jp" and
/// "JP" both give the Japanese page. "RU" uses a different host, and any other code gets the
/// default page. A null strShortName throws on ToUpper, and nothing here catches a failed
/// Process.Start.
/// </summary>
public void RunHelp() 
{
    if (ML.strShortName.ToUpper() == "JP")
    {
        Process.Start("xdg-open", "http://www.photocollage-com.example/collagemaker/help/main_help_jp.php");
    }
    else if (ML.strShortName.ToUpper() == "RU")
    {
        Process.Start("xdg-open", "http://www.photocollage-ru.example/collagemaker/help/main_help.php");
    }
    else
    {
        Process.Start("xdg-open", "http://www.photocollage-com.example/collagemaker/help/main_help.php");
    }
}
//---------------------------------------
private void evlalinHomePagewwwevlalincomToolStripMenuItem_Click(object sender, EventArgs e)
{
	try
	{
		// Uses the address from GS("mainurl") with the "S" variant of the special suffix, unlike
		// the "" variant used by the gallery and download links.
		Process.Start("xdg-open", GS("mainurl") + Instance.GetSpecialSubstring("S"));
	}
	catch
	{
	}
}
//---------------------------------------
public string GetPurchaseURLString() {
		// specialversion is checked before the language, so a special build always returns
		// specialpurchasestring unchanged. Otherwise "JP" gets a fixed third-party store address,
		// and every other language gets the built purchase page.
		if (specialversion == true) {
			return specialpurchasestring;
		} else {
            if (ML.strShortName.ToUpper()=="JP"){
                return "http://www.shareedge.com/modules/shareware/view_shareware.php?lid=20141226-001&gid=3";
            } else {
                return "http://www.photocollage-" + GS("com") + ".example/collagemaker/purchase.php" + Instance.GetSpecialSubstring("");
            }
		}
}

/// <summary>
/// No try/catch here, so if the browser cannot be launched the exception reaches the calling
/// handler.
/// </summary>
public void Purchase()
{
	Process.Start("xdg-open", GetPurchaseURLString());
}
/// <summary>
/// Unlike the other site links, it adds no special suffix and does not catch launch errors.
/// </summary>
public void ViewTheTuturial()
{
	Process.Start("xdg-open", "http://www.photocollage-" + GS("com") + ".example/collagemaker/ViewTheTuturial.php");
}

/// <summary>
/// Has the same name and signature as Form.Activate, so it hides it. Calls made through a MainForm
/// reference reach this empty body, while calls through a Form reference still run the base method.
/// </summary>
public void Activate() {
}
public string GetSubStringForAffilates(string instring)
{
	if (isForRegNow == true)
	{
		return instring.Replace("www.photocollage-", "regnow.photocollage-"); ;
	}
	else
	{
		return instring;
	}
}
/// <summary>
/// The "S" suffix goes right after "collagemaker/", so it forms the rest of the path.
/// </summary>
public void GoToPageOfTheProduct()
{
	try
	{
		Process.Start("xdg-open", "http://www.photocollage-" + Instance.GS("com") + ".example/collagemaker/" + Instance.GetSpecialSubstring("S"));
	}
	catch
	{
	}
}
/// <summary>
/// Opens specialpurchasestring as it stands, with no host or suffix added.
/// </summary>
public void GOTDLinkToPurchaseWithDiscount()
{
	try
	{
		Process.Start("xdg-open", Instance.specialpurchasestring);
	}
	catch
	{
	}
}

private void toolStripStatusLabel1_Click_1(object sender, EventArgs e)
{

	try
	{
		Process.Start("xdg-open", "https://twitter.com/photocollage_app/");
	}
	catch
	{
	}
}

private void MainForm_ResizeEnd(object sender, EventArgs e)
{
	
}

private void drawingBoard1_Resize(object sender, EventArgs e)
{
	
}
/// <summary>
/// A fixed address with no GS or suffix parts. Launch errors are ignored.
/// </summary>
public void gotoPhotobox()
{
	try
	{
		Process.Start("xdg-open", "http://www.awin1.com/cread.php?s=38962&v=1137&q=27647&r=163066");
	}
	catch
	{

	}
}
private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
	gotoPhotobox();
}

private void toolStripStatusLabel4_Click(object sender, EventArgs e)
{

}

/// <summary>
/// Does a case-sensitive, exact comparison with "Russian", unlike the language-code checks above.
/// Any other value of strCurrentLanguage opens the second playlist.
/// </summary>
public void GoToYoutubePlaylist()
{
	try
	{
		if (strCurrentLanguage == "Russian"){
			Process.Start("xdg-open", "https://youtu.be/TSkH-bCBI_o?list=PLB9P66RcSaJlDGGMCm4v-2stfvPFX-986");
		}else{
			Process.Start("xdg-open", "https://youtu.be/Jjq6smxiViE?list=PLB9P66RcSaJkrNoT_pYKb6yZ6h6w-Fc4A");
		}
	}
	catch
	{

	}
}
private void toolStripStatusLabel2_Click(object sender, EventArgs e)
{
	GoToYoutubePlaylist();
}
private void toolStripStatusLabel6_Click(object sender, EventArgs e)
{
	GoToPageOfTheProduct();
}

/// <summary>
/// Starts a thread only while bool_istthread_Drawworking is false. The flag is set before Start and
/// cleared only at the end of DrawPanel2, so calls made during a draw do nothing. IsBackground lets
/// the process exit without waiting for the thread.
/// </summary>
public void runPaintThread()
{
	if (bool_istthread_Drawworking == false)
	{
		bool_istthread_Drawworking = true;
		thread_Draw = new Thread(redrawpanel1safe);
		thread_Draw.IsBackground = true;
		thread_Draw.Priority = ThreadPriority.Normal;
		thread_Draw.Start();
	}
}
/// <summary>
/// Paints on the UI thread through DrawPanel_old with the Graphics from the event.
/// </summary>
private void panel1_Paint(object sender, PaintEventArgs e)
{

    int current = 0;
    DrawPanel_old(e.Graphics);
}
public void redrawpanel1safe()
{
	RedrawSafe(panel1);
}
/// <summary>
/// Waits three seconds, then draws only if canredraw is true. While it draws, canredraw is false,
/// so an overlapping call skips the drawing. That call still clears bool_istthread_Drawworking at
/// the end.
/// </summary>
public void DrawPanel2(Graphics e)
{
	Thread.Sleep(3000);
	if (canredraw == true)
	{
		canredraw = false;
		// bool_clearbackground is a one-shot request: it is reset here, and the whole panel area
		// is filled white once.
		if (bool_clearbackground == true)
		{
			bool_clearbackground = false;
			SolidBrush myBrush22 = new SolidBrush(Color.White);
			e.FillRectangle(myBrush22, new Rectangle(0, 0, panel1.Width, panel1.Height));
			myBrush22.Dispose();
		}
		Cursor.Current = Cursors.WaitCursor;
		Instance.WriteLogFile1("panel1_Paint");
		Rectangle rect = new Rectangle();
		bool flagIsRectSelected = false;
		Pen penSelected = new Pen(Color.Red, 3);
		Pen penSelected2 = new Pen(Color.Red, 7);

		int intXForDraw = 0;
		int intYForDraw = 0;
		int intSizeForDraw = 0;
		int intSizeForDrawOriginal = 0;
		int rectSizeX = panel1.Width;
		int rectSizeY = panel1.Height;

		// Gives the pixel size of one base cell. For example, intLastLevelSizeForView 8 with
		// intLevels 3 gives 8 * 2^2 = 32.
		int size_arx = intLastLevelSizeForView * (int)Math.Pow(2, (double)(intLevels - 1));

		Size sScroll;
		// The scroll area is size_ax by size_by base cells. For example, 10 by 6 cells at 32 px
		// each gives 320 by 192.
		sScroll = new Size((int)(size_ax * size_arx), (int)size_by * size_arx);
		panel1.AutoScrollMargin = sScroll;
		panel1.AutoScrollMinSize = sScroll;


		Instance.WriteLogFile1("panel1_Paint1__");
		Instance.WriteLogFile1("booltartCreationOfMosaicFactoryRunning3" + booltartCreationOfMosaicFactoryRunning3.ToString());
		// Nothing is drawn while mosaic creation is running. The flag is checked again for each
		// cell, so tiles stop being drawn once creation starts.
		if (booltartCreationOfMosaicFactoryRunning3 == false)
		{

            Color colorSampleAreas = new Color();
            colorSampleAreas = Color.FromArgb(255, 255, 255);

			Instance.WriteLogFile1("panel1_Paint11");


			// The colour starts as white. Because the black check comes last, it wins when both
			// flags are false.
			if (isWaitAreasInclude == false)
			{
                colorSampleAreas = Color.FromArgb(255, 255, 255);
			}
			if (isBlackAreasInclude == false)
			{
                colorSampleAreas = Color.FromArgb(0, 0, 0);
			}
			// When intTypeOfAreasIncluded is 1, the background is not filled at all.
			if (intTypeOfAreasIncluded != 1)
			{
				Instance.WriteLogFile1("panel1_Paint111");

                e.FillRectangle(new SolidBrush(colorSampleAreas), 0, 0, size_ax * size_arx, size_by * size_arx);

				Instance.WriteLogFile1("panel1_Paint112");
			}
			Instance.WriteLogFile1("panel1_Paint2");
			//start non animated preview

			progressbarCreation_max3 = array_SourceMiniCells2_FirstLevel_ids.Count;

			for (int i13 = 0; i13 < array_SourceMiniCells2_FirstLevel_ids.Count; i13++)
			{
				progressbarCreation_current3 = i13;
				int first_id_new = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i13];
				SCellSimpleObj2 sCurrentForar = (SCellSimpleObj2)Instance.dict_SourceMiniCells2_simple[first_id_new];

				if (booltartCreationOfMosaicFactoryRunning3 == false)
				{
					// A tile's size halves with each level. With 8 and intLevels 3, level 2 gives
					// 8 * 2^2 = 32 and level 3 gives 16. The tile's position is its grid index
					// times its own size.
					intSizeForDraw = intLastLevelSizeForView * (int)Math.Pow(2, (double)(intLevels - sCurrentForar.level + 1));
					intSizeForDrawOriginal = intSizeForDraw;
					intXForDraw = sCurrentForar.intXOfLevel * intSizeForDraw;
					intYForDraw = sCurrentForar.intYOfLevel * intSizeForDraw;

					// AutoScrollPosition is negative after scrolling, so negating it gives the
					// scroll offset. A tile is drawn if its top-left corner lies between one tile
					// size before the view and the view's far edge. For example, scrolled 100 px
					// with width 400 and size 32, x must be between 68 and 500, ends included.
					if (intXForDraw >= -panel1.AutoScrollPosition.X - intSizeForDrawOriginal & intXForDraw <= -panel1.AutoScrollPosition.X + rectSizeX & intYForDraw >= -panel1.AutoScrollPosition.Y - intSizeForDrawOriginal & intYForDraw <= -panel1.AutoScrollPosition.Y + rectSizeY)
					{
						// counter_of_clearmemory is a field, so the count carries over between
						// calls. CollectAllResources runs on every 101st visible tile.
						counter_of_clearmemory++;
						if (counter_of_clearmemory > 100)
						{
							counter_of_clearmemory = 0;
							CollectAllResources();
						}

						// Split cells are cached under their id with "_devided_", and whole cells
						// under their newid. The tile size is part of both file names, so each
						// zoom level gets its own files.
						if (sCurrentForar.bool_firstLevel_and_Splitted == true)
						{
							// cash2locker is held for the whole tile, from the file check until
							// the optional save.
							Monitor.Enter(cash2locker);
							string fileNamePath = GetCurrentApplicationDataFolder_TEMP() + "\\" + intSizeForDrawOriginal + "_devided_" + sCurrentForar.id + "_" + sCurrentForar.intXOfLevel + "x" + sCurrentForar.intYOfLevel + ".png";
							Bitmap bmpCurrent;

							// Cache hit: the tile is drawn at its natural size, and the sub-cells
							// are walked only to find a selected one.
							if (File.Exists(fileNamePath))
							{
								e.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
								bmpCurrent = new Bitmap(fileNamePath);
								e.DrawImage(bmpCurrent, intXForDraw + panel1.AutoScrollPosition.X, intYForDraw + panel1.AutoScrollPosition.Y);

								bmpCurrent.Dispose();
								ArrayList array_all_splitted_cells = new ArrayList();
								array_all_splitted_cells = sCurrentForar.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
								for (int i2 = 0; i2 < sCurrentForar.arrayList_WithAllSplittedCells.Count; i2++)
								{
									SCellSimpleObj2 sCurrentForarMini2 = (SCellSimpleObj2)dict_SourceMiniCells2_simple[(int)sCurrentForar.arrayList_WithAllSplittedCells[i2]];
									int intSizeForDraw2 = 0;
									int intXForDraw2 = 0;
									int intYForDraw2 = 0;
									int intSizeForDrawOriginal2 = 0;
									intSizeForDrawOriginal2 = intLastLevelSizeForView * (int)Math.Pow(2, (double)(intLevels - sCurrentForarMini2.level + 1));
									intSizeForDraw2 = intSizeForDrawOriginal2;
									intXForDraw2 = sCurrentForarMini2.intXOfLevel * intSizeForDrawOriginal2;
									intYForDraw2 = sCurrentForarMini2.intYOfLevel * intSizeForDrawOriginal2;
									if (sCurrentForarMini2.selected == 1)
									{
										flagIsRectSelected = true;
										// The frame is 2 px larger on each side. A later selected
										// cell replaces an earlier one, so only the last one found
										// in drawing order gets the frame.
										rect = new Rectangle(intXForDraw2 + panel1.AutoScrollPosition.X - 2, intYForDraw2 + panel1.AutoScrollPosition.Y - 2, intSizeForDraw2 + 4, intSizeForDraw2 + 4);
									}
								}
								array_all_splitted_cells.Clear();
							}
							else
							{
								// Cache miss: the tile is built at full tile size. Each sub-cell
								// is drawn relative to the parent's corner, so a sub-cell at x 80
								// inside a parent at x 64 lands at x 16.
								Bitmap myBitmap2 = new Bitmap(intSizeForDrawOriginal, intSizeForDrawOriginal);
								Graphics grrr = Graphics.FromImage(myBitmap2);
								if (Instance.boolHighQualityPreview == true)
								{
									grrr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
									grrr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
									grrr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
									grrr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
								}
								else
								{
									grrr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
								}
								ArrayList array_all_splitted_cells = new ArrayList();
								array_all_splitted_cells = sCurrentForar.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
								for (int i2 = 0; i2 < sCurrentForar.arrayList_WithAllSplittedCells.Count; i2++)
								{
									SCellSimpleObj2 sCurrentForarMini2 = (SCellSimpleObj2)dict_SourceMiniCells2_simple[(int)sCurrentForar.arrayList_WithAllSplittedCells[i2]];
									int intSizeForDraw2 = 0;
									int intXForDraw2 = 0;
									int intYForDraw2 = 0;
									int intSizeForDrawOriginal2 = 0;
									intSizeForDrawOriginal2 = intLastLevelSizeForView * (int)Math.Pow(2, (double)(intLevels - sCurrentForarMini2.level + 1));
									intSizeForDraw2 = intSizeForDrawOriginal2;
									intXForDraw2 = sCurrentForarMini2.intXOfLevel * intSizeForDrawOriginal2;
									intYForDraw2 = sCurrentForarMini2.intYOfLevel * intSizeForDrawOriginal2;
									Bitmap helper = ((CellImage)cellImages_2x2Box[sCurrentForarMini2.newid]).GetBitmapWithTrans();
									grrr.DrawImage(helper, intXForDraw2 - intXForDraw, intYForDraw2 - intYForDraw, intSizeForDraw2, intSizeForDraw2);
									helper.Dispose();

									if (sCurrentForarMini2.selected == 1)
									{
										flagIsRectSelected = true;
										rect = new Rectangle(intXForDraw2 + panel1.AutoScrollPosition.X - 2, intYForDraw2 + panel1.AutoScrollPosition.Y - 2, intSizeForDraw2 + 4, intSizeForDraw2 + 4);
									}
								}
								array_all_splitted_cells.Clear();

								// The source area is one base cell of the original divided by
								// 2^(level-2). For example, a width of 1500 over size_ax 10 gives
								// 150. At level 3 that is halved to 75, so intXOfLevel 4 starts
								// 300 px into the source. At level 2 the divisor is 1.
								if (intTypeOfColorization != 0)
								{
									//calculate size and area
									float Ax = 0;
									float Ay = 0;
									Ax = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
									Ay = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;
									float fzoom = (float)Math.Pow(2, (double)(sCurrentForar.level - 2));
									Ax = (float)Ax / fzoom;
									Ay = (float)Ay / fzoom;

									int posCurrentBlockX = (int)(sCurrentForar.intXOfLevel * Ax);
									int posCurrentBlockY = (int)(sCurrentForar.intYOfLevel * Ay);

									Rectangle rectFromArea = new Rectangle(srcRect_Of_BaseBlock_OfOriginal.Left + posCurrentBlockX, srcRect_Of_BaseBlock_OfOriginal.Top + posCurrentBlockY, (int)Ax, (int)Ay);
									Rectangle destRect = new Rectangle(0, 0, intSizeForDrawOriginal, intSizeForDrawOriginal);
									Bitmap myBitmap4 = new Bitmap(destRect.Width, destRect.Height);
									Graphics grrr4 = Graphics.FromImage(myBitmap4);

									// cashlocker and the image lock are both held while the source
									// area is scaled into myBitmap4.
									Monitor.Enter(cashlocker);
									lock (MainImage_1500_1500)
									{
										grrr4.DrawImage(MainImage_1500_1500, destRect, rectFromArea, units);
									}
									Monitor.Exit(cashlocker);

									// The tile and its matching piece of the original go to
									// GetCurrentCellImageWithColorization together with the
									// colorization type and level. The result is drawn over the
									// whole tile.
									Bitmap mapVerticalPicture = GetCurrentCellImageWithColorization(myBitmap2, myBitmap4, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
									grrr.DrawImage(mapVerticalPicture, 0, 0, intSizeForDrawOriginal, intSizeForDrawOriginal);

									mapVerticalPicture.Dispose();
									myBitmap4.Dispose();
									grrr4.Dispose();
								}

								// The tile is shown before it is saved. If saving fails, the error
								// is ignored, and the tile is simply rebuilt on a later pass.
								e.DrawImage(myBitmap2, intXForDraw + panel1.AutoScrollPosition.X, intYForDraw + panel1.AutoScrollPosition.Y);
								try
								{
									myBitmap2.Save(fileNamePath);
								}
								catch (Exception E2)
								{

								}

								myBitmap2.Dispose();
								grrr.Dispose();
							}

							// This frame uses the parent tile's size and replaces any sub-cell
							// frame set above.
							if (sCurrentForar.selected == 1)
							{
								flagIsRectSelected = true;
								rect = new Rectangle(intXForDraw + panel1.AutoScrollPosition.X - 2, intYForDraw + panel1.AutoScrollPosition.Y - 2, intSizeForDraw + 4, intSizeForDraw + 4);
							}

							//------------------------
							Monitor.Exit(cash2locker);
						}
						if (sCurrentForar.bool_firstLevel_and_Splitted == false)
						{
							Monitor.Enter(cash2locker);
							// This 1x1 bitmap is only a placeholder and is replaced on a cache
							// miss.
							Bitmap myBitmap2 = new Bitmap(1, 1);
							string fileNamePath = GetCurrentApplicationDataFolder_TEMP() + "\\" + intSizeForDrawOriginal + "_" + sCurrentForar.newid + "_" + sCurrentForar.intXOfLevel + "x" + sCurrentForar.intYOfLevel + ".png";
							Bitmap bmpCurrent;
							if (File.Exists(fileNamePath))
							{
								e.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
								bmpCurrent = new Bitmap(fileNamePath);
								e.DrawImage(bmpCurrent, intXForDraw + panel1.AutoScrollPosition.X, intYForDraw + panel1.AutoScrollPosition.Y);
								bmpCurrent.Dispose();
							}
							else
							{
								myBitmap2 = new Bitmap(intSizeForDrawOriginal, intSizeForDrawOriginal);
								Graphics grrr = Graphics.FromImage(myBitmap2);
								if (Instance.boolHighQualityPreview == true)
								{
									grrr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
									grrr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
									grrr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
									grrr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
								}
								else
								{
									grrr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
								}
								// A whole cell takes one image from cellImages_2x2Box, scaled to
								// fill the tile.
								Bitmap helper = ((CellImage)cellImages_2x2Box[sCurrentForar.newid]).GetBitmapWithTrans();
								grrr.DrawImage(helper, 0, 0, intSizeForDrawOriginal, intSizeForDrawOriginal);
								if (intTypeOfColorization != 0)
								{
									//calculate size and area
									float Ax = 0;
									float Ay = 0;
									Ax = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
									Ay = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;
									float fzoom = (float)Math.Pow(2, (double)(sCurrentForar.level - 2));
									Ax = (float)Ax / fzoom;
									Ay = (float)Ay / fzoom;

									int posCurrentBlockX = (int)(sCurrentForar.intXOfLevel * Ax);
									int posCurrentBlockY = (int)(sCurrentForar.intYOfLevel * Ay);

									Rectangle rectFromArea = new Rectangle(srcRect_Of_BaseBlock_OfOriginal.Left + posCurrentBlockX, srcRect_Of_BaseBlock_OfOriginal.Top + posCurrentBlockY, (int)Ax, (int)Ay);
									Rectangle destRect = new Rectangle(0, 0, intSizeForDrawOriginal, intSizeForDrawOriginal);
									Bitmap myBitmap4 = new Bitmap(destRect.Width, destRect.Height);
									Graphics grrr4 = Graphics.FromImage(myBitmap4);
									Monitor.Enter(cashlocker);
									lock (MainImage_1500_1500)
									{
										grrr4.DrawImage(MainImage_1500_1500, destRect, rectFromArea, units);
									}
									Monitor.Exit(cashlocker);

									Bitmap mapVerticalPicture = GetCurrentCellImageWithColorization(myBitmap2, myBitmap4, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
									grrr.DrawImage(mapVerticalPicture, 0, 0, intSizeForDrawOriginal, intSizeForDrawOriginal);

									mapVerticalPicture.Dispose();
									myBitmap4.Dispose();
									grrr4.Dispose();
								}

								e.DrawImage(myBitmap2, intXForDraw + panel1.AutoScrollPosition.X, intYForDraw + panel1.AutoScrollPosition.Y);

								try
								{
									myBitmap2.Save(fileNamePath);
								}
								catch (Exception E2)
								{

								}

								myBitmap2.Dispose();
								grrr.Dispose();
							}
							if (sCurrentForar.selected == 1)
							{
								flagIsRectSelected = true;
								rect = new Rectangle(intXForDraw + panel1.AutoScrollPosition.X - 2, intYForDraw + panel1.AutoScrollPosition.Y - 2, intSizeForDraw + 4, intSizeForDraw + 4);
							}
							Monitor.Exit(cash2locker);
						}
					}
				}
			}
			// The frame is drawn after every tile so it stays on top. For a rect at x 98 that is
			// 36 wide, the red line is at x 99 and 34 wide, and the white line is at x 97 and 38
			// wide.
			if (flagIsRectSelected == true)
			{
				e.DrawRectangle(new Pen(Color.Red, 2), rect.Left - 1 + 2, rect.Top - 1 + 2, rect.Width + 2 - 4, rect.Height + 2 - 4);
				e.DrawRectangle(new Pen(Color.White, 2), rect.Left - 3 + 2, rect.Top - 3 + 2, rect.Width + 6 - 4, rect.Height + 6 - 4);
			}
			//------------------------
			if (boolIsShowWatermarks == true)
			{

				// Watermarks are drawn only when they are enabled and the program is unregistered.
				// They repeat every 300 px from 10 across the full scroll size. For example, a 640
				// by 400 area gives columns at x 10, 310 and 610 and rows at y 10 and 310, six in
				// all. Each image is drawn at half size, and the second one is 50 px lower.
				if (Instance.boolIsProgramRegistered == false)
				{
					bool flagDrawAdvertisment = true;
					if (flagDrawAdvertisment == true)
					{
						for (int i = 10; i < panel1.AutoScrollMinSize.Width; i += 300)
						{
							for (int j = 10; j < panel1.AutoScrollMinSize.Height; j += 300)
							{
								try
								{
									e.DrawImage(GetImageByLanguageAndName("evlalin_com"), i + panel1.AutoScrollPosition.X, j + panel1.AutoScrollPosition.Y, GetImageByLanguageAndName("evlalin_com").Width / 2, GetImageByLanguageAndName("evlalin_com").Height / 2);
									e.DrawImage(GetImageByLanguageAndName("UnregisteredVersion"), i + panel1.AutoScrollPosition.X, j + panel1.AutoScrollPosition.Y + 50, GetImageByLanguageAndName("UnregisteredVersion").Width / 2, GetImageByLanguageAndName("UnregisteredVersion").Height / 2);
								}
								catch
								{
									// This shows one message box for each grid point that fails.
									MessageBox.Show("Error #107");
								}
							}
						}
					}
				}
			}
			//------------------------
			penSelected.Dispose();
			penSelected2.Dispose();
		}
		//end non animated preview

		Instance.WriteLogFile1("panel1_Paint888");
		Cursor.Current = Cursors.Default;
		// Lets the next call draw again.
		canredraw = true;

	}
	// Cleared even when the drawing was skipped, so runPaintThread can start a new thread.
	bool_istthread_Drawworking = false;
}
        
}
}
