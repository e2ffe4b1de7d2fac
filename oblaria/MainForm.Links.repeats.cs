/*
 * Renders the scrollable mosaic preview into a Graphics for panel1 and wires a few link and
 * status-bar click handlers to navigation helpers. runPaintThread starts a background thread only
 * while bool_istthread_Drawworking is false, and DrawPanel2 clears that flag when it finishes.
 * DrawPanel2 sizes panel1's scroll area from the level settings and walks the first-level cell
 * ids. Each cell in the visible window is drawn from a PNG cache in the temporary folder, or
 * composed, optionally colorized, drawn and saved there. It then outlines the last selected cell
 * and tiles notice images when watermarks are on and the program is unregistered.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace oblaria
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Forwards the link click to the photobox navigation helper.
            gotoPhotobox();
        }

        private void toolStripStatusLabel4_Click(object sender, EventArgs e)
        {
        }

        public void GoToYoutubePlaylist()
        {
            try
            {
                // The playlist depends only on whether strCurrentLanguage is exactly "Russian";
                // every other value, including null, selects the second playlist.
                if (strCurrentLanguage == "Russian")
                {
                    // Process.Start hands the URL to the system's default handler. Any failure,
                    // such as no handler being registered, is swallowed by the empty catch below,
                    // so the click silently does nothing.
                    System.Diagnostics.Process.Start("https://youtu.be/TSkH-bCBI_o?list=PLB9P66RcSaJlDGGMCm4v-2stfvPFX-986");
                }
                else
                {
                    System.Diagnostics.Process.Start("https://youtu.be/Jjq6smxiViE?list=PLB9P66RcSaJkrNoT_pYKb6yZ6h6w-Fc4A");
                }

            }
            catch
            {

            }
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            // The status-bar label acts as a link to the language-dependent playlist.
            GoToYoutubePlaylist();
        }

        private void toolStripStatusLabel6_Click(object sender, EventArgs e)
        {
            // Forwards the status-bar click to the product page helper.
            GoToPageOfTheProduct();
        }

        public void runPaintThread()
        {
            // Starts a new thread only when none is marked as running. Repeated calls before
            // DrawPanel2 clears the flag return without doing anything.
            if (!bool_istthread_Drawworking)
            {
                // The flag is set before the thread starts, so a second call made while the thread
                // is starting up already sees it as running.
                bool_istthread_Drawworking = true;


                thread_Draw = new Thread(redrawpanel1safe);
                // As a background thread it does not keep the process alive when the form closes.
                thread_Draw.IsBackground = true;
                thread_Draw.Priority = ThreadPriority.Normal;
                thread_Draw.Start();
            }
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The WinForms paint event draws through DrawPanel_old with the event's Graphics, not
            // through DrawPanel2.
            DrawPanel_old(e.Graphics);
        }


        public void redrawpanel1safe()
        {
            // Thread entry point used by runPaintThread; it passes panel1 to RedrawSafe.
            RedrawSafe(panel1);
        }

        public void DrawPanel2(System.Drawing.Graphics e)
        {
            // Every call waits three seconds before doing anything, including calls that then find
            // canredraw false and draw nothing.
            Thread.Sleep(3000);
            // canredraw is cleared for the whole drawing pass and restored at the end, so a call
            // arriving meanwhile skips straight to clearing bool_istthread_Drawworking.
            if (canredraw)
            {
                canredraw = false;

                // The white background fill is a one-shot request: the flag is reset so only the
                // next pass clears the panel.
                if (bool_clearbackground)
                {
                    bool_clearbackground = false;

                    SolidBrush s = new SolidBrush(System.Drawing.Color.White);
                    e.FillRectangle(s, new System.Drawing.Rectangle(0, 0, panel1.Width, panel1.Height));
                    s.Dispose();
                }

                // The wait cursor covers the whole pass and is reset to the default cursor near
                // the end.
                Cursor.Current = Cursors.WaitCursor;

                Instance.WriteLogFile1("panel1_Paint");

                Rectangle rect = new Rectangle();
                bool isRectangleExists = false;
                // These two pens are disposed at the end of the drawing branch. The outline itself
                // uses separately created pens.
                Pen mypen = new Pen(Color.Red, 3);
                Pen mypen2 = new Pen(Color.Red, 7);

                int pos_x = 0;
                int pos_y = 0;
                int size_of_cell = 0;
                int size_Current_2 = 0;
                int panelwidth = panel1.Width;
                int panelheigt = panel1.Height;

                // This is the full-size edge of one top-level block, the base size doubled once
                // for each level after the first. Example: intLastLevelSizeForView 10 and
                // intLevels 3 give 10 * 2^2 = 40.
                int size_of_cell_max = intLastLevelSizeForView * (int)Math.Pow((double)2, (intLevels - 1));
                // The scroll area covers size_ax by size_by blocks. With the 40 above and size_ax
                // 5, size_by 4, the panel scrolls over 200 by 160 pixels.
                Size newSize = new Size(size_ax * size_of_cell_max, size_by * size_of_cell_max);
                panel1.AutoScrollMargin = newSize;
                panel1.AutoScrollMinSize = newSize;

                Instance.WriteLogFile1("panel1_Paint1__");
                Instance.WriteLogFile1("booltartCreationOfMosaicFactoryRunning3" + booltartCreationOfMosaicFactoryRunning3.ToString());
                // Nothing is painted while booltartCreationOfMosaicFactoryRunning3 is true; only
                // the logging, cursor reset and flag resets run.
                if (booltartCreationOfMosaicFactoryRunning3 == false)
                {
                    // Background colour choice: it starts white, and a false isBlackAreasInclude
                    // overrides to black even when isWaitAreasInclude is also false.
                    Color ccolor = new Color();
                    ccolor = Color.FromArgb(255, 255, 255);

                    Instance.WriteLogFile1("panel1_Paint11");
                    
                    if (!isWaitAreasInclude)
                    {
                        ccolor = Color.FromArgb(255, 255, 255);
                    }

                    if (!isBlackAreasInclude)
                    {
                        ccolor = Color.FromArgb(0, 0, 0);
                    }

                    // The background fill is skipped when intTypeOfAreasIncluded is 1. Otherwise
                    // the whole mosaic area is filled from the Graphics origin, without the scroll
                    // offset.
                    if (intTypeOfAreasIncluded != 1)
                    {
                        Instance.WriteLogFile1("panel1_Paint111");
                        e.FillRectangle(new SolidBrush(ccolor), 0, 0, size_ax * size_of_cell_max, size_by * size_of_cell_max);
                        Instance.WriteLogFile1("panel1_Paint112");
                    }

                    Instance.WriteLogFile1("panel1_Paint2");


                    
                    // The progress maximum and the current value below follow the index over all
                    // first-level ids, whether or not a cell is drawn.
                    progressbarCreation_max3 = array_SourceMiniCells2_FirstLevel_ids.Count;

                    for (int i = 0; i < array_SourceMiniCells2_FirstLevel_ids.Count; i++)
                    {
                        progressbarCreation_current3 = i;

                        // Each id is resolved through dict_SourceMiniCells2_simple. An id missing
                        // from the dictionary throws KeyNotFoundException out of this method.
                        int id= (int)Instance.array_SourceMiniCells2_FirstLevel_ids[i];
                        SCellSimpleObj2 scell2 = Instance.dict_SourceMiniCells2_simple[id];
                        
                        // Rechecked per cell, so if mosaic creation starts mid-pass the remaining
                        // cells are skipped while the loop still runs to the end.
                        if (!booltartCreationOfMosaicFactoryRunning3)
                        {
                            // Cell edge is the base size times 2^(intLevels - level + 1). Example:
                            // base 10 and intLevels 3 give 40 for level 2 and 20 for level 3.
                            // Position is the cell's grid index times that edge.
                            size_Current_2 = intLastLevelSizeForView * (int)Math.Pow((double)2, (intLevels - scell2.level + 1));
                            size_of_cell = size_Current_2;
                            pos_x = scell2.intXOfLevel * (size_Current_2);
                            pos_y = scell2.intYOfLevel * (size_Current_2);

                            // AutoScrollPosition is negative when scrolled, so its negation is the
                            // visible offset. A cell is kept when its top-left lies within the
                            // viewport widened by one cell edge up and left. Example: scrolled 100
                            // right, width 300, edge 40: pos_x must be from 60 to 400.
                            if ((pos_x >= -panel1.AutoScrollPosition.X - size_of_cell) && (pos_x <= -panel1.AutoScrollPosition.X + panelwidth) && (pos_y >= -panel1.AutoScrollPosition.Y - size_of_cell) && (pos_y <= -panel1.AutoScrollPosition.Y + panelheigt))
                            {
                                // Counts only visible cells. On the 101st since the last reset,
                                // the counter returns to 0 and CollectAllResources runs.
                                counter_of_clearmemory++;
                                if (counter_of_clearmemory > 100)
                                {
                                    counter_of_clearmemory = 0;
                                    CollectAllResources();
                                }

                                // Split first-level cells are drawn as a composite of their
                                // sub-cells. Their cache name includes "_devided_" and the cell's
                                // id, while unsplit cells are keyed by newid.
                                if (scell2.bool_firstLevel_and_Splitted)
                                {
                                    Monitor.Enter(cash2locker); //обязательно чтобы не поломалось 
                                    // The cache key combines the drawn edge size with the cell
                                    // identity and grid coordinates. A change of zoom, level count
                                    // or base size therefore reads and writes different files.
                                    string strFullPathToImageName = GetCurrentApplicationDataFolder_TEMP() + "\\" + @size_of_cell + @"_devided_" + scell2.id + "_" + scell2.intXOfLevel + "x" + scell2.intYOfLevel + ".png";
                                    
                                    if (System.IO.File.Exists(strFullPathToImageName))
                                    {
                                        // Nearest-neighbour interpolation is set on the target
                                        // Graphics for cached images and stays in effect for the
                                        // later drawing calls.
                                        e.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

                                        // The cached PNG is loaded, drawn at its scroll-adjusted
                                        // position and disposed at once, which releases the file.
                                        Bitmap bitmapFromCash = new Bitmap(strFullPathToImageName);
                                        e.DrawImage(bitmapFromCash, pos_x + panel1.AutoScrollPosition.X, pos_y + panel1.AutoScrollPosition.Y);
                                        bitmapFromCash.Dispose();



                                        ArrayList array_sielected_ids = scell2.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
                                        // For cached composites only the selection is recovered
                                        // from the sub-cells; their images are already in the PNG.
                                        for (int ki = 0; ki < scell2.arrayList_WithAllSplittedCells.Count; ki++)
                                        {
                                            SCellSimpleObj2 scell2_ki = dict_SourceMiniCells2_simple[(int)scell2.arrayList_WithAllSplittedCells[ki]];
                                            int size_of_cell_ki, pos_x_ki, pos_y_ki, size_Current_2_ki;
                                            size_of_cell_ki = pos_x_ki = pos_y_ki = size_Current_2_ki = 0;

                                            size_Current_2_ki = intLastLevelSizeForView * (int)Math.Pow((double)2, (intLevels - scell2_ki.level + 1));
                                            size_of_cell_ki = size_Current_2_ki;
                                            pos_x_ki = scell2_ki.intXOfLevel * (size_Current_2_ki);
                                            pos_y_ki = scell2_ki.intYOfLevel * (size_Current_2_ki);

                                            // Each selected sub-cell overwrites rect, so only the
                                            // last selected cell found in the pass gets the
                                            // outline.
                                            if (scell2_ki.selected == 1)
                                            {
                                                isRectangleExists = true;
                                                // The outline rectangle is the cell grown by 2
                                                // pixels on every side, in scrolled panel
                                                // coordinates.
                                                rect = new Rectangle(pos_x_ki + panel1.AutoScrollPosition.X - 2, pos_y_ki + panel1.AutoScrollPosition.Y - 2, size_of_cell_ki + 4, size_of_cell_ki + 4);
                                            }
                                        }
                                        array_sielected_ids.Clear();
                                    }
                                    else
                                    {
                                         
                                        // On a cache miss the composite is built in an off-screen
                                        // bitmap the size of the parent cell and later saved under
                                        // the same name.
                                        Bitmap bitmapToDraw = new Bitmap(size_of_cell, size_of_cell);
                                        Graphics grbitmapToDraw = System.Drawing.Graphics.FromImage(bitmapToDraw);

                                        // boolHighQualityPreview picks bicubic, high-quality
                                        // settings for scaling the sub-cell images; otherwise
                                        // low-quality interpolation is used.
                                        if ((Instance.boolHighQualityPreview))
                                        {
                                            grbitmapToDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                            grbitmapToDraw.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                            grbitmapToDraw.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                                            grbitmapToDraw.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                                        }
                                        else
                                        {
                                            grbitmapToDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                                        }

                                        ArrayList array_sielected_ids = scell2.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
                                        for (int ki = 0; ki < scell2.arrayList_WithAllSplittedCells.Count; ki++)
                                        {
                                            SCellSimpleObj2 scell2_ki = dict_SourceMiniCells2_simple[(int)scell2.arrayList_WithAllSplittedCells[ki]];
                                            int size_of_cell_ki, pos_x_ki, pos_y_ki, size_Current_2_ki;
                                            size_of_cell_ki = pos_x_ki = pos_y_ki = size_Current_2_ki = 0;

                                            // Sub-cells use the same edge formula with their own
                                            // level, so deeper levels are half the size per step.
                                            size_Current_2_ki = intLastLevelSizeForView * (int)Math.Pow((double)2, (intLevels - scell2_ki.level + 1));
                                            size_of_cell_ki = size_Current_2_ki;
                                            pos_x_ki = scell2_ki.intXOfLevel * (size_Current_2_ki);
                                            pos_y_ki = scell2_ki.intYOfLevel * (size_Current_2_ki);

                                            // The sub-cell's image comes from cellImages_2x2Box
                                            // keyed by newid. Each bitmap returned by
                                            // GetBitmapWithTrans is disposed right after it is
                                            // drawn.
                                            Bitmap bitmap_cell = ((CellImage)cellImages_2x2Box[scell2_ki.newid]).GetBitmapWithTrans();
                                            // Offsets are taken relative to the parent's position,
                                            // so each sub-cell lands at its place inside the
                                            // parent's bitmap.
                                            grbitmapToDraw.DrawImage(bitmap_cell, pos_x_ki-pos_x, pos_y_ki-pos_y, size_of_cell_ki, size_of_cell_ki);
                                            bitmap_cell.Dispose();

                                            if (scell2_ki.selected == 1)
                                            {
                                                isRectangleExists = true;
                                                rect = new Rectangle(pos_x_ki + panel1.AutoScrollPosition.X - 2, pos_y_ki + panel1.AutoScrollPosition.Y - 2, size_of_cell_ki + 4, size_of_cell_ki + 4);
                                            }
                                        }
                                        array_sielected_ids.Clear();

                                        // A non-zero intTypeOfColorization blends each cell with
                                        // the matching region of the source image.
                                        if (intTypeOfColorization != 0)
                                        {
                                            float kwidth = 0, kheight = 0, sxy = 0;

                                            // Source pixels per top-level block along each axis,
                                            // e.g. a 1500-wide source rectangle and size_ax 5 give
                                            // 300.
                                            kwidth = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
                                            kheight = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;

                                            // The per-block size is divided by 2^(level - 2):
                                            // level 2 keeps 300 and level 3 halves it to 150.
                                            sxy = (float)Math.Pow((double)2, (scell2.level - 2f));
                                            kwidth = (float)kwidth / sxy;
                                            kheight = (float)kheight / sxy;

                                            // Grid index times the scaled size locates the region.
                                            // Index 3 at level 3 starts 450 pixels right of the
                                            // source rectangle's left edge.
                                            int posx_Current_I_J = (int)((scell2.intXOfLevel) * kwidth);
                                            int posy_Current_I_J = (int)((scell2.intYOfLevel) * kheight);

                                            Rectangle scrRectI_J = new Rectangle(this.srcRect_Of_BaseBlock_OfOriginal.Left + posx_Current_I_J, this.srcRect_Of_BaseBlock_OfOriginal.Top + posy_Current_I_J, (int)kwidth, (int)kheight);


                                            // The source region is stretched into a square the
                                            // size of the drawn cell so it lines up with
                                            // bitmapToDraw.
                                            Rectangle destRectI_J = new Rectangle(0, 0, size_of_cell, size_of_cell);
                                            Bitmap bitmapI_J = new Bitmap(destRectI_J.Width, destRectI_J.Height);
                                            Graphics graphicsI_J = System.Drawing.Graphics.FromImage(bitmapI_J);

                                            // локинг тоже нужен
                                            lock(cashlocker)
                                            {
                                                lock (MainImage_1500_1500)
                                                {
                                                    graphicsI_J.DrawImage(MainImage_1500_1500, destRectI_J, scrRectI_J, this.units);
                                                }
                                            }

                                            // GetCurrentCellImageWithColorization blends the
                                            // composed cell with the source region using the
                                            // current colorization type and level. The result is
                                            // painted over the whole cell bitmap before it is
                                            // shown and cached.
                                            Bitmap BITM_BLEND = GetCurrentCellImageWithColorization(bitmapToDraw, bitmapI_J, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
                                            grbitmapToDraw.DrawImage(BITM_BLEND, 0, 0, size_of_cell, size_of_cell);
                                            BITM_BLEND.Dispose();
                                            bitmapI_J.Dispose();
                                            graphicsI_J.Dispose();
                                        }                                        

                                        // The finished bitmap is drawn to the target before
                                        // saving, so the cell appears even if the save fails.
                                        e.DrawImage(bitmapToDraw, pos_x + panel1.AutoScrollPosition.X, pos_y + panel1.AutoScrollPosition.Y);

                                        try
                                        {
                                            // A failed save is ignored; the cell is then simply
                                            // rebuilt on the next pass.
                                            bitmapToDraw.Save(strFullPathToImageName);
                                        }
                                        catch (System.Exception)
                                        {
                                        }

                                        bitmapToDraw.Dispose();
                                        grbitmapToDraw.Dispose();

                                    }


                                    // The parent's own selection is checked after its sub-cells,
                                    // so it wins over any selected sub-cell.
                                    if (scell2.selected == 1)
                                    {
                                        isRectangleExists = true;
                                        rect = new Rectangle(pos_x + panel1.AutoScrollPosition.X - 2, pos_y + panel1.AutoScrollPosition.Y - 2, size_of_cell + 4, size_of_cell + 4);
                                    }
                                    // Releases the cash2locker taken for this cell, pairing with
                                    // the Enter above in the same branch.
                                    Monitor.Exit(cash2locker);
                                }
                                

                                // Unsplit cells use a cache name keyed by newid, without
                                // "_devided_", and draw a single cell image.
                                if (!scell2.bool_firstLevel_and_Splitted)
                                {
                                    // Held across the exists check, the load or build, and the
                                    // save, so these steps for one cache file are serialised with
                                    // any other holder of cash2locker.
                                    Monitor.Enter(cash2locker); //обязательно чтобы не поломалось 

                                    Bitmap bitmapToDraw = new Bitmap(1, 1);

                                    string kstrFullPathToImageName = GetCurrentApplicationDataFolder_TEMP() + "\\" + @size_of_cell + "_" + scell2.newid + "_" + scell2.intXOfLevel+"x"+scell2.intYOfLevel+ ".png";
                                    
                                    if (System.IO.File.Exists(kstrFullPathToImageName))
                                    {
                                        e.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

                                        // The cached PNG is drawn at its scroll-adjusted position
                                        // and disposed immediately.
                                        bitmapToDraw = new Bitmap(kstrFullPathToImageName);
                                        e.DrawImage(bitmapToDraw,pos_x + panel1.AutoScrollPosition.X, pos_y + panel1.AutoScrollPosition.Y);
                                        bitmapToDraw.Dispose();
                                    }
                                    else
                                    {   
                                        bitmapToDraw = new Bitmap(size_of_cell, size_of_cell);
                                        Graphics grbitmapToDraw = System.Drawing.Graphics.FromImage(bitmapToDraw);
                                        if ((Instance.boolHighQualityPreview))
                                        {
                                            grbitmapToDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                            grbitmapToDraw.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                            grbitmapToDraw.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                                            grbitmapToDraw.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                                        }
                                        else
                                        {
                                            grbitmapToDraw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                                        }

                                        // The single cell image is stretched to fill the cell
                                        // square.
                                        grbitmapToDraw.DrawImage(((CellImage)cellImages_2x2Box[scell2.newid]).GetBitmapWithTrans(), 0, 0, size_of_cell, size_of_cell);

                                        // Same colorization as for split cells: the source region
                                        // is located from the cell's level and grid index, then
                                        // blended over the cell.
                                        if (intTypeOfColorization != 0)
                                        {
                                            float kwidth = 0, kheight = 0, sxy = 0;

                                            kwidth = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
                                            kheight = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;

                                            sxy = (float)Math.Pow((double)2, (scell2.level - 2f));
                                            kwidth = (float)kwidth / sxy;
                                            kheight = (float)kheight / sxy;

                                            int posx_Current_I_J = (int)((scell2.intXOfLevel) * kwidth);
                                            int posy_Current_I_J = (int)((scell2.intYOfLevel) * kheight);

                                            Rectangle scrRectI_J = new Rectangle(this.srcRect_Of_BaseBlock_OfOriginal.Left + posx_Current_I_J, this.srcRect_Of_BaseBlock_OfOriginal.Top + posy_Current_I_J, (int)kwidth, (int)kheight);


                                            Rectangle destRectI_J = new Rectangle(0, 0, size_of_cell, size_of_cell);
                                            Bitmap bitmapI_J = new Bitmap(destRectI_J.Width, destRectI_J.Height);
                                            Graphics graphicsI_J = System.Drawing.Graphics.FromImage(bitmapI_J);

                                            lock (cashlocker)
                                            {
                                                lock (MainImage_1500_1500)
                                                {
                                                    graphicsI_J.DrawImage(MainImage_1500_1500, destRectI_J, scrRectI_J, this.units);
                                                }
                                            }

                                            Bitmap BITM_BLEND = GetCurrentCellImageWithColorization(bitmapToDraw, bitmapI_J, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
                                            grbitmapToDraw.DrawImage(BITM_BLEND, 0, 0, size_of_cell, size_of_cell);
                                            BITM_BLEND.Dispose();
                                            bitmapI_J.Dispose();
                                            graphicsI_J.Dispose();
                                        }

                                        // Shown before saving, so a write failure only costs the
                                        // cache entry.
                                        e.DrawImage(bitmapToDraw, pos_x + panel1.AutoScrollPosition.X, pos_y + panel1.AutoScrollPosition.Y);

                                        try
                                        {
                                            bitmapToDraw.Save(kstrFullPathToImageName);
                                        }
                                        catch (System.Exception)
                                        {
                                        }

                                        bitmapToDraw.Dispose();
                                        grbitmapToDraw.Dispose();
                                    }
                                    

                                    // The outline rect from an unsplit cell replaces any earlier
                                    // selection, keeping only the last one found.
                                    if (scell2.selected == 1)
                                    {
                                        isRectangleExists = true;
                                        rect = new Rectangle(pos_x + panel1.AutoScrollPosition.X - 2, pos_y + panel1.AutoScrollPosition.Y - 2, size_of_cell + 4, size_of_cell + 4);
                                    }
                                    Monitor.Exit(cash2locker);
                                }
                            }
                        }
                    }

                    // The outline is drawn after all cells so no cell covers it. Example: a cell
                    // at 100 with edge 40 gives rect 98 and 44, a red frame at 99 sized 42 and a
                    // white frame at 97 sized 46.
                    if (isRectangleExists)
                    {
                        e.DrawRectangle(new Pen(Color.Red, 2), rect.Left - 1+2, rect.Top - 1 + 2, rect.Width + 2 - 4, rect.Height + 2 - 4);
                        e.DrawRectangle(new Pen(Color.White, 2), rect.Left - 3 + 2, rect.Top - 3 + 2, rect.Width + 6 - 4, rect.Height + 6 - 4);
                    }

                    // Notice images are tiled every 300 pixels across the whole scroll area,
                    // starting at 10. The tiles are offset by the scroll position, so they move
                    // with the mosaic.
                    if (boolIsShowWatermarks && (Instance.boolIsProgramRegistered != true))
                    {
                        bool rund = true;
                        if (rund)
                        {

                            for (int ik = 10; ik < panel1.AutoScrollMinSize.Width; ik += 300)
                            {
                                for (int jk = 10; jk < panel1.AutoScrollMinSize.Height; jk += 300)
                                {
                                    try
                                    {
                                        // Both images are drawn at half their stored size, the
                                        // second 50 pixels below the first.
                                        e.DrawImage((Image)GetImageByLanguageAndName("evlalin_com"), ik + panel1.AutoScrollPosition.X, jk + panel1.AutoScrollPosition.Y, GetImageByLanguageAndName("evlalin_com").Width / 2, GetImageByLanguageAndName("evlalin_com").Height / 2);
                                        e.DrawImage((Image)GetImageByLanguageAndName("UnregisteredVersion"), ik + panel1.AutoScrollPosition.X, jk + panel1.AutoScrollPosition.Y + (50), GetImageByLanguageAndName("UnregisteredVersion").Width / 2, GetImageByLanguageAndName("UnregisteredVersion").Height / 2);
                                    }
                                    catch
                                    {
                                        // Any failure while drawing a tile shows a message box for
                                        // each failing tile position.
                                        MessageBox.Show("Error #107");
                                    }
                                }
                            }

                        }
                    }
                    mypen.Dispose();
                    mypen2.Dispose();
                }
                Instance.WriteLogFile1("panel1_Paint888");
                // Cursor and canredraw are restored whether or not the mosaic branch ran, which
                // lets the next call draw.
                Cursor.Current = Cursors.Default;
                canredraw = true;
            }
            // Cleared on every exit path, including calls skipped by canredraw, so runPaintThread
            // may start another thread.
            bool_istthread_Drawworking = false;
        }

    }
}
