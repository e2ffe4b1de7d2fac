/*
 * Paints the output mosaic onto panel1 and handles several form events. DrawPanel_old walks the
 * first-level cell ids and skips cells outside the scrolled view. It draws each remaining cell
 * from a PNG in the temporary folder, or builds that image from cell images, optionally colorizes
 * it against the master image, shows it and saves it. It then draws selection and duplicate frames
 * and optional watermarks. RedrawPanel1 and RedrawSafe get a Graphics from a window handle and
 * call the drawing code. The canredraw flag and the locks cash2locker and cashlocker coordinate
 * the paint with other code that shares those fields.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
using System.Linq;
using System.Drawing.Drawing2D;

namespace oblaria
{
	public partial class MainForm : System.Windows.Forms.Form
	{

        /// <summary>
        /// Paints the whole visible mosaic straight onto the given Graphics. All cell positions are
        /// in mosaic pixels and are shifted by panel1.AutoScrollPosition, which is zero or negative
        /// when scrolled, to get panel pixels. The whole body runs only while canredraw is true.
        /// The flag is cleared on entry and restored in the finally block, so a call made while a
        /// paint is in progress returns without drawing.
        /// </summary>
        public void DrawPanel_old(Graphics e)
        {
            // Side in pixels of one top-level cell. For example, intLastLevelSizeForView 8 and
            // intLevels 3 give 8 * 2^2 = 32.
            int wh;
            if (canredraw)
            {
                canredraw = false;
                try
                {
                // A one-shot request: the flag is cleared as soon as it is honoured, so only the
                // next paint wipes the panel to white.
                if (bool_clearbackground)
                {
                     bool_clearbackground = false;
                     SolidBrush darkBrush = new SolidBrush(Color.White);
                     e.FillRectangle(darkBrush, new System.Drawing.Rectangle(0, 0, panel1.Width, panel1.Height));
                     darkBrush.Dispose();
                }
                // The wait cursor is put back to the default in the finally block, even if drawing
                // throws.
                Cursor.Current = Cursors.WaitCursor;
                Instance.WriteLogFile1("panel1_Paint");
                System.Drawing.Rectangle r = new System.Drawing.Rectangle();
                System.Drawing.Rectangle rs = new System.Drawing.Rectangle();
                System.Drawing.Rectangle rsf = new System.Drawing.Rectangle();
                // arr2 collects screen rectangles of cells whose newid equals the selected cell's
                // newid. arr3 collects cells whose user-selected MD5 matches the selected image's
                // MD5. Both are used only for the frames drawn after the cell loop.
                System.Collections.ArrayList arr2 = new System.Collections.ArrayList();
                System.Collections.ArrayList arr3 = new System.Collections.ArrayList();
                bool is_selected = false;
                Pen colorSelected = new Pen(Color.Red, 3);
                Pen colorDuplicate = new Pen(Color.Red, 7);

                int l = 0;
                int t = 0;
                int wt;
                int ht;
                int wv;
                int hv;
                Size size;
                wv = panel1.Width;
                hv = panel1.Height;
                // With wh 32, size_ax 10 and size_by 6, the scrollable area becomes 320 by 192
                // pixels. That is the full mosaic at the current view size.
                wh = intLastLevelSizeForView * (int)Math.Pow(2, intLevels - 1);
                size = new Size(size_ax * wh, size_by * wh);
                panel1.AutoScrollMargin = size;
                panel1.AutoScrollMinSize = size;
                Instance.WriteLogFile1("panel1_Paint1__");
                Instance.WriteLogFile1("booltartCreationOfMosaicFactoryRunning3" + booltartCreationOfMosaicFactoryRunning3.ToString());
                // Nothing but the clear and the scroll size is drawn while the creation flag is
                // set. The same flag is checked again for every cell, so cells still left are
                // skipped if creation starts during the paint.
                if (booltartCreationOfMosaicFactoryRunning3 == false)
                {
                    // The background ends up black when isBlackAreasInclude is false, because that
                    // test runs last. Otherwise it stays white.
                    Color b_color_color = new Color();
                    b_color_color = Color.FromArgb(255, 255, 255);
                    Instance.WriteLogFile1("panel1_Paint11");
                    if (isWaitAreasInclude == false)
                    {
                        b_color_color = Color.FromArgb(255, 255, 255);
                    }
                    if (isBlackAreasInclude == false)
                    {
                        b_color_color = Color.FromArgb(0, 0, 0);
                    }
                    // When intTypeOfAreasIncluded is 1 the background fill is skipped, and areas
                    // not covered by cells keep whatever was already on the panel.
                    if (intTypeOfAreasIncluded != 1)
                    {
                        Instance.WriteLogFile1("panel1_Paint111");
                        e.FillRectangle(new SolidBrush(b_color_color), 0, 0, size_ax * wh, size_by * wh);
                        Instance.WriteLogFile1("panel1_Paint112");
                    }
                    Instance.WriteLogFile1("panel1_Paint2");
                    // The progress values advance through the list of first-level ids, one step
                    // for each cell examined, visible or not.
                    progressbarCreation_max3 = array_SourceMiniCells2_FirstLevel_ids.Count;
                    for (int i = 0; i < array_SourceMiniCells2_FirstLevel_ids.Count; i++)
                    {
                        progressbarCreation_current3 = i;
                        int idx = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];
                        SCellSimpleObj2 SCellObj = Instance.dict_SourceMiniCells2_simple[idx];
                        if (booltartCreationOfMosaicFactoryRunning3 == false)
                        {
                            {
                                // Cell side depends on level: intLastLevelSizeForView *
                                // 2^(intLevels - level + 1). With 8 and intLevels 3, level 2 gives
                                // 32 (one top-level cell) and level 3 gives 16. The variable t is
                                // reused, first for the side and then for the top coordinate.
                                t = intLastLevelSizeForView * (int)Math.Pow(2, (intLevels - SCellObj.level) + 1);
                                wt = t;
                                l = SCellObj.intXOfLevel * t;
                                t = SCellObj.intYOfLevel * t;
                                // The cell is drawn only when its left edge lies between the
                                // view's left edge minus one cell width and the view's right edge,
                                // and the same holds vertically. For example, with scroll X -500,
                                // view width 400 and side 32, any left edge from 468 to 900 is
                                // drawn.
                                if ((l >= -panel1.AutoScrollPosition.X - wt) & (l <= -panel1.AutoScrollPosition.X + wv) & (t >= -panel1.AutoScrollPosition.Y - wt) & (t <= -panel1.AutoScrollPosition.Y + hv))
                                {
                                    // The counter is a field, so it keeps counting across paints.
                                    // CollectAllResources runs on every 101st visible cell, after
                                    // which the count starts over.
                                    counter_of_clearmemory++;
                                    if (counter_of_clearmemory > 100)
                                    {
                                        counter_of_clearmemory = 0;
                                        CollectAllResources();
                                    }
                                    // A split first-level cell is drawn from its list of sub
                                    // cells. An unsplit cell is drawn from one cell image in the
                                    // branch below.
                                    if (SCellObj.bool_firstLevel_and_Splitted == true)
                                    {
                                        // cash2locker is held for the whole read, build and save
                                        // of this cell's cache file. It is released in the finally
                                        // block, so another holder of the lock never sees a
                                        // half-written tile.
                                        System.Threading.Monitor.Enter(cash2locker);
                                        try
                                        {
                                        // The cache name holds the tile side wt, the marker
                                        // _devided_, the cell id and its grid position. Because
                                        // the side is in the name, every zoom level keeps its own
                                        // files. Backslashes are swapped for the platform
                                        // separator.
                                        string fn = (GetCurrentApplicationDataFolder_TEMP() + "\\" + wt.ToString() + "_devided_" + SCellObj.id.ToString() + "_" + SCellObj.intXOfLevel.ToString() + "x" + SCellObj.intYOfLevel.ToString() + ".png").Replace('\\', Path.DirectorySeparatorChar);
                                        if (File.Exists(fn) == true)
                                        {
                                            // The cached tile is drawn at its position without a
                                            // target size, so it is not rescaled to wt here.
                                            e.InterpolationMode = InterpolationMode.NearestNeighbor;
                                            Bitmap bmp = new Bitmap(fn);
                                            e.DrawImage(bmp, l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y);
                                            bmp.Dispose();
                                            ArrayList _dict2 = SCellObj.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
                                            // Even on a cache hit the sub cells are visited,
                                            // because selection and duplicate frames are not
                                            // stored in the PNG and must be gathered on every
                                            // paint.
                                            for (int j = 0; j < SCellObj.arrayList_WithAllSplittedCells.Count; j++)
                                            {
                                                {

                                                    // Each sub cell's position comes from its own level
                                                    // and grid coordinates with the same formula as the
                                                    // parent. The results are absolute mosaic pixels,
                                                    // not offsets inside the parent.
                                                    SCellSimpleObj2 _SCellObj = dict_SourceMiniCells2_simple[(int)SCellObj.arrayList_WithAllSplittedCells[j]];
                                                    int l2 = 0;
                                                    int t2 = 0;
                                                    int wh2 = 0;
                                                    int z = 0;
                                                    z = intLastLevelSizeForView * (int)Math.Pow(2, (intLevels - _SCellObj.level) + 1);
                                                    wh2 = z;
                                                    l2 = _SCellObj.intXOfLevel * z;
                                                    t2 = _SCellObj.intYOfLevel * z;
                                                    if (_SCellObj.selected == 1)
                                                    {
                                                        is_selected = true;
                                                        // The selection frame is the cell grown by 2 pixels
                                                        // on each side. Only the last selected cell met
                                                        // during the paint keeps its rectangle in r.
                                                        r = new System.Drawing.Rectangle(l2 + panel1.AutoScrollPosition.X - 2, t2 + panel1.AutoScrollPosition.Y - 2, wh2 + 4, wh2 + 4);
                                                    }
                                                    // A cell that is not itself selected goes to arr2
                                                    // when it shares the selected newid. Otherwise it
                                                    // goes to arr3 when it shares the selected MD5, so a
                                                    // cell matching both lands only in arr2.
                                                    if ((_SCellObj.newid == carci_of_selected_newid) && (_SCellObj.selected != 1))
                                                    {
                                                        rs = new System.Drawing.Rectangle(l2 + panel1.AutoScrollPosition.X, t2 + panel1.AutoScrollPosition.Y, wh2, wh2);
                                                        arr2.Add(rs);
                                                    }
                                                    else if ((_SCellObj.newMD5_user_selected == carci_of_selected_image_MD5) && (_SCellObj.selected != 1))
                                                    {
                                                        rsf = new System.Drawing.Rectangle(l2 + panel1.AutoScrollPosition.X, t2 + panel1.AutoScrollPosition.Y, wh2, wh2);
                                                        arr3.Add(rsf);
                                                    }
                                                }
                                            }
                                            _dict2.Clear();
                                        }
                                        else
                                        {
                                            // Cache miss: the tile is built in an off-screen wt by
                                            // wt bitmap, drawn to screen, then saved under fn.
                                            Bitmap b = new Bitmap(wt, wt);
                                            Graphics graphics = Graphics.FromImage(b);
                                            // boolHighQualityPreview chooses bicubic, high-quality
                                            // rendering for composing tiles. Otherwise low
                                            // interpolation is used, which is faster.
                                            if (Instance.boolHighQualityPreview == true)
                                            {
                                                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                                graphics.CompositingQuality = CompositingQuality.HighQuality;
                                            }
                                            else
                                            {
                                                graphics.InterpolationMode = InterpolationMode.Low;
                                            }
                                            ArrayList _dict2 = SCellObj.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
                                            for (int j = 0; j < SCellObj.arrayList_WithAllSplittedCells.Count; j++)
                                            {
                                                {
                                                    SCellSimpleObj2 _SCellObj = dict_SourceMiniCells2_simple[(int)SCellObj.arrayList_WithAllSplittedCells[j]];
                                                    int l2 = 0;
                                                    int t2 = 0;
                                                    int wh2 = 0;
                                                    int z = 0;
                                                    z = intLastLevelSizeForView * (int)Math.Pow(2, (intLevels - _SCellObj.level) + 1);
                                                    wh2 = z;
                                                    l2 = _SCellObj.intXOfLevel * z;
                                                    t2 = _SCellObj.intYOfLevel * z;
                                                    // Each sub image is scaled to its own side and
                                                    // placed relative to the parent's corner. For
                                                    // example, a parent at l = 64 and a sub cell at l2 =
                                                    // 80 put the sub image at x = 16 inside the tile.
                                                    Bitmap bmp = ((CellImage)cellImages_2x2Box[_SCellObj.newid]).GetBitmapWithTrans();
                                                    graphics.DrawImage(bmp, l2 - l, t2 - t, wh2, wh2);
                                                    bmp.Dispose();
                                                    if (_SCellObj.selected == 1)
                                                    {
                                                        is_selected = true;
                                                        r = new System.Drawing.Rectangle(l2 + panel1.AutoScrollPosition.X - 2, t2 + panel1.AutoScrollPosition.Y - 2, wh2 + 4, wh2 + 4);
                                                    }
                                                    if ((_SCellObj.newid == carci_of_selected_newid) && (_SCellObj.selected != 1))
                                                    {
                                                        rs = new System.Drawing.Rectangle(l2 + panel1.AutoScrollPosition.X, t2 + panel1.AutoScrollPosition.Y, wh2, wh2);
                                                        arr2.Add(rs);
                                                    }
                                                    else if ((_SCellObj.newMD5_user_selected == carci_of_selected_image_MD5) && (_SCellObj.selected != 1))
                                                    {
                                                        rsf = new System.Drawing.Rectangle(l2 + panel1.AutoScrollPosition.X, t2 + panel1.AutoScrollPosition.Y, wh2, wh2);
                                                        arr3.Add(rsf);
                                                    }
                                                }
                                            }
                                            _dict2.Clear();


                                            // Colorization finds the part of the master image
                                            // under this cell. Width / size_ax gives original
                                            // pixels per top-level cell, which is then divided by
                                            // 2^(level - 2). With width 1500 and size_ax 10, level
                                            // 3 gives 150 / 2 = 75 pixels, and grid x 5 starts 375
                                            // pixels in.
                                            if (intTypeOfColorization != 0)
                                            {
                                                float my_koef_wightpart = ((float)srcRect_Of_BaseBlock_OfOriginal.Width) / ((float)size_ax);
                                                float my_koef_heightpart = ((float)srcRect_Of_BaseBlock_OfOriginal.Height) / ((float)size_by);
                                                float segment_size = (float)Math.Pow(2, SCellObj.level - 2);
                                                my_koef_wightpart = my_koef_wightpart / segment_size;
                                                my_koef_heightpart = my_koef_heightpart / segment_size;
                                                int xd = (int)(SCellObj.intXOfLevel * my_koef_wightpart);
                                                int yd = (int)(SCellObj.intYOfLevel * my_koef_heightpart);
                                                Rectangle sorcreRectRect = new Rectangle(srcRect_Of_BaseBlock_OfOriginal.Left + xd, srcRect_Of_BaseBlock_OfOriginal.Top + yd, (int)my_koef_wightpart, (int)my_koef_heightpart);
                                                Rectangle destRect = new Rectangle(0, 0, wt, wt);
                                                Bitmap bmpCurrentBlockOriginalLocColClippedResised = new Bitmap(destRect.Width, destRect.Height);
                                                Graphics graphics3 = System.Drawing.Graphics.FromImage(bmpCurrentBlockOriginalLocColClippedResised);
                                                // Lock order is cash2locker (already held), then
                                                // cashlocker, then the master image object. Both
                                                // inner locks are held only for the read that copies
                                                // the source region into a wt by wt bitmap.
                                                System.Threading.Monitor.Enter(cashlocker);
                                                lock (MainImage_1500_1500)
                                                {
                                                    graphics3.DrawImage(MainImage_1500_1500, destRect, sorcreRectRect, units);
                                                }
                                                System.Threading.Monitor.Exit(cashlocker);
                                                // The composed tile and the matching region of the
                                                // original are passed with the colorization type and
                                                // level. The returned bitmap is drawn over the whole
                                                // tile before it is shown and saved.
                                                Bitmap bmp2 = GetCurrentCellImageWithColorization(b, bmpCurrentBlockOriginalLocColClippedResised, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
                                                graphics.DrawImage(bmp2, 0, 0, wt, wt);
                                                bmp2.Dispose();
                                                bmpCurrentBlockOriginalLocColClippedResised.Dispose();
                                                graphics3.Dispose();
                                            }

                                            // The tile reaches the screen before the save is
                                            // tried, so a failed save never affects what is shown.
                                            e.DrawImage(b, l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y);

                                            // Save errors are ignored. With no file written,
                                            // File.Exists stays false and the tile is simply
                                            // rebuilt on the next paint.
                                            try
                                            {
                                                b.Save(fn);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            b.Dispose();
                                            graphics.Dispose();
                                        }

                                        // The parent cell's own selection and duplicate checks run
                                        // after its sub cells. A selected parent therefore
                                        // replaces any sub cell rectangle already held in r.
                                        if (SCellObj.selected == 1)
                                        {
                                            is_selected = true;
                                            r = new System.Drawing.Rectangle(l + panel1.AutoScrollPosition.X - 2, t + panel1.AutoScrollPosition.Y - 2, wt + 4, wt + 4);
                                        }
                                        if ((SCellObj.newid == carci_of_selected_newid) && (SCellObj.selected != 1))
                                        {

                                            rs = new System.Drawing.Rectangle(l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y, wt, wt);
                                            arr2.Add(rs);
                                        }
                                        else if ((SCellObj.newMD5_user_selected == carci_of_selected_image_MD5) && (SCellObj.selected != 1))
                                        {

                                            rsf = new System.Drawing.Rectangle(l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y, wt, wt);
                                            arr3.Add(rsf);
                                        }
                                        }
                                        finally
                                        {
                                        System.Threading.Monitor.Exit(cash2locker);
                                        }
                                    }

                                    // Unsplit cells use the same cache scheme. Here the file name
                                    // is keyed by newid instead of id and has no _devided_ marker,
                                    // so it depends on the image shown, the grid position and the
                                    // tile side.
                                    if (SCellObj.bool_firstLevel_and_Splitted == false)
                                    {
                                        System.Threading.Monitor.Enter(cash2locker);
                                        try
                                        {
                                        // The 1 by 1 bitmap is only a placeholder. Both branches
                                        // dispose it and replace it before any drawing.
                                        Image img = new Bitmap(1, 1);
                                        string fn = (GetCurrentApplicationDataFolder_TEMP() + "\\" + wt.ToString() + "_" + SCellObj.newid.ToString() + "_" + SCellObj.intXOfLevel.ToString() + "x" + SCellObj.intYOfLevel.ToString() + ".png").Replace('\\', Path.DirectorySeparatorChar);
                                        if (File.Exists(fn) == true)
                                        {
                                            e.InterpolationMode = InterpolationMode.NearestNeighbor;
                                            img.Dispose();
                                            img = new Bitmap(fn);
                                            e.DrawImage(img, l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y);
                                            img.Dispose();
                                        }
                                        else
                                        {
                                            img.Dispose();
                                            img = new Bitmap(wt, wt);
                                            Graphics graphics = Graphics.FromImage(img);
                                            if (Instance.boolHighQualityPreview == true)
                                            {
                                                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                                graphics.CompositingQuality = CompositingQuality.HighQuality;
                                            }
                                            else
                                            {
                                                graphics.InterpolationMode = InterpolationMode.Low;
                                            }
                                            // The single cell image is stretched to fill the whole
                                            // wt by wt tile.
                                            graphics.DrawImage(((CellImage)cellImages_2x2Box[SCellObj.newid]).GetBitmapWithTrans(), 0, 0, wt, wt);

                                            if (intTypeOfColorization != 0)
                                            {
                                                float my_koef_wightpart = ((float)srcRect_Of_BaseBlock_OfOriginal.Width) / ((float)size_ax);
                                                float my_koef_heightpart = ((float)srcRect_Of_BaseBlock_OfOriginal.Height) / ((float)size_by);
                                                float segment_size = (float)Math.Pow(2, SCellObj.level - 2);
                                                my_koef_wightpart = my_koef_wightpart / segment_size;
                                                my_koef_heightpart = my_koef_heightpart / segment_size;
                                                int xd = (int)(SCellObj.intXOfLevel * my_koef_wightpart);
                                                int yd = (int)(SCellObj.intYOfLevel * my_koef_heightpart);
                                                Rectangle sorcreRectRect = new Rectangle(srcRect_Of_BaseBlock_OfOriginal.Left + xd, srcRect_Of_BaseBlock_OfOriginal.Top + yd, (int)my_koef_wightpart, (int)my_koef_heightpart);
                                                Rectangle destRect = new Rectangle(0, 0, wt, wt);
                                                Bitmap bmpCurrentBlockOriginalLocColClippedResised = new Bitmap(destRect.Width, destRect.Height);
                                                Graphics graphics3 = System.Drawing.Graphics.FromImage(bmpCurrentBlockOriginalLocColClippedResised);
                                                System.Threading.Monitor.Enter(cashlocker);
                                                lock (MainImage_1500_1500)
                                                {
                                                    graphics3.DrawImage(MainImage_1500_1500, destRect, sorcreRectRect, units);
                                                }
                                                System.Threading.Monitor.Exit(cashlocker);
                                                Bitmap bmp2 = GetCurrentCellImageWithColorization((Bitmap)img, bmpCurrentBlockOriginalLocColClippedResised, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
                                                graphics.DrawImage(bmp2, 0, 0, wt, wt);
                                                bmp2.Dispose();
                                                bmpCurrentBlockOriginalLocColClippedResised.Dispose();
                                                graphics3.Dispose();
                                            }

                                            // The loop body runs once: bb becomes true whether the
                                            // save succeeds or throws. The tile is drawn to screen
                                            // once and a single save is attempted.
                                            bool bb = false;
                                            while (bb == false)
                                            {
                                                e.DrawImage((Image)img, l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y);
                                                try
                                                {
                                                    img.Save(fn);
                                                    bb = true;
                                                }
                                                catch (Exception ex)
                                                {
                                                    bb = true;
                                                }
                                            }
                                            img.Dispose();
                                            graphics.Dispose();

                                        }
                                        // Same frame and duplicate bookkeeping as in the split
                                        // branch, applied to the whole unsplit cell.
                                        if (SCellObj.selected == 1)
                                        {
                                            is_selected = true;
                                            r = new System.Drawing.Rectangle(l + panel1.AutoScrollPosition.X - 2, t + panel1.AutoScrollPosition.Y - 2, wt + 4, wt + 4);
                                        }
                                        if ((SCellObj.newid == carci_of_selected_newid) && (SCellObj.selected != 1))
                                        {
                                            rs = new System.Drawing.Rectangle(l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y, wt, wt);
                                            arr2.Add(rs);
                                        }
                                        else if ((SCellObj.newMD5_user_selected == carci_of_selected_image_MD5) && (SCellObj.selected != 1))
                                        {
                                            rsf = new System.Drawing.Rectangle(l + panel1.AutoScrollPosition.X, t + panel1.AutoScrollPosition.Y, wt, wt);
                                            arr3.Add(rsf);
                                        }
                                        }
                                        finally
                                        {
                                        System.Threading.Monitor.Exit(cash2locker);
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Frames are drawn only if some cell was selected. The selected cell gets a
                    // 2-pixel red frame just outside it and a white frame 2 pixels further out.
                    // Duplicate frames also need shouw_duplicate_images.
                    if (is_selected == true)
                    {
                        e.DrawRectangle(new Pen(Color.Red, 2), r.Left - 1 + 2, r.Top - 1 + 2, r.Width + 2 - 4, r.Height + 2 - 4);
                        e.DrawRectangle(new Pen(Color.White, 2), r.Left - 1 - 2 + 2, r.Top - 1 - 2 + 2, r.Width + 2 + 4 - 4, r.Height + 2 + 4 - 4);
                        if (shouw_duplicate_images)
                        {

                            // Cells with the same newid get a blue outline on their edge. Cells
                            // with the same MD5 get a green one. Each also gets a light gray
                            // outline one pixel further out.
                            for (int i = 0; i < arr2.Count; i++)
                            {
                                r = (System.Drawing.Rectangle)arr2[i];
                                e.DrawRectangle(new Pen(Color.Blue, 1), r.Left - 1 + 1, r.Top - 1 + 1, r.Width + 2 - 2, r.Height + 2 - 2);
                                e.DrawRectangle(new Pen(Color.LightGray, 1), r.Left - 1 - 1 + 1, r.Top - 1 - 1 + 1, r.Width + 2 + 2 - 2, r.Height + 2 + 2 - 2);
                            }
                            for (int i = 0; i < arr3.Count; i++)
                            {
                                r = (System.Drawing.Rectangle)arr3[i];
                                e.DrawRectangle(new Pen(Color.Green, 1), r.Left - 1 + 1, r.Top - 1 + 1, r.Width + 2 - 2, r.Height + 2 - 2);
                                e.DrawRectangle(new Pen(Color.LightGray, 1), r.Left - 1 - 1 + 1, r.Top - 1 - 1 + 1, r.Width + 2 + 2 - 2, r.Height + 2 + 2 - 2);
                            }
                        }
                    }

                    // Watermarks are tiled only when boolIsShowWatermarks is set and
                    // boolIsProgramRegistered is false. bPurchased is set to true just before its
                    // own test, so only those two flags decide.
                    if (boolIsShowWatermarks == true)
                    {
                        if (Instance.boolIsProgramRegistered == false)
                        {
                            bool bPurchased = true;
                            if (bPurchased)
                            {
                                // Tiles start at 10 pixels and repeat every 300 pixels across the
                                // full scroll size, not just the view. Each image is drawn at half
                                // size, with the second one 50 pixels below the first.
                                for (int x = 10; x < panel1.AutoScrollMinSize.Width; x += 300)
                                {
                                    for (int y = 10; y < panel1.AutoScrollMinSize.Height; y += 300)
                                    {
                                        try
                                        {
                                            e.DrawImage((Image)GetImageByLanguageAndName("evlalin_com"), x + panel1.AutoScrollPosition.X, y + panel1.AutoScrollPosition.Y, GetImageByLanguageAndName("evlalin_com").Width / 2, GetImageByLanguageAndName("evlalin_com").Height / 2);
                                            e.DrawImage((Image)GetImageByLanguageAndName("UnregisteredVersion"), x + panel1.AutoScrollPosition.X, y + panel1.AutoScrollPosition.Y + 50, GetImageByLanguageAndName("UnregisteredVersion").Width / 2, GetImageByLanguageAndName("UnregisteredVersion").Height / 2);
                                        }
                                        catch
                                        {
                                            // A failure shows a message box for each grid position
                                            // that fails, from inside the paint.
                                            MessageBox.Show("Error #107");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    colorSelected.Dispose();
                    colorDuplicate.Dispose();
                }
                Instance.WriteLogFile1("panel1_Paint888");
                }
                finally
                {
                // Runs even when drawing throws, so the cursor is restored and later paints are
                // not blocked forever by canredraw staying false.
                Cursor.Current = Cursors.Default;
                canredraw = true;
                }
            }
            // Cleared on every call, including calls that returned early because a paint was
            // already in progress.
            bool_istthread_Drawworking = false;
        }
        /// <summary>
        /// Redraws the given panel from any thread. Off the UI thread, the call is sent
        /// synchronously through ulSetRichTextBoxDelegate1 with the panel as argument. On the UI
        /// thread it draws directly with DrawPanel2.
        /// </summary>
        public void RedrawSafe(Panel ul)
        {
            if (this.InvokeRequired)
                this.Invoke(this.ulSetRichTextBoxDelegate1, new object[] { ul });
            else
            {

                // Graphics.FromHwnd draws straight onto the control's window outside the Paint
                // event. The using block disposes that Graphics when DrawPanel2 returns.
                IntPtr ctrlHdc = ul.Handle;

                using (Graphics gfx = Graphics.FromHwnd(ctrlHdc))
                    DrawPanel2(gfx);
            }
        }
        /// <summary>
        /// Draws panel1 directly with DrawPanel_old on the calling thread. It does not check
        /// InvokeRequired, so callers must already be on the UI thread.
        /// </summary>
        public void RedrawPanel1()
        {
            IntPtr ctrlHdc = panel1.Handle;

            using (Graphics gfx = Graphics.FromHwnd(ctrlHdc))
                DrawPanel_old(gfx);
        }
        /// <summary>
        /// Opens the help page through xdg-open. Both language branches pass the same address, so
        /// the result does not depend on strCurrentLanguage.
        /// </summary>
        public void linkLabel6_LinkClicked()
        {
            if (strCurrentLanguage == "Russian")
            {
                System.Diagnostics.Process.Start("xdg-open", "http://www.vendor.example/help/master-image.php");

            }
            else
            {
                System.Diagnostics.Process.Start("xdg-open", "http://www.vendor.example/help/master-image.php");
            }
        }
        private void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        /// <summary>
        /// The mouse-click overload is the one that opens the help page. The link-clicked overload
        /// above does nothing.
        /// </summary>
        private void linkLabel6_LinkClicked(object sender, MouseEventArgs e)
        {
            linkLabel6_LinkClicked();
        }

        /// <summary>
        /// The click handlers for linkLabel2, linkLabel3 and linkLabel1 each forward to one form
        /// action. Their MouseDown handlers are empty.
        /// </summary>
        private void linkLabel2_MouseClick(object sender, MouseEventArgs e)
        {
            this.ViewGalleryl();
        }

        private void linkLabel2_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void linkLabel3_MouseClick(object sender, MouseEventArgs e)
        {
            this.DownloadPhotoBases();
        }

        private void linkLabel3_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void linkLabel1_MouseClick(object sender, MouseEventArgs e)
        {
            this.Purchase();
        }

        private void linkLabel1_MouseDown(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Message 0x001A is the Windows setting-change notification. For SM_CONVERTIBLESLATEMODE,
        /// GetSystemMetrics returns zero in slate mode, so a nonzero value sets b_tablet_mode to
        /// false. The base WndProc is called afterwards for every message, so default handling is
        /// kept.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x001A)
            {
                int val = (int)GetSystemMetrics(MainForm.DeviceMode.SM_CONVERTIBLESLATEMODE);
                if (Convert.ToBoolean(val))
                {
                    b_tablet_mode = false;
                    update_interface();
                }
                else
                {
                    b_tablet_mode = true;
                    update_interface();
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Acts only when b_tablet_mode differs from the last applied value. The fonts, sizes and
        /// paddings set below are the same for both modes, so the mode only decides whether they
        /// are reapplied.
        /// </summary>
        public void update_interface()
        {
            if (b_tablet_mode_old != b_tablet_mode)
            {
                b_tablet_mode_old = b_tablet_mode;
                int nart;
                int sart;
                System.Drawing.Font fa;

                nart = 10;
                sart = 25;
                colorSlider1.ThumbSize = nart;
                colorSlider_sizeofphotomosaic.ThumbSize = nart;

                // A new Tahoma 8 font is created on each mode change and shared by all the
                // controls listed.
                fa = new System.Drawing.Font("Tahoma", 8);
                chackBoxShowBoxes.Font = fa;
                button1.Font = fa;
                menuStripMain.Font = fa;
                tabControl1.ItemSize = new Size(100, 35);
                tabControl1.Font = fa;
                radioButton_none.Font = fa;
                radioButton_classic.Font = fa;
                radioButton_advanced.Font = fa;
                button14.Font = fa;
                button13.Font = fa;
                checkBox1.Font = fa;
                button12.Font = fa;

                button2.Font = fa;
                button3.Font = fa;
                button16.Font = fa;
                button15.Font = fa;
                button9.Font = fa;

                button20.Font = fa;
                button17.Font = fa;
                button21.Font = fa;
                button11.Font = fa;
                checkedListBox1.Font = fa;
                numericUpDown1.Font = fa;
                button_applyOverlay.Font = fa;
                bSave.Font = fa;

                SrcViewZoomIn.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                SrcViewZoomOut.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                OutputViewZoomIn.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                OutputViewZoomMax.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                button7.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                button6.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                button5.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                button4.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                OutputViewZoomMin.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
                OutputViewZoomOut.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);


                OutputViewZoomMax.Font = fa;
                button7.Font = fa;
                button6.Font = fa;
                button5.Font = fa;
                button4.Font = fa;
                OutputViewZoomMin.Font = fa;
            }
        }
        /// <summary>
        /// Applies the interface settings first, then reads the docked and slate-mode metrics into
        /// local values.
        /// </summary>
        public void getmetriks()
        {
            int val_SM_SYSTEMDOCKED = 0;
            update_interface();
            val_SM_SYSTEMDOCKED = (int)GetSystemMetrics(MainForm.DeviceMode.SM_SYSTEMDOCKED);
            int val = (int)GetSystemMetrics(MainForm.DeviceMode.SM_CONVERTIBLESLATEMODE);
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
        }

        private void bSave_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_cid_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only acts while id_enable is true. The save button is enabled only for non-empty text
        /// that parses as Int64. For example, "123" enables it, while "12a" or a value beyond the
        /// Int64 range throws, is caught, and disables it. On failure collage_id keeps its previous
        /// value, because Parse throws before the assignment.
        /// </summary>
        private void textBox_cid_TextChanged(object sender, EventArgs e)
        {
            if (id_enable == true)
            {
                boolIsEnableSaveButton_id_entered = false;
                if (textBox_cid.Text.Length > 0)
                {
                    bool bOk = true;
                    try
                    {
                        collage_id = Int64.Parse(textBox_cid.Text);
                    }
                    catch
                    {
                        bOk = false;
                    }
                    if (bOk == true)
                    {
                        boolIsEnableSaveButton_id_entered = true;
                    }

                }
                bSave.Enabled = boolIsEnableSaveButton_id_entered;
            }
        }

        /// <summary>
        /// With must_make_grid set, this resets the source-block state and starts segmentation on a
        /// background thread. Otherwise it hands straight over to StartGenerateCollage.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            //Make mosaic
            if (must_make_grid == true)
            {                
                cell_images_collected = false;
                SaveIniParams();
                ClearTEMPFolder();
                // For each block that is both included and shown, its source bitmap is disposed
                // and IsHasCratedTheImage is cleared, so the image is made again on the next run.
                foreach (KeyValuePair<int, SourceMiniCell> entry in AllSourceBlocks_dict)
                {
                    int key = entry.Key;
                    SourceMiniCell value = entry.Value;
                    if ((value.includeToList_Black_or_white_exc == true) && (value.isShow1 == true))
                    {
                        if (value.bmpCurrentBlockSRC1 != null)
                            value.bmpCurrentBlockSRC1.Dispose();
                        value.IsHasCratedTheImage = false;
                    }
                }
                CollectAllResources();
                // The photomosaic size slider's upper limit is reset to s3 before a new run.
                colorSlider_sizeofphotomosaic.Maximum = s3;
                button8.Enabled = false;
                numericUpDown1.Enabled = false;
                button9.Enabled = false;
                flag = 0;
                numberOfSelectedImage1 = 0;
                // Both tabs are removed only if present, so pressing the button again does not
                // throw.
                if (tabControl1.TabPages.Contains(tabPage4) == true)
                {
                    tabControl1.TabPages.Remove(tabPage4);
                }
                if (tabControl1.TabPages.Contains(tabPage5) == true)
                {
                    tabControl1.TabPages.Remove(tabPage5);
                }
                is3MosaicCreated = false;
                GetProrortionsForMasterImage();
                ShowNumberOfSelectedOriginals();
                // The running flag is set before the thread starts, so a second press during
                // segmentation cannot start another thread.
                if (boolStartCreationOfMosaicFactoryRunning_Segmentation == false)
                {
                    boolStartCreationOfMosaicFactoryRunning_Segmentation = true;
                    // The progress timer sees the run start here, so a segmentation shorter
                    // than its interval still has its end reported.
                    timer3_progressbar_Tick(sender, e);
                    ChackPrevNext();
                    button8.Enabled = false;
                    numericUpDown1.Enabled = false;
                    button9.Enabled = false;
                    UpdateBSelectdZoomFont();
                    // The thread is a background thread, so it does not keep the process alive on
                    // exit. It runs method_CollectSourceCellsSegmentation at lowest priority with
                    // 0 as its argument.
                    thread_mainCreation_Segmentation = new Thread(new ParameterizedThreadStart(method_CollectSourceCellsSegmentation));
                    thread_mainCreation_Segmentation.IsBackground = true;
                    thread_mainCreation_Segmentation.Priority = System.Threading.ThreadPriority.Lowest;
                    thread_mainCreation_Segmentation.Start(0);
                }
            }
            else
            {
                StartGenerateCollage();
            }
        }
		/// <summary>
		/// Forwards mouse-down on the drawing board to DrawingBoard2_MouseDown with the same sender
		/// and arguments.
		/// </summary>
		private void drawingBoard2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            DrawingBoard2_MouseDown(sender, e);
		}
        /// <summary>
        /// Shared by the grid-type radio buttons. Each button's Tag string is the grid type, so a
        /// button without a Tag throws here. Choosing the current type again does not mark a
        /// redraw.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            string tag = ((System.Windows.Forms.RadioButton)sender).Tag.ToString();
            if (grid_type != tag)
            {
                grid_type = tag;
                parametersChanged_MustRedraw2 = true;
            }
        }
    }
}
