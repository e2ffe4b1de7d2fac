/*
 * Holds per-image records: a queue entry naming a file and its folder row, and a CARCI record that
 * splits a bitmap into a 3×3 grid, averages each cell's RGB and converts each average to CIELAB as
 * 27 short fields. A CARCI record keeps two sets of these values. The current set is rearranged in
 * place by Mirrorr, Left, Right and Rotate180. A private old_ set is captured by the bitmap
 * constructor or by ParseLabData, and Reset and LoadFromOldLabData copy it back. After each of the
 * four rearrangements, and at the end of the bitmap constructor, PrepareLabData serialises the
 * current set into the LabData string through LabDataXmlObject, and ParseLabData reads such text
 * back.
 */
namespace oblaria
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	
	/// <summary>
	/// Has no members besides an empty public constructor and holds no state.
	/// </summary>
	internal class GlobalEnums
	{
		public GlobalEnums()
		{
		}
	}
	
	// Queue
	public class QueueElement
	{
		// #1 - Primary field for internal work.
		
		// Ident representation of global "unique" id for all Queue Elements.
		// An analog of Primary Key in DB tables
		// used for internal work with SQL (getting Photo by condition).
		public Guid IdQueue_Global;
		
		// #2 - Secondary fields.
		
		// Ident representation on concrete DB in Queue. This is link to Queue Table in DB.
		public int IdQueue = -1;
		
		// Ident representation in this DB - Folders. This is link to Folders Table in DB.
		public int IdFolders = -1;
		
		// Full path to picture.
		public string FullName = "";
		
		/// <summary>
		/// Leaves every field at its initializer; the bitmap constructor of CARCIElement reads only
		/// IdFolders and FullName from an instance.
		/// </summary>
		public QueueElement()
		{
		}
	}
	
	// CARCI
	public class CARCIElement
	{
		// #1 - Primary field for internal work.
		
		// Ident representation of global "unique" id for all CARCI Elements.
		// An analog of Primary Key in DB tables
		// used for internal work with SQL (getting Photo by condition) and modifying.
		public Guid IdCARCI_Global;
		
		// #2 - Primary fields for LAB output.
		
		// Decisive values for measuring of comparison similarity.
		// Main CARCI-algorithm works with 9 regions.
		// Each region have a LAB index.
		public short L1;
		/// <summary>
		/// Region numbers run row by row over the grid built in the bitmap constructor: 1-3 are the
		/// top row from left to right, 4-6 the middle row and 7-9 the bottom row. The mirror and
		/// rotation methods depend on this layout.
		/// </summary>
		public short A1;
		public short B1;
		
		public short L2;
		public short A2;
		public short B2;
		
		public short L3;
		public short A3;
		public short B3;
		
		public short L4;
		public short A4;
		public short B4;
		
		public short L5;
		public short A5;
		public short B5;
		
		public short L6;
		public short A6;
		public short B6;
		
		public short L7;
		public short A7;
		public short B7;
		
		public short L8;
		public short A8;
		public short B8;
		
		public short L9;
		public short A9;
		public short B9;
		
		/// <summary>
		/// Snapshot of the nine triples, taken when values are computed from a bitmap or parsed
		/// from LabData. The grid methods never touch it, so LoadFromOldLabData and Reset can undo
		/// any sequence of mirrors and rotations.
		/// </summary>
		private short old_L1;
		private short old_A1;
		private short old_B1;
		
		private short old_L2;
		private short old_A2;
		private short old_B2;
		
		private short old_L3;
		private short old_A3;
		private short old_B3;
		
		private short old_L4;
		private short old_A4;
		private short old_B4;
		
		private short old_L5;
		private short old_A5;
		private short old_B5;
		
		private short old_L6;
		private short old_A6;
		private short old_B6;
		
		private short old_L7;
		private short old_A7;
		private short old_B7;
		
		private short old_L8;
		private short old_A8;
		private short old_B8;
		
		private short old_L9;
		private short old_A9;
		private short old_B9;
		
		// #3 - Secondary fields.
		
		// Ident representation on concrete DB in CARCI. This is link to CARCI Table in DB.
		public int IdCARCI = -1;
		
		// Ident representation in this DB - Folders. This is link to Folders Table in DB.		
		public int IdFolders = -1;
		
		/// <summary>
		/// Set from the caller's argument in the bitmap constructor; nothing in this class computes
		/// it.
		/// </summary>
		public string MD5 = "";
		
		/// <summary>
		/// The bitmap constructor sets both to Vertical and no other method here changes them; the
		/// grid methods record their effect in the integer flags below instead.
		/// </summary>
		public ENUM_ORIENTATION OrientationCurrent = ENUM_ORIENTATION.none;
		public ENUM_ORIENTATION OrientationOrig = ENUM_ORIENTATION.none;
		
		/// <summary>
		/// Each flag is set to 1 by its matching method and cleared only by Reset. Flags are set,
		/// not toggled, so calling Mirrorr twice restores the grid order while Mirror stays 1.
		/// </summary>
		public int Mirror = 0;
		public int L90 = 0;
		public int R90 = 0;
		public int R180 = 0;
		
		/// <summary>
		/// XML text of the current values, produced by PrepareLabData; ParseLabData consumes it and
		/// leaves it empty, and Reset empties it too.
		/// </summary>
		public string LabData = "";
		
		/// <summary>
		/// Copied by CloneCARCIElement but not read or changed anywhere else in this class.
		/// </summary>
		public int Excluded = 0;
		
		public string FullName = "";
		
		/// <summary>
		/// Repeats the field initializers; the LAB fields and the old_ snapshot stay at zero until
		/// ParseLabData fills them.
		/// </summary>
		public CARCIElement()
		{
			this.IdFolders = -1;
			
			this.MD5 = "";
			
			this.OrientationCurrent = ENUM_ORIENTATION.none;
			this.OrientationOrig = ENUM_ORIENTATION.none;
			
			this.Mirror = 0;
			this.L90 = 0;
			this.R90 = 0;
			this.R180 = 0;
			
			this.LabData = "";
			
			this.Excluded = 0;
			
			this.FullName = "";
		}
		
		/// <summary>
		/// Builds a separate object with the same values, including the private old_ snapshot, so
		/// rotating or resetting the copy leaves this instance unchanged. Strings are shared by
		/// reference, which is harmless because .NET strings are immutable.
		/// </summary>
		public CARCIElement CloneCARCIElement()
		{
			// The parameterless constructor only allocates here; every field it sets is
			// overwritten below.
			CARCIElement Copia = new CARCIElement();
			  
			Copia.old_L1 = this.old_L1;
			Copia.old_A1 = this.old_A1;
			Copia.old_B1 = this.old_B1;
			Copia.old_L2 = this.old_L2;
			Copia.old_A2 = this.old_A2;
			Copia.old_B2 = this.old_B2;
			Copia.old_L3 = this.old_L3;
			Copia.old_A3 = this.old_A3;
			Copia.old_B3 = this.old_B3;
			Copia.old_L4 = this.old_L4;
			Copia.old_A4 = this.old_A4;
			Copia.old_B4 = this.old_B4;
			Copia.old_L5 = this.old_L5;
			Copia.old_A5 = this.old_A5;
			Copia.old_B5 = this.old_B5;
			Copia.old_L6 = this.old_L6;
			Copia.old_A6 = this.old_A6;
			Copia.old_B6 = this.old_B6;
			Copia.old_L7 = this.old_L7;
			Copia.old_A7 = this.old_A7;
			Copia.old_B7 = this.old_B7;
			Copia.old_L8 = this.old_L8;
			Copia.old_A8 = this.old_A8;
			Copia.old_B8 = this.old_B8;
			Copia.old_L9 = this.old_L9;
			Copia.old_A9 = this.old_A9;
			Copia.old_B9 = this.old_B9;
			
			Copia.L1 = this.L1;
			Copia.A1 = this.A1;
			Copia.B1 = this.B1;
			Copia.L2 = this.L2;
			Copia.A2 = this.A2;
			Copia.B2 = this.B2;
			Copia.L3 = this.L3;
			Copia.A3 = this.A3;
			Copia.B3 = this.B3;
			Copia.L4 = this.L4;
			Copia.A4 = this.A4;
			Copia.B4 = this.B4;
			Copia.L5 = this.L5;
			Copia.A5 = this.A5;
			Copia.B5 = this.B5;
			Copia.L6 = this.L6;
			Copia.A6 = this.A6;
			Copia.B6 = this.B6;
			Copia.L7 = this.L7;
			Copia.A7 = this.A7;
			Copia.B7 = this.B7;
			Copia.L8 = this.L8;
			Copia.A8 = this.A8;
			Copia.B8 = this.B8;
			Copia.L9 = this.L9;
			Copia.A9 = this.A9;
			Copia.B9 = this.B9;
			
			Copia.IdCARCI = this.IdCARCI;
			Copia.IdCARCI_Global = this.IdCARCI_Global;
			Copia.IdFolders = this.IdFolders;
			Copia.MD5 = this.MD5;
			Copia.OrientationCurrent = this.OrientationCurrent;
			Copia.OrientationOrig = this.OrientationOrig;
			Copia.Mirror = this.Mirror;
			Copia.L90 = this.L90;
			Copia.R90 = this.R90;
			Copia.R180 = this.R180;
			Copia.LabData = this.LabData;
			Copia.Excluded = this.Excluded;
			Copia.FullName = this.FullName;
			
			return Copia;
		}
		
		/// <summary>
		/// Builds a record straight from pixels. It sums R, G and B over each of the nine cells,
		/// divides by the cell's pixel count and converts each average with RGBtoLAB. It then saves
		/// the result as the snapshot and serialises it into LabData.
		/// </summary>
		public CARCIElement(Bitmap data, QueueElement tempQE, string strCurMD5)
		{
			this.IdFolders = -1;
			
			this.MD5 = "";
			
			this.OrientationCurrent = ENUM_ORIENTATION.none;
			this.OrientationOrig = ENUM_ORIENTATION.none;
			
			this.Mirror = 0;
			this.L90 = 0;
			this.R90 = 0;
			this.R180 = 0;
			
			this.LabData = "";
			
			this.Excluded = 0;
			
			// MD5 is cleared above and then replaced by the argument as given.
			this.MD5 = strCurMD5;
			
			// Only the folder link and path come from the queue entry; IdCARCI keeps its -1
			// initializer.
			this.IdFolders = tempQE.IdFolders;
			this.FullName = tempQE.FullName;
			
			int rx = 0;
			int ry = 0;
			
			int s1;
			int s2;
			
			int total1_x = 0;
			int total1_y = 0;
			int one_total1;
			
			int total2_x = 0;
			int total2_y = 0;
			int one_total2;
			
			int total3_x = 0;
			int total3_y = 0;
			int one_total3;
			
			int WxH = 0;
			
			// Per row of the grid, a, b and c sum R, G and B of the left cell, d, e and f the
			// middle cell, and g, h and i the right cell; the suffix 1, 2 or 3 is the row.
			double a1 = 0.00d;
			double b1 = 0.00d;
			double c1 = 0.00d;
			double d1 = 0.00d;
			double e1 = 0.00d;
			double f1 = 0.00d;
			double g1 = 0.00d;
			double h1 = 0.00d;
			double i1 = 0.00d;
			
			double a2 = 0.00d;
			double b2 = 0.00d;
			double c2 = 0.00d;
			double d2 = 0.00d;
			double e2 = 0.00d;
			double f2 = 0.00d;
			double g2 = 0.00d;
			double h2 = 0.00d;
			double i2 = 0.00d;
			
			double a3 = 0.00d;
			double b3 = 0.00d;
			double c3 = 0.00d;
			double d3 = 0.00d;
			double e3 = 0.00d;
			double f3 = 0.00d;
			double g3 = 0.00d;
			double h3 = 0.00d;
			double i3 = 0.00d;
			
			// Both sizes are a third of the MainForm values, rounded down: with 300 and 300 each
			// cell is 100×100. s1 bounds the x index and s2 the y index. Pixels at or beyond 3*s1
			// or 3*s2 are never read, and a bitmap smaller than that makes GetPixel throw
			// ArgumentOutOfRangeException.
			s1 = MainForm.Instance.s3 / 3;
			s2 = MainForm.Instance.s2 / 3;
			
			// Pixel count of one cell, the divisor of every average below. A MainForm value under
			// 3 makes it 0, and the integer divisions then throw DivideByZeroException.
			WxH = s1 * s2;
			
			a1 = 0.00d;
			b1 = 0.00d;
			c1 = 0.00d;
			
			a2 = 0.00d;
			b2 = 0.00d;
			c2 = 0.00d;
			
			a3 = 0.00d;
			b3 = 0.00d;
			c3 = 0.00d;
			
			rx = data.Width;
			ry = data.Height;
			
			// Top row, left cell: x in [0, s1), y in [0, s2). The loops that follow shift x by s1
			// per column and y by s2 per row.
			for(int i=0; i<s1; i++)
			{
				for(int j=0; j<s2; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					a1 += temp.R;
					b1 += temp.G;
					c1 += temp.B;			
				}
			}
			
			// Top row, middle cell; its average becomes region 2.
			for(int i=s1; i<s1 * 2; i++)
			{
				for(int j=0; j<s2; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					d1 += temp.R;
					e1 += temp.G;
					f1 += temp.B;		
				}
			}
			
			// Top row, right cell; its average becomes region 3.
			for(int i=s1 * 2; i<s1 * 3; i++)
			{
				for(int j=0; j<s2; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					g1 += temp.R;
					h1 += temp.G;
					i1 += temp.B;					
				}
			}
			
			// Middle row starts at y = s2; its three cells feed regions 4-6.
			for(int i=0; i<s1; i++)
			{
				for(int j=s2; j<s2 * 2; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					a2 += temp.R;
					b2 += temp.G;
					c2 += temp.B;			
				}
			}
			
			for(int i=s1; i<s1 * 2; i++)
			{
				for(int j=s2; j<s2 * 2; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					d2 += temp.R;
					e2 += temp.G;
					f2 += temp.B;							
				}
			}
			
			for(int i=s1 * 2; i<s1 * 3; i++)
			{
				for(int j=s2; j<s2 * 2; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					g2 += temp.R;
					h2 += temp.G;
					i2 += temp.B;					
				}
			}
			
			// Bottom row starts at y = 2*s2; its three cells feed regions 7-9.
			for(int i=0; i<s1; i++)
			{
				for(int j=s2 * 2; j<s2 * 3; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					a3 += temp.R;
					b3 += temp.G;
					c3 += temp.B;			
				}
			}
			
			for(int i=s1; i<s1 * 2; i++)
			{
				for(int j=s2 * 2; j<s2 * 3; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					d3 += temp.R;
					e3 += temp.G;
					f3 += temp.B;							
				}
			}
			
			for(int i=s1 * 2; i<s1 * 3; i++)
			{
				for(int j=s2 * 2; j<s2 * 3; j++)
				{
					Color temp = data.GetPixel(i, j);
					
					g3 += temp.R;
					h3 += temp.G;
					i3 += temp.B;					
				}
			}
			
			// Each sum is truncated to int before the integer division, so averages round down: a
			// red sum of 1,275,500 over 10000 pixels gives 127. The total and one_total variables
			// are reused temporaries for the left, middle and right cell of one row.
			total1_x = (int)a1 / WxH;
			total1_y = (int)b1 / WxH;
			one_total1 = (int)c1 / WxH;
			
			total2_x = (int)d1 / WxH;
			total2_y = (int)e1 / WxH;
			one_total2 = (int)f1 / WxH;
			
			total3_x = (int)g1 / WxH;
			total3_y = (int)h1 / WxH;
			one_total3 = (int)i1 / WxH;
			
			// The temporaries are refilled for rows 2 and 3 below, so each row's three conversions
			// must run before the next refill.
			RGBtoLAB(total1_x, total1_y, one_total1, ref this.L1, ref this.A1, ref this.B1);
			RGBtoLAB(total2_x, total2_y, one_total2, ref this.L2, ref this.A2, ref this.B2);
			RGBtoLAB(total3_x, total3_y, one_total3, ref this.L3, ref this.A3, ref this.B3);
			
			total1_x = (int)a2 / WxH;
			total1_y = (int)b2 / WxH;
			one_total1 = (int)c2 / WxH;
			
			total2_x = (int)d2 / WxH;
			total2_y = (int)e2 / WxH;
			one_total2 = (int)f2 / WxH;
			
			total3_x = (int)g2 / WxH;
			total3_y = (int)h2 / WxH;
			one_total3 = (int)i2 / WxH;
						
			RGBtoLAB(total1_x, total1_y, one_total1, ref this.L4, ref this.A4, ref this.B4);
			RGBtoLAB(total2_x, total2_y, one_total2, ref this.L5, ref this.A5, ref this.B5);
			RGBtoLAB(total3_x, total3_y, one_total3, ref this.L6, ref this.A6, ref this.B6);
			
			total1_x = (int)a3 / WxH;
			total1_y = (int)b3 / WxH;
			one_total1 = (int)c3 / WxH;
			
			total2_x = (int)d3 / WxH;
			total2_y = (int)e3 / WxH;
			one_total2 = (int)f3 / WxH;
			
			total3_x = (int)g3 / WxH;
			total3_y = (int)h3 / WxH;
			one_total3 = (int)i3 / WxH;
			
			RGBtoLAB(total1_x, total1_y, one_total1, ref this.L7, ref this.A7, ref this.B7);
			RGBtoLAB(total2_x, total2_y, one_total2, ref this.L8, ref this.A8, ref this.B8);
			RGBtoLAB(total3_x, total3_y, one_total3, ref this.L9, ref this.A9, ref this.B9);
			
			// The freshly computed values become the snapshot that Reset restores.
			old_L1 = this.L1;
			old_A1 = this.A1;
			old_B1 = this.B1;
			
			old_L2 = this.L2;
			old_A2 = this.A2;
			old_B2 = this.B2;
			
			old_L3 = this.L3;
			old_A3 = this.A3;
			old_B3 = this.B3;
			
			old_L4 = this.L4;
			old_A4 = this.A4;
			old_B4 = this.B4;
			
			old_L5 = this.L5;
			old_A5 = this.A5;
			old_B5 = this.B5;
			
			old_L6 = this.L6;
			old_A6 = this.A6;
			old_B6 = this.B6;
			
			old_L7 = this.L7;
			old_A7 = this.A7;
			old_B7 = this.B7;
			
			old_L8 = this.L8;
			old_A8 = this.A8;
			old_B8 = this.B8;
			
			old_L9 = this.L9;
			old_A9 = this.A9;
			old_B9 = this.B9;
			
			// Orientation is set to Vertical whatever the bitmap's shape.
			this.OrientationOrig = ENUM_ORIENTATION.Vertical;
			this.OrientationCurrent = ENUM_ORIENTATION.Vertical;
			
			// Must run after all nine cells are converted, because it serialises the current
			// fields.
			this.PrepareLabData();
		}
		
		/// <summary>
		/// Converts one 8-bit sRGB colour to CIELAB with a D65 white and truncates each result to
		/// short. It scales each channel to 0-1, undoes the sRGB curve, scales to 0-100, applies
		/// the sRGB-to-XYZ matrix, divides by the reference white, applies the cube-root step and
		/// forms L, a and b. Example: 255,255,255 gives X≈95.05, Y=100, Z≈108.9, so the ratios and
		/// their cube roots are about 1; L = 116-16 = 100 and a and b truncate to 0. It reads no
		/// instance state.
		/// </summary>
		public void RGBtoLAB(int R, int G, int B, ref short l, ref short a, ref short b)
		{
			double x = R;
			double y = G;
			double z = B;
			
			double rvar;
			double gvar;
			double bvar;
			
			double varHue;
			double varChroma;
			double varValue;
			
			// Written with a double operand so the exponent is 0.333… rather than the integer
			// quotient 0.
			double third = (double)1 / 3;
			
			rvar = (double)x / 255.00d;    // RGB values = 0-1 fraction
			gvar = (double)y / 255.00d;
			bvar = (double)z / 255.00d;
			
			// Values at or below 0.04045 lie on the linear part of the sRGB curve and are divided
			// by 12.92; larger ones use the 2.4 power curve.
			if ( rvar > 0.04045 ) // sR of CIE
			{
				rvar = Math.Pow(( ( rvar + 0.055 ) / 1.055 ), 2.4);
			}
			else
			{
				rvar = rvar / 12.92;
			}
			
			if ( gvar > 0.04045 ) // sG of CIE
			{
				gvar = Math.Pow(( ( gvar + 0.055 ) / 1.055 ), 2.4);
			}
			else
			{
				gvar = gvar / 12.92;
			}
			
			if ( bvar > 0.04045 ) // sB of CIE
			{
				bvar = Math.Pow(( ( bvar + 0.055 ) / 1.055 ), 2.4);
			}
			else
			{
				bvar = bvar / 12.92;
			}
			
			// The 0-100 scale matches the scale of the reference white values below.
			rvar = rvar * 100.00d;
			gvar = gvar * 100.00d;
			bvar = bvar * 100.00d;
			
			//Observer = 2°, Illuminant = D65
			varValue = rvar * 0.4124 + gvar * 0.3576 + bvar * 0.1805;
			// Despite their names, varValue, varChroma and varHue hold CIE X, Y and Z: the row
			// above is the X row of the matrix, this is the Y row and the next is the Z row.
			varChroma = rvar * 0.2126 + gvar * 0.7152 + bvar * 0.0722;
			varHue = rvar * 0.0193 + gvar * 0.1192 + bvar * 0.9505;
			
			double ReferenceX = 95.047;
			double ReferenceY = 100.000;
			double ReferenceZ = 108.883;
			
			// Dividing by the white point makes pure white give ratios of about 1.
			varValue = (double)varValue / ReferenceX;
			varChroma = (double)varChroma / ReferenceY;
			varHue = (double)varHue / ReferenceZ;
			
			// Ratios above 0.008856 take the cube root; smaller ones go through the linear branch
			// instead.
			if ( varValue > 0.008856 )
			{
				varValue = Math.Pow(varValue, third);
			}
			else
			{
				varValue = ( 7.787 * varValue ) + ( 16 / 116 );
			}
			
			if ( varChroma > 0.008856 )
			{
				varChroma = Math.Pow(varChroma, third);
			}
			else
			{
				varChroma = ( 7.787 * varChroma ) + ( 16 / 116 );
			}
			
			if ( varHue > 0.008856 )
			{
				varHue = Math.Pow(varHue, third);
			}
			else
			{
				varHue = ( 7.787 * varHue ) + ( 16 / 116 );
			}
			
			double Y, dx, dy;
			
	        // L depends only on Y, a compares X with Y, and b compares Y with Z. For sRGB grays
	        // the three ratios match, so a and b come out near 0.
	        Y = ( 116 * varChroma ) - 16;
	        dx = 500 * ( varValue - varChroma );
	        dy = 200 * ( varChroma - varHue );
	
	        // The cast to short truncates toward zero, so 54.9 becomes 54 and -3.7 becomes -3.
	        l = (short)Y;
	        a = (short)dx;
	        b = (short)dy;
		}
		
		/// <summary>
		/// Copies the private snapshot over the current fields, undoing every mirror and rotation
		/// since the snapshot was taken; it leaves the flags and LabData alone.
		/// </summary>
		public void LoadFromOldLabData()
		{
			L1 = old_L1;
			L2 = old_L2;
			L3 = old_L3;
			
			L4 = old_L4;
			L5 = old_L5;
			L6 = old_L6;
			
			L7 = old_L7;
			L8 = old_L8;
			L9 = old_L9;
			
			A1 = old_A1;
			A2 = old_A2;
			A3 = old_A3;
			
			A4 = old_A4;
			A5 = old_A5;
			A6 = old_A6;
			
			A7 = old_A7;
			A8 = old_A8;
			A9 = old_A9;
			
			B1 = old_B1;
			B2 = old_B2;
			B3 = old_B3;
			
			B4 = old_B4;
			B5 = old_B5;
			B6 = old_B6;
			
			B7 = old_B7;
			B8 = old_B8;
			B9 = old_B9;
		}
		
		/// <summary>
		/// Mirrors the grid left to right: in each row the outer cells swap and the middle column
		/// stays, giving 3 2 1 / 6 5 4 / 9 8 7. All nine cells are copied into LAB objects before
		/// any field is written; otherwise region 3 would read the already overwritten region 1.
		/// Afterwards Mirror is 1 and LabData is rebuilt.
		/// </summary>
		public void Mirrorr()
		{
			LAB lab1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB lab2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB lab3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB lab4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB lab5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB lab6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB lab7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB lab8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB lab9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			LAB labm1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB labm2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB labm3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB labm4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB labm5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB labm6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB labm7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB labm8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB labm9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			// Each labm variable names a target slot and now refers to one of the source snapshots
			// above.
			labm1 = lab3;
			labm2 = lab2;
			labm3 = lab1;
			
			labm4 = lab6;
			labm5 = lab5;
			labm6 = lab4;
			
			labm7 = lab9;
			labm8 = lab8;
			labm9 = lab7;
			
			this.L1 = labm1.L;
			this.L2 = labm2.L;
			this.L3 = labm3.L;
			
			this.L4 = labm4.L;
			this.L5 = labm5.L;
			this.L6 = labm6.L;
			
			this.L7 = labm7.L;
			this.L8 = labm8.L;
			this.L9 = labm9.L;
			
			this.A1 = labm1.A;
			this.A2 = labm2.A;
			this.A3 = labm3.A;
			
			this.A4 = labm4.A;
			this.A5 = labm5.A;
			this.A6 = labm6.A;
			
			this.A7 = labm7.A;
			this.A8 = labm8.A;
			this.A9 = labm9.A;
			
			this.B1 = labm1.B;
			this.B2 = labm2.B;
			this.B3 = labm3.B;
			
			this.B4 = labm4.B;
			this.B5 = labm5.B;
			this.B6 = labm6.B;
			
			this.B7 = labm7.B;
			this.B8 = labm8.B;
			this.B9 = labm9.B;
			
			this.Mirror = 1;
			
			this.PrepareLabData();
		}
		
		/// <summary>
		/// Rotates the grid 90° counter-clockwise: the old right column becomes the top row, giving
		/// 3 6 9 / 2 5 8 / 1 4 7 with the centre fixed. Like Mirrorr it snapshots all cells first,
		/// then sets L90 and rebuilds LabData. Calling Right afterwards restores the layout, though
		/// both flags stay 1.
		/// </summary>
		public void Left()
		{
			LAB lab1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB lab2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB lab3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB lab4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB lab5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB lab6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB lab7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB lab8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB lab9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			LAB labm1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB labm2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB labm3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB labm4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB labm5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB labm6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB labm7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB labm8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB labm9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			labm1 = lab3;
			labm2 = lab6;
			labm3 = lab9;
			
			labm4 = lab2;
			labm5 = lab5;
			labm6 = lab8;
			
			labm7 = lab1;
			labm8 = lab4;
			labm9 = lab7;
			
			this.L1 = labm1.L;
			this.L2 = labm2.L;
			this.L3 = labm3.L;
			
			this.L4 = labm4.L;
			this.L5 = labm5.L;
			this.L6 = labm6.L;
			
			this.L7 = labm7.L;
			this.L8 = labm8.L;
			this.L9 = labm9.L;
			
			this.A1 = labm1.A;
			this.A2 = labm2.A;
			this.A3 = labm3.A;
			
			this.A4 = labm4.A;
			this.A5 = labm5.A;
			this.A6 = labm6.A;
			
			this.A7 = labm7.A;
			this.A8 = labm8.A;
			this.A9 = labm9.A;
			
			this.B1 = labm1.B;
			this.B2 = labm2.B;
			this.B3 = labm3.B;
			
			this.B4 = labm4.B;
			this.B5 = labm5.B;
			this.B6 = labm6.B;
			
			this.B7 = labm7.B;
			this.B8 = labm8.B;
			this.B9 = labm9.B;
			
			this.L90 = 1;
			this.PrepareLabData();
		}
		
		/// <summary>
		/// Rotates the grid 90° clockwise: the old left column, read bottom to top, becomes the top
		/// row, giving 7 4 1 / 8 5 2 / 9 6 3. It is the inverse of Left; it sets R90 and rebuilds
		/// LabData.
		/// </summary>
		public void Right()
		{
			LAB lab1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB lab2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB lab3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB lab4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB lab5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB lab6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB lab7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB lab8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB lab9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			LAB labm1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB labm2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB labm3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB labm4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB labm5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB labm6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB labm7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB labm8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB labm9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			labm1 = lab7;
			labm2 = lab4;
			labm3 = lab1;
			
			labm4 = lab8;
			labm5 = lab5;
			labm6 = lab2;
			
			labm7 = lab9;
			labm8 = lab6;
			labm9 = lab3;
			
			this.L1 = labm1.L;
			this.L2 = labm2.L;
			this.L3 = labm3.L;
			
			this.L4 = labm4.L;
			this.L5 = labm5.L;
			this.L6 = labm6.L;
			
			this.L7 = labm7.L;
			this.L8 = labm8.L;
			this.L9 = labm9.L;
			
			this.A1 = labm1.A;
			this.A2 = labm2.A;
			this.A3 = labm3.A;
			
			this.A4 = labm4.A;
			this.A5 = labm5.A;
			this.A6 = labm6.A;
			
			this.A7 = labm7.A;
			this.A8 = labm8.A;
			this.A9 = labm9.A;
			
			this.B1 = labm1.B;
			this.B2 = labm2.B;
			this.B3 = labm3.B;
			
			this.B4 = labm4.B;
			this.B5 = labm5.B;
			this.B6 = labm6.B;
			
			this.B7 = labm7.B;
			this.B8 = labm8.B;
			this.B9 = labm9.B;
			
			this.R90 = 1;
			this.PrepareLabData();
		}
		
		/// <summary>
		/// Rotates 180° by reversing the order of all nine cells, giving 9 8 7 / 6 5 4 / 3 2 1.
		/// This matches calling Left or Right twice; it sets R180 and rebuilds LabData.
		/// </summary>
		public void Rotate180()
		{
			LAB lab1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB lab2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB lab3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB lab4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB lab5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB lab6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB lab7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB lab8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB lab9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			LAB labm1 = new LAB((short)this.L1, (short)this.A1, (short)this.B1);
			LAB labm2 = new LAB((short)this.L2, (short)this.A2, (short)this.B2);
			LAB labm3 = new LAB((short)this.L3, (short)this.A3, (short)this.B3);
			
			LAB labm4 = new LAB((short)this.L4, (short)this.A4, (short)this.B4);
			LAB labm5 = new LAB((short)this.L5, (short)this.A5, (short)this.B5);
			LAB labm6 = new LAB((short)this.L6, (short)this.A6, (short)this.B6);
			
			LAB labm7 = new LAB((short)this.L7, (short)this.A7, (short)this.B7);
			LAB labm8 = new LAB((short)this.L8, (short)this.A8, (short)this.B8);
			LAB labm9 = new LAB((short)this.L9, (short)this.A9, (short)this.B9);
			
			labm1 = lab9;
			labm2 = lab8;
			labm3 = lab7;
			
			labm4 = lab6;
			labm5 = lab5;
			labm6 = lab4;
			
			labm7 = lab3;
			labm8 = lab2;
			labm9 = lab1;
			
			this.L1 = labm1.L;
			this.L2 = labm2.L;
			this.L3 = labm3.L;
			
			this.L4 = labm4.L;
			this.L5 = labm5.L;
			this.L6 = labm6.L;
			
			this.L7 = labm7.L;
			this.L8 = labm8.L;
			this.L9 = labm9.L;
			
			this.A1 = labm1.A;
			this.A2 = labm2.A;
			this.A3 = labm3.A;
			
			this.A4 = labm4.A;
			this.A5 = labm5.A;
			this.A6 = labm6.A;
			
			this.A7 = labm7.A;
			this.A8 = labm8.A;
			this.A9 = labm9.A;
			
			this.B1 = labm1.B;
			this.B2 = labm2.B;
			this.B3 = labm3.B;
			
			this.B4 = labm4.B;
			this.B5 = labm5.B;
			this.B6 = labm6.B;
			
			this.B7 = labm7.B;
			this.B8 = labm8.B;
			this.B9 = labm9.B;
			
			this.R180 = 1;
			this.PrepareLabData();
		}
		
		/// <summary>
		/// Returns the current values to the snapshot and clears all four flags. LabData is left
		/// empty rather than rebuilt, so PrepareLabData must be called again if serialised text is
		/// needed after a reset.
		/// </summary>
		public void Reset()
		{
			this.LabData = "";
			
			this.Mirror = 0;
			this.L90 = 0;
			this.R90 = 0;
			this.R180 = 0;
			
			this.LoadFromOldLabData();
		}
		
		/// <summary>
		/// Serialises the current, possibly rotated values, not the snapshot, into LabData through
		/// LabDataXmlObject, using the program version string and fixed labels. Each call replaces
		/// the previous text.
		/// </summary>
		public void PrepareLabData()
		{
			LabDataXmlObject o = new LabDataXmlObject(MainForm.Instance.strOfficialProgramVersion, "LabData", "Base Params", "1.0");
			o.L1 = this.L1;
			o.A1 = this.A1;
			o.B1 = this.B1;
			o.L2 = this.L2;
			o.A2 = this.A2;
			o.B2 = this.B2;
			o.L3 = this.L3;
			o.A3 = this.A3;
			o.B3 = this.B3;
			o.L4 = this.L4;
			o.A4 = this.A4;
			o.B4 = this.B4;
			o.L5 = this.L5;
			o.A5 = this.A5;
			o.B5 = this.B5;
			o.L6 = this.L6;
			o.A6 = this.A6;
			o.B6 = this.B6;
			o.L7 = this.L7;
			o.A7 = this.A7;
			o.B7 = this.B7;
			o.L8 = this.L8;
			o.A8 = this.A8;
			o.B8 = this.B8;
			o.L9 = this.L9;
			o.A9 = this.A9;
			o.B9 = this.B9;
			
			this.LabData = o.GetFormattedStringOfXML();
		}
		
		/// <summary>
		/// The reverse of PrepareLabData: reads the values from the LabData text into the snapshot
		/// and then copies them to the current fields, so the parsed layout becomes the one Reset
		/// returns to. The flags are left as they were.
		/// </summary>
		public void ParseLabData(int localIdOfEditedImage)
		{
			LabDataXmlObject o = new LabDataXmlObject(this.LabData);
			
			// Cleared once the object has been built from it; PrepareLabData must run before this
			// text is available again.
			this.LabData = "";
			
			this.old_L1 = (short)o.L1;
			this.old_A1 = (short)o.A1;
			this.old_B1 = (short)o.B1;
			
			this.old_L2 = (short)o.L2;
			this.old_A2 = (short)o.A2;
			this.old_B2 = (short)o.B2;
			
			this.old_L3 = (short)o.L3;
			this.old_A3 = (short)o.A3;
			this.old_B3 = (short)o.B3;
			
			this.old_L4 = (short)o.L4;
			this.old_A4 = (short)o.A4;
			this.old_B4 = (short)o.B4;
			
			this.old_L5 = (short)o.L5;
			this.old_A5 = (short)o.A5;
			this.old_B5 = (short)o.B5;
			
			this.old_L6 = (short)o.L6;
			this.old_A6 = (short)o.A6;
			this.old_B6 = (short)o.B6;
			
			this.old_L7 = (short)o.L7;
			this.old_A7 = (short)o.A7;
			this.old_B7 = (short)o.B7;
			
			this.old_L8 = (short)o.L8;
			this.old_A8 = (short)o.A8;
			this.old_B8 = (short)o.B8;
			
			this.old_L9 = (short)o.L9;
			this.old_A9 = (short)o.A9;
			this.old_B9 = (short)o.B9;
			
			// Must follow the snapshot writes above, because it copies from them.
			this.LoadFromOldLabData();
		}
	}
	
	/// <summary>
	/// Holds one cell's L, a and b. Being a class, assignments such as labm1 = lab3 in the grid
	/// methods share one object rather than copy it. The objects are discarded once the fields are
	/// written, so the sharing has no effect outside those methods.
	/// </summary>
	public class LAB
	{
		public short L;
		public short A;
		public short B;
		
		public LAB(short L_, short A_, short B_)
		{
			this.L = L_;
			this.A = A_;
			this.B = B_;
		}
	}
}
