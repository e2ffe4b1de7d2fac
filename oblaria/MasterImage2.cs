/*
 * Keeps a grid of cells over a master image, indexed [x, y], where each placed picture covers six
 * cells from an anchor cell whose intCurrentIdOfMain is nonzero: three columns by two rows when
 * numberOfMassive is 3, otherwise two columns by three rows. GetFullMiddleColorForRGBCorrection
 * must run before GetRGBraznost_old, because the latter reads the averages it stores. Both feed
 * CreateArrayOfOutputImages, which copies their results into a list sorted by color spread and
 * points each covered cell back at its entry through numberOfOi. GetPermission relies on that
 * mapping to find the same picture placed again nearby, and the two IsItGoodInserting methods test
 * whether a placement would leave one-cell gaps in a row.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using EasyDigitalPhotoEditor;

namespace oblaria
{
    public class MasterImage2
	{
        public string fullname;
		public int width;
		public int height;
		public Bitmap data;
        public Bitmap[] dataWithZoom;
		public int id;
		/// <summary>
		/// Cell grid with width columns and height rows; every loop below reads it as [column,
		/// row], and anchors must sit far enough from the right and bottom edges for their whole
		/// six-cell footprint to exist.
		/// </summary>
		public MasterImagePixel[,] masterImagePixels;
        public MasterImagePixel[] goodImages;
        public Bitmap bmpFullSizeBitmap;
        public Bitmap bmpResizedBitmap;
        public int intGoodImages100 = 100;
        public int numberOfGoodImages = 0;
        public int numberOfOutputImages2x3 = 0;
        public int numberOfOutputImages3x2 = 0;
        /// <summary>
        /// Sets the length of the array CreateArrayOfOutputImages builds, so it has to match the
        /// number of anchor cells in the grid.
        /// </summary>
        public int numberOfImages = 0;

        public MasterImage2()
		{
		}
        public void MathMultiPhoto(CellImage[] piks3x2, int numberOfImages3x2, System.Windows.Forms.ProgressBar progressbar)
        {
            return;
        }

        public void GetArrayOfGoodImages(int x, int y, int type, System.Collections.ArrayList piks3x2, int numberOfImages2x3, System.Windows.Forms.ProgressBar progressbar)
        {
            return;
        }
		/// <summary>
		/// Returns false if row y would contain any free cell squeezed between two busy cells once
		/// the two cells at x and x+1 were taken.
		/// </summary>
		public bool IsItGoodInsertingVertical(int x, int y)
		{
			// The current busy values are saved so the trial marking below can be undone before
			// returning.
			int first = masterImagePixels[x, y].busy;
			int second = masterImagePixels[x + 1, y].busy;
			bool isgood = true;

			// Trial marking. Example with width 6, row busy values [1,0,0,0,0,0] and x = 2: the
			// row becomes [1,0,1,1,0,0], so column 1 is a lone gap and the result is false.
			masterImagePixels[x, y].busy = 1;
			masterImagePixels[x + 1, y].busy = 1;
			// The scan covers the whole row, not just the cells near x, so a gap that already
			// existed anywhere in row y also gives false. Columns 0 and width-1 are skipped
			// because each needs a neighbour on both sides.
			for (int j = 1; j < width - 1; j++)
			{
				if (masterImagePixels[j, y].busy == 0 & masterImagePixels[j + 1, y].busy == 1 & masterImagePixels[j - 1, y].busy == 1)
				{
					isgood = false;
				}
			}
			// Restoring the saved values leaves the grid unchanged, so this method can be called
			// repeatedly for candidate positions.
			masterImagePixels[x, y].busy = first;
			masterImagePixels[x + 1, y].busy = second;
			return isgood;
		}

        /// <summary>
        /// For each anchor cell, stores the integer mean of middleR, middleG and middleB over the
        /// six cells of its picture as fullmiddleR, fullmiddleG and fullmiddleB.
        /// </summary>
        public void GetFullMiddleColorForRGBCorrection()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    {
                        if (masterImagePixels[x, y].intCurrentIdOfMain != 0)
                        {
                            int tempR = 0;
                            int tempG = 0;
                            int tempB = 0;
                            // A value of 3 selects the footprint x..x+2 by y..y+1. Any other value
                            // selects x..x+1 by y..y+2, and both branches read six cells, which is
                            // why they divide by 6.
                            if (masterImagePixels[x, y].numberOfMassive == 3)
                            {
                                tempR = 0;
                                tempG = 0;
                                tempB = 0;
                                tempR = tempR + masterImagePixels[x, y].middleR;
                                tempR = tempR + masterImagePixels[x + 1, y].middleR;
                                tempR = tempR + masterImagePixels[x, y + 1].middleR;
                                tempR = tempR + masterImagePixels[x + 1, y + 1].middleR;
                                tempR = tempR + masterImagePixels[x + 2, y].middleR;
                                tempR = tempR + masterImagePixels[x + 2, y + 1].middleR;
                                tempG = tempG + masterImagePixels[x, y].middleG;
                                tempG = tempG + masterImagePixels[x + 1, y].middleG;
                                tempG = tempG + masterImagePixels[x, y + 1].middleG;
                                tempG = tempG + masterImagePixels[x + 1, y + 1].middleG;
                                tempG = tempG + masterImagePixels[x + 2, y].middleG;
                                tempG = tempG + masterImagePixels[x + 2, y + 1].middleG;
                                tempB = tempB + masterImagePixels[x, y].middleB;
                                tempB = tempB + masterImagePixels[x + 1, y].middleB;
                                tempB = tempB + masterImagePixels[x, y + 1].middleB;
                                tempB = tempB + masterImagePixels[x + 1, y + 1].middleB;
                                tempB = tempB + masterImagePixels[x + 2, y].middleB;
                                tempB = tempB + masterImagePixels[x + 2, y + 1].middleB;
                                // Integer division truncates. Six red values summing to 605 give
                                // 100, not 100.83.
                                masterImagePixels[x, y].fullmiddleR = tempR / 6;
                                masterImagePixels[x, y].fullmiddleG = tempG / 6;
                                masterImagePixels[x, y].fullmiddleB = tempB / 6;
                            }
                            else
                            {
                                // The two-columns-by-three-rows footprint, summed the same way.
                                tempR = 0;
                                tempG = 0;
                                tempB = 0;
                                tempR = tempR + masterImagePixels[x, y].middleR;
                                tempR = tempR + masterImagePixels[x + 1, y].middleR;
                                tempR = tempR + masterImagePixels[x, y + 1].middleR;
                                tempR = tempR + masterImagePixels[x + 1, y + 1].middleR;
                                tempR = tempR + masterImagePixels[x, y + 2].middleR;
                                tempR = tempR + masterImagePixels[x + 1, y + 2].middleR;
                                tempG = tempG + masterImagePixels[x, y].middleG;
                                tempG = tempG + masterImagePixels[x + 1, y].middleG;
                                tempG = tempG + masterImagePixels[x, y + 1].middleG;
                                tempG = tempG + masterImagePixels[x + 1, y + 1].middleG;
                                tempG = tempG + masterImagePixels[x, y + 2].middleG;
                                tempG = tempG + masterImagePixels[x + 1, y + 2].middleG;
                                tempB = tempB + masterImagePixels[x, y].middleB;
                                tempB = tempB + masterImagePixels[x + 1, y].middleB;
                                tempB = tempB + masterImagePixels[x, y + 1].middleB;
                                tempB = tempB + masterImagePixels[x + 1, y + 1].middleB;
                                tempB = tempB + masterImagePixels[x, y + 2].middleB;
                                tempB = tempB + masterImagePixels[x + 1, y + 2].middleB;
                                masterImagePixels[x, y].fullmiddleR = tempR / 6;
                                masterImagePixels[x, y].fullmiddleG = tempG / 6;
                                masterImagePixels[x, y].fullmiddleB = tempB / 6;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scores each anchor by how far its six cells' colors stray from the picture's average. It
        /// needs fullmiddle values from GetFullMiddleColorForRGBCorrection already in place.
        /// </summary>
        public void GetRGBraznost_old()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    {
                        if (masterImagePixels[x, y].intCurrentIdOfMain != 0)
                        {
                            int middleR;
                            int middleG;
                            int middleB;
                            int tempR0;
                            int tempR1;
                            int tempR2;
                            int tempR3;
                            int tempR4;
                            int tempR5;
                            int tempG0;
                            int tempG1;
                            int tempG2;
                            int tempG3;
                            int tempG4;
                            int tempG5;
                            int tempB0;
                            int tempB1;
                            int tempB2;
                            int tempB3;
                            int tempB4;
                            int tempB5;
                            double tempRGB;
                            // Same footprint choice as in GetFullMiddleColorForRGBCorrection, so
                            // the same six cells are compared against the average built from them.
                            if (masterImagePixels[x, y].numberOfMassive == 3)
                            {
                                middleR = masterImagePixels[x, y].fullmiddleR;
                                middleG = masterImagePixels[x, y].fullmiddleG;
                                middleB = masterImagePixels[x, y].fullmiddleB;

                                tempR0 = masterImagePixels[x, y].middleR;
                                tempR1 = masterImagePixels[x + 1, y].middleR;
                                tempR2 = masterImagePixels[x, y + 1].middleR;
                                tempR3 = masterImagePixels[x + 1, y + 1].middleR;
                                tempR4 = masterImagePixels[x + 2, y].middleR;
                                tempR5 = masterImagePixels[x + 2, y + 1].middleR;
                                tempG0 = masterImagePixels[x, y].middleG;
                                tempG1 = masterImagePixels[x + 1, y].middleG;
                                tempG2 = masterImagePixels[x, y + 1].middleG;
                                tempG3 = masterImagePixels[x + 1, y + 1].middleG;
                                tempG4 = masterImagePixels[x + 2, y].middleG;
                                tempG5 = masterImagePixels[x + 2, y + 1].middleG;
                                tempB0 = masterImagePixels[x, y].middleB;
                                tempB1 = masterImagePixels[x + 1, y].middleB;
                                tempB2 = masterImagePixels[x, y + 1].middleB;
                                tempB3 = masterImagePixels[x + 1, y + 1].middleB;
                                tempB4 = masterImagePixels[x + 2, y].middleB;
                                tempB5 = masterImagePixels[x + 2, y + 1].middleB;

                                // Sum of six Euclidean distances in RGB space between each cell's
                                // middle color and the average. Example: five cells equal to the
                                // average and one differing by (3, 4, 0) give 0+0+0+0+0+5 = 5.
                                tempRGB = Math.Sqrt((middleR - tempR0) * (middleR - tempR0) + (middleG - tempG0) * (middleG - tempG0) + (middleB - tempB0) * (middleB - tempB0)) +
                                          Math.Sqrt((middleR - tempR1) * (middleR - tempR1) + (middleG - tempG1) * (middleG - tempG1) + (middleB - tempB1) * (middleB - tempB1)) +
                                          Math.Sqrt((middleR - tempR2) * (middleR - tempR2) + (middleG - tempG2) * (middleG - tempG2) + (middleB - tempB2) * (middleB - tempB2)) +
                                          Math.Sqrt((middleR - tempR3) * (middleR - tempR3) + (middleG - tempG3) * (middleG - tempG3) + (middleB - tempB3) * (middleB - tempB3)) +
                                          Math.Sqrt((middleR - tempR4) * (middleR - tempR4) + (middleG - tempG4) * (middleG - tempG4) + (middleB - tempB4) * (middleB - tempB4)) +
                                          Math.Sqrt((middleR - tempR5) * (middleR - tempR5) + (middleG - tempG5) * (middleG - tempG5) + (middleB - tempB5) * (middleB - tempB5));
                                // Casting to int truncates the fractional part of the summed
                                // distances.
                                masterImagePixels[x, y].raznost = (int)tempRGB;
                            }
                            else
                            {
                                middleR = masterImagePixels[x, y].fullmiddleR;
                                middleG = masterImagePixels[x, y].fullmiddleG;
                                middleB = masterImagePixels[x, y].fullmiddleB;

                                tempR0 = masterImagePixels[x, y].middleR;
                                tempR1 = masterImagePixels[x + 1, y].middleR;
                                tempR2 = masterImagePixels[x, y + 1].middleR;
                                tempR3 = masterImagePixels[x + 1, y + 1].middleR;
                                tempR4 = masterImagePixels[x, y + 2].middleR;
                                tempR5 = masterImagePixels[x + 1, y + 2].middleR;
                                tempG0 = masterImagePixels[x, y].middleG;
                                tempG1 = masterImagePixels[x + 1, y].middleG;
                                tempG2 = masterImagePixels[x, y + 1].middleG;
                                tempG3 = masterImagePixels[x + 1, y + 1].middleG;
                                tempG4 = masterImagePixels[x, y + 2].middleG;
                                tempG5 = masterImagePixels[x + 1, y + 2].middleG;
                                tempB0 = masterImagePixels[x, y].middleB;
                                tempB1 = masterImagePixels[x + 1, y].middleB;
                                tempB2 = masterImagePixels[x, y + 1].middleB;
                                tempB3 = masterImagePixels[x + 1, y + 1].middleB;
                                tempB4 = masterImagePixels[x, y + 2].middleB;
                                tempB5 = masterImagePixels[x + 1, y + 2].middleB;
                                tempRGB = Math.Sqrt((middleR - tempR0) * (middleR - tempR0) + (middleG - tempG0) * (middleG - tempG0) + (middleB - tempB0) * (middleB - tempB0)) +
                                          Math.Sqrt((middleR - tempR1) * (middleR - tempR1) + (middleG - tempG1) * (middleG - tempG1) + (middleB - tempB1) * (middleB - tempB1)) +
                                          Math.Sqrt((middleR - tempR2) * (middleR - tempR2) + (middleG - tempG2) * (middleG - tempG2) + (middleB - tempB2) * (middleB - tempB2)) +
                                          Math.Sqrt((middleR - tempR3) * (middleR - tempR3) + (middleG - tempG3) * (middleG - tempG3) + (middleB - tempB3) * (middleB - tempB3)) +
                                          Math.Sqrt((middleR - tempR4) * (middleR - tempR4) + (middleG - tempG4) * (middleG - tempG4) + (middleB - tempB4) * (middleB - tempB4)) +
                                          Math.Sqrt((middleR - tempR5) * (middleR - tempR5) + (middleG - tempG5) * (middleG - tempG5) + (middleB - tempB5) * (middleB - tempB5));
                                masterImagePixels[x, y].raznost = (int)tempRGB;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The incoming oi argument is replaced, so the caller must use the returned array. Each
        /// entry describes one placed picture, and the array is sorted from the largest raznost
        /// down.
        /// </summary>
        public OutputImage[] CreateArrayOfOutputImages(OutputImage[] oi, System.Windows.Forms.ProgressBar progressbar)
        {
            // numberOfImages must be at least the count of anchor cells, or imageIndex runs past
            // the end of the array below. If it is larger, the trailing entries stay as freshly
            // constructed OutputImage objects.
            oi = new OutputImage[numberOfImages];
            for (int i = 0; i < numberOfImages; i++)
            {
                oi[i] = new OutputImage();
            }
            int imageIndex = 0;
            // Columns are the outer loop, so entries are first filled in order of the anchor's x
            // and then its y, before being sorted.
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (masterImagePixels[x, y].intCurrentIdOfMain != 0)
                    {
                        oi[imageIndex].pikofoutputimage = masterImagePixels[x, y].CurrentCellImage.ClonePik();
                        oi[imageIndex].fullmiddleR = masterImagePixels[x, y].fullmiddleR;
                        oi[imageIndex].fullmiddleG = masterImagePixels[x, y].fullmiddleG;
                        oi[imageIndex].fullmiddleB = masterImagePixels[x, y].fullmiddleB;
                        oi[imageIndex].X = x;
                        oi[imageIndex].Y = y;
                        oi[imageIndex].width = masterImagePixels[x, y].width;
                        oi[imageIndex].height = masterImagePixels[x, y].height;
                        oi[imageIndex].fullname = masterImagePixels[x, y].fullname;
                        oi[imageIndex].id = masterImagePixels[x, y].id;
                        oi[imageIndex].raznost = masterImagePixels[x, y].raznost;
                        oi[imageIndex].selected = masterImagePixels[x, y].selected;
                        // Every cell of the picture records the entry's index, which lets later
                        // code go from any grid cell straight to its picture. The type stored here
                        // (3 or 2) is read back in the remapping loop to rebuild the footprint.
                        if (masterImagePixels[x, y].numberOfMassive == 3)
                        {
                            masterImagePixels[x, y].numberOfOi = imageIndex;
                            masterImagePixels[x + 1, y].numberOfOi = imageIndex;
                            masterImagePixels[x, y + 1].numberOfOi = imageIndex;
                            masterImagePixels[x + 1, y + 1].numberOfOi = imageIndex;
                            masterImagePixels[x + 2, y].numberOfOi = imageIndex;
                            masterImagePixels[x + 2, y + 1].numberOfOi = imageIndex;
                            oi[imageIndex].type = 3;
                            imageIndex++;
                        }
                        else
                        {
                            masterImagePixels[x, y].numberOfOi = imageIndex;
                            masterImagePixels[x + 1, y].numberOfOi = imageIndex;
                            masterImagePixels[x, y + 1].numberOfOi = imageIndex;
                            masterImagePixels[x + 1, y + 1].numberOfOi = imageIndex;
                            masterImagePixels[x, y + 2].numberOfOi = imageIndex;
                            masterImagePixels[x + 1, y + 2].numberOfOi = imageIndex;
                            oi[imageIndex].type = 2;
                            imageIndex++;
                        }


                    }
                }
            }

            int max;
            int imax = 0;
            // Selection sort in descending order of raznost. Because of >=, a tie moves the last
            // of the equal maxima forward. Example: raznost [5, 9, 9] gives imax 2 for i = 0 and
            // becomes [9, 9, 5], then i = 1 finds nothing larger and keeps its place.
            for (int i = 0; i < numberOfImages; i++)
            {
                max = oi[i].raznost;
                for (int j = i; j < numberOfImages; j++)
                {
                    // j starts at i and max starts at oi[i].raznost, so j = i always passes this
                    // test and imax is never left over from a previous pass.
                    if (oi[j].raznost >= max)
                    {
                        max = oi[j].raznost;
                        imax = j;
                    }
                }
                OutputImage tempOI = new OutputImage();
                tempOI = oi[i];
                oi[i] = oi[imax];
                oi[imax] = tempOI;
            }

            // Sorting moved the entries, so the indices written during the first scan are stale.
            // This pass rewrites numberOfOi on all six cells of each picture to its sorted
            // position.
            for (int i = 0; i < numberOfImages; i++)
            {
                int x = oi[i].X;
                int y = oi[i].Y;
                if (oi[i].type == 3)
                {
                    masterImagePixels[x, y].numberOfOi = i;
                    masterImagePixels[x + 1, y].numberOfOi = i;
                    masterImagePixels[x, y + 1].numberOfOi = i;
                    masterImagePixels[x + 1, y + 1].numberOfOi = i;
                    masterImagePixels[x + 2, y].numberOfOi = i;
                    masterImagePixels[x + 2, y + 1].numberOfOi = i;
                }
                else
                {
                    masterImagePixels[x, y].numberOfOi = i;
                    masterImagePixels[x + 1, y].numberOfOi = i;
                    masterImagePixels[x, y + 1].numberOfOi = i;
                    masterImagePixels[x + 1, y + 1].numberOfOi = i;
                    masterImagePixels[x, y + 2].numberOfOi = i;
                    masterImagePixels[x + 1, y + 2].numberOfOi = i;
                }
            }
            return oi;
        }

        /// <summary>
        /// Same test as IsItGoodInsertingVertical, but three cells (x, x+1, x+2) in row y are
        /// trial-marked busy, and all three original values are saved and restored.
        /// </summary>
        public bool IsItGoodInsertingHorizontal(int x, int y)
        {
            int first = masterImagePixels[x, y].busy;
            int second = masterImagePixels[x + 1, y].busy;
            int third = masterImagePixels[x + 2, y].busy;
            bool isgood = true;

            masterImagePixels[x, y].busy = 1;
            masterImagePixels[x + 1, y].busy = 1;
            masterImagePixels[x + 2, y].busy = 1;
            // As in the two-cell test, any lone gap in row y, including one that already existed,
            // makes the result false.
            for (int i = 1; i < width - 1; i++)
            {
                if (masterImagePixels[i, y].busy == 0 & masterImagePixels[i + 1, y].busy == 1 & masterImagePixels[i - 1, y].busy == 1)
                {
                    isgood = false;
                }
            }
            masterImagePixels[x, y].busy = first;
            masterImagePixels[x + 1, y].busy = second;
            masterImagePixels[x + 2, y].busy = third;
            return isgood;
        }

        /// <summary>
        /// Returns 0 if a picture with the same MD5 as entry number appears in a window around that
        /// entry's anchor, outside the entry's own area, and 1 otherwise. numberOfOi on every cell
        /// in the window must index into oi, so CreateArrayOfOutputImages has to run first.
        /// </summary>
        public int GetPermission(int number, OutputImage[] oi, int nomberOfTry, int radius)
        {
            int x = oi[number].X;
            int y = oi[number].Y;
            string mdsum = oi[number].pikofoutputimage.MD5;
            string name = oi[number].fullname;
            // The window reaches radius cells left and up from the anchor, and radius+3 cells
            // right and down, so the picture's own extent of up to three cells is included.
            int left = x - radius;
            int top = y - radius;
            int right = x + radius + 3;
            int bottom = y + radius + 3;


            // Clamps the window to columns 2 through width-3 and rows 0 through height-3. Example:
            // x = 5, y = 4, radius 2 on a 20 by 15 grid gives columns 3..10 and rows 2..9.
            if (left < 2) left = 2;
            if (top < 0) top = 0;
            if (right > width - 3) right = width - 3;
            if (bottom > height - 3) bottom = height - 3;

            int permission = 1;



            int xStep = 1;
            int yStep = 1;
            for (int i = left; i <= right; i += xStep)
            {
                for (int j = top; j <= bottom; j += yStep)
                {
                    // Skips the 3 by 3 square starting at the anchor. That square contains either
                    // footprint, so the picture's own cells are not counted as duplicates, and
                    // neither are up to three extra cells beside it.
                    if ( (i < x || i > x + 2) || (j < y || j>y + 2) )
					if (oi[masterImagePixels[i, j].numberOfOi].pikofoutputimage.MD5 == mdsum)
					{
						// A single match is enough. The loop does not stop early, but the result
						// can only stay 0 from here.
						permission = 0;
					}
                }
            }

            // 1 means no copy of this picture was found in the window, and 0 means at least one
            // was.
            return permission;
        }
    }
}
