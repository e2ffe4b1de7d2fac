/*
 * Renders the photomosaic preview onto a scrolling panel and handles a set of form events.
 * DrawPanel_old walks the first-level cells and draws only those near the visible viewport. For
 * each such cell it reuses a tile PNG cached in a temporary folder, or builds the tile, optionally
 * colorizes it and saves it. It then overlays selection frames and, when enabled for unregistered
 * copies, a tiled watermark. RedrawPanel1 and RedrawSafe create a Graphics on a panel's window and
 * call a painter; WndProc re-reads the convertible slate mode on setting changes, and
 * update_interface restyles controls when that mode flips. The remaining handlers validate the
 * collage id, start segmentation on a low-priority background thread or collage generation, and
 * record the chosen grid type.
 */
#region Using Directives
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using ColorSlider;
using System.Runtime;
using System.Linq;
using System.CodeDom.Compiler;
#endregion

namespace oblaria
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm:Form
	{
		/// <summary>
		/// Paints the mosaic preview into the given Graphics, which RedrawPanel1 takes from
		/// panel1's window. The canredraw flag makes a call that arrives while another one is
		/// inside the body skip all drawing; in either case bool_istthread_Drawworking is cleared
		/// at the end.
		/// </summary>
		public void DrawPanel_old(Graphics e)
		{
			if(canredraw){
			    // Cleared before any work and set back only at the end, so a call that arrives in
			    // between sees false and skips the whole body.
			    canredraw = false;
			    
			    // One-shot request: the flag is consumed here, so the white fill of the visible
			    // panel area happens on this pass only.
			    if(bool_clearbackground){
			        bool_clearbackground = false;
			        SolidBrush b = new SolidBrush(Color.White);
			        e.FillRectangle(b, new Rectangle(0, 0, panel1.Width, panel1.Height));
			        b.Dispose();
			    }
			    // The wait cursor stays until the end of the body, where it is reset to the
			    // default.
			    Cursor.Current = Cursors.WaitCursor;
				
				Instance.WriteLogFile1("panel1_Paint");
				Rectangle newrectsel, rect2, rect3;
				rect2 = new Rectangle();
				rect3 = new Rectangle();
				newrectsel = new Rectangle();
				ArrayList rectarray2 = new ArrayList();
				ArrayList rectarray_yzh = new ArrayList();
				
				
				// признак того что есть выделенная img
				bool boolIs1ImegSelected = false;
				
				Pen p = new Pen(Color.Red, 3);
				Pen p2 = new Pen(Color.Red, 7);
				
				int curr_x = 0;
				int curr_y=0;
				int curr_size=0;
				int curr_newsize=0;
				
				int vis_w = panel1.Width;
				int vis_h = panel1.Height;
				// Base unit of the scrollable area: intLastLevelSizeForView doubled intLevels − 1
				// times. With intLastLevelSizeForView 8 and intLevels 3, lastsize is 8 × 4 = 32.
				int lastsize = intLastLevelSizeForView * (int)Math.Pow(2, (intLevels - 1));
				// The scroll area is size_ax by size_by units of lastsize pixels; setting it as
				// AutoScrollMinSize lets the panel scroll over the whole mosaic while only the
				// viewport is drawn. With size_ax 12 and lastsize 32 the width is 384.
				Size currsz2 = new Size(size_ax * lastsize, size_by * lastsize);
				panel1.AutoScrollMargin = currsz2;
				panel1.AutoScrollMinSize = currsz2;
				
				Instance.WriteLogFile1("panel1_Paint1__");
				Instance.WriteLogFile1("booltartCreationOfMosaicFactoryRunning3"+booltartCreationOfMosaicFactoryRunning3.ToString());
				// While this factory flag is set, nothing below is drawn, neither background,
				// cells, frames nor watermarks; only the cursor and the flags are reset.
				if(!booltartCreationOfMosaicFactoryRunning3){
					
				    
				    // Background colour: white by default, black when isBlackAreasInclude is
				    // false. That test runs last, so black wins over the white chosen for
				    // isWaitAreasInclude.
				    Color current_fill_color = new Color(); 
				    current_fill_color = Color.FromArgb(255,255,255);
				    Instance.WriteLogFile1("panel1_Paint11");
				    if(!isWaitAreasInclude){
				        current_fill_color = Color.FromArgb(255,255,255);                        // если не нужны wait то белый
				    }
				    
				    if(!isBlackAreasInclude){
				        current_fill_color = Color.FromArgb(0,0,0);                              // если не нужны black то черный                                    
				    }
				    
					// When intTypeOfAreasIncluded is 1 the background is not filled, so earlier
					// pixels stay wherever no cell is drawn.
					if(intTypeOfAreasIncluded!=1){
					    Instance.WriteLogFile1("panel1_Paint111");
        				e.FillRectangle(new SolidBrush(current_fill_color), 0, 0, size_ax * lastsize, size_by * lastsize);
        				Instance.WriteLogFile1("panel1_Paint112");
					}
					
					Instance.WriteLogFile1("panel1_Paint2");
					
					// Progress is published through progressbarCreation_max3 and
					// progressbarCreation_current3, one step per first-level id.
					progressbarCreation_max3 = array_SourceMiniCells2_FirstLevel_ids.Count;
					for(int xm = 0; xm < array_SourceMiniCells2_FirstLevel_ids.Count; xm++)
					{
					    progressbarCreation_current3 = xm;
		 				// The ArrayList entry is unboxed to int and used as the key into
		 				// dict_SourceMiniCells2_simple.
		 				int current_id = (int)Instance.array_SourceMiniCells2_FirstLevel_ids[xm];
						// обмен между 2 и 1 цикла
						SCellSimpleObj2 mtest = Instance.dict_SourceMiniCells2_simple[current_id];
						// Rechecked on every iteration, so setting the factory flag mid-loop stops
						// further cells from being drawn while the frames and watermark code still
						// follow.
						if(!booltartCreationOfMosaicFactoryRunning3){
						    // A cell's pixel edge doubles for each level toward the top. With
						    // lastsize 32 and intLevels 3, a level 3 cell is 32 × 2 = 64 px and a
						    // level 1 cell 32 × 8 = 256 px; its position is its grid index times
						    // that edge.
						    curr_newsize = lastsize * (int) Math.Pow(2, (intLevels - mtest.level+1));
						    curr_size = curr_newsize;
						    curr_x = mtest.intXOfLevel * curr_newsize;
						    curr_y = mtest.intYOfLevel * curr_newsize;
						    
						    // Viewport culling: AutoScrollPosition is negative when scrolled, so
						    // −X is the scroll offset. A cell passes when its left edge lies
						    // between one cell width before the offset and the right edge of the
						    // view; with offset 500, cell 64 and view 800, x from 436 to 1300
						    // passes. The same test is applied vertically.
						    if(curr_x >= (-panel1.AutoScrollPosition.X- curr_size) && curr_x <= (-panel1.AutoScrollPosition.X + vis_w) && curr_y >= (-panel1.AutoScrollPosition.Y- curr_size) && curr_y <= (-panel1.AutoScrollPosition.Y + vis_h)){
        
                               // Calls CollectAllResources after every 101 visible cells and
                               // restarts the count; the counter is a field, so the count carries
                               // over between redraws.
                               counter_of_clearmemory++;
                               if(counter_of_clearmemory > 100){
                                counter_of_clearmemory =0;
                                CollectAllResources();
                               }
						        // draw dirrectly on cashed bitmap
						        
						       if(mtest.bool_firstLevel_and_Splitted){
						            // cash2locker is held for the whole cell, from the cache
						            // lookup through saving the tile and gathering frames, and is
						            // released at the end of this block.
						            System.Threading.Monitor.Enter(cash2locker);
							               	string pathname = GetCurrentApplicationDataFolder_TEMP()+"\\"+curr_size+"_devided_" + mtest.id+"_"+ mtest.intXOfLevel+"x"+ mtest.intYOfLevel+".png";
							                // Cache hit: the saved tile is drawn at 1:1 with
							                // nearest-neighbour, so no resampling happens; only
							                // the frame rectangles still have to be gathered from
							                // the child cells.
							                if (File.Exists(pathname)){
							                   e.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
							                   Bitmap b = new Bitmap(pathname);
							                   e.DrawImage(b, curr_x + panel1.AutoScrollPosition.X, curr_y + panel1.AutoScrollPosition.Y);
							                   b.Dispose();

							                   // выделения для всех клеток, использованных для покрытия этой части
							                   ArrayList list1 = mtest.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
							                   // Each child's own position and size are recomputed
							                   // from its level, because the frames outline the
							                   // children rather than the parent.
							                   for(int pp = 0; pp < mtest.arrayList_WithAllSplittedCells.Count; pp++){
							                       SCellSimpleObj2 mtest2 = dict_SourceMiniCells2_simple[(int)mtest.arrayList_WithAllSplittedCells[pp]];
							                       int curr_size1 = lastsize * (int)Math.Pow(2, (intLevels - mtest2.level+1));
							                       int curr_x1 = mtest2.intXOfLevel * curr_size1;
							                       int curr_y1 = mtest2.intYOfLevel * curr_size1;

							                       // Only one selected frame is kept: a later selected
							                       // cell overwrites newrectsel. The frame is grown by
							                       // 2 px on every side.
							                       if(mtest2.selected == 1){
							                           boolIs1ImegSelected = true;
							                           newrectsel = new Rectangle(curr_x1 + panel1.AutoScrollPosition.X - 2, curr_y1 + panel1.AutoScrollPosition.Y - 2, curr_size1 + 4, curr_size1 + 4); // селектед img
							                       }
							                       // A non-selected cell counts as a duplicate when it
							                       // uses the same image id as the selection; only when
							                       // it does not, a match on the user-selected MD5 puts
							                       // it in the second list, so each cell lands in at
							                       // most one list.
							                       if(mtest2.newid == carci_of_selected_newid && mtest2.selected != 1){
							                           rect2 = new Rectangle(curr_x1 + panel1.AutoScrollPosition.X, curr_y1 + panel1.AutoScrollPosition.Y, curr_size1, curr_size1); // дубликты выделенной img
							                           rectarray2.Add(rect2);
							                       }else if(mtest2.newMD5_user_selected == carci_of_selected_image_MD5 && mtest2.selected != 1){
							                           rect3 = new Rectangle(curr_x1 + panel1.AutoScrollPosition.X, curr_y1 + panel1.AutoScrollPosition.Y, curr_size1, curr_size1); // выделенные юзером
							                           rectarray_yzh.Add(rect3);
							                       }
							                   }
							                   list1.Clear();
							                }else{
							                   // Cache miss: the tile is composed off-screen in a
							                   // bitmap of the parent's size, with each child drawn
							                   // at its offset from the parent's top-left corner.
							                   Bitmap bmp = new Bitmap(curr_size, curr_size); 
							                   // нужно нарисовать сначала ВСЕ КЛЕТКИ, использованные для покрытия этой части - мы их взяли из данной + дочерние, все в одном списке
                                            ArrayList list2 = new ArrayList();
                                            list2 = mtest.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);

                                            Graphics gr = Graphics.FromImage(bmp);

                                            // The high-quality switch sets bicubic interpolation
                                            // plus high-quality smoothing, pixel offset and
                                            // compositing; otherwise only low interpolation is
                                            // set.
                                            if(Instance.boolHighQualityPreview){
                                        		gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                        		gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        		gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                                        		gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                                            }else{
                                                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                                            }

                                            for(int pp = 0; pp < mtest.arrayList_WithAllSplittedCells.Count; pp++){

                                                SCellSimpleObj2 mtest2 = dict_SourceMiniCells2_simple[(int)mtest.arrayList_WithAllSplittedCells[pp]];

                                                // определяем позиции
                                                int curr_x1, curr_y1, curr_size1, curr_newsize1;
                                                curr_x1=0;curr_y1 = 0; curr_size1 = 0; curr_newsize1  = 0;
                                                curr_newsize1 = lastsize * (int)Math.Pow(2, (intLevels - mtest2.level+1));
                                                curr_size1 = curr_newsize1;
                                                curr_x1 = mtest2.intXOfLevel * curr_newsize1;
                                                curr_y1 = mtest2.intYOfLevel * curr_newsize1;
                                                
                                                // CellImage entries are looked up by newid; the
                                                // bitmap from GetBitmapWithTrans is disposed right
                                                // after it is drawn.
                                                Bitmap imgcell2tmp1 = ((CellImage)(cellImages_2x2Box[mtest2.newid])).GetBitmapWithTrans();
                                                // Child offset relative to the parent: a level 3
                                                // child at grid index 5 with edge 64 has x 320;
                                                // inside a 128 px parent at x 256 it is drawn at 64.
                                                gr.DrawImage(imgcell2tmp1, curr_x1 - curr_x, curr_y1 - curr_y, curr_size1, curr_size1);
                                                imgcell2tmp1.Dispose();

                                                if(mtest2.selected == 1){
                                                    boolIs1ImegSelected = true;
                                                     newrectsel = new Rectangle(curr_x1 + panel1.AutoScrollPosition.X - 2, curr_y1 + panel1.AutoScrollPosition.Y - 2, curr_size1 + 4, curr_size1 + 4); // селектед img
                                                }
                                                if(mtest2.newid == carci_of_selected_newid && mtest2.selected != 1){
                                                    rect2 = new Rectangle(curr_x1 + panel1.AutoScrollPosition.X, curr_y1 + panel1.AutoScrollPosition.Y, (curr_size1), (curr_size1)); // дубликты выделенной img
                                                    rectarray2.Add(rect2);
                                                }else{
                                                      if(mtest2.newMD5_user_selected == carci_of_selected_image_MD5 && mtest2.selected != 1){
                                                        rect3 = new Rectangle(curr_x1 + panel1.AutoScrollPosition.X, curr_y1 + panel1.AutoScrollPosition.Y, (curr_size1), (curr_size1)); // выделенные юзером
                                                        rectarray_yzh.Add(rect3);
                                                    }
                                                }  

                                            }
                                            list2.Clear();

                                            // картинка и квадратик translucent - splitted
                                            if(intTypeOfColorization != 0){
                                                // Source crop: the base block is divided into
                                                // size_ax by size_by parts, then halved once per
                                                // level above 2. With a 1200 px wide block, size_ax
                                                // 12 and level 3 that is 100 / 2 = 50 px per cell,
                                                // and a cell at index 5 starts 250 px in.
                                                float widthd = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
                                                float heightd = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;

                                                float koef2 = (float)Math.Pow(2, (mtest.level - 2));
                                                widthd = widthd / koef2;
                                                heightd = heightd / koef2;
                                                int curr_x0 = (int)(mtest.intXOfLevel * widthd);
                                                int curr_y0 = (int)(mtest.intYOfLevel * heightd);
                                                Rectangle src_4x4_debug = new Rectangle(srcRect_Of_BaseBlock_OfOriginal.Left + curr_x0, srcRect_Of_BaseBlock_OfOriginal.Top + curr_y0, (int)widthd, (int)heightd);                                                



                                                // The crop is scaled into a bitmap of the tile's
                                                // size, so both bitmaps passed to
                                                // GetCurrentCellImageWithColorization have equal
                                                // dimensions.
                                                Rectangle rect111 = new Rectangle(0,0,curr_size,curr_size);
                                                Bitmap backsrcbmp = new Bitmap(rect111.Width, rect111.Height);
                                                Graphics gr1 = Graphics.FromImage(backsrcbmp);
                                                // The source image is read while holding both
                                                // cashlocker and a lock on the image object itself.
                                                System.Threading.Monitor.Enter(cashlocker);
                                                lock(MainImage_1500_1500){
                                                    gr1.DrawImage(MainImage_1500_1500, rect111, src_4x4_debug , units);
                                                }
                                                System.Threading.Monitor.Exit(cashlocker);

                                                Bitmap bmpcolorized = GetCurrentCellImageWithColorization(bmp, backsrcbmp, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
                                                // The colorized result is painted over the composite
                                                // and fills the whole tile.
                                                gr.DrawImage(bmpcolorized,0,0,curr_size,curr_size);
                                                bmpcolorized.Dispose();
                                                backsrcbmp.Dispose();
                                                gr1.Dispose();
                                            }
							                // The finished tile is shown first and then written to
							                // the cache file.
							                e.DrawImage(bmp, curr_x  + panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y);
							                try{
							                    // A successful save lets later redraws take the
							                    // cache-hit path; a failed save is ignored, and the
							                    // tile is rebuilt on the next redraw.
							                    bmp.Save(pathname);
							                }catch(Exception e8){}  // это трогать не трогать, иначе будет будет плохо для накапливания    
							                bmp.Dispose();	
							                gr.Dispose();
							            }
							           
							            // The parent cell is checked after its children, so a
							            // selected parent replaces any frame a child set.
							            if(mtest.selected == 1){
                                            boolIs1ImegSelected = true;
                                             newrectsel = new Rectangle(curr_x+ panel1.AutoScrollPosition.X - 2, curr_y  + panel1.AutoScrollPosition.Y - 2, curr_size + 4, curr_size + 4); // селектед img
                                        }
                                        
                                        if(mtest.newid == carci_of_selected_newid && mtest.selected != 1){
                                            rect2 = new Rectangle(curr_x  + panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y, (curr_size), (curr_size)); // дубликты выделенной img
                                            rectarray2.Add(rect2);
                                        }else{
                                              if(mtest.newMD5_user_selected == carci_of_selected_image_MD5 && mtest.selected != 1){
                                                rect3 = new Rectangle(curr_x  + panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y, curr_size, curr_size); // выделенные юзером
                                                rectarray_yzh.Add(rect3);
                                            }
                                        }   

							            System.Threading.Monitor.Exit(cash2locker);
						       }  
						        
						       // Unsplit cells are one image scaled to the cell; their cache file
						       // is keyed by image id instead of cell id, plus size and position,
						       // so cells with the same image, size and position share one file.
						       if(!mtest.bool_firstLevel_and_Splitted){ 
						               
						            System.Threading.Monitor.Enter(cash2locker);
						            Bitmap bmp = new Bitmap(1,1); 
							        string pathname = GetCurrentApplicationDataFolder_TEMP()+"\\"+curr_size+"_"+ mtest.newid+"_"+ mtest.intXOfLevel+"x"+ mtest.intYOfLevel+".png";
							
							         if (File.Exists(pathname))
							            {
							                   e.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
							                   bmp = new Bitmap(pathname);
							                   e.DrawImage(bmp, curr_x+ panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y);
							                   bmp.Dispose();
							            }else{
							                   bmp = new Bitmap(curr_size, curr_size);
							                   Graphics gr = Graphics.FromImage(bmp);

                                            if(Instance.boolHighQualityPreview){
                                        		gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                        		gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        		gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                                        		gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                                            }else{
                                        		gr.InterpolationMode =	System.Drawing.Drawing2D.InterpolationMode.Low;
                                            }    
							        

							                   // The whole cell is one image stretched to curr_size
							                   // by curr_size.
							                   gr.DrawImage(((CellImage)(cellImages_2x2Box[mtest.newid])).GetBitmapWithTrans(), 0, 0, curr_size, curr_size);
							                      //add colorization 
                                            if(intTypeOfColorization != 0){
                                                float widthd = (float)srcRect_Of_BaseBlock_OfOriginal.Width / (float)size_ax;
                                                float heightd = (float)srcRect_Of_BaseBlock_OfOriginal.Height / (float)size_by;

                                                // Same crop arithmetic as for split cells: level 2
                                                // uses the full per-cell size and each further level
                                                // halves it.
                                                float koef2 = (float)Math.Pow(2, (mtest.level - 2));
                                                widthd = widthd / koef2;
                                                heightd = heightd / koef2;
                                                int curr_x0 = (int)(mtest.intXOfLevel * widthd);
                                                int curr_y0 = (int)(mtest.intYOfLevel * heightd);
                                                Rectangle src_4x4_debug = new Rectangle(srcRect_Of_BaseBlock_OfOriginal.Left + curr_x0, srcRect_Of_BaseBlock_OfOriginal.Top + curr_y0, (int)widthd, (int)heightd);                                                



                                                Rectangle rect1112 = new Rectangle(0,0,curr_size,curr_size);
                                                Bitmap backsrcbmp = new Bitmap(rect1112.Width, rect1112.Height);
                                                Graphics gr1 = Graphics.FromImage(backsrcbmp);
                                                System.Threading.Monitor.Enter(cashlocker);
                                                lock(MainImage_1500_1500){
                                                    gr1.DrawImage(MainImage_1500_1500, rect1112, src_4x4_debug , units);
                                                }
                                                System.Threading.Monitor.Exit(cashlocker);

                                                Bitmap bmpcolorized = GetCurrentCellImageWithColorization(bmp, backsrcbmp, Instance.intTypeOfColorization, Instance.intLevelOfColorization);
                                                gr.DrawImage(bmpcolorized,0,0,curr_size,curr_size);
                                                bmpcolorized.Dispose();
                                                backsrcbmp.Dispose();
                                                gr1.Dispose();
                                            }
                                               
                                               
							                   // Both the success path and the catch set isbreak,
							                   // so the loop body runs exactly once: draw, then try
							                   // to cache.
							                   bool isbreak = false;
							                   while(!isbreak){
							                       e.DrawImage(bmp, curr_x + panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y);
							                       try{
							                         bmp.Save(pathname);
							                         isbreak = true;
							                       }catch(Exception e8){isbreak = true;}  // это трогать не трогать, иначе будет будет плохо для накапливания
							                   }	                    
							                   bmp.Dispose();	
							                   gr.Dispose();
							            }
							            // Frame gathering for an unsplit cell uses its own bounds,
							            // with the same precedence as above: selected, then same
							            // image id, then MD5 match.
							            if(mtest.selected == 1){
                                            boolIs1ImegSelected = true;
                                             newrectsel = new Rectangle(curr_x+ panel1.AutoScrollPosition.X - 2, curr_y  + panel1.AutoScrollPosition.Y - 2, curr_size + 4, curr_size + 4); // селектед img
                                        }
                                        
                                        if(mtest.newid == carci_of_selected_newid && mtest.selected != 1){
                                            rect2 = new Rectangle(curr_x  + panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y, (curr_size), (curr_size)); // дубликты выделенной img
                                            rectarray2.Add(rect2);
                                        }else{
                                              if(mtest.newMD5_user_selected == carci_of_selected_image_MD5 && mtest.selected != 1){
                                                rect3 = new Rectangle(curr_x  + panel1.AutoScrollPosition.X, curr_y  + panel1.AutoScrollPosition.Y, curr_size, curr_size); // выделенные юзером
                                                rectarray_yzh.Add(rect3);
                                            }
                                        }  
							            System.Threading.Monitor.Exit(cash2locker); 
						       }     
						    }
						}
					}
					// выделялки
					// если есть выделенная одна img - то получает newrectsel, после одного цикла ее рисуем
					if(boolIs1ImegSelected){
					    // The stored frame starts at x − 2 with width size + 4. The red 2 px
					    // outline is drawn at x − 1 with width size + 2 and the white one at x − 3
					    // with width size + 6, so a white ring surrounds the red one.
					    e.DrawRectangle(new Pen(Color.Red, 2), newrectsel.Left - 1 + 2, newrectsel.Top - 1 + 2, newrectsel.Width + 2 - 4, newrectsel.Height + 2 - 4); 
                        e.DrawRectangle(new Pen(Color.White, 2), newrectsel.Left - 3 + 2, newrectsel.Top - 3 + 2, newrectsel.Width + 6 - 4, newrectsel.Height + 6 - 4); 
 
					    // Duplicate and user-selected frames are drawn only when a selected cell
					    // was seen in this pass and shouw_duplicate_images is set.
					    if(shouw_duplicate_images){
                            // если есть выделенные img дубликты по grid  - синих
                            for(int uj = 0;uj < rectarray2.Count; uj++){
                                rect2 = (Rectangle)rectarray2[uj];
                                // Blue outline on the cell's own bounds plus a light grey one a
                                // pixel outside; the green loop below does the same for MD5
                                // matches.
                                e.DrawRectangle(new Pen(Color.Blue, 1), rect2.Left - 1 + 1, rect2.Top - 1 + 1, rect2.Width + 2 - 2, rect2.Height + 2 - 2);
                                e.DrawRectangle(new Pen(Color.LightGray, 1), rect2.Left - 2 + 1, rect2.Top - 2 + 1, rect2.Width + 4 - 2, rect2.Height + 4 - 2);
                            }
                            // если есть выделенные duplikats
                            for(int uj = 0;uj < rectarray_yzh.Count; uj++){
                                rect2 = (Rectangle)rectarray_yzh[uj];
                                e.DrawRectangle(new Pen(Color.Green, 1), rect2.Left - 1 + 1, rect2.Top - 1 + 1, rect2.Width + 2 - 2, rect2.Height + 2 - 2);
                                e.DrawRectangle(new Pen(Color.LightGray, 1), rect2.Left - 2 + 1, rect2.Top - 2 + 1, rect2.Width + 4 - 2, rect2.Height + 4 - 2);
                            }
                        }
					}
					
					// watermarks logo - если незарегано, рисуем вотермарки
					if(boolIsShowWatermarks && !Instance.boolIsProgramRegistered){
					    
						bool isministrialfrequency = true;
						if(isministrialfrequency){
							// Watermarks are tiled every 300 px from 10 across the full scroll
							// size, shifted by the scroll position, at half their image size, with
							// the second image 50 px below the first.
							for(int tx = 10;tx < (int)(panel1.AutoScrollMinSize.Width);tx+=300)
					        for(int ty = 10;ty < (int)(panel1.AutoScrollMinSize.Height);ty+=300){

                                // An exception while drawing one tile shows an error box for that
                                // tile, and the loop continues with the next.
                                try{
                                    e.DrawImage(GetImageByLanguageAndName("evlalin_com"),tx + panel1.AutoScrollPosition.X,ty + panel1.AutoScrollPosition.Y, GetImageByLanguageAndName("evlalin_com").Width/2, GetImageByLanguageAndName("evlalin_com").Height/2);
                                    e.DrawImage(GetImageByLanguageAndName("UnregisteredVersion"),tx + panel1.AutoScrollPosition.X,ty + panel1.AutoScrollPosition.Y + 50, GetImageByLanguageAndName("UnregisteredVersion").Width/2, GetImageByLanguageAndName("UnregisteredVersion").Height/2);

                               }catch{MessageBox.Show("Error #107");}
					        }
						}
				    }
					p.Dispose();
				    p2.Dispose();
				}
				
			Instance.WriteLogFile1("panel1_Paint888");
			Cursor.Current = Cursors.Default;
			canredraw = true;
			
			}
			
			// Cleared on every exit, including when the body was skipped.
			bool_istthread_Drawworking = false;
		}
		/// <summary>
		/// Off the UI thread, Invoke hands the panel to ulSetRichTextBoxDelegate1 on the UI thread
		/// and blocks until it has run. On the UI thread it paints with DrawPanel2 onto a Graphics
		/// made from the panel's window handle, disposed by the using block.
		/// </summary>
		public void RedrawSafe(Panel ul)
		{
			if(this.InvokeRequired) {
			        this.Invoke(ulSetRichTextBoxDelegate1,
			                    new object[]{ ul});
			} else {
			        IntPtr hwnd = ul.Handle;
			        
			        using(Graphics grGraphics = Graphics.FromHwnd(hwnd))
			        {
			  			this.DrawPanel2(grGraphics);
			  		}
			}
		}
		/// <summary>
		/// Paints panel1 right away through DrawPanel_old, outside the Paint event; it does no
		/// Invoke, so reading panel1.Handle from another thread is subject to the usual WinForms
		/// cross-thread checks.
		/// </summary>
		public void RedrawPanel1()
		{
			        IntPtr hwnd = panel1.Handle;
			        
			        using(Graphics grGraphics = Graphics.FromHwnd(hwnd))
			        {
			  			this.DrawPanel_old( grGraphics);
			  		}
			}
		/// <summary>
		/// Opens the help page through the shell's default handler; the language test chooses
		/// between two addresses.
		/// </summary>
		public void linkLabel6_LinkClicked()
		{
			if(strCurrentLanguage=="Russian")Process.Start("http://www.vendor.example/help/master-image.php");
                    else Process.Start("http://www.vendor.example/help/master-image.php");
		}
		void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			
		}
		 
		/// <summary>
		/// Mouse clicks on the label are routed to the parameterless version.
		/// </summary>
		void linkLabel6_LinkClicked(object sender, MouseEventArgs e)
		{
		  	linkLabel6_LinkClicked();
		}
		void linkLabel2_MouseClick(object sender, MouseEventArgs e)
		{
			ViewGalleryl();
		}
		void linkLabel2_MouseDown(object sender, MouseEventArgs e)
		{
			
		}
		
		
		void linkLabel3_MouseClick(object sender, MouseEventArgs e)
		{
            DownloadPhotoBases();
		}
		void linkLabel3_MouseDown(object sender, MouseEventArgs e)
		{
			
		}
		
		void linkLabel1_MouseClick(object sender, MouseEventArgs e)
		{
            Purchase();
		}
		void linkLabel1_MouseDown(object sender, MouseEventArgs e)
		{
			
		}
		/// <summary>
		/// 0x001A is WM_SETTINGCHANGE, sent when a system setting changes. On each such message the
		/// slate-mode metric is read into b_tablet_mode, and update_interface decides whether
		/// anything changed. Every message is still passed to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m) {
		
		    if (m.Msg == 0x001A) {
		       int mode = GetSystemMetrics(DeviceMode.SM_CONVERTIBLESLATEMODE);

               // A nonzero metric turns tablet mode off; zero turns it on.
               if (Convert.ToBoolean(mode)) {
                                b_tablet_mode = false;
                                update_interface();
                            } else{
                                b_tablet_mode = true;
                                update_interface();
                            }
             }
             
			base.WndProc(ref m);
		}
		
		/// <summary>
		/// Acts only when b_tablet_mode differs from the last applied value, so repeated setting
		/// messages do nothing. The values assigned below are the same whichever way the mode
		/// changed.
		/// </summary>
		public void update_interface(){
		    
		    if(b_tablet_mode_old!= b_tablet_mode){
		        b_tablet_mode_old = b_tablet_mode;
                int w = 10;
                colorSlider1.ThumbSize = w;
                colorSlider_sizeofphotomosaic.ThumbSize=w;

                // One Font instance is shared by all the controls below.
                Font f1 = new Font("Tahoma", 8);
                chackBoxShowBoxes.Font = f1;
                button1.Font = f1;
                menuStripMain.Font =f1;
                tabControl1.ItemSize = new Size(100, 35);
                tabControl1.Font = f1;
                button14.Font = f1;
                button13.Font = f1;
                checkBox1.Font = f1;
                button12.Font = f1;
                button2.Font = f1;
                button3.Font = f1;
                button16.Font = f1;
                button15.Font = f1;
                button9.Font = f1;
                button20.Font = f1;
                button17.Font = f1;
                button21.Font = f1;
                button11.Font = f1;
                checkedListBox1.Font = f1;
                numericUpDown1.Font = f1;
                button_applyOverlay.Font = f1;

                radioButton_none.Font = f1;
                radioButton_classic.Font =f1;
                radioButton_advanced.Font =f1;
                bSave.Font = f1;
                
                SrcViewZoomIn.Padding = new Padding(2, 2, 2, 2);
                SrcViewZoomOut.Padding = new Padding(2, 2, 2, 2);
                OutputViewZoomIn.Padding = new Padding(2, 2, 2, 2);
                OutputViewZoomMax.Padding = new Padding(2, 2, 2, 2);
                button7.Padding = new Padding(2, 2, 2, 2);
                button6.Padding = new Padding(2, 2, 2, 2);
                button5.Padding = new Padding(2, 2, 2, 2);
                button4.Padding = new Padding(2, 2, 2, 2);
                OutputViewZoomMin.Padding = new Padding(2, 2, 2, 2);
                OutputViewZoomOut.Padding = new Padding(2, 2, 2, 2);
                
                OutputViewZoomMax.Font = f1;
                button7.Font = f1;
                button6.Font = f1;
                button5.Font = f1;
                button4.Font = f1;
                OutputViewZoomMin.Font = f1;
            }
        }
		
		/// <summary>
		/// Applies the interface update for the current mode flag and then reads the docked and
		/// slate-mode metrics.
		/// </summary>
		public void getmetriks(){
		    update_interface();
		    var l1 = GetSystemMetrics(DeviceMode.SM_SYSTEMDOCKED);
		    
		    var l2 = GetSystemMetrics(DeviceMode.SM_CONVERTIBLESLATEMODE);
		}
		
        void button1_MouseHover(object sender, EventArgs e)
		{
			
		}
		void bSave_TextChanged(object sender, EventArgs e)
		{
			
		}
		void textBox_cid_VisibleChanged(object sender, EventArgs e)
		{
			
		}
		/// <summary>
		/// Runs only while id_enable is set; otherwise the Save button keeps its state.
		/// </summary>
		void textBox_cid_TextChanged(object sender, EventArgs e)
		{
			// динамически отслеживает изменения в id colllage
			if(id_enable){
			    // Reset first, so empty text or text that fails to parse leaves Save disabled.
			    boolIsEnableSaveButton_id_entered = false;
				if(textBox_cid.Text.Length>0){
                    bool boolIsCanParse = true;
					try{
					    // long.Parse rejects letters, blanks and values outside the long range.
					    // For example, '123' enables Save and sets collage_id, while '12a'
					    // disables Save and leaves collage_id at its earlier value.
					    collage_id = long.Parse(textBox_cid.Text);
					}catch{
						boolIsCanParse = false;
					}
					if(boolIsCanParse)boolIsEnableSaveButton_id_entered = true;
				}
				bSave.Enabled = boolIsEnableSaveButton_id_entered;
			}
		}
		void button8_Click(object sender, EventArgs e)
		{
			// must_make_grid chooses between rebuilding the grid by segmentation and generating
			// the collage directly.
			if(must_make_grid){
			    cell_images_collected = false;
				SaveIniParams();
				ClearTEMPFolder();
				// Only blocks that are both included and shown lose their cached bitmap and are
				// flagged to be recreated on the next generation.
				foreach (KeyValuePair<int, SourceMiniCell> kpt in AllSourceBlocks_dict)
                        {
                                int id = kpt.Key;
                                SourceMiniCell m = ((SourceMiniCell)(kpt.Value));
                                
                                if(m.includeToList_Black_or_white_exc && m.isShow1){
                                    // чтобы при каждой генерации создавались с нуля
                                    if(m.bmpCurrentBlockSRC1!=null)m.bmpCurrentBlockSRC1.Dispose();
                                    m.IsHasCratedTheImage = false;
                                }
                        }
			    CollectAllResources();
			    
			    // количество полосочек в HouzingBar всегда корректное - Maximum
				colorSlider_sizeofphotomosaic.Maximum = s3;	
				button8.Enabled = false;
				numericUpDown1.Enabled = false;
				button9.Enabled = false;
				flag = 0;
		
		
			    numberOfSelectedImage1 = 0;
			    
			    // hiding bottomPanelsh
				if(tabControl1.TabPages.Contains(tabPage4)){
				    tabControl1.TabPages.Remove(tabPage4);
				}
				if(tabControl1.TabPages.Contains(tabPage5)){
				    tabControl1.TabPages.Remove(tabPage5);
                }
                is3MosaicCreated = false; 

	            GetProrortionsForMasterImage();
				ShowNumberOfSelectedOriginals();
			
				// The running flag is set here, before the thread starts, so a further click
				// cannot start another segmentation thread until the flag is cleared.
				if(!boolStartCreationOfMosaicFactoryRunning_Segmentation){
					boolStartCreationOfMosaicFactoryRunning_Segmentation = true;
					ChackPrevNext();
					button8.Enabled = false;
					numericUpDown1.Enabled = false;
					button9.Enabled = false;
					UpdateBSelectdZoomFont();
					// Segmentation runs on a background thread at the lowest priority with
					// argument 0; as a background thread it does not keep the process alive on
					// exit.
					thread_mainCreation_Segmentation = new Thread(new ParameterizedThreadStart(this.method_CollectSourceCellsSegmentation));
					thread_mainCreation_Segmentation.IsBackground = true;
					thread_mainCreation_Segmentation.Priority = ThreadPriority.Lowest;
					thread_mainCreation_Segmentation.Start(0);
				}
			} else {
			    StartGenerateCollage();
            }
        }
        
		void drawingBoard2_MouseDown(object sender, MouseEventArgs e)
		{
			DrawingBoard2_MouseDown(sender, e);
		}
		void radioButton5_CheckedChanged(object sender, EventArgs e)
		{
		    // The grid type comes from the button's Tag, which must be non-null since ToString is
		    // called on it. The redraw flag is set only when the tag differs from grid_type, so
		    // repeated events for the same value do nothing.
		    String tag1 = ((RadioButton)sender).Tag.ToString();
			if(grid_type != tag1){
			    grid_type = tag1;
			    // после изменения перерисовываем выбранную СТАТЕГОРИЮ в палитре
			    parametersChanged_MustRedraw2 = true;
			}
		}
	}
}
