// Repeats of declarations from MainForm.Creation.cs whose twins in the other copy of the source are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{
	
		//----------------------------------------------------
		public void method_b8(){
			
		         
		         // Handles the cell ids queued in ar8; its running flag boolFRunning_8 is one of
		         // the eight checked at the end.
		         for(int gg1=0; gg1<ar8.Count;gg1++){
		         	// Shared progress counter, also published as the current creation progress.
		         	int_counterForProgressBar1++;
		         		         				                    progressbarCreation_current=int_counterForProgressBar1; 
		         	
		         			
					int dd=(int)ar8[gg1];
					
					
						
						
					// A queued id with no entry in dict_SourceMiniCells2_simple makes this lookup
					// throw KeyNotFoundException.
					SCellSimpleObj2 scell1=dict_SourceMiniCells2_simple[dd];
				
					// The candidate list comes from the cell's colour matrix. Its first entry is
					// taken as the choice and used as the index into cellImages_2x2Box.
					scell1.array=Get_ID_OfBestBlockForBoxColors_short(scell1.color_matrix);
		
					
					
					scell1.newid=scell1.array[0];
					
					// The user-selected MD5 starts out equal to the picked photo's MD5.
					scell1.newIdMD5=((CellImage)cellImages_2x2Box[scell1.array[0]]).MD5;
					scell1.newMD5_user_selected=((CellImage)cellImages_2x2Box[scell1.array[0]]).MD5;
					
					scell1.newCARCIId=((CellImage)cellImages_2x2Box[scell1.array[0]]).IdCARCI;
						
						
				}
					
				// The queue is emptied only after every id in it has been handled.
				ar8.Clear();
				boolFRunning_8=false;
				// A full fence: the cleared flag is seen by the other workers before their flags are read,
				// so when the last two finish together, at least one of them sees both flags cleared.
				System.Threading.Thread.MemoryBarrier();
				// Using & rather than && reads all eight flags every time. When all are clear, the
				// shared finish flag is raised; this method sets it and never clears it.
				if((!boolFRunning_1)&(!boolFRunning_2)&(!boolFRunning_3)&(!boolFRunning_4)&(!boolFRunning_5)&(!boolFRunning_6)&(!boolFRunning_7)&(!boolFRunning_8)){
					bool_Is777ThreadsFinishFlag=true;
				}
		}
		
		
		
		//----------------------------------------------------------------------
		
		public void method_CollectSourceCellsSegmentation(object objNewFileToAdd){
			                // Cuts the resized source into first-level blocks, builds each block's
			                // subtree and derives a threshold per level. It then rebuilds the flat
			                // cell dictionary used by grid clicks and the matching workers. It
			                // ends by setting cell_images_collected, which DrawingBoard2_MouseDown
			                // waits for.
			                progressbarCreation_max=1;
		                    progressbarCreation_current=0;
		                         	
		 	
		 	// Must come first, because it also sets size_of_block_1stLevel, the step of the grid
		 	// loop below.
		 	System.Drawing.Image image121=ReCreateResizedSourceImage2();

		 	
		 	intGetMaxRadius=GetCheckedMaxRadius();
		 	
		 	int block_x1=0;
		 	
		 		
		 	// Old block bitmaps are disposed before the dictionary is cleared, since their
		 	// references are lost after that.
		 	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 		int key1=items.Key;
		 		SourceMiniCell mini=(SourceMiniCell)items.Value;
		 		if(mini.bmpCurrentBlockSRC1!=null){
					mini.bmpCurrentBlockSRC1.Dispose();
				}
		 	}
		 	
		 	if(this.array_SourceMiniCells2_FirstLevel_ids!=null){
		 		if(this.array_SourceMiniCells2_FirstLevel_ids.Count>0){
		 			this.array_SourceMiniCells2_FirstLevel_ids.Clear();
		 		}
		 	}
		 	 
		 	
		 	// Resets the previous run's collections and totals so no blocks from an earlier
		 	// picture remain.
		 	queue.Clear();
		 	
		 	intGlobalSummOfCash=0;
		 	this.AllSourceBlocks_dict.Clear();
		 	
		 	
	//-------------------------------------------
					Instance.counter12345=1;
					
					// Progress runs over pixel columns, with h1 shown as the current value.
					progressbarCreation_max=image121.Width;
                     	
					// Because width and height are whole multiples of the block size, this visits
					// exactly size_ax × size_by blocks, column by column. block_x1 and block_y1
					// count grid positions.
					for(int h1=0;h1<image121.Width;h1+=size_of_block_1stLevel){
						int block_y1=0;
						for(int hh1=0;hh1<image121.Height;hh1+=size_of_block_1stLevel){
							progressbarCreation_current=h1;
						   // A same-size copy with nearest-neighbour sampling, so the block's
						   // pixels are taken unchanged.
						   System.Drawing.Bitmap bmp1=new System.Drawing.Bitmap(size_of_block_1stLevel,size_of_block_1stLevel);
						   System.Drawing.Graphics g1=System.Drawing.Graphics.FromImage(bmp1);
							
							g1.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
							     g1.SmoothingMode    = System.Drawing.Drawing2D.SmoothingMode.Default;
							     g1.PixelOffsetMode  = System.Drawing.Drawing2D.PixelOffsetMode.Default;
							     g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
							     g1.DrawImage(image121,new System.Drawing.Rectangle(0,0,size_of_block_1stLevel,size_of_block_1stLevel),new System.Drawing.Rectangle(h1,hh1,size_of_block_1stLevel,size_of_block_1stLevel),System.Drawing.GraphicsUnit.Pixel);
							 
							     SourceMiniCell mini1=new SourceMiniCell(bmp1,size_of_block_1stLevel,size_of_block_1stLevel);
							     		  		 // Relative coordinates space the blocks
							     		  		 // intBeginMaxSize1024 apart per grid step. Example:
							     		  		 // with 1024, the block at column 2, row 1 gets
							     		  		 // (2048, 1024), while src_global holds its pixel
							     		  		 // origin in the resized picture.
							     		  		 mini1.intOtnositKoord_x=block_x1*intBeginMaxSize1024;
							     		  		 mini1.intOtnositKoord_y=block_y1*intBeginMaxSize1024;
							     		  		 mini1.src_global_x=h1;
							     		         mini1.src_global_y=hh1;
							     		         mini1.minimumwidth=Math.Min(size_of_block_1stLevel,size_of_block_1stLevel);
										      mini1.id=Instance.counter12345;
										      
							     // The block takes the current counter12345 value as its id and
							     // passes it to CreateObjects. bmp1 is disposed as soon as
							     // CreateObjects returns, so any pixels a block keeps must be its
							     // own copy.
							     mini1.CreateObjects(Instance.counter12345,0);   
							     bmp1.Dispose(); 
							     g1.Dispose();

							block_y1++;
						}
						block_x1++;
					}
					
					
					progressbarCreation_current=0;
		 	
                    
		 	// Computes each block's difference value before the levels and thresholds are worked
		 	// out.
		 	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 		int key1=items.Key;
		 		SourceMiniCell mini1=(SourceMiniCell)items.Value;
		 		mini1.GetMaxRaznost();
		 	}
		 	
				
		 	Instance.WriteLogFile1("7");
		
		         	
		         	
		         	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 				int key1=items.Key;
		 				SourceMiniCell mini1=(SourceMiniCell)items.Value;
		 				
		         		// maxLevel becomes the deepest level among blocks at least minimumwidth in
		         		// both directions; & evaluates all three tests.
		         		if((mini1.src_h>=mini1.minimumwidth)&(mini1.src_w>=mini1.minimumwidth)&(mini1.level>this.maxLevel)){
		         			this.maxLevel=mini1.level;
        	}}
		
		
        	
        	
        	
        			foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 				int key1=items.Key;
		 				SourceMiniCell mini1=(SourceMiniCell)items.Value;
		         		
		         		
		         		// power121 = 2^(log2(intBeginMaxSize1024) + 2 − level) turns relative
		         		// coordinates into a cell index at that level. Example: with 1024 this is
		         		// 2^12 / 2^level. Level 2 divides by 1024, so column 2 stays 2, and level
		         		// 3 divides by 512, so the same corner becomes 4 on a grid twice as fine.
		         		int power121=(int) Math.Pow(2,(((int) (Math.Log(Instance.intBeginMaxSize1024)/Math.Log(2)))+2)-mini1.level);
		         		
		         		mini1.intXOfLevel=(int)mini1.intOtnositKoord_x/power121;
		         		mini1.intYOfLevel=(int)mini1.intOtnositKoord_y/power121;
				
			}
		
			// Disposed here, because this method owns the bitmap that ReCreateResizedSourceImage2
			// returned.
			image121.Dispose();
			// Both arrays are indexed by level, so they are sized maxLevel + 1.
			arrayofMaxRaznost=new double[this.maxLevel+1];
		
			
			coefficients2=new double[this.maxLevel+1];
		
			double vv43=1;
		
		
			// Coefficients count up from the deepest level. With maxLevel 5, levels 5, 4, 3 and 2
			// get 1, 2, 3 and 4, while indices 0 and 1 stay 0.
			for(int ddd135=maxLevel;ddd135>1;ddd135--){
				coefficients2[ddd135]=vv43;
		
				vv43++;
		
			}
			
			// Only level 2's coefficient is scaled, by doubleCorrectionOfFirstLevel.
			if(this.intLevels>1){
				  coefficients2[2]=coefficients2[2]*this.doubleCorrectionOfFirstLevel;
			}
			    
			
			
		
				    System.Collections.ArrayList ArrayofRaznost21=new System.Collections.ArrayList();
				     
				     
				     	// Gathers the difference values of level-2 blocks whose currentraznost is
				     	// 0 or more.
				     	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 						int key1=items.Key;
		 						SourceMiniCell mini1=(SourceMiniCell)items.Value;
				     	if(mini1.level==2){
				     		if(mini1.currentraznost>=0){
				     			ArrayofRaznost21.Add(new classFormaxraznost(mini1.GetMaxRaznost()  ));
				     			
				     		}    
				     		
				     	}
				     	
				     }
				     
				     {
				     	 System.Collections.IComparer myComparer = new MyComparer2();
				     	ArrayofRaznost21.Sort(myComparer);
				     	// The threshold is the entry at position count / coefficient in the list
				     	// sorted by MyComparer2, and at least the first entry. Example: 100 values
				     	// with coefficient 4 give 25, so index 24. This step expects at least one
				     	// level-2 entry; an empty list makes the lookup throw.
				     	int  rrr11=(int)(ArrayofRaznost21.Count/coefficients2[2]);
				     	if(rrr11<=1){
				     		rrr11=1;
				     	}
				     	arrayofMaxRaznost[2]=((classFormaxraznost)ArrayofRaznost21[rrr11-1]).r1;
				     
				     
				     		// The level's blocks are updated only after its threshold has been
				     		// stored.
				     		foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 						int key1=items.Key;
		 						SourceMiniCell mini1=(SourceMiniCell)items.Value;
				     		if(mini1.level==2){
				     		
				     			if(mini1.currentraznost>=0){
				     				mini1.GetUpdatedBlockBitmap_forExperiments();
				     			}
				     		}
				     	}
				     	
				     
				
				     
				     // Handles levels 3 to maxLevel − 1 in ascending order, each collecting only
				     // blocks with bool_flagIsShow set. The deepest level gets no threshold here.
				     for(int ttt1=3;ttt1<=this.maxLevel-1;ttt1++){
				     	System.Collections.ArrayList ArrayofRaznost=new System.Collections.ArrayList();
				     	
				     	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 						int key1=items.Key;
		 						SourceMiniCell mini1=(SourceMiniCell)items.Value;
				     		if(mini1.level==ttt1){
				     			if(mini1.currentraznost>=0){
				     				if((mini1.bool_flagIsShow)){
				     					ArrayofRaznost.Add(new classFormaxraznost(mini1.GetMaxRaznost()  ));
				     				}
				     			}
				     		}
				     	}
				     	
				     	System.Collections.IComparer myComparer3 = new MyComparer2();
		                ArrayofRaznost.Sort(myComparer3);
		                int  rrr=(int)(ArrayofRaznost.Count/coefficients2[ttt1]);
		                if(rrr<=1){
		                	rrr=1;
		                }
		                // When no block qualifies, the level's threshold stays 0.
		                if(ArrayofRaznost.Count>0){
		                	arrayofMaxRaznost[ttt1]=((classFormaxraznost)ArrayofRaznost[rrr-1]).r1;
		                }
				     	
		                
		                
		                
		                
		                foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 						int key1=items.Key;
		 						SourceMiniCell mini1=(SourceMiniCell)items.Value;
		                	if(mini1.level==ttt1){
				     			if(mini1.currentraznost>=0){
				     			   mini1.GetUpdatedBlockBitmap_forExperiments();
				     			}
				     		}
		                }
		                
				     }
				 }
				
				
				 progressbarCreation_max=AllSourceBlocks_dict.Count;
				   
				   
				   // Level-2 blocks run GetUpdatedBlockBitmap3 and GetUpdatedBlockWithMosaic55
				   // only after every level has been updated.
				   foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 				int key1=items.Key;
		 				SourceMiniCell mini1=(SourceMiniCell)items.Value;
				     	
				     
				     	if(mini1.level==2){
				     		mini1.GetUpdatedBlockBitmap3();
				     		mini1.GetUpdatedBlockWithMosaic55();
				     	} 
				     	
				     } 
				    
				    
				    int_counterForProgressBar1=0;
				    this.stackForNewAddedFiles2.Clear();
				    		     
				bool_isBegin1=false;		 
				  
				  
				    	// Links each shown, included block's shown, included children back to it
				    	// through fatherid. The right-click merge in DrawingBoard2_MouseDown finds
				    	// a block's parent by this id.
				    	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 					int key1=items.Key;
		 					SourceMiniCell mini2=(SourceMiniCell)items.Value;
		     		     				
		     		     				if(mini2.includeToList_Black_or_white_exc & mini2.isShow1){
		     		     				  	if(mini2.c1.includeToList_Black_or_white_exc & mini2.c1.isShow1){
		     		     				  		mini2.c1.fatherid=mini2.id;
		     		     				  	}
		     		     				  	
		     		     				  	if(mini2.c2.includeToList_Black_or_white_exc & mini2.c2.isShow1){
		     		     				  			mini2.c2.fatherid=mini2.id;
		     		     				  	}
		     		     				  	
		     		     				  	if(mini2.c3.includeToList_Black_or_white_exc & mini2.c3.isShow1){
		     		     				  			mini2.c3.fatherid=mini2.id;
		     		     				  	}
		     		     				  	
		     		     				  	if(mini2.c4.includeToList_Black_or_white_exc & mini2.c4.isShow1){
		     		     				  			mini2.c4.fatherid=mini2.id;
		     		     				  	}
		     		     				}
				     	}
				     
				     
				     
				     
				     
				     // The flat dictionary and the first-level id list are rebuilt from scratch.
				     if(dict_SourceMiniCells2_simple!=null){
				     	if(dict_SourceMiniCells2_simple.Count>0){
				     		dict_SourceMiniCells2_simple.Clear();
				     	}
				     }
				     
				   
				     if(this.array_SourceMiniCells2_FirstLevel_ids!=null){
				 		if(this.array_SourceMiniCells2_FirstLevel_ids.Count>0){
				 			this.array_SourceMiniCells2_FirstLevel_ids.Clear();
				 		}
				 	}
				     
				
				    	foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 					int key1=items.Key;
		 					SourceMiniCell mini3=(SourceMiniCell)items.Value;
		     		     				
		     		     				// Each shown, included block becomes one flat entry. Every
		     		     				// level-2 block lands in
		     		     				// array_SourceMiniCells2_FirstLevel_ids exactly once: here
		     		     				// when it is shown and included, and otherwise in the else
		     		     				// branch.
		     		     				if(mini3.includeToList_Black_or_white_exc & mini3.isShow1){
		     		     					
		     		     				  	SCellSimpleObj2 obj1=new SCellSimpleObj2( mini3 );
				     		     		
				     		     			dict_SourceMiniCells2_simple.Add(obj1.id, obj1);
		     		     				  if(mini3.level==2){
				     		     		this.array_SourceMiniCells2_FirstLevel_ids.Add(obj1.id);
				     		 			
				     		     	} 
		     		     					
		     		     				  }else{
		     		     				  		// A hidden or excluded level-2 block is kept as a
		     		     				  		// split first-level entry, and
		     		     				  		// GetAllSCellFromcurrent1 collects its descendants
		     		     				  		// from AllSourceBlocks_dict.
		     		     				  		if(mini3.level==2){
		     		     				  			
		     		     				  		
		     		     				  			SCellSimpleObj2 obj1=new SCellSimpleObj2( mini3 );
		     		     				  				obj1.bool_firstLevel_and_Splitted=true;
		     	
				     		     		          obj1.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
				     		     		
				     		     			    dict_SourceMiniCells2_simple.Add(obj1.id, obj1);
				     		     				
				     		     				this.array_SourceMiniCells2_FirstLevel_ids.Add(obj1.id);
				     		     				
				     		     			} 
		     		     				}
				     	}
				   
				    	// These flags are set last, so the grid handler acts only on a finished
				    	// dictionary.
				    	boolStartCreationOfMosaicFactoryRunning_Segmentation=false;
						
						cell_images_collected=true;
				
				     
	}
			

		//-----------------------------
		
		
		//-----------------------
		public void DrawingBoard2_MouseDown(object sender, MouseEventArgs e)
		{
			// Turns a click on the drawing board into a split (left button) or a merge (right
			// button) of the cell under the pointer. boolAnything3 stops both search loops at the
			// first cell handled.
			bool boolAnything3=false;
			
			// Clicks are ignored while any creation step runs. The size_ax > 0 test also keeps the
			// zoom computation below from dividing by zero.
			if((!booltartCreationOfMosaicFactoryRunning3)& (!Instance.boolStartCreationOfMosaicFactoryRunning_Segmentation)& (!boolStartCreationOfMosaicFactoryRunning_2) &(Instance.size_ax>0))
									    				{
										
										
										RubberbandRectangle rubberRect=new RubberbandRectangle();		
										
			// zoomfactor is the on-screen size of one first-level cell, and the zoomvalue offsets
			// centre the grid. Example: a 600×600 board with a 30×20 grid gives 20 px per cell, an
			// x offset of 0 and a y offset of 100.
			double zoomFactor1=(double)Instance.drawingBoard2.DestRect.Width/(double)Instance.size_ax;
				double zoomFactor2=(double)Instance.drawingBoard2.DestRect.Height/(double)Instance.size_by;

				
				double zoomfactor=Math.Min(zoomFactor1,zoomFactor2);
				
				double zoomvaluex=(Instance.drawingBoard2.DestRect.Width-zoomfactor*Instance.size_ax)/2.0f;
				double zoomvaluey=(Instance.drawingBoard2.DestRect.Height-zoomfactor*Instance.size_by)/2.0f;

				
				// AutoScrollPosition is negative when scrolled, so subtracting it moves the
				// pointer into board coordinates.
				int x1=e.X-this.panel2.AutoScrollPosition.X;
		        int y1=e.Y-this.panel2.AutoScrollPosition.Y;
		        
		        
		       
		        if((e.Button == System.Windows.Forms.MouseButtons.Left)|(e.Button == System.Windows.Forms.MouseButtons.Right) ){
		        	
					is_split_cell=true;
		            
		            if(Instance.cell_images_collected)
		            {
		            	if(e.Button == MouseButtons.Left){ pressed_left_botton_on_grid=true; }
		            	if(e.Button ==MouseButtons.Right){ pressed_right_botton_on_grid=true; }
		            	
		            	
		            	// Walks first-level cells only; deeper cells are reached through a split
		            	// cell's list.
		            	for(int i5=0;i5<Instance.array_SourceMiniCells2_FirstLevel_ids.Count & !boolAnything3;i5++){
		            		int dd=(int)Instance.array_SourceMiniCells2_FirstLevel_ids[i5];
		            		
		            		SCellSimpleObj2 miniCell=Instance.dict_SourceMiniCells2_simple[dd];
		            		
		            		
		            		if(!miniCell.bool_firstLevel_and_Splitted){
		            			    // A cell at level L is 2^(L−2) times smaller than a
		            			    // first-level one, and intXOfLevel is its index on that finer
		            			    // grid.
		            			    int power444=(int)Math.Pow(2,miniCell.level-2);
		            				double d1=miniCell.intXOfLevel*((double)zoomfactor/power444);
			                        double e1=miniCell.intYOfLevel*((double)zoomfactor/power444);
			                        
			                        double f1=((double)zoomfactor/power444);
										
										// Hit test with strict bounds, with the left and top edges
										// widened by one pixel. Example: zoomfactor 20, a level-2
										// cell at (3, 2) and no offsets means x must lie strictly
										// between DestRect.X − 1 + 60 and DestRect.X + 80.
										if((x1>(Convert.ToInt32(Instance.drawingBoard2.DestRect.X-1+zoomvaluex+d1)))&(x1<(Convert.ToInt32(Instance.drawingBoard2.DestRect.X+zoomvaluex+d1+f1)))
										&(y1>(Convert.ToInt32(Instance.drawingBoard2.DestRect.Y-1+zoomvaluey+e1)))&(y1<(Convert.ToInt32(Instance.drawingBoard2.DestRect.Y+zoomvaluey+e1+f1))))
										{
											miniCell.selected=1;
											iSelectedImage=1;
											
											numberOfSelectedImage1=miniCell.id;
												
											if(e.Button == MouseButtons.Left){
												// Splitting needs at least one level below the
												// first.
												if(maxLevel>2){
													
													SourceMiniCell miniCell1=AllSourceBlocks_dict[miniCell.id];
													
													
													// Hides the block and shows its four children, then
													// adds one flat entry per child. Dictionary.Add
													// throws if a child already has an entry.
													miniCell1.isShow1=false;
													AllSourceBlocks_dict[miniCell1.c1.id].isShow1=true;
													AllSourceBlocks_dict[miniCell1.c2.id].isShow1=true;
													AllSourceBlocks_dict[miniCell1.c3.id].isShow1=true;
													AllSourceBlocks_dict[miniCell1.c4.id].isShow1=true;
													
													
													miniCell1.c1.isShow1=true;
													miniCell1.c2.isShow1=true;
													miniCell1.c3.isShow1=true;
													miniCell1.c4.isShow1=true;
													
			
													SCellSimpleObj2 obj1= new SCellSimpleObj2( miniCell1.c1 );
													SCellSimpleObj2 obj2= new SCellSimpleObj2( miniCell1.c2);
													SCellSimpleObj2 obj3= new SCellSimpleObj2( miniCell1.c3);
													SCellSimpleObj2 obj4= new SCellSimpleObj2( miniCell1.c4);
			
											        dict_SourceMiniCells2_simple.Add(obj1.id , obj1);
											        dict_SourceMiniCells2_simple.Add(obj2.id , obj2);
											        dict_SourceMiniCells2_simple.Add(obj3.id , obj3);
											        dict_SourceMiniCells2_simple.Add(obj4.id , obj4);
											        
											        // The first-level entry stays in the dictionary, now
											        // marked split, and its descendant list is refreshed
											        // for later clicks.
											        if(miniCell.level==2){
											        	miniCell.bool_firstLevel_and_Splitted=true;
											        }else{
									
											        	miniCell.bool_firstLevel_and_Splitted=true;
											        }
											        miniCell.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
													
											    boolAnything3=true;
									
										    
												}
											}
											else if(e.Button == MouseButtons.Right){
												// A right click on an unsplit first-level cell only
												// ends the search.
												boolAnything3=true;
											}
										}
										else
										{
										
										 // Cells after a hit are not visited, so their selected
										 // flag keeps its old value.
										 miniCell.selected=0;
										
										}
		            }else{
		            			System.Collections.ArrayList ar234=miniCell.GetAllSCell2Fromcurrent(dict_SourceMiniCells2_simple);
		            			// Hit-tests each listed descendant of a split first-level cell,
		            			// with smaller cells at finer levels. Example: level 3 with
		            			// zoomfactor 20 gives 10 px cells, so index 7 starts 70 px in.
		            			for(int i7=0;i7<miniCell.arrayList_WithAllSplittedCells.Count & !boolAnything3;i7++){
		            				  int dd7=(int)miniCell.arrayList_WithAllSplittedCells[i7];
		            				SCellSimpleObj2 qCell=dict_SourceMiniCells2_simple[dd7];
		            				  	
		            				  	
		            				  	int power4444=(int)Math.Pow(2,qCell.level-2);
		            				  	double d1=qCell.intXOfLevel*((double)zoomfactor/power4444);
				                        
				                        double e1=qCell.intYOfLevel*((double)zoomfactor/power4444);
				                        
				                         double f1=((double)zoomfactor/power4444);
				                         
										if((x1>(Convert.ToInt32(Instance.drawingBoard2.DestRect.X-1+zoomvaluex+d1)))&(x1<(Convert.ToInt32(Instance.drawingBoard2.DestRect.X+zoomvaluex+d1+f1)))
										&(y1>(Convert.ToInt32(Instance.drawingBoard2.DestRect.Y-1+zoomvaluey+e1)))&(y1<(Convert.ToInt32(Instance.drawingBoard2.DestRect.Y+zoomvaluey+e1+f1))))
										{
											qCell.selected=1;
											iSelectedImage=1;
											
											numberOfSelectedImage1=qCell.id;
											
											// Remembers which first-level cell owns the selection.
											id_of_selected_block_of_first_level=miniCell.id;
											
												if(e.Button == MouseButtons.Left){
												// Cells already at maxLevel cannot be split further.
												if(qCell.level<maxLevel){
													
													
													SourceMiniCell miniCell1=(SourceMiniCell)AllSourceBlocks_dict[qCell.id];
													
													
													SourceMiniCell mini_source1=AllSourceBlocks_dict[qCell.first_level_father_id];
													
													miniCell1.isShow1=false;
			
													miniCell1.c1.isShow1=true;
													miniCell1.c2.isShow1=true;
													miniCell1.c3.isShow1=true;
													miniCell1.c4.isShow1=true;
													
													AllSourceBlocks_dict[miniCell1.c1.id].isShow1=true;
													AllSourceBlocks_dict[miniCell1.c2.id].isShow1=true;
													AllSourceBlocks_dict[miniCell1.c3.id].isShow1=true;
													AllSourceBlocks_dict[miniCell1.c4.id].isShow1=true;
													
													
													// The clicked cell's own entry is removed before its
													// four children are added, so the flat dictionary
													// holds only shown cells.
													dict_SourceMiniCells2_simple.Remove(qCell.id);
													
													
													SCellSimpleObj2 obj11= new SCellSimpleObj2( miniCell1.c1 );
													SCellSimpleObj2 obj22= new SCellSimpleObj2( miniCell1.c2 );
													SCellSimpleObj2 obj33= new SCellSimpleObj2( miniCell1.c3);
													SCellSimpleObj2 obj44= new SCellSimpleObj2( miniCell1.c4);
			
											        dict_SourceMiniCells2_simple.Add(obj11.id , obj11);
											        dict_SourceMiniCells2_simple.Add(obj22.id , obj22);
											        dict_SourceMiniCells2_simple.Add(obj33.id , obj33);
											        dict_SourceMiniCells2_simple.Add(obj44.id , obj44);
													
											        if(miniCell.level==2){
											        	miniCell.bool_firstLevel_and_Splitted=true;
											        }else{
									
											        	miniCell.bool_firstLevel_and_Splitted=true;
											        }
											        miniCell.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
										
											    boolAnything3=true;
									    
												}
											}else if(e.Button == MouseButtons.Right){
												
												
												//--------------------------------------------
												SourceMiniCell miniCell1=AllSourceBlocks_dict[qCell.id];
												// A merge works on the clicked cell's parent, found
												// through fatherid.
												SourceMiniCell miniCell2=AllSourceBlocks_dict[qCell.fatherid];
												
												
												{
													// Every block collected under the parent is hidden
													// and loses its flat entry if it has one.
													System.Collections.ArrayList ar23411=miniCell2.GetAllFromcurrent(AllSourceBlocks_dict);
													
													for(int i71=0;i71<ar23411.Count;i71++){
														SourceMiniCell mini71=(SourceMiniCell)ar23411[i71];
														
														if(dict_SourceMiniCells2_simple.ContainsKey(mini71.id)){
															
															dict_SourceMiniCells2_simple.Remove(mini71.id);
															mini71.isShow1=false;
															AllSourceBlocks_dict[mini71.id].isShow1=false;
															
														}else{
															mini71.isShow1=false;
														}
													}
													
													miniCell2.isShow1=true;
													
			
													SCellSimpleObj2 obj33= new SCellSimpleObj2( miniCell2 );
			
													
													
													// Removed first because Dictionary.Add throws on an
													// existing key, and the parent may still be listed.
													if(dict_SourceMiniCells2_simple.ContainsKey(obj33.id)){
											        	
											        	dict_SourceMiniCells2_simple.Remove(obj33.id);
											        	
													}
													
											        dict_SourceMiniCells2_simple.Add(obj33.id , obj33);
													
													
													//-------------------------
													
													SourceMiniCell miniCell6=AllSourceBlocks_dict[qCell.first_level_father_id];
													
													SCellSimpleObj2 obj36= new SCellSimpleObj2( miniCell6);


													// When the parent is a first-level block, the cell
													// is whole again and its split flag is cleared.
													// Otherwise the first-level entry stays split.
													if((miniCell2.level==2)){
														obj36.bool_firstLevel_and_Splitted=false;
														dict_SourceMiniCells2_simple[miniCell2.id].bool_firstLevel_and_Splitted=false;
													}else{
														
														if(obj36.level==2){
											        			obj36.bool_firstLevel_and_Splitted=true;
											        		}
											        		if(dict_SourceMiniCells2_simple[miniCell2.id].level==2){
											        		  dict_SourceMiniCells2_simple[miniCell2.id].bool_firstLevel_and_Splitted=true;
											        		}
													}
													
											        obj36.GetAllSCellFromcurrent1(AllSourceBlocks_dict);
											        // The stored first-level entry refreshes its
											        // descendant list, so later clicks see the merged
											        // cell.
											        dict_SourceMiniCells2_simple[obj36.id].GetAllSCellFromcurrent1(AllSourceBlocks_dict);
											        
													boolAnything3=true;
												}
												//--------------------------------------------
											}
									    
												
											}else{
												
										qCell.selected=0;
										
										
											}
		            			}
		            			
		            			ar234.Clear();
		            		}
		            			
		            				
		            		 
					}
		            	
		            	
		            	
		            	// Any hit in this click set iSelectedImage to 1 above, which asks for a
		            	// redraw.
		            	if((iSelectedImage!=0)){
		            			parametersChanged_MustRedraw2=true;
		            		}
		            	
			}
		            
		        }
										    }
		}
}
}
