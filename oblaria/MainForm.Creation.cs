/*
 * Ranks mosaic tiles against a 27-value colour matrix, resets cached state and the UI before
 * starting mosaic creation on a worker thread, blends an overlay onto a background bitmap, and
 * derives the search radius that caps how many tiles are ranked. GetMaxRadius feeds both the
 * ranking size and GetCheckedMaxRadius. StartGenerateCollage performs its reset steps in order and
 * then, only when no run is already flagged, launches methodCreationOfMosaic in the background.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using EasyDigitalPhotoEditor.EffectFactories;

using EasyDigitalPhotoEditor;
using oblaria.EffectFactories;
using System.Web;

using System.Drawing;
using System.Collections;
using System.Collections.Generic;
 

namespace oblaria
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		
		//<--------------------------------------
		
		public int[] Get_ID_OfBestBlockForBoxColors_short(short[] colormatrix){
			
			
			
			
				
					// The number of ranked slots is the area of a square of side 2R+1, with R from
					// GetMaxRadius. With 100 selected originals R is 12, giving 25*25 = 625 slots.
					// The count is cut to the tile count when fewer tiles exist.
					int numberOfSelectedImages=(GetMaxRadius()*2+1)*(GetMaxRadius()*2+1);
					if(numberOfSelectedImages>=cellImages_2x2Box.Count){
						numberOfSelectedImages=cellImages_2x2Box.Count;
					}
					int[] arrayWithNumbersOfBestImages=new int[numberOfSelectedImages];
					
					// Seeded from the current tick count, so separate calls get different
					// sequences.
					System.Random rnd7=new System.Random((int)System.DateTime.Now.Ticks);
					
				
					int numberOfImages=cellImages_2x2Box.Count;

				
					MasterImagePixel[] raznost=new MasterImagePixel[numberOfImages];
						
						
					// All 27 values start at zero and are filled only when the matrix holds
					// exactly 27 entries. With any other length, every tile is scored against
					// zeros.
					short r00=0;
					short r01=0;
					short r02=0;
						
					short r10=0;
					short r11=0;
					short r12=0;
						
					short r20=0;
					short r21=0;
					short r22=0;
						
						
					short r000=0;
					short r001=0;
					short r002=0;
						
					short r100=0;
					short r101=0;
					short r102=0;
						
					short r200=0;
					short r201=0;
					short r202=0;
						
					short r0000=0;
					short r0001=0;
					short r0002=0;
						
					short r1000=0;
					short r1001=0;
					short r1002=0;
						
					short r2000=0;
					short r2001=0;
					short r2002=0;
					
					
					
					
					
					// Entries 0-8, 9-17 and 18-26 form three groups of nine. Each group is passed
					// to GetDecartovoLength3x3_short as one 3x3 block, in this same order.
					if(colormatrix.Length==27){ 
					r00=colormatrix[0];
					r01=colormatrix[1];
					r02=colormatrix[2];
						
					r10=colormatrix[3];
					r11=colormatrix[4];
					r12=colormatrix[5];
						
					r20=colormatrix[6];
					r21=colormatrix[7];
					r22=colormatrix[8];
						
						
					r000=colormatrix[9];
					r001=colormatrix[10];
					r002=colormatrix[11];
						
					r100=colormatrix[12];
					r101=colormatrix[13];
					r102=colormatrix[14];
						
					r200=colormatrix[15];
					r201=colormatrix[16];
					r202=colormatrix[17];
						
					r0000=colormatrix[18];
					r0001=colormatrix[19];
					r0002=colormatrix[20];
						
					r1000=colormatrix[21];
					r1001=colormatrix[22];
					r1002=colormatrix[23];
						
					r2000=colormatrix[24];
					r2001=colormatrix[25];
					r2002=colormatrix[26];
				}
					
					
					
					
					// One entry per tile holds its score in dec_min, its id, the result of
					// ClonePik, and its position ii in cellImages_2x2Box. Only ii is read back
					// after sorting.
					for(int k=0; k<cellImages_2x2Box.Count;k++){
						raznost[k]=new MasterImagePixel( ((CellImage)cellImages_2x2Box[k]).fullname);
						raznost[k].dec_min=GetDecartovoLength3x3_short(r00, r01, r02,
						                                                r10, r11, r12,
						                                                r20, r21,r22,
						                                               	
						                                               	r000, r001, r002,
						                                                r100, r101, r102,
						                                                r200, r201, r202,
						                                               	
						                                               	r0000, r0001, r0002,
						                                                r1000, r1001, r1002,
						                                                r2000, r2001, r2002,
						                                               	
						                                               	(CellImage)cellImages_2x2Box[k]
						                                                );
				
					
						raznost[k].id=((CellImage)cellImages_2x2Box[k]).id;
						
						raznost[k].CurrentCellImage=new CellImage();
						raznost[k].CurrentCellImage=((CellImage)cellImages_2x2Box[k]).ClonePik();
						raznost[k].ii=k;
					} 
					// MyComparer sets the ranking order, and the loop below takes the leading
					// entries of the sorted array as the best matches.
					System.Collections.IComparer myComparer = new MyComparer();
					System.Array.Sort(raznost,myComparer);
				
				
					// The result holds positions in cellImages_2x2Box taken from ii, not tile ids,
					// so callers index the list directly.
					for(int kk=0;kk<arrayWithNumbersOfBestImages.Length;kk++){
						if(kk<cellImages_2x2Box.Count){
							arrayWithNumbersOfBestImages[kk]=raznost[kk].ii;
						
						}else{
						    arrayWithNumbersOfBestImages[kk]=rnd7.Next(0,cellImages_2x2Box.Count-1);	
						}
					}

			// An empty tile list gives an empty result. MatchCellsOfList8 reads element 0, so it needs at
			// least one tile.
			return arrayWithNumbersOfBestImages;
		}
		
		//---------------------------------
		   
		   
		   //-------------------------------------
		   public void prepare(){
		   		
		   }
		   
		   //--------------------------------------------
			//-----------------
			public void StartGenerateCollage(){
				// Settings are saved and the temp folder is cleared first, then the reporting call
				// runs, all before any per-run state is reset.
				this.SaveIniParams();
		   	
				this.ClearTEMPFolder();

				this.SentandGetURLData("3"); 
				
				// Only blocks that are both included and shown lose their cached bitmap. Those
				// blocks are marked as not having their image created, while the other blocks keep
				// theirs.
				foreach(System.Collections.Generic.KeyValuePair<int,SourceMiniCell> items in AllSourceBlocks_dict){
		 					int key1=items.Key;
		 					SourceMiniCell mini_source1=(SourceMiniCell)items.Value;
				  
				  if(mini_source1.includeToList_Black_or_white_exc & mini_source1.isShow1){
				  
				  				  	if(mini_source1.bmpCurrentBlockSRC1 !=null){
				  					mini_source1.bmpCurrentBlockSRC1.Dispose();
				  				}
				  				
				  				mini_source1.IsHasCratedTheImage=false;
				  				
				  }
				}
			      
			     
		   		CollectAllResources();
		   		
		   		  
		          
		   		    // The slider maximum is taken from s3 after CollectAllResources has run.
		   		    this.colorSlider_sizeofphotomosaic.Maximum=s3;
		   		
		   		button8.Enabled=false;
						numericUpDown1.Enabled=false;
						button9.Enabled=false;
					
					 // The counters are reset and the result tabs are removed only if present, so
					 // nothing from a previous run stays visible.
					 flag=0;
				 	numberOfSelectedImage1=0;
				   
				 	 if(tabControl1.TabPages.Contains(tabPage4)){
        				tabControl1.TabPages.Remove(tabPage4);
      			     }
				 
				 	if(tabControl1.TabPages.Contains(tabPage5)){
        				tabControl1.TabPages.Remove(tabPage5);
      			     }
      			     
      			     
      			     
      			     
					is3MosaicCreated=false;
					
					GetProrortionsForMasterImage();
					ShowNumberOfSelectedOriginals();
					
					
					// The flag stops a second creation thread from starting. If a run is already
					// in progress, the reset above still happens, but no new thread is launched.
					// This method sets the flag and never clears it.
					if(!this.boolStartCreationOfMosaicFactoryRunning_2){
			  			boolStartCreationOfMosaicFactoryRunning_2=true;
			  			
			  			ChackPrevNext();
			  			
			  			button8.Enabled=false;
						numericUpDown1.Enabled=false;
						button9.Enabled=false;
						
						
					UpdateBSelectdZoomFont();
		   		
			  			// The worker is a background thread, so it does not keep the process alive
			  			// on exit. It runs at lowest priority to leave the UI responsive and
			  			// receives 0 as its argument.
			  			thread_mainCreation_2=new Thread(new ParameterizedThreadStart(methodCreationOfMosaic));
			            
			            thread_mainCreation_2.IsBackground=true; thread_mainCreation_2.Priority=ThreadPriority.Lowest;
			            thread_mainCreation_2.Start(0);
			          
					}
			}
		   
		   //-----------------
		   
		   //------------------
		   public System.Drawing.Bitmap GetCurrentCellImageWithColorization(System.Drawing.Bitmap bmp_BackgroundBitmap, System.Drawing.Bitmap overlayOrig,int type_of_colorization,int level_of_colorization){
			//-------------------------------------------------------	
				int imageheight1=bmp_BackgroundBitmap.Width;
				int imagewidth1=bmp_BackgroundBitmap.Height;
					
				// imageheight1 holds the width and imagewidth1 the height, so the bitmap and
				// rectangles are still built in width-by-height order.
				System.Drawing.Bitmap bmp4_current=new Bitmap(imageheight1,imagewidth1);
				
				System.Drawing.Graphics g4_current=System.Drawing.Graphics.FromImage(bmp4_current);
		            
		            System.Drawing.Rectangle rect1=new System.Drawing.Rectangle(0,0,imageheight1,imagewidth1);
				System.Drawing.Rectangle rect4_current=new Rectangle(0,0,imageheight1,imagewidth1);
				
		        g4_current.DrawImage(bmp_BackgroundBitmap,rect1,rect4_current,GraphicsUnit.Pixel);
		        g4_current.Dispose(); bmp4_current.Dispose();

				// Type 1 applies the transparency filter to the overlay alone at the given level.
				// Type 2 first soft-light blends the overlay onto the background, then applies the
				// same filter to that blend.
				if(type_of_colorization==1){
					 TransparentFilterFactory_last2 tfaa1f=new TransparentFilterFactory_last2();
		            			tfaa1f.int_TransparentLevel=level_of_colorization;
		            			
		            	return (Bitmap)tfaa1f.CreateImageAfterTransparentFilter1(overlayOrig);
					
					}else if(type_of_colorization==2){
						
						TransparentFilterFactory_last2 tfaa1f=new TransparentFilterFactory_last2();
		            			tfaa1f.int_TransparentLevel=level_of_colorization;
		            			
								oblaria.EffectFactories.SoftLightFactory x51=new SoftLightFactory();
								Bitmap bmp_gg_stretch1=(Bitmap)x51.CreateImageAfterSoftLightFilter1(bmp_BackgroundBitmap,overlayOrig);
		
							return (Bitmap)tfaa1f.CreateImageAfterTransparentFilter1(bmp_gg_stretch1);
					}
				
				// Any other type returns the very bitmap object passed in, not a new one.
				return bmp_BackgroundBitmap;
			//-------------------------------------------------------	
			}
		   //------------
		   
		   
		   //-------------
		   
		   public void methodCreationOfMosaic34_old(object obj){
		   	


		   }
		   
		   
		   
		   /// <summary>
		   /// Returns the smaller of the duplicate radius and the maximum radius, both read through
		   /// Instance rather than this form. For example, a radius of 20 with a maximum of 12
		   /// returns 12.
		   /// </summary>
		   public int GetCheckedMaxRadius(){
		   		
		   	if(Instance.intRadiusOfDuplicates>Instance.GetMaxRadius()){
		   		return Instance.GetMaxRadius();
		   	}else{
		   		return Instance.intRadiusOfDuplicates;
		   	}
		   }
		   
		   //----------
		   public int GetMaxRadius(){
					
					// The radius grows with the square root of the selected originals: 100 gives
					// (10+2)/2+1 = 7, then 7*1.8 = 12.6, truncated to 12. Zero originals give
					// 2*1.8 = 3.6, truncated to 3. The final value is clamped to the range 1 to
					// 300.
					int lenth4=30;
					try{
						lenth4=(int)(((Math.Sqrt(intnumberOfSelectedOriginals)+2)/2)+1);
					}catch{
					}
					
					lenth4=(int)(lenth4*1.8f);
					
					if(lenth4<=1){
						lenth4=1;
					}
					
					if(lenth4>=300){
						lenth4=300;
					}
					
					
					return lenth4;
		   }
		   //----------
		   
		}
}
