/*
 * Holds a copied quad-tree cell record with recursive walks over its four child ids, the
 * application entry point with a single-instance check, and a set of per-pixel bitmap filters plus
 * a histogram builder. The cell class copies geometry, ids and a 27-value color matrix out of a
 * SourceMiniCell, then walks a dictionary of either its own kind or of SourceMiniCell depth first
 * from its own id to collect descendants. Each filter class follows one pattern: a public method
 * locks a source buffer and a new output bitmap, hands both BitmapData objects to a protected
 * unsafe loop that reads and writes bytes row by row, then unlocks and returns the output. The
 * histogram class must be fed by CreateBaseForHistogramm before PrepareImageHistogramm draws
 * curves, because the ready flag and the four count arrays are shared between them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Xml.XPath;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Diagnostics;
using oblaria;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Drawing.Text;
using EasyDigitalPhotoEditor.EffectFactories;

namespace oblaria
{
	/// <summary>
	/// Flat snapshot of one cell taken from a SourceMiniCell: its rectangle, parent and four child
	/// ids, tree level and coordinates, plus helpers that walk the tree through child ids stored in
	/// a dictionary keyed by cell id.
	/// </summary>
	public class SCellSimpleObj2
{
	public Bitmap bmp;
	public int[] array;
	public int idSCell1=0;
	public int idSCell2=0;
	public int idSCell3=0;
	public int idSCell4=0;	
	public int minimumwidth=0;
	public Bitmap bmpCurrentBlockSRC = null;
	public Bitmap bmpBlockWithMosaic = null;
	public int intMinBlack = 5;
	public int intMaxWhite = 250;
	public int selected = 0;
	public bool IsHasCratedTheImage = false;
	public bool isSelected = false;
	public int newid = -1;
	public int newCARCIId = -1;
	public string newIdMD5 = "";
	public string newMD5_user_selected = "";
	public bool  includeToList = true;
	public bool isShow1 = false;
	public bool IsItWhiteArea = false;
	public bool IsItBlackArea = false;
	public int intOtnositKoord_x = 0;
	public int intOtnositKoord_y = 0;
	public int intXOfLevel = 0;
	public int intYOfLevel = 0;
	public int id = 0;
	public int fatherid = -1;
	public int src_global_x=0;
	public int src_global_y=0;
	public int src_x = 0;
	public int src_y = 0;
	public int src_w = 0;
	public int src_h = 0;
	public bool show = false;
	public bool isItHasChilds = false;
	public bool bool_flagIsShow = true;
	public ArrayList arraylist_childSCell2_new = new ArrayList();
	public int level = 1;
	private int FatherLevel = 0;
	private double raznost_all = 0;
	public double currentraznost = -1;
	public bool bool_firstLevel_and_Splitted = false;
	public int first_level_father_id = 0;
	/// <summary>
	/// Nine child averages per channel: indices 0 to 8 take the l values of children 1 to 9,
	/// indices 9 to 17 the a values and indices 18 to 26 the b values, filled by the copying
	/// constructor.
	/// </summary>
	public short[] color_matrix = new short[27];
	/// <summary>
	/// Replaced, not appended to, by GetAllSCellFromcurrent1; after that call it holds int cell ids
	/// rather than cell objects.
	/// </summary>
	public ArrayList arrayList_WithAllSplittedCells = new ArrayList();
	private int ccc1 = 0;
	private int ccc2 = 0;
	public double MaxRaznost = 0;

	/// <summary>
	/// Copies fields one by one; array is assigned by reference, so this object and scell share the
	/// same int array and a change made through one is seen through the other.
	/// </summary>
	public SCellSimpleObj2(SourceMiniCell scell)
	{
		src_x = scell.src_x;
		src_y = scell.src_y;
		src_w = scell.src_w;
		src_h = scell.src_h;
		idSCell1 = scell.c1.id;
		idSCell2 = scell.c2.id;
		idSCell3 = scell.c3.id;
		idSCell4 = scell.c4.id;		
		fatherid = scell.fatherid;
		id = scell.id;
		currentraznost = scell.currentraznost;
		
		intOtnositKoord_x = scell.intOtnositKoord_x;
		intOtnositKoord_y = scell.intOtnositKoord_y;
		
		intXOfLevel = scell.intXOfLevel;
		intYOfLevel = scell.intYOfLevel;
		level = scell.level;
		minimumwidth = scell.minimumwidth;
		newid = scell.newid;
		src_global_x = scell.src_global_x;
		src_global_y = scell.src_global_y;
		
		array = scell.array;
		
		first_level_father_id = scell.first_level_father_id;
		
		color_matrix[0] = scell.AverageColor_child3x3_1.l;
		color_matrix[1] = scell.AverageColor_child3x3_2.l;
		color_matrix[2] = scell.AverageColor_child3x3_3.l;
		color_matrix[3] = scell.AverageColor_child3x3_4.l;
		color_matrix[4] = scell.AverageColor_child3x3_5.l;
		color_matrix[5] = scell.AverageColor_child3x3_6.l;
		color_matrix[6] = scell.AverageColor_child3x3_7.l;
		color_matrix[7] = scell.AverageColor_child3x3_8.l;
		color_matrix[8] = scell.AverageColor_child3x3_9.l;
		
		color_matrix[9] = scell.AverageColor_child3x3_1.a;
		color_matrix[10] = scell.AverageColor_child3x3_2.a;
		color_matrix[11] = scell.AverageColor_child3x3_3.a;
		color_matrix[12] = scell.AverageColor_child3x3_4.a;
		color_matrix[13] = scell.AverageColor_child3x3_5.a;
		color_matrix[14] = scell.AverageColor_child3x3_6.a;
		color_matrix[15] = scell.AverageColor_child3x3_7.a;
		color_matrix[16] = scell.AverageColor_child3x3_8.a;
		color_matrix[17] = scell.AverageColor_child3x3_9.a;
		
		color_matrix[18] = scell.AverageColor_child3x3_1.b;
		color_matrix[19] = scell.AverageColor_child3x3_2.b;
		color_matrix[20] = scell.AverageColor_child3x3_3.b;
		color_matrix[21] = scell.AverageColor_child3x3_4.b;
		color_matrix[22] = scell.AverageColor_child3x3_5.b;
		color_matrix[23] = scell.AverageColor_child3x3_6.b;
		color_matrix[24] = scell.AverageColor_child3x3_7.b;
		color_matrix[25] = scell.AverageColor_child3x3_8.b;
		color_matrix[26] = scell.AverageColor_child3x3_9.b;
		isShow1 = scell.isShow1;

	}
	/// <summary>
	/// Leaves every field at its initializer, so id is 0 and fatherid is -1; such an object yields
	/// an empty list from the tree walks because id 0 is rejected.
	/// </summary>
	public SCellSimpleObj2()
	{
	}

	
	/// <summary>
	/// Returns this cell and all its descendants found in dict, in preorder; this cell must itself
	/// be in dict or the list is empty. If cell 5 has idSCell1 6, idSCell2 7 and the other two ids
	/// 0, and cells 6 and 7 have no children in dict, the result is [5, 6, 7].
	/// </summary>
	public ArrayList GetAllSCell2Fromcurrent(Dictionary<int, SCellSimpleObj2> dict)
	{
		ArrayList arraylist = new ArrayList();
		arraylist =  GetAllSCellFromCurrent(dict, id, arraylist);
		return arraylist;
	}
	
	/// <summary>
	/// Depth-first preorder: adds the current cell, then recurses into children 1 to 4 in that
	/// order. An id of zero or less, or one missing from dict, ends that branch, so a leaf simply
	/// has child ids of 0 or ids not stored. The same list instance is passed down and returned at
	/// every level.
	/// </summary>
	private ArrayList GetAllSCellFromCurrent(Dictionary<int, SCellSimpleObj2> dict, int currentid, ArrayList arraylist)
	{
		if(currentid>0 && dict.ContainsKey(currentid))
		{
		
			SCellSimpleObj2 current = dict[currentid];
			
			arraylist.Add(current);
			
			arraylist = GetAllSCellFromCurrent(dict,current.idSCell1, arraylist);
			arraylist = GetAllSCellFromCurrent(dict,current.idSCell2, arraylist);
			arraylist = GetAllSCellFromCurrent(dict,current.idSCell3, arraylist);
			arraylist = GetAllSCellFromCurrent(dict,current.idSCell4, arraylist);	
		}
		return arraylist;
		
	}
		
	/// <summary>
	/// Walks the SourceMiniCell tree from this cell's id the same way, then keeps, in preorder,
	/// only the ids of cells whose includeToList_Black_or_white_exc and isShow1 are both true, and
	/// stores that new list in arrayList_WithAllSplittedCells. The starting cell is tested like any
	/// other.
	/// </summary>
	public void GetAllSCellFromcurrent1(Dictionary<int, SourceMiniCell> dict)
	{
		ArrayList arraylist = new ArrayList();
		arraylist =  GetAllSCellFromCurrent1(dict, id, arraylist);
		
		
		ArrayList arraylist1 = new ArrayList();
		
		for(int i = 0; i < arraylist.Count; i++)
		{
			SourceMiniCell s = (SourceMiniCell) arraylist[i];
			if(s.includeToList_Black_or_white_exc && s.isShow1)
			{
				arraylist1.Add(s.id);	
			}
		}
		
		// Clearing the old list before reassigning also empties it for any other holder of that
		// same ArrayList reference.
		arraylist.Clear();
		arrayList_WithAllSplittedCells.Clear();
		arrayList_WithAllSplittedCells = arraylist1;
		
	}
	
	/// <summary>
	/// Same preorder walk as GetAllSCellFromCurrent, but reading child ids from c1 to c4 of
	/// SourceMiniCell entries.
	/// </summary>
	private ArrayList GetAllSCellFromCurrent1(Dictionary<int, SourceMiniCell> dict, int currentid, ArrayList arraylist)
	{
		if(currentid>0 && dict.ContainsKey(currentid))
		{
			SourceMiniCell current = dict[currentid];
			arraylist.Add(current);
			
			arraylist = GetAllSCellFromCurrent1(dict, current.c1.id, arraylist);
			arraylist = GetAllSCellFromCurrent1(dict, current.c2.id, arraylist);
			arraylist = GetAllSCellFromCurrent1(dict, current.c3.id, arraylist);
			arraylist = GetAllSCellFromCurrent1(dict, current.c4.id, arraylist);	
		}
		return arraylist;
		
	}
	/// <summary>
	/// Copies the w by h block at (x, y) of bmpCurrentBlockSRC into a new bitmap of that size, so
	/// bmpCurrentBlockSRC must be set first. Source and destination rectangles are equal in size
	/// and nearest-neighbor sampling with no smoothing or pixel offset is set, so pixels are copied
	/// one to one without blending. The caller owns the returned bitmap.
	/// </summary>
	public Bitmap GetCurrentBitmap(int x, int y, int w, int h)
	{
		Bitmap bmp = new Bitmap(w,h);

		Graphics grbmp = Graphics.FromImage(bmp);
		grbmp.InterpolationMode =InterpolationMode.NearestNeighbor;
		grbmp.SmoothingMode = SmoothingMode.None;
		grbmp.PixelOffsetMode = PixelOffsetMode.None;
		grbmp.CompositingQuality = CompositingQuality.HighSpeed;

		grbmp.DrawImage(bmpCurrentBlockSRC, new Rectangle(0, 0,w,h),
							new Rectangle(x, y,w,h), GraphicsUnit.Pixel);
		grbmp.Dispose();
		return bmp;
	}
}	
	
	static class Program
	{
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Registered first so an unhandled exception raised after this point reaches the
			// message box handler.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			// Makes relative file paths resolve against the folder holding the executable rather
			// than the folder the program was launched from.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));
			// If another process with the same name is already running, this process ends itself
			// at once, before any window is created, so only the earlier instance stays.
			if (PrevInstance())
			{
				Process.GetCurrentProcess().Kill();
			}
			
			
			
			Application.EnableVisualStyles();
			
			Application.Run(new MainForm());

		}
		

		/// <summary>
		/// Shows the exception's ToString text, which includes its type, message and stack trace,
		/// prefixed by the words error caught.
		/// </summary>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    	{
			MessageBox.Show("error caught"+e.ExceptionObject.ToString());
    	}

		/// <summary>
		/// Matches by process name only, skipping this process's own Id, and returns true as soon
		/// as one other process of that name is found; any executable sharing the name counts,
		/// whatever its path.
		/// </summary>
		public static bool PrevInstance()
		{
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (current.ProcessName == process.ProcessName)
				{			
					if (process.Id != current.Id)
					{
						return true;
					}
				}
			}			
			return false;
		}
		/// <summary>
		/// Same search as PrevInstance, but returns the Id of the first other matching process in
		/// the order GetProcesses lists them, or -1 when there is none.
		/// </summary>
		public static int PrevInstanceId()
		{
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (current.ProcessName == process.ProcessName)
				{			
					if (process.Id != current.Id)
					{
						return process.Id;
					}
				}
			}			
			return -1;
		}
	}
	
}
namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Copies the color bytes of an image and replaces every pixel's alpha with
    /// int_TransparentLevel.
    /// </summary>
    class TransparentFilterFactory_last2
    {
		/// <summary>
		/// Written as the alpha byte of every output pixel: 0 gives fully transparent, 255 fully
		/// opaque. It is cast to byte, so a value outside 0 to 255 keeps only its low 8 bits, for
		/// example 300 becomes 44.
		/// </summary>
		public int int_TransparentLevel = 0;
		public TransparentFilterFactory_last2()
        {
			int_TransparentLevel = 0;

		}

		/// <summary>
		/// Walks both buffers four bytes per pixel; in Format32bppArgb memory the order is blue,
		/// green, red, alpha, so offsets 0 to 2 are copied and offset 3 is overwritten. imageOffset
		/// and outputOffset are the padding bytes after each row, skipped so the next row starts at
		/// Stride. The output buffer must be at least as large as imageData, since only the input's
		/// width and height are read.
		/// </summary>
		protected unsafe void ProcessTransparentFilter(BitmapData imageData, BitmapData outputdata)
        {
			int _width = imageData.Width;
			int _height = imageData.Height;
			int imageOffset = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 4);
			int outputOffset = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 4);

			byte* imagePtr = (byte*)imageData.Scan0.ToPointer();
			byte* outputPtr = (byte*)outputdata.Scan0.ToPointer();

			for (int y = 0; y < _height; y++)
			{
				for (int x = 0; x < _width; x++, imagePtr += 4, outputPtr += 4)
				{
					outputPtr[3 - 1] = imagePtr[3 - 1];
					outputPtr[2 - 1] = imagePtr[2 - 1];
					outputPtr[1 - 1] = imagePtr[1 - 1];
					outputPtr[4 - 1] = (byte)(int_TransparentLevel);

				}
				imagePtr += imageOffset;
				outputPtr += outputOffset;
			}
		}


		/// <summary>
		/// Draws bmp11 onto a fresh 32bppArgb bitmap first, so any source pixel format is converted
		/// to the four-byte layout the loop needs and bmp11 itself is never locked or changed. The
		/// temporary copy is disposed here; the returned image is new and owned by the caller.
		/// </summary>
		public Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
        {
			Bitmap bmpFiltr = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);


			Graphics gr = Graphics.FromImage(bmpFiltr);

			gr.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);

			gr.Dispose();

			BitmapData bmpDataFiltr = bmpFiltr.LockBits(new Rectangle(0, 0, bmpFiltr.Width, bmpFiltr.Height),
									ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			if (bmpDataFiltr.PixelFormat != PixelFormat.Format32bppArgb)
				throw new ArgumentException();

			Bitmap ImageEffect = new Bitmap(bmpFiltr.Width, bmpFiltr.Height, PixelFormat.Format32bppArgb);


			BitmapData bmpDataEffect = ImageEffect.LockBits(new Rectangle(0, 0, ImageEffect.Width, ImageEffect.Height),
					ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);


			ProcessTransparentFilter(bmpDataFiltr, bmpDataEffect);


			bmpFiltr.UnlockBits(bmpDataFiltr);
			bmpFiltr.Dispose();
			ImageEffect.UnlockBits(bmpDataEffect);

			return (ImageEffect);
		}
	}
}
namespace EasyDigitalPhotoEditor
{
	 /// <summary>
	 /// Reduces each color channel to int_PosterizeLevel evenly spaced values.
	 /// </summary>
	 class PosterizeFilterFactory
    {
		/// <summary>
		/// Number of output levels per channel; at 1 the decimal division 255 / 0 in
		/// ProcessPosterizeFilter throws DivideByZeroException.
		/// </summary>
		public int int_PosterizeLevel = 0;
		public PosterizeFilterFactory()
        {
			int_PosterizeLevel = 0;
		}

		/// <summary>
		/// Builds a table of output levels, then maps each byte by dividing it by the bucket width
		/// and looking up that bucket's level. The 24-bit buffers hold blue, green and red per
		/// pixel, hence offsets 0, 1 and 2.
		/// </summary>
		protected unsafe void ProcessPosterizeFilter(BitmapData imageData, BitmapData outputdata)
        {
			int _width = imageData.Width;
			int _height = imageData.Height;
			int imageOffset = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 3);
			int outputOffset = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 3);

			byte* imagePtr = (byte*)imageData.Scan0.ToPointer();
			byte* outputPtr = (byte*)outputdata.Scan0.ToPointer();


			long levelOfPosterization = (long)(int_PosterizeLevel);

			// intervalMax is the spacing between output values and intervalStep the width of each
			// input bucket; with level 4 the spacing is 255 / 3 = 85 and the bucket width 256 / 4
			// = 64.
			decimal intervalMax = (decimal)(255) / (decimal)(levelOfPosterization - 1);
			decimal intervalStep = (decimal)((decimal)(256) / (decimal)(levelOfPosterization));
			byte[] pixelLevels = new byte[16];
			byte[] pixelLevels1 = new byte[16];
			byte[] pixelLevels2 = new byte[16];

			int j = 0;

			// Fills one entry per output level: for level 4 the loop writes 0, 85, 170 and 255,
			// then stops when i reaches 340.
			for (decimal i = 0; i <= 255; i += intervalMax)
			{
				pixelLevels[j] = (byte)Math.Round(i);
				pixelLevels1[j] = (byte)Math.Round(i);
				pixelLevels2[j] = (byte)Math.Round(i);
				j = j + 1;
			}



			for (int y = 0; y < _height; y++)
			{
				for (int x = 0; x < _width; x++, imagePtr += 3, outputPtr += 3)
				{
					// Bucket index by truncating division: with level 4 the width is 64, so red
					// 200 gives 3.125, cast to byte 3, and table entry 3 is 255; red 63 gives 0
					// and maps to 0.
					byte colorred = (byte)((decimal)(imagePtr[2]) / (decimal)(Math.Ceiling(intervalStep)));
					byte colorgreen = (byte)((decimal)(imagePtr[1]) / (decimal)(Math.Ceiling(intervalStep)));
					byte colorblue = (byte)((decimal)(imagePtr[0]) / (decimal)(Math.Ceiling(intervalStep)));

					outputPtr[2] = pixelLevels[colorred];
					outputPtr[1] = pixelLevels[colorgreen];
					outputPtr[0] = pixelLevels[colorblue];

				}
				// Skips the row padding: a 5-pixel row uses 15 bytes but Stride is rounded up to
				// 16, so 1 byte is skipped.
				imagePtr += imageOffset;
				outputPtr += outputOffset;
			}
		}
        /// <summary>
        /// Locks the source as 24bppRgb, which gives a three-byte-per-pixel buffer even if the
        /// bitmap is stored in another format, and locks a new bitmap of the same size the same
        /// way. The filter only reads the source buffer. The caller owns the returned image.
        /// </summary>
        public Image CreateImageAfterPosterizeFilter1(Bitmap bmp1)
        {
			BitmapData bmpDataImageMyWork = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageMyWork.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			Bitmap ImageEffect = new Bitmap(bmp1.Width, bmp1.Height);

			BitmapData bmpDataImageEffect = ImageEffect.LockBits(new Rectangle(0, 0, ImageEffect.Width, ImageEffect.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageEffect.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			ProcessPosterizeFilter(bmpDataImageMyWork, bmpDataImageEffect);

			bmp1.UnlockBits(bmpDataImageMyWork);
			ImageEffect.UnlockBits(bmpDataImageEffect);

			return (ImageEffect);
		}
	}
	 /// <summary>
	 /// Turns each pixel grey, then tints it by adding to red and subtracting from green and blue,
	 /// by amounts proportional to int_SepiaLevel.
	 /// </summary>
	 class SepiaFilterFactory
	{
		public int int_SepiaLevel = 0;
		public SepiaFilterFactory()
        {
			int_SepiaLevel = 0;

		}

		protected unsafe void ProcessSepiaFilter(BitmapData imageData, BitmapData outputdata)
        {
			int _width = imageData.Width;
			int _height = imageData.Height;
			int imageOffset = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 3);
			int outputOffset = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 3);

			byte* imagePtr = (byte*)imageData.Scan0.ToPointer();
			byte* outputPtr = (byte*)outputdata.Scan0.ToPointer();
			byte gray;

			for (int y = 0; y < _height; y++)
			{
				for (int x = 0; x < _width; x++, imagePtr += 3, outputPtr += 3)
				{
					// Tint amounts per unit of level: red gets +0.956, green -0.272 and blue
					// -1.105. They are recomputed for each pixel with the same result every time.
					double rr = (double)(int_SepiaLevel);
					double val1 = rr * (0.956);
					double val2 = rr * (0.272);
					double val3 = rr * (1.105);

					// Weighted luminance, truncated to a byte: for red 200, green 100, blue 50
					// this is 59.8 + 58.7 + 5.7 = 124.2, stored as 124.
					gray = (byte)(0.299 * imagePtr[2] + 0.587 * imagePtr[1] + 0.114 * imagePtr[0]);

					// Each channel is clamped to 0 to 255 before the byte cast. With level 20 and
					// grey 100: red 100 + 19.12 gives 119, green 100 - 5.44 gives 94, blue 100 -
					// 22.1 gives 77.
					outputPtr[2] = (byte)((gray > (255 - val1)) ? 255 : (gray + val1));
					outputPtr[1] = (byte)((gray < (val2)) ? 0 : (gray - val2));
					outputPtr[0] = (byte)((gray < (val3)) ? 0 : (gray - val3));


				}

				imagePtr += imageOffset;
				outputPtr += outputOffset;
			}
		}
        /// <summary>
        /// Same locking and ownership as CreateImageAfterPosterizeFilter1: the source and a new
        /// same-size bitmap are locked as 24bppRgb, filtered, unlocked, and the new image is
        /// returned.
        /// </summary>
        public Image CreateImageAfterSepiaFilter_last(Bitmap bmp1)
        {
			BitmapData bmpDataImageMyWork = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageMyWork.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			Bitmap ImageEffect = new Bitmap(bmp1.Width, bmp1.Height);

			BitmapData bmpDataImageEffect = ImageEffect.LockBits(new Rectangle(0, 0, ImageEffect.Width, ImageEffect.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageEffect.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			ProcessSepiaFilter(bmpDataImageMyWork, bmpDataImageEffect);

			bmp1.UnlockBits(bmpDataImageMyWork);
			ImageEffect.UnlockBits(bmpDataImageEffect);

			return (ImageEffect);
		}
	}

	/// <summary>
	/// Produces the same output as SepiaFilterFactory; here the three tint amounts are computed
	/// once, before the pixel loop.
	/// </summary>
	class SepiaFilterFactory222
	{
		public int int_SepiaLevel = 0;
		public SepiaFilterFactory222()
		{
			int_SepiaLevel = 0;

		}

		protected unsafe void ProcessSepiaFilter222(BitmapData imageData, BitmapData outputdata)
		{
			int _width = imageData.Width;
			int _height = imageData.Height;
			int imageOffset = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 3);
			int outputOffset = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? _width : _width * 3);

			byte* imagePtr = (byte*)imageData.Scan0.ToPointer();
			byte* outputPtr = (byte*)outputdata.Scan0.ToPointer();

			double rr = (double)(int_SepiaLevel);
			double val1 = rr * (0.956);
			double val2 = rr * (0.272);
			double val3 = rr * (1.105);

			for (int y = 0; y < _height; y++)
			{
				for (int x = 0; x < _width; x++, imagePtr += 3, outputPtr += 3)
				{
					// Offsets 3 - 1, 2 - 1 and 1 - 1 are 2, 1 and 0, that is red, green and blue
					// in the 24-bit byte order.
					byte gray = (byte)(0.299 * imagePtr[2] + 0.587 * imagePtr[1] + 0.114 * imagePtr[0]);
					outputPtr[3 - 1] = (byte)((gray > (255 - val1)) ? 255 : (gray + val1));
					outputPtr[2 - 1] = (byte)((gray < (val2)) ? 0 : (gray - val2));
					outputPtr[1 - 1] = (byte)((gray < (val3)) ? 0 : (gray - val3));

				}
				imagePtr += imageOffset;
				outputPtr += outputOffset;
			}
		}
		public Image CreateImageAfterSepiaFilter1(Bitmap bmp1)
		{
			BitmapData bmpDataImageMyWork = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageMyWork.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			Bitmap ImageEffect = new Bitmap(bmp1.Width, bmp1.Height);

			BitmapData bmpDataImageEffect = ImageEffect.LockBits(new Rectangle(0, 0, ImageEffect.Width, ImageEffect.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageEffect.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			ProcessSepiaFilter222(bmpDataImageMyWork, bmpDataImageEffect);

			bmp1.UnlockBits(bmpDataImageMyWork);
			ImageEffect.UnlockBits(bmpDataImageEffect);

			return (ImageEffect);
		}
	}

	/// <summary>
	/// Counts how many pixels take each value 0 to 255 in red, green, blue and a grey mix, and
	/// draws those counts as line graphs.
	/// </summary>
	internal class HistogrammFactory
	{
		/// <summary>
		/// Set only after CreateBaseForHistogramm has filled the four arrays;
		/// PrepareImageHistogramm draws curves only when it is true.
		/// </summary>
		public bool ready = false;
		public long[] Red;
		public long[] Green;
		public long[] Blue;
		public long[] Grey;

		#region Getting Image Histogramme
		/// <summary>
		/// Locks the image as 24bppRgb and counts its pixels. Each call replaces the four arrays
		/// with new ones, so earlier counts are not kept.
		/// </summary>
		public void CreateBaseForHistogramm(Bitmap bmp1)
		{
			BitmapData bmpDataImageMyWork = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			if (bmpDataImageMyWork.PixelFormat != PixelFormat.Format24bppRgb) throw new ArgumentException();

			GetHistogramm(bmpDataImageMyWork);
			bmp1.UnlockBits(bmpDataImageMyWork);
			ready = true;
		}
		/// <summary>
		/// Draws onto a new width by height bitmap: a light background, a grid, optional markers at
		/// begin and end (values 0 to 255), and up to four curves chosen by the flags, with
		/// bool_all turning on all four. Before CreateBaseForHistogramm has run, only the
		/// background is drawn. The caller owns the returned image.
		/// </summary>
		public Image PrepareImageHistogramm(int width, int height, bool bool_r, bool bool_g, bool bool_b, bool bool_all, bool bool_grey, bool log, int begin, int end)
		{
			Image bmpHistogramm = new Bitmap(width, height);
			Graphics grView = Graphics.FromImage(bmpHistogramm);
			// Converts begin and end from the 0 to 255 range to x pixels: with width 510 and begin
			// 10 the marker sits at x 20.
			int hvost_begin = (int)(((float)width / 255) * begin);
			int hvost_end = (int)(((float)width / 255) * end);

			grView.FillRectangle(new SolidBrush(Color.FromArgb(250, 250, 250)), 0, 0, width, height);
			if (ready)
			{
				// One maximum over all four channels, including ones not drawn, so every curve
				// shares the same vertical scale.
				long max = 0;

				for (int i = 0; i < 256; i++)
				{
					if (Red[i] > max)
						max = Red[i];
					if (Green[i] > max)
						max = Green[i];
					if (Blue[i] > max)
						max = Blue[i];
					if (Grey[i] > max)
						max = Grey[i];
				}

				float valueFactor = 0;

				// Log mode scales so that log10(max) reaches the full height; linear mode so that
				// max does. For height 200 and max 1000 the log factor is 200 / 3, about 66.7, and
				// the linear factor 0.2.
				if (log == true)
				{
					valueFactor = (float)(height / Math.Log10((float)max));
				}
				else
				{
					valueFactor = (float)(height) / (float)(max);
				}


				float factor = ((float)width / (float)256);

				// Grid lines every 16 values: 16 vertical lines across the width and 16 horizontal
				// lines down the height.
				for (int i = 0; i < 256; i += 16)
				{
					grView.DrawLine(new Pen(Color.FromArgb(210, 235, 255), 1), (float)((float)i * factor), (float)0, (float)((float)i * factor), (float)height);
					grView.DrawLine(new Pen(Color.FromArgb(210, 235, 255), 1), (float)0, (float)((float)i * (float)height / (float)(256)), (float)width, (float)((float)i * (float)height / (float)(256)));


				}
				// Markers are drawn only for a narrowed range; the defaults 0 and 255 leave them
				// out.
				if (!(end == 255))
				{
					grView.DrawLine(new Pen(Color.FromArgb(60, 50, 50), 1), hvost_end, 0, hvost_end, height);
				}
				if (!(begin == 0))
				{
					grView.DrawLine(new Pen(Color.FromArgb(60, 50, 50), 1), hvost_begin, 0, hvost_begin, height);
				}
				grView.SmoothingMode = SmoothingMode.HighQuality;

				Pen pen_histogramm1_red = new Pen(Color.FromArgb(255, 51, 0), 2);
				Pen pen_histogramm1_red1 = new Pen(Color.FromArgb(255, 219, 157), 1);
				Pen pen_histogramm1_green = new Pen(Color.FromArgb(0, 153, 0), 2);
				Pen pen_histogramm1_green1 = new Pen(Color.FromArgb(204, 255, 204), 1);
				Pen pen_histogramm1_blue = new Pen(Color.FromArgb(0, 102, 204), 2);
				Pen pen_histogramm1_blue1 = new Pen(Color.FromArgb(153, 204, 255), 1);
				Pen pen_histogramm1_grey = new Pen(Color.FromArgb(130, 130, 130), 2);
				Pen pen_histogramm1_grey1 = new Pen(Color.FromArgb(130, 130, 130), 1);

				// Thinner pens for the parts of the curves outside the begin to end range.
				Pen p1 = new Pen(Color.FromArgb(255, 51, 0), 1);
				Pen p2 = new Pen(Color.FromArgb(0, 153, 0), 1);
				Pen p3 = new Pen(Color.FromArgb(0, 102, 204), 1);
				Pen p4 = new Pen(Color.FromArgb(170, 170, 170), 1);


				long x, x1, green, green1, blue, blue1, grey, grey1;
				// Starting point of each curve at value 0, as y measured down from the top: a
				// count equal to max lands at y 0, a small count near the bottom edge.
				if (log == true)
				{
					x = height - (long)(System.Math.Log10((float)(Red[0])) * valueFactor);
					x1 = height - (long)(System.Math.Log10((float)(Red[0])) * valueFactor);

					green = height - (long)(System.Math.Log10((float)(Green[0])) * valueFactor);
					green1 = height - (long)(System.Math.Log10((float)(Green[0])) * valueFactor);

					blue = height - (long)(System.Math.Log10((float)(Blue[0])) * valueFactor);
					blue1 = height - (long)(System.Math.Log10((float)(Blue[0])) * valueFactor);

					grey = height - (long)(System.Math.Log10((float)(Grey[0])) * valueFactor);
					grey1 = height - (long)(System.Math.Log10((float)(Grey[0])) * valueFactor);
				}
				else
				{
					x = height - (long)(Red[0] * valueFactor);
					x1 = height - (long)(Red[0] * valueFactor);

					green = height - (long)(Green[0] * valueFactor);
					green1 = height - (long)(Green[0] * valueFactor);

					blue = height - (long)(Blue[0] * valueFactor);
					blue1 = height - (long)(Blue[0] * valueFactor);

					grey = height - (long)(Grey[0] * valueFactor);
					grey1 = height - (long)(Grey[0] * valueFactor);
				}

				// Previous x positions per curve; each step draws a segment from the previous
				// point to the current one.
				long xx = 1, x1x = 1, greenx = 1, green1x = 1, bluex = 1, blue1x = 1, greyx = 1, grey1x = 1;

				for (int i = 0; i < 256; i++)
				{
					// x of value i: with width 512 the factor is 2, so value 100 sits at x 200.
					x1x = (long)((int)(i * factor));
					green1x = (long)((int)(i * factor));
					blue1x = (long)((int)(i * factor));
					grey1x = (long)((int)(i * factor));

					if (log == true)
					{
						// In log mode a zero count stays on the bottom edge instead of taking
						// log10 of 0.
						x1 = (height);
						green1 = (height);
						blue1 = (height);
						grey1 = (height);
						if (!(Red[i] == 0))
							x1 = height - (long)(System.Math.Log10((float)(Red[i])) * valueFactor);
						if (!(Green[i] == 0))
							green1 = height - (long)(System.Math.Log10((float)(Green[i])) * valueFactor);
						if (!(Blue[i] == 0))
							blue1 = height - (long)(System.Math.Log10((float)(Blue[i])) * valueFactor);
						if (!(Grey[i] == 0))
							grey1 = height - (long)(System.Math.Log10((float)(Grey[i])) * valueFactor);
					}
					else
					{
						x1 = height - (long)(Red[i] * valueFactor);
						green1 = height - (long)(Green[i] * valueFactor);
						blue1 = height - (long)(Blue[i] * valueFactor);
						grey1 = height - (long)(Grey[i] * valueFactor);
					}
					// An exception while drawing a segment is ignored, so the loop still moves on
					// to the following values.
					try
					{
						// With a narrowed range, segments whose new x lies strictly between the
						// two markers use the bold pens and the rest the thin ones; with the full
						// range every segment is bold.
						if (!(end == 255 && begin == 0))
						{
							if (x1x > hvost_begin && x1x < hvost_end)
							{
								if (bool_r || bool_all) grView.DrawLine(pen_histogramm1_red, xx, x, x1x, x1);
								if (bool_g || bool_all) grView.DrawLine(pen_histogramm1_green, greenx, green, green1x, green1);
								if (bool_b || bool_all) grView.DrawLine(pen_histogramm1_blue, bluex, blue, blue1x, blue1);
								if (bool_grey || bool_all) grView.DrawLine(pen_histogramm1_grey, greyx, grey, grey1x, grey1);
							}
							else
							{
								if (bool_r || bool_all) grView.DrawLine(p1, xx, x, x1x, x1);
								if (bool_g || bool_all) grView.DrawLine(p2, greenx, green, green1x, green1);
								if (bool_b || bool_all) grView.DrawLine(p3, bluex, blue, blue1x, blue1);
								if (bool_grey || bool_all) grView.DrawLine(p4, greyx, grey, grey1x, grey1);
							}

						}
						else
						{
							if (bool_r || bool_all) grView.DrawLine(pen_histogramm1_red, xx, x, x1x, x1);
							if (bool_g || bool_all) grView.DrawLine(pen_histogramm1_green, greenx, green, green1x, green1);
							if (bool_b || bool_all) grView.DrawLine(pen_histogramm1_blue, bluex, blue, blue1x, blue1);
							if (bool_grey || bool_all) grView.DrawLine(pen_histogramm1_grey, greyx, grey, grey1x, grey1);
						}
					}
					catch
					{
					}
					// The current point becomes the start of the next segment.
					xx = x1x;
					x = x1;
					greenx = green1x;
					green = green1;
					bluex = blue1x;
					blue = blue1;
					greyx = grey1x;
					grey = grey1;

				}
			}
			return bmpHistogramm;
		}

		/// <summary>
		/// Allocates fresh count arrays and adds one to the matching slot of each array for every
		/// pixel, reading blue, green and red at byte offsets 0, 1 and 2 and skipping the Stride
		/// padding at the end of each row.
		/// </summary>
		private unsafe void GetHistogramm(BitmapData imageData)
		{
			Red = new long[256];
			Green = new long[256];
			Blue = new long[256];
			Grey = new long[256];
			for (int i = 0; i < 256; i++)
			{
				Red[i] = 0;
				Green[i] = 0;
				Blue[i] = 0;
				Grey[i] = 0;
			}

			int _width = imageData.Width;
			int _height = imageData.Height;
			int imageOffset = imageData.Stride - _width * 3;

			byte* imagePtr = (byte*)imageData.Scan0.ToPointer();

			for (int y = 0; y < _height; y++)
			{
				for (int x = 0; x < _width; x++, imagePtr += 3)
				{
					Red[(int)(imagePtr[2])]++;
					Green[(int)(imagePtr[1])]++;
					Blue[imagePtr[0]]++;
					// Integer grey: weights 306, 601 and 117 sum to 1024 and are close to 0.299,
					// 0.587 and 0.114 scaled by 1024, so dividing by 1024 keeps the index within 0
					// to 255; white gives 255 * 1024 / 1024 = 255.
					Grey[(byte)((imagePtr[0] * 117 + imagePtr[1] * 601 + imagePtr[2] * 306) / 1024)]++;
				}
				imagePtr += imageOffset;

			}
		}
		#endregion
	}
}
