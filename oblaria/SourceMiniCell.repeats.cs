/*
 * Builds a tree of image blocks and decides which blocks are kept whole and which are split
 * further. CreateObjects is run on a level-1 cell that still holds its bitmap. It numbers the cell
 * from the shared MainForm counter, averages the pixels in RGB and CIE Lab, crops four quadrant
 * children and scores how far their averages stray from the cell's. It then recurses until
 * MainForm.intLevels is passed and registers kept cells in MainForm.AllSourceBlocks_dict.
 * GetUpdatedBlockBitmap3 marks cells whose subtree score beats the level threshold,
 * GetUpdatedBlockWithMosaic55 turns the marks into isShow1, and GetAllFromcurrent collects the
 * marked cells. Each pass reads flags the previous one wrote, so the order matters.
 */
namespace oblaria
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Timers;
	using System.Web;
    using Microsoft.Win32.SafeHandles;

/// <summary>
/// One rectangular block of an image with its four quadrant children c1..c4. A cell's bitmap is
/// only usable from construction until its own CreateObjects call, which reads the pixels once,
/// stores the averages in the ColorMetric fields and disposes the bitmap. Everything done after the
/// build runs on those stored numbers and flags only.
/// </summary>
public class SourceMiniCell
{
	public int selected;
	public bool IsHasCratedTheImage = false;
	public bool isSelected = false;
	public int[] array;
	/// <summary>
	/// Set by GetUpdatedBlockWithMosaic55: true on an included cell that is not split further,
	/// false on a cell whose children take its place. GetAllCellFromCurrent collects only cells
	/// where it is true.
	/// </summary>
	public bool isShow1;
	/// <summary>
	/// Set when the averaged colour is at or above intMaxWhite in all three channels. It is only
	/// ever set to true here, never reset. When MainForm.isWaitAreasInclude is false, CreateObjects
	/// uses it to leave the cell out.
	/// </summary>
	public bool IsItWhiteArea = false;
	/// <summary>
	/// Set when the averaged colour is at or below intMinBlack in all three channels. When
	/// MainForm.isBlackAreasInclude is false, CreateObjects uses it to leave the cell out.
	/// </summary>
	public bool IsItBlackArea = false;
	/// <summary>
	/// Offset of the block inside a square of side MainForm.intBeginMaxSize1024. Each split adds
	/// intBeginMaxSize1024 / 2^level to x for the right quadrants and to y for the bottom
	/// quadrants.
	/// </summary>
	public int intOtnositKoord_x = 0;
	public int intOtnositKoord_y = 0;
	public int intXOfLevel = 0;
	public int intYOfLevel = 0;
	/// <summary>
	/// Thresholds on the 0..255 channels. A pixel or average counts as black when all three
	/// channels are at or below 5, and as white when all three are at or above 250.
	/// </summary>
	public int intMinBlack = 5;
	public int intMaxWhite = 250;
	/// <summary>
	/// Unique number taken from MainForm.counter12345 in CreateObjects. It stays 0 on cells that
	/// never went through CreateObjects, and that 0 is what ends the walk in GetAllCellFromCurrent
	/// below the leaves.
	/// </summary>
	public int id;
	/// <summary>
	/// Id of the parent, passed in by the parent's CreateObjects; first_level_father_id is the id
	/// of the level-1 cell at the top of the tree.
	/// </summary>
	public int fatherid;
	public int first_level_father_id;
	public bool show;
	/// <summary>
	/// After CreateObjects this is true exactly when the cell called CreateObjects on its children.
	/// GetMaxRaznost only descends where it is true.
	/// </summary>
	public bool isItHasChilds = false;
	/// <summary>
	/// Top-left corner of the block in the level-1 bitmap; each child adds its local src_x/src_y to
	/// its parent's value.
	/// </summary>
	public int src_global_x = 0;
	public int src_global_y = 0;
	/// <summary>
	/// Position of the block inside its parent's bitmap, and its size. The constructor fills them
	/// from the bitmap, and the split methods overwrite them with the quadrant rectangle.
	/// </summary>
	public int src_x;
	public int src_y;
	public int src_w;
	public int src_h;
	/// <summary>
	/// Smallest side among the four sibling quadrants; all four siblings get the same value.
	/// </summary>
	public int minimumwidth;
	/// <summary>
	/// Quadrants: c1 top-left, c2 top-right, c3 bottom-left, c4 bottom-right. They are created on
	/// every CreateObjects call, leaves included; on leaves they keep id 0 and have no children of
	/// their own.
	/// </summary>
	public SourceMiniCell c1;
	public SourceMiniCell c2;
	public SourceMiniCell c3;
	public SourceMiniCell c4;
	private int FatherLevel = 0;
	private double raznost_all = 0;
	/// <summary>
	/// Spread between this cell's average and its four quadrant averages, set by CreateObjects from
	/// GetRaznost once both have been computed.
	/// </summary>
	public double currentraznost = 0;
	/// <summary>
	/// Pixels of this block, owned by the cell. The crop methods read them, and CreateObjects
	/// disposes them once all averages are taken.
	/// </summary>
	public Bitmap bmpCurrentBlockSRC1;
	/// <summary>
	/// Counters of how often GetUpdatedBlockBitmap_forExperiments hid the cell (ccc1) or kept it
	/// split (ccc2).
	/// </summary>
	private int ccc1 = 0;
	private int ccc2 = 0;
	/// <summary>
	/// Result of the last GetMaxRaznost call: the largest currentraznost in this subtree.
	/// </summary>
	public double MaxRaznost = 0;
	public int newid = -1;
	public int newCARCIId = -1;
	public string newIdMD5 = "";
	/// <summary>
	/// Cleared in CreateObjects for white or black cells of a kind MainForm says to leave out. A
	/// cleared cell is not put into AllSourceBlocks_dict, fails the test in GetUpdatedBlockBitmap3,
	/// and is skipped with its whole subtree by GetUpdatedBlockWithMosaic55.
	/// </summary>
	public bool includeToList_Black_or_white_exc = true;
	/// <summary>
	/// True means the cell is to be split further. GetUpdatedBlockBitmap3 writes it and
	/// GetUpdatedBlockWithMosaic55 reads it. It starts as true, so the marking pass has to run
	/// before the flag is read.
	/// </summary>
	public bool bool_flagIsShow = true;
	/// <summary>
	/// Depth counter. The caller sets it before CreateObjects, which increments it, so after the
	/// build each cell holds its depth plus one: the level-1 cell ends at 2, its children at 3, and
	/// so on.
	/// </summary>
	public int level = 1;
	/// <summary>
	/// Average of the block: R, G and B of the kept pixels from GetAverageColor, plus l, a and b in
	/// CIE Lab.
	/// </summary>
	public ColorMetric AverageColor = new ColorMetric(0,0,0,0,0,0);
	/// <summary>
	/// Averages of the four quadrants, in the same order as c1..c4, with both RGB and Lab filled by
	/// the split method.
	/// </summary>
	public ColorMetric AverageColor_child1 = new ColorMetric(0,0,0,0,0,0);
	public ColorMetric AverageColor_child2 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child4 = new ColorMetric(0, 0, 0, 0, 0, 0);
	/// <summary>
	/// Averages of a 3 by 3 grid over the block, numbered row by row from the top-left: 1, 2, 3 on
	/// the top row and 7, 8, 9 on the bottom row.
	/// </summary>
	public ColorMetric AverageColor_child3x3_1 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_2 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_3 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_4 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_5 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_6 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_7 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_8 = new ColorMetric(0, 0, 0, 0, 0, 0);
	public ColorMetric AverageColor_child3x3_9 = new ColorMetric(0, 0, 0, 0, 0, 0);


    /// <summary>
    /// Stores the bitmap, the given position and the bitmap's size. At this point the colour fields
    /// hold their starting values and CreateChilds has an empty body, so the branch only sets
    /// isItHasChilds. CreateObjects later sets that flag again from the level count.
    /// </summary>
    public SourceMiniCell(Bitmap currentBlock, int x, int y)
    {

		this.bmpCurrentBlockSRC1 = currentBlock;
		this.src_x = x;
		this.src_y = y;
		this.src_w = currentBlock.Width;
		this.src_h = currentBlock.Height;

		if (this.GetRaznost() > (double)100)
		{
			this.isItHasChilds = true;
			this.CreateChilds();
		}
		else this.isItHasChilds = false;

    }

	/// <summary>
	/// Returns the cells at or under this one that have isShow1 set and are included, in pre-order:
	/// a cell before its children, and children in c1..c4 order. The list is empty when this cell's
	/// id is not in dict, for example when the cell was left out as white or black.
	/// </summary>
	public System.Collections.ArrayList GetAllFromcurrent(System.Collections.Generic.Dictionary<int, SourceMiniCell> dict)
	{
		System.Collections.ArrayList currentarraylist = new System.Collections.ArrayList();
		currentarraylist = GetAllCellFromCurrent(dict, this.id, currentarraylist);

		return currentarraylist;
	}
	/// <summary>
	/// Recursive walk that looks each id up in dict instead of following the object directly. Cells
	/// never numbered (id 0) or never registered therefore end their branch. A registered cell has
	/// all four children set, because CreateObjects always runs the split before registering. The
	/// same list is passed down and returned at every step.
	/// </summary>
	private System.Collections.ArrayList GetAllCellFromCurrent(System.Collections.Generic.Dictionary<int, SourceMiniCell> dict, int currentid, System.Collections.ArrayList arraylist)
	{
		// Leaf children keep id 0, so this test stops the walk one step below the leaves without
		// touching their null c1..c4.
		if (currentid > 0 && dict.ContainsKey(currentid))
		{
			SourceMiniCell cell = dict[currentid];

			// A cell that was split has isShow1 false and is not added, but its children are still
			// visited.
			if (cell.isShow1 && cell.includeToList_Black_or_white_exc)
			{
				arraylist.Add(cell);
			}

			arraylist = GetAllCellFromCurrent(dict, cell.c1.id, arraylist);
			arraylist = GetAllCellFromCurrent(dict, cell.c2.id, arraylist);
			arraylist = GetAllCellFromCurrent(dict, cell.c3.id, arraylist);
			arraylist = GetAllCellFromCurrent(dict, cell.c4.id, arraylist);
		}
		return arraylist;
	}

	/// <summary>
	/// Builds the whole subtree under this cell from its bitmap. The caller sets level first.
	/// fatherid_ is the parent's id; first_level_father_id_ is the top cell's id and is ignored
	/// when level is 1, where the cell becomes its own top. Example with intLevels = 3: the top
	/// cell goes 1 to 2 and splits, its children go 2 to 3 and split, and the grandchildren go 3 to
	/// 4 and stop, giving three generations.
	/// </summary>
	public void CreateObjects(int fatherid_, int first_level_father_id_)
    {

		if (this.level > 1)
		{
			// Every call takes the next number from the shared counter. Ids are therefore unique
			// for all cells built against the same form, and a parent always numbers itself before
			// any of its children.
			MainForm.Instance.counter12345++;
			this.id = MainForm.Instance.counter12345;
			this.fatherid = fatherid_;
			this.first_level_father_id = first_level_father_id_;
		}
		else
		{
			MainForm.Instance.counter12345++;
			this.id = MainForm.Instance.counter12345;
			this.first_level_father_id = this.id;
			this.fatherid = fatherid_;
		}
		// Local copy of the id to pass to all four children as their parent id.
		int idthis = this.id;

		// The order is required. GetAverageColor reads the bitmap first;
		// GetAverageColorsForChild_3x3 then crops the children from it, fills the quadrant
		// averages and disposes it. GetRaznost needs both the cell average and the quadrant
		// averages.
		this.AverageColor = this.GetAverageColor();
		this.GetAverageColorsForChild_3x3();

		// From here on the cell holds no usable pixels; only the computed colours remain.
		this.bmpCurrentBlockSRC1.Dispose();

		this.currentraznost = this.GetRaznost();
		// Moves to the children's depth, which the test below compares with MainForm.intLevels. A
		// cell becomes a leaf once its incremented level exceeds intLevels.
		this.level++;

		if (this.level > MainForm.Instance.intLevels)
		{
			// Leaf case: the quadrant children the split just made are not built further, so their
			// cropped bitmaps are released here. They keep id 0 and are never registered.
			this.c1.bmpCurrentBlockSRC1.Dispose();
			this.c2.bmpCurrentBlockSRC1.Dispose();
			this.c3.bmpCurrentBlockSRC1.Dispose();
			this.c4.bmpCurrentBlockSRC1.Dispose();
			this.bmpCurrentBlockSRC1.Dispose();

			// False on leaves, so GetMaxRaznost does not descend into the unbuilt children.
			this.isItHasChilds = false;
		}
		else
		{
			this.isItHasChilds = true;
			// Children take the incremented level, so their own CreateObjects checks the next
			// depth.
			c1.level = this.level;
			c2.level = this.level;
			c3.level = this.level;
			c4.level = this.level;
			// Every child gets this cell's id as parent and carries the same top id down the tree.
			c1.CreateObjects(idthis, this.first_level_father_id);
			c2.CreateObjects(idthis, this.first_level_father_id);
			c3.CreateObjects(idthis, this.first_level_father_id);
			c4.CreateObjects(idthis, this.first_level_father_id);
		}
		

		// Exclusion is decided after the subtree is built. The children of a left-out cell have
		// already been numbered, and they may already be registered if they were not left out
		// themselves.
		if (!MainForm.Instance.isWaitAreasInclude && this.IsItWhiteArea)
		{
			includeToList_Black_or_white_exc = false;
		}

		if (!MainForm.Instance.isBlackAreasInclude && this.IsItBlackArea)
		{
			includeToList_Black_or_white_exc = false;
		}

		// Registration comes after the recursion, so children enter the dictionary before their
		// parent. The ContainsKey test stops a repeated call for the same cell from throwing on
		// Add.
		if (this.includeToList_Black_or_white_exc)
			if (!(MainForm.Instance.AllSourceBlocks_dict.ContainsKey(id)))
			{
				MainForm.Instance.AllSourceBlocks_dict.Add(id, this);
			}
    }

	
	/// <summary>
	/// Single-cell form of GetUpdatedBlockBitmap3: the same test and the same flags, but without
	/// recursion into the children, and it counts each outcome in ccc1 or ccc2.
	/// </summary>
	public void GetUpdatedBlockBitmap_forExperiments()
	{

		// arrayofMaxRaznost is indexed by level. After CreateObjects, level runs from 2 up to
		// intLevels + 1 on leaves, so the array needs entries up to that index. This read happens
		// before the level test below.
		double dist = MainForm.Instance.arrayofMaxRaznost[this.level];
		
		// The cell stays split only when some cell in its subtree spreads more than this level's
		// threshold, the level is within intLevels, and the cell is included. Example: with a
		// threshold of 30 and a subtree maximum of 25, the cell is kept whole and its four
		// children are hidden.
		if ((this.GetMaxRaznost() <= dist) || (this.level > MainForm.Instance.intLevels) || (!this.includeToList_Black_or_white_exc))
		{


			this.ccc1++;
			c1.bool_flagIsShow = false;
			c2.bool_flagIsShow = false;
			c3.bool_flagIsShow = false;
			c4.bool_flagIsShow = false;
			bool_flagIsShow = false;
			return;
		}

		this.ccc2++;

		bool_flagIsShow = true;
	}
	

	/// <summary>
	/// Top-down marking pass. It sets bool_flagIsShow true on every cell to split, and false on the
	/// cell where descent stops and on its four children. Leaves always fail because their level is
	/// above intLevels, so the pass never reaches their unbuilt children. GetMaxRaznost runs again
	/// on each visited cell, so the cost grows with depth.
	/// </summary>
	public void GetUpdatedBlockBitmap3()
	{
		
		// Same index rule as in GetUpdatedBlockBitmap_forExperiments: the array must hold an entry
		// for intLevels + 1.
		double dist = MainForm.Instance.arrayofMaxRaznost[this.level];

		if ((this.GetMaxRaznost() <= dist) || (this.level > MainForm.Instance.intLevels) || (!this.includeToList_Black_or_white_exc))
		{

			// Children of a cell kept whole are hidden too; cells further down keep whatever flags
			// they had, since later passes do not go below this cell.
			c1.bool_flagIsShow = false;
			c2.bool_flagIsShow = false;
			c3.bool_flagIsShow = false;
			c4.bool_flagIsShow = false;
			bool_flagIsShow = false;
			return;
		}
		bool_flagIsShow = true;

		// Recurses only below a cell that passed, so each branch stops at the first cell kept
		// whole.
		c1.GetUpdatedBlockBitmap3();
        c2.GetUpdatedBlockBitmap3();
		c3.GetUpdatedBlockBitmap3();
		c4.GetUpdatedBlockBitmap3();
	}

	/// <summary>
	/// Turns the split marks into isShow1. A split cell gets false and passes the call to its
	/// children, while an unsplit cell gets true and is the one collected. Left-out cells are
	/// skipped with their whole subtree and keep their previous isShow1. GetUpdatedBlockBitmap3
	/// must have run first: otherwise every flag is still true, the walk passes the leaves into
	/// their children, and those children's c1..c4 are null.
	/// </summary>
	public void GetUpdatedBlockWithMosaic55()
	{
		if (this.includeToList_Black_or_white_exc)
		{
			if (this.bool_flagIsShow)
			{
				// This cell is replaced by its children in the result, so it is not collected
				// itself.
				this.isShow1 = false;
				c1.GetUpdatedBlockWithMosaic55();
				c2.GetUpdatedBlockWithMosaic55();
				c3.GetUpdatedBlockWithMosaic55();
				c4.GetUpdatedBlockWithMosaic55();
			}
			else
			{
				// The descent stops here, so cells further down are never marked and are never
				// collected.
				this.isShow1 = true;
			}
		}
	}

	/// <summary>
	/// Largest currentraznost anywhere in this subtree, recomputed on each call by recursing while
	/// isItHasChilds is true. The result is also stored in MaxRaznost. When a child beats the
	/// running maximum, its value is computed a second time for the assignment and gives the same
	/// number. Example: own 40 and children 10, 90, 5, 20 gives 90.
	/// </summary>
	public double GetMaxRaznost()
	{
		MaxRaznost = this.currentraznost;

		// Leaves stop here with their own value, since their children were never built.
		if (this.isItHasChilds)
		{
			if (this.c1.GetMaxRaznost() > MaxRaznost)
			{
				MaxRaznost = this.c1.GetMaxRaznost();
			}
			if (this.c2.GetMaxRaznost() > MaxRaznost)
			{
				MaxRaznost = this.c2.GetMaxRaznost();
			}
			if (this.c3.GetMaxRaznost() > MaxRaznost)
			{
				MaxRaznost = this.c3.GetMaxRaznost();
			}
			if (this.c4.GetMaxRaznost() > MaxRaznost)
			{
				MaxRaznost = this.c4.GetMaxRaznost();
			}
		}

		return MaxRaznost;
	}

	public void CreateChilds()
	{
	}
	/// <summary>
	/// Spread of the four quadrant averages around the cell average: the Euclidean length of all
	/// twelve R, G and B differences taken together. Example: a cell at (100,100,100) with three
	/// quadrants equal to it and one at (140,100,70) gives sqrt(40² + 30²) = 50. Each difference is
	/// at most 255, so the sum of squares stays under 800000.
	/// </summary>
	public double GetRaznost()
	{
		int id_ = this.id;
		double raznost = -1;
		raznost = Math.Sqrt((this.AverageColor.R - this.AverageColor_child1.R) * (this.AverageColor.R - this.AverageColor_child1.R) + (this.AverageColor.G - this.AverageColor_child1.G) * (this.AverageColor.G - this.AverageColor_child1.G) + (this.AverageColor.B - this.AverageColor_child1.B) * (this.AverageColor.B - this.AverageColor_child1.B) +
								(this.AverageColor.R - this.AverageColor_child2.R) * (this.AverageColor.R - this.AverageColor_child2.R) + (this.AverageColor.G - this.AverageColor_child2.G) * (this.AverageColor.G - this.AverageColor_child2.G) + (this.AverageColor.B - this.AverageColor_child2.B) * (this.AverageColor.B - this.AverageColor_child2.B) +
								(this.AverageColor.R - this.AverageColor_child3.R) * (this.AverageColor.R - this.AverageColor_child3.R) + (this.AverageColor.G - this.AverageColor_child3.G) * (this.AverageColor.G - this.AverageColor_child3.G) + (this.AverageColor.B - this.AverageColor_child3.B) * (this.AverageColor.B - this.AverageColor_child3.B) +
								(this.AverageColor.R - this.AverageColor_child4.R) * (this.AverageColor.R - this.AverageColor_child4.R) + (this.AverageColor.G - this.AverageColor_child4.G) * (this.AverageColor.G - this.AverageColor_child4.G) + (this.AverageColor.B - this.AverageColor_child4.B) * (this.AverageColor.B - this.AverageColor_child4.B));

		
		return raznost;
	}

	/// <summary>
	/// Averages the block's pixels, leaving out near-white and near-black pixels when
	/// MainForm.isCutWhites or isCutBlacks is on. It then converts the average to CIE Lab and flags
	/// the cell white or black. The result is written into AverageColor and returned; the bitmap
	/// must not yet be disposed.
	/// </summary>
	public ColorMetric GetAverageColor()
    {
		ColorMetric colmetr = new ColorMetric(0, 0, 0, 0, 0, 0);

        int num4;
        int num5;
		int num6;
		int num7;
		int num8;
		System.Drawing.Bitmap bitmap = this.bmpCurrentBlockSRC1;
		double num9 = 0.0;
		double num10 = 0.0;
		double num11 = 0.0;
		double var;
		double var_;
		double var_A;

		int nWidth = bitmap.Width;
		int nHeight = bitmap.Height;

		num9 = 0.0;
		num10 = 0.0;
		num11 = 0.0;

        int id_ = this.id;
        int nWidth1 = bitmap.Width;
        int nHeight1 = bitmap.Height;
		bool yest = false;
		int pxcount = 0;
		// Column-by-column scan with GetPixel. A pixel is cut only when all three channels pass
		// the threshold, so (255,255,200) is kept even with whites cut.
		for (num8 = 0; num8 < nWidth; num8++)
		{
			for (num7 = 0; num7 < nHeight; num7++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(num8, num7);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B>=intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9 += pixel.R;
					num10 += pixel.G;
					num11 += pixel.B;
					pxcount += 1;
				}
					


			}
		}

		// When every pixel was cut, GetAverageChannel averages the whole block instead. An
		// all-white block therefore still averages at least 250 and is flagged white below.
		num4 = this.GetAverageChannel(num9, pxcount, bitmap, 0, 0, nWidth, nHeight, 0);
		num5 = this.GetAverageChannel(num10, pxcount, bitmap, 0, 0, nWidth, nHeight, 1);
		num6 = this.GetAverageChannel(num11, pxcount, bitmap, 0, 0, nWidth, nHeight, 2);


		{
			int coco = num4 + num5 + num6;
			int intMinBlackLocal = intMinBlack;
		}

		// RGB is stored before the Lab conversion, which only fills l, a and b.
		this.AverageColor.R = (short)num4;
		this.AverageColor.G = (short)num5;
		this.AverageColor.B = (short)num6;
		short s;
		s = this.AverageColor.R;

		double _R = num4;
		double _G = num5;
		double _B = num6;

		// sRGB to linear: values above 0.04045 take the power curve and smaller ones the linear
		// part. They are then scaled to 0..100 and mixed into XYZ with the D65 matrix.
		var_ = (double)_R / 255;
		var_A = (double)_G / 255;
		double var_B = (double)_B / 255;

		if (var_ > 0.04045)
			var_ = Math.Pow(((var_ + 0.055) / 1.055), 2.4);
		else
			var_ = var_ / 12.92;
		if (var_A > 0.04045)
			var_A = Math.Pow(((var_A + 0.055) / 1.055), 2.4);
		else
			var_A = var_A / 12.92;
		if (var_B > 0.04045)
			var_B = Math.Pow(((var_B + 0.055) / 1.055), 2.4);
		else
			var_B = var_B / 12.92;

		var_ = var_ * 100;
		var_A = var_A * 100;
		var_B = var_B * 100;

		//Observer. = 2°, Illuminant = D65
		double _X = var_ * 0.4124 + var_A * 0.3576 + var_B * 0.1805;
		double _Y = var_ * 0.2126 + var_A * 0.7152 + var_B * 0.0722;
		double _Z = var_ * 0.0193 + var_A * 0.1192 + var_B * 0.9505;

		// D65 reference white; dividing by it maps pure white to about 1 on all three axes.
		double ref_X = 95.047, ref_Y = 100.00, ref_Z = 108.883;

		var = (double)_X / ref_X;
		var_ = (double)_Y / ref_Y;
		var_A = (double)_Z / ref_Z;


		// Cube root above 0.008856 and the linear segment below it, then L, a and b. Example: RGB
		// (255,255,255) gives ratios very close to 1, so L = 116 - 16 = 100 and a and b truncate
		// to 0.
		if (var > 0.008856)
			var = Math.Pow(var, (1.0 / 3.0));
		else
			var = 7.787 * var + 0;
		if (var_ > 0.008856)
			var_ = Math.Pow(var_, (1.0 / 3.0));
		else
			var_ = 7.787 * var_ + 0;
		if (var_A > 0.008856)
			var_A = Math.Pow(var_A, (1.0 / 3.0));
		else
			var_A = 7.787 * var_A + 0;

		double _cie_l = 116 * var_ - 16;
		double _cie_a = 500 * (var - var_);
		double _cie_b = 200 * (var_ - var_A);

		// Casting to int truncates toward zero, so 53.9 becomes 53 and -0.4 becomes 0.
		int _lLab = (int)_cie_l;
		int _aLab = (int)_cie_a;
		int _bLab = (int)_cie_b;

		// The white and black tests use the averaged channels, not single pixels. With whites cut,
		// a block of mostly white pixels plus a few grey ones averages grey and is not flagged.
		if ((_R >= intMaxWhite) && (_G >= intMaxWhite) && (_B >= intMaxWhite))
		{
			IsItWhiteArea = true;
		}

		if ((_R <= intMinBlack) && (_G <= intMinBlack) && (_B <= intMinBlack))
		{
			IsItBlackArea = true;
		}

		// The Lab values go into the same AverageColor that already holds R, G and B.
		this.AverageColor.l = (short)(int)_lLab;
		this.AverageColor.a = (short)(int)_aLab;
		this.AverageColor.b = (short)(int)_bLab;

		return this.AverageColor;

    }

	/// <summary>
	/// Two-by-two form of the split. It builds the four quadrant children with their geometry and
	/// cropped bitmaps and averages each quadrant with the same cut rules. It flags white or black
	/// children, stores RGB and Lab in AverageColor_child1..4, and disposes the cell's bitmap.
	/// Unlike the 3x3 form, it divides the sums by the kept counts directly, with no fallback
	/// through GetAverageChannel.
	/// </summary>
	public void GetAverageColorsForChild_()
	{
		int id_ = this.id;

		System.Drawing.Bitmap bitmap = this.bmpCurrentBlockSRC1;

		#region ch1
		// Halving rounds down, so the extra column or row of an odd size goes to the right or
		// bottom quadrants. Example: 7 by 5 gives c1 (0,0,3,2), c2 (3,0,4,2), c3 (0,2,3,3) and c4
		// (3,2,4,3).
		int cw1 = bitmap.Width / 2;
		int ch1 = bitmap.Height / 2;

		int cw22 = bitmap.Width - cw1;
		int ch22 = bitmap.Height - ch1;

		// The 1 by 1 bitmaps only let the constructor run; the crops below replace them.
		this.c1 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
		this.c2 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
		this.c3 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
		this.c4 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);

		this.c1.src_x = 0;
		this.c1.src_y = 0;
		this.c1.src_w = cw1;
		this.c1.src_h = ch1;

		this.c2.src_x = cw1;
		this.c2.src_y = 0;
		this.c2.src_w = cw22;
		this.c2.src_h = ch1;

		this.c3.src_x = 0;
		this.c3.src_y = ch1;
		this.c3.src_w = cw1;
		this.c3.src_h = ch22;

		this.c4.src_x = cw1;
		this.c4.src_y = ch1;
		this.c4.src_w = cw22;
		this.c4.src_h = ch22;

		// In the 7 by 5 example this is min(3, 2, 4, 3) = 2.
		int minimumwidth_local = Math.Min(Math.Min(cw1, ch1), Math.Min(cw22, ch22));
		this.c1.minimumwidth = minimumwidth_local;
		this.c2.minimumwidth = minimumwidth_local;
		this.c3.minimumwidth = minimumwidth_local;
		this.c4.minimumwidth = minimumwidth_local;


		// Global position is the parent's global position plus the local offset, so it holds at
		// any depth.
		this.c1.src_global_x = this.c1.src_x + this.src_global_x;
		this.c1.src_global_y = this.c1.src_y + this.src_global_y;

		this.c2.src_global_x = this.c2.src_x + this.src_global_x;
		this.c2.src_global_y = this.c2.src_y + this.src_global_y;

		this.c3.src_global_x = this.c3.src_x + this.src_global_x;
		this.c3.src_global_y = this.c3.src_y + this.src_global_y;

		this.c4.src_global_x = this.c4.src_x + this.src_global_x;
		this.c4.src_global_y = this.c4.src_y + this.src_global_y;
		#endregion


		// Crops are taken here while this cell's bitmap is still open; the bitmap is disposed at
		// the end of the method.
		this.c1.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c1.src_x, c1.src_y, c1.src_w, c1.src_h);
		this.c2.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c2.src_x, c2.src_y, c2.src_w, c2.src_h);
		this.c3.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c3.src_x, c3.src_y, c3.src_w, c3.src_h);
		this.c4.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c4.src_x, c4.src_y, c4.src_w, c4.src_h);

		#region for intOtnositKoord
		// Offsets halve with each level. With intBeginMaxSize1024 = 1024, a level-1 cell gives its
		// right and bottom children 512, and a level-2 cell gives 256.
		int period_level = (int)Math.Pow(2, this.level);
		this.c1.intOtnositKoord_x = this.intOtnositKoord_x;
		this.c1.intOtnositKoord_y = this.intOtnositKoord_y;
		this.c2.intOtnositKoord_x = this.intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / period_level;
		this.c2.intOtnositKoord_y = this.intOtnositKoord_y + 0;
		this.c3.intOtnositKoord_x = this.intOtnositKoord_x + 0;
		this.c3.intOtnositKoord_y = this.intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / period_level;
		this.c4.intOtnositKoord_x = this.intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / period_level;
		this.c4.intOtnositKoord_y = this.intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / period_level;
		#endregion

		double num9c1 = 0.0;
		double num10c1 = 0.0;
		double num11c1 = 0.0;

		double num9c2 = 0.0;
		double num10c2 = 0.0;
		double num11c2 = 0.0;

		double num9c3 = 0.0;
		double num10c3 = 0.0;
		double num11c3 = 0.0;

		double num9c4 = 0.0;
		double num10c4 = 0.0;
		double num11c4 = 0.0;

		int nWidthBitmap = bitmap.Width;
		int nHeightBitmap = bitmap.Height;

		bool yest = false;

		int pxcountc1 = 0;
		int pxcountc2 = 0;
		int pxcountc3 = 0;
		int pxcountc4 = 0;


		// One loop per quadrant, each with the same white and black cut as GetAverageColor. The
		// four loops together cover every pixel exactly once.
		for (int ccww = 0; ccww < cw1; ccww++)
		{
			for (int cchh = 0; cchh < ch1; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c1 += pixel.R;
					num10c1 += pixel.G;
					num11c1 += pixel.B;
					pxcountc1 += 1;
				}



			}
		}


		for (int ccww = cw1; ccww < cw1 + cw22; ccww++)
		{
			for (int cchh = 0; cchh < ch1; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c2 += pixel.R;
					num10c2 += pixel.G;
					num11c2 += pixel.B;
					pxcountc2 += 1;
				}



			}
		}


		for (int ccww = 0; ccww < cw1; ccww++)
		{
			for (int cchh = ch1; cchh < ch1 + ch22; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c3 += pixel.R;
					num10c3 += pixel.G;
					num11c3 += pixel.B;
					pxcountc3 += 1;
				}



			}
		}

		for (int ccww = cw1; ccww < cw1 +cw22; ccww++)
		{
			for (int cchh = ch1; cchh < ch1 + ch22; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c4 += pixel.R;
					num10c4 += pixel.G;
					num11c4 += pixel.B;
					pxcountc4 += 1;
				}



			}
		}

		// Truncated means; for example, a sum of 1021 over 4 pixels gives 255.25, stored as 255.
		int num4c1 = (int)(num9c1 / pxcountc1);
		int num5c1 = (int)(num10c1 / pxcountc1);
		int num6c1 = (int)(num11c1 / pxcountc1);

		int num4c2 = (int)(num9c2 / pxcountc2);
		int num5c2 = (int)(num10c2 / pxcountc2);
		int num6c2 = (int)(num11c2 / pxcountc2);
		
		int num4c3 = (int)(num9c3 / pxcountc3);
		int num5c3 = (int)(num10c3 / pxcountc3);
		int num6c3 = (int)(num11c3 / pxcountc3);
		
		int num4c4 = (int)(num9c4 / pxcountc4);
		int num5c4 = (int)(num10c4 / pxcountc4);
		int num6c4 = (int)(num11c4 / pxcountc4);


		this.AverageColor_child1.R = (short)num4c1;
		this.AverageColor_child1.G = (short)num5c1;
		this.AverageColor_child1.B = (short)num6c1;

		this.AverageColor_child2.R = (short)num4c2;
		this.AverageColor_child2.G = (short)num5c2;
		this.AverageColor_child2.B = (short)num6c2;

		this.AverageColor_child3.R = (short)num4c3;
		this.AverageColor_child3.G = (short)num5c3;
		this.AverageColor_child3.B = (short)num6c3;

		this.AverageColor_child4.R = (short)num4c4;
		this.AverageColor_child4.G = (short)num5c4;
		this.AverageColor_child4.B = (short)num6c4;


		double num4cd1 = num4c1;
		double num5cd1 = num5c1;
		double num6cd1 = num6c1;

		double num4cd2 = num4c2;
		double num5cd2 = num5c2;
		double num6cd2 = num6c2;

		double num4cd3 = num4c3;
		double num5cd3 = num5c3;
		double num6cd3 = num6c3;

		double num4cd4 = num4c4;
		double num5cd4 = num5c4;
		double num6cd4 = num6c4;

		// Children are flagged from these quadrant averages using this cell's thresholds.
		if ((num4cd1 >= intMaxWhite) && (num5cd1 >= intMaxWhite) && (num6cd1>=intMaxWhite))
		{
			this.c1.IsItWhiteArea = true;
		}

		if ((num4cd2 >= intMaxWhite) && (num5cd2 >= intMaxWhite) && (num6cd2 >= intMaxWhite))
		{
			this.c2.IsItWhiteArea = true;
		}

		if ((num4cd3 >= intMaxWhite) && (num5cd3 >= intMaxWhite) && (num6cd3 >= intMaxWhite))
		{
			this.c3.IsItWhiteArea = true;
		}

		if ((num4cd4 >= intMaxWhite) && (num5cd4 >= intMaxWhite) && (num6cd4 >= intMaxWhite))
		{
			this.c4.IsItWhiteArea = true;
		}

		if ((num4cd1 <= intMinBlack) && (num5cd1 <= intMinBlack) && (num6cd1 <= intMinBlack))
		{
			this.c1.IsItBlackArea = true;
		}

		if ((num4cd2 <= intMinBlack) && (num5cd2 <= intMinBlack) && (num6cd2 <= intMinBlack))
		{
			this.c2.IsItBlackArea = true;
		}

		if ((num4cd3 <= intMinBlack) && (num5cd3 <= intMinBlack) && (num6cd3 <= intMinBlack))
		{
			this.c3.IsItBlackArea = true;
		}

		if ((num4cd4 <= intMinBlack) && (num5cd4 <= intMinBlack) && (num6cd4 <= intMinBlack))
		{
			this.c4.IsItBlackArea = true;
		}

		//-- lab

		double num4c1_lab_l, num4c1_lab_a, num4c1_lab_b;
		double num5c1_lab_l, num5c1_lab_a, num5c1_lab_b;
		double num6c1_lab_l, num6c1_lab_a, num6c1_lab_b;
		double num7c1_lab_l, num7c1_lab_a, num7c1_lab_b;


		{
			// The same sRGB, XYZ and Lab steps as GetAverageColor, written out once for each of
			// the four quadrants.
			double lll = 1.0 / 3.0;

			double var_R_ = (num4cd1 / 255);      //RGB values = 0 ÷ 255
			double var_G_ = (num5cd1 / 255);        //RGB values = 0 ÷ 255
			double var_B_ = (num6cd1 / 255);         //RGB values = 0 ÷ 255
			double var_R_v2 = (num4cd2 / 255);      //RGB values = 0 ÷ 255
			double var_G_v2 = (num5cd2 / 255);        //RGB values = 0 ÷ 255
			double var_B_v2 = (num6cd2 / 255);         //RGB values = 0 ÷ 255
			double var_R_v3 = (num4cd3 / 255);      //RGB values = 0 ÷ 255
			double var_G_v3 = (num5cd3 / 255);        //RGB values = 0 ÷ 255
			double var_B_v3 = (num6cd3 / 255);         //RGB values = 0 ÷ 255
			double var_R_v4 = (num4cd4 / 255);      //RGB values = 0 ÷ 255
			double var_G_v4 = (num5cd4 / 255);        //RGB values = 0 ÷ 255
			double var_B_v4 = (num6cd4 / 255);         //RGB values = 0 ÷ 255


			if (var_R_ > 0.04045)
				var_R_ = Math.Pow(((var_R_ + 0.055) / 1.055), 2.4);
			else
				var_R_ = var_R_ / 12.92;
			if (var_G_ > 0.04045)
				var_G_ = Math.Pow(((var_G_ + 0.055) / 1.055), 2.4);
			else
				var_G_ = var_G_ / 12.92;
			if (var_B_ > 0.04045)
				var_B_ = Math.Pow(((var_B_ + 0.055) / 1.055), 2.4);
			else
				var_B_ = var_B_ / 12.92;

			var_R_ = var_R_ * 100;
			var_G_ = var_G_ * 100;
			var_B_ = var_B_ * 100;

			double X = var_R_ * 0.4124 + var_G_ * 0.3576 + var_B_ * 0.1805;
			double Y = var_R_ * 0.2126 + var_G_ * 0.7152 + var_B_ * 0.0722;
			double Z = var_R_ * 0.0193 + var_G_ * 0.1192 + var_B_ * 0.9505;

			if (var_R_v2 > 0.04045)
				var_R_v2 = Math.Pow(((var_R_v2 + 0.055) / 1.055), 2.4);
			else
				var_R_v2 = var_R_v2 / 12.92;
			if (var_G_v2 > 0.04045)
				var_G_v2 = Math.Pow(((var_G_v2 + 0.055) / 1.055), 2.4);
			else
				var_G_v2 = var_G_v2 / 12.92;
			if (var_B_v2 > 0.04045)
				var_B_v2 = Math.Pow(((var_B_v2 + 0.055) / 1.055), 2.4);
			else
				var_B_v2 = var_B_v2 / 12.92;

			var_R_v2 = var_R_v2 * 100;
			var_G_v2 = var_G_v2 * 100;
			var_B_v2 = var_B_v2 * 100;

			double X_v2 = var_R_v2 * 0.4124 + var_G_v2 * 0.3576 + var_B_v2 * 0.1805;
			double Y_v2 = var_R_v2 * 0.2126 + var_G_v2 * 0.7152 + var_B_v2 * 0.0722;
			double Z_v2 = var_R_v2 * 0.0193 + var_G_v2 * 0.1192 + var_B_v2 * 0.9505;

			if (var_R_v3 > 0.04045)
				var_R_v3 = Math.Pow(((var_R_v3 + 0.055) / 1.055), 2.4);
			else
				var_R_v3 = var_R_v3 / 12.92;
			if (var_G_v3 > 0.04045)
				var_G_v3 = Math.Pow(((var_G_v3 + 0.055) / 1.055), 2.4);
			else
				var_G_v3 = var_G_v3 / 12.92;
			if (var_B_v3 > 0.04045)
				var_B_v3 = Math.Pow(((var_B_v3 + 0.055) / 1.055), 2.4);
			else
				var_B_v3 = var_B_v3 / 12.92;

			var_R_v3 = var_R_v3 * 100;
			var_G_v3 = var_G_v3 * 100;
			var_B_v3 = var_B_v3 * 100;

			double X_v3 = var_R_v3 * 0.4124 + var_G_v3 * 0.3576 + var_B_v3 * 0.1805;
			double Y_v3 = var_R_v3 * 0.2126 + var_G_v3 * 0.7152 + var_B_v3 * 0.0722;
			double Z_v3 = var_R_v3 * 0.0193 + var_G_v3 * 0.1192 + var_B_v3 * 0.9505;

			if (var_R_v4 > 0.04045)
				var_R_v4 = Math.Pow(((var_R_v4 + 0.055) / 1.055), 2.4);
			else
				var_R_v4 = var_R_v4 / 12.92;
			if (var_G_v4 > 0.04045)
				var_G_v4 = Math.Pow(((var_G_v4 + 0.055) / 1.055), 2.4);
			else
				var_G_v4 = var_G_v4 / 12.92;
			if (var_B_v4 > 0.04045)
				var_B_v4 = Math.Pow(((var_B_v4 + 0.055) / 1.055), 2.4);
			else
				var_B_v4 = var_B_v4 / 12.92;

			var_R_v4 = var_R_v4 * 100;
			var_G_v4 = var_G_v4 * 100;
			var_B_v4 = var_B_v4 * 100;

			double X_v4 = var_R_v4 * 0.4124 + var_G_v4 * 0.3576 + var_B_v4 * 0.1805;
			double Y_v4 = var_R_v4 * 0.2126 + var_G_v4 * 0.7152 + var_B_v4 * 0.0722;
			double Z_v4 = var_R_v4 * 0.0193 + var_G_v4 * 0.1192 + var_B_v4 * 0.9505;



			double ref_X = 95.047;        //Observer= 2°, Illuminant= D65
			double ref_Y = 100.000;
			double ref_Z = 108.883;


			double var_X = (double)X / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y = (double)Y / ref_Y;          //ref_Y = 100.000
			double var_Z = (double)Z / ref_Z;          //ref_Z = 108.883

			if (var_X > 0.008856) var_X = Math.Pow(var_X, lll); else var_X = (7.787 * var_X) + 0;
			if (var_Y > 0.008856) var_Y = Math.Pow(var_Y, lll); else var_Y = (7.787 * var_Y) + 0;
			if (var_Z > 0.008856) var_Z = Math.Pow(var_Z, lll); else var_Z = (7.787 * var_Z) + 0;



			num4c1_lab_l = (116 * var_Y) - 16;
			num4c1_lab_a = 500 * (var_X - var_Y);
			num4c1_lab_b = 200 * (var_Y - var_Z);



			double var_X_v2 = (double)X_v2 / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y_v2 = (double)Y_v2 / ref_Y;          //ref_Y = 100.000
			double var_Z_v2 = (double)Z_v2 / ref_Z;          //ref_Z = 108.883

			if (var_X_v2 > 0.008856) var_X_v2 = Math.Pow(var_X_v2, lll); else var_X_v2 = (7.787 * var_X_v2) + 0;
			if (var_Y_v2 > 0.008856) var_Y_v2 = Math.Pow(var_Y_v2, lll); else var_Y_v2 = (7.787 * var_Y_v2) + 0;
			if (var_Z_v2 > 0.008856) var_Z_v2 = Math.Pow(var_Z_v2, lll); else var_Z_v2 = (7.787 * var_Z_v2) + 0;



			num5c1_lab_l = (116 * var_Y_v2) - 16;
			num5c1_lab_a = 500 * (var_X_v2 - var_Y_v2);
			num5c1_lab_b = 200 * (var_Y_v2 - var_Z_v2);

			double var_X_v3 = (double)X_v3 / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y_v3 = (double)Y_v3 / ref_Y;          //ref_Y = 100.000
			double var_Z_v3 = (double)Z_v3 / ref_Z;          //ref_Z = 108.883

			if (var_X_v3 > 0.008856) var_X_v3 = Math.Pow(var_X_v3, lll); else var_X_v3 = (7.787 * var_X_v3) + 0;
			if (var_Y_v3 > 0.008856) var_Y_v3 = Math.Pow(var_Y_v3, lll); else var_Y_v3 = (7.787 * var_Y_v3) + 0;
			if (var_Z_v3 > 0.008856) var_Z_v3 = Math.Pow(var_Z_v3, lll); else var_Z_v3 = (7.787 * var_Z_v3) + 0;



			num6c1_lab_l = (116 * var_Y_v3) - 16;
			num6c1_lab_a = 500 * (var_X_v3 - var_Y_v3);
			num6c1_lab_b = 200 * (var_Y_v3 - var_Z_v3);

			double var_X_v4 = (double)X_v4 / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y_v4 = (double)Y_v4 / ref_Y;          //ref_Y = 100.000
			double var_Z_v4 = (double)Z_v4 / ref_Z;          //ref_Z = 108.883

			if (var_X_v4 > 0.008856) var_X_v4 = Math.Pow(var_X_v4, lll); else var_X_v4 = (7.787 * var_X_v4) + 0;
			if (var_Y_v4 > 0.008856) var_Y_v4 = Math.Pow(var_Y_v4, lll); else var_Y_v4 = (7.787 * var_Y_v4) + 0;
			if (var_Z_v4 > 0.008856) var_Z_v4 = Math.Pow(var_Z_v4, lll); else var_Z_v4 = (7.787 * var_Z_v4) + 0;



			num7c1_lab_l = (116 * var_Y_v4) - 16;
			num7c1_lab_a = 500 * (var_X_v4 - var_Y_v4);
			num7c1_lab_b = 200 * (var_Y_v4 - var_Z_v4);
		}

		// Truncating casts to short; Lab values of 8-bit colours lie well inside the short range.
		short _shortnum4c1_lab_l = (short)num4c1_lab_l;
		short _shortnum5c1_lab_l = (short)num5c1_lab_l;
		short _shortnum6c1_lab_l = (short)num6c1_lab_l;
		short _shortnum7c1_lab_l = (short)num7c1_lab_l;

		short _shortnum4c1_lab_a = (short)num4c1_lab_a;
		short _shortnum5c1_lab_a = (short)num5c1_lab_a;
		short _shortnum6c1_lab_a = (short)num6c1_lab_a;
		short _shortnum7c1_lab_a = (short)num7c1_lab_a;

		short _shortnum4c1_lab_b = (short)num4c1_lab_b;
		short _shortnum5c1_lab_b = (short)num5c1_lab_b;
		short _shortnum6c1_lab_b = (short)num6c1_lab_b;
		short _shortnum7c1_lab_b = (short)num7c1_lab_b;

		this.AverageColor_child1.l = _shortnum4c1_lab_l;
		this.AverageColor_child1.a = _shortnum4c1_lab_a;
		this.AverageColor_child1.b = _shortnum4c1_lab_b;

		this.AverageColor_child2.l = _shortnum5c1_lab_l;
		this.AverageColor_child2.a = _shortnum5c1_lab_a;
		this.AverageColor_child2.b = _shortnum5c1_lab_b;

		this.AverageColor_child3.l = _shortnum6c1_lab_l;
		this.AverageColor_child3.a = _shortnum6c1_lab_a;
		this.AverageColor_child3.b = _shortnum6c1_lab_b;

		this.AverageColor_child4.l = _shortnum7c1_lab_l;
		this.AverageColor_child4.a = _shortnum7c1_lab_a;
		this.AverageColor_child4.b = _shortnum7c1_lab_b;


		// bitmap and bmpCurrentBlockSRC1 are the same object, so this cell's pixels are gone after
		// this point.
		this.bmpCurrentBlockSRC1.Dispose();

		if (bitmap != null)
			bitmap.Dispose();

	}

	/// <summary>
	/// The split used by CreateObjects. It does everything the two-by-two form does, and also
	/// averages a 3 by 3 grid into AverageColor_child3x3_1..9 with Lab for each. All averages go
	/// through GetAverageChannel, so a region whose pixels were all cut still gets its plain
	/// average. The block must be at least 2 pixels wide and high, since a quadrant crop of size 0
	/// cannot be made into a Bitmap.
	/// </summary>
	public void GetAverageColorsForChild_3x3()
	{
		System.Drawing.Bitmap bitmap = this.bmpCurrentBlockSRC1;

		#region 3x3
		// Grid thirds round down, and the last column and row take the remainder. Example: a width
		// of 10 gives columns 3, 3 and 4. A width of 2 gives 0, 0 and 2, so the first two grid
		// columns are empty and their averages come out 0.
		int cw1 = bitmap.Width / 3;
		int cw2 = cw1;
		int cw3 = bitmap.Width - cw1 - cw1;

		int ch1 = bitmap.Height / 3;
		int ch2 = ch1;
		int ch3 = bitmap.Height - ch2 - ch2;

		// Quadrant halves, split the same way as in the two-by-two form; they give the children's
		// rectangles.
		int cw1_ = bitmap.Width / 2;
		int ch1_ = bitmap.Height / 2;

		int cw22_ = bitmap.Width - cw1_;
		int ch22_ = bitmap.Height - ch1_;

		// Placeholder bitmaps so the constructor can run; the crops below replace them.
		this.c1 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
		this.c2 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
		this.c3 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
		this.c4 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);

		this.c1.src_x = 0;
		this.c1.src_y = 0;
		this.c1.src_w = cw1_;
		this.c1.src_h = ch1_;

		this.c2.src_x = cw1_;
		this.c2.src_y = 0;
		this.c2.src_w = cw22_;
		this.c2.src_h = ch1_;

		this.c3.src_x = 0;
		this.c3.src_y = ch1_;
		this.c3.src_w = cw1_;
		this.c3.src_h = ch22_;

		this.c4.src_x = cw1_;
		this.c4.src_y = ch1_;
		this.c4.src_w = cw22_;
		this.c4.src_h = ch22_;

		int minimumwidth_local = Math.Min(Math.Min(cw1_, ch1_), Math.Min(cw22_, ch22_));
		this.c1.minimumwidth = minimumwidth_local;
		this.c2.minimumwidth = minimumwidth_local;
		this.c3.minimumwidth = minimumwidth_local;
		this.c4.minimumwidth = minimumwidth_local;


		this.c1.src_global_x = this.c1.src_x + this.src_global_x;
		this.c1.src_global_y = this.c1.src_y + this.src_global_y;

		this.c2.src_global_x = this.c2.src_x + this.src_global_x;
		this.c2.src_global_y = this.c2.src_y + this.src_global_y;

		this.c3.src_global_x = this.c3.src_x + this.src_global_x;
		this.c3.src_global_y = this.c3.src_y + this.src_global_y;

		this.c4.src_global_x = this.c4.src_x + this.src_global_x;
		this.c4.src_global_y = this.c4.src_y + this.src_global_y;
		#endregion


		// The crops must come before the Dispose at the end of the method, which releases the
		// source.
		this.c1.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c1.src_x, c1.src_y, c1.src_w, c1.src_h);
		this.c2.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c2.src_x, c2.src_y, c2.src_w, c2.src_h);
		this.c3.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c3.src_x, c3.src_y, c3.src_w, c3.src_h);
		this.c4.bmpCurrentBlockSRC1 = this.GetCurrentBitmap(c4.src_x, c4.src_y, c4.src_w, c4.src_h);

		#region for intOtnositKoord
		// Uses the level before CreateObjects increments it, so a level-1 cell offsets its
		// children by half of intBeginMaxSize1024.
		int period_level = (int)Math.Pow(2, this.level);
		this.c1.intOtnositKoord_x = this.intOtnositKoord_x;
		this.c1.intOtnositKoord_y = this.intOtnositKoord_y;
		this.c2.intOtnositKoord_x = this.intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / period_level;
		this.c2.intOtnositKoord_y = this.intOtnositKoord_y + 0;
		this.c3.intOtnositKoord_x = this.intOtnositKoord_x + 0;
		this.c3.intOtnositKoord_y = this.intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / period_level;
		this.c4.intOtnositKoord_x = this.intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / period_level;
		this.c4.intOtnositKoord_y = this.intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / period_level;
		#endregion

		double num9c1 = 0.0;
		double num10c1 = 0.0;
		double num11c1 = 0.0;

		double num9c2 = 0.0;
		double num10c2 = 0.0;
		double num11c2 = 0.0;

		double num9c3 = 0.0;
		double num10c3 = 0.0;
		double num11c3 = 0.0;

		double num9c4 = 0.0;
		double num10c4 = 0.0;
		double num11c4 = 0.0;

		double num9c11 = 0.0;
		double num10c11 = 0.0;
		double num11c11 = 0.0;

		double num9c22 = 0.0;
		double num10c22 = 0.0;
		double num11c22 = 0.0;

		double num9c33 = 0.0;
		double num10c33 = 0.0;
		double num11c33 = 0.0;

		double num9c44 = 0.0;
		double num10c44 = 0.0;
		double num11c44 = 0.0;

		double num9c55 = 0.0;
		double num10c55 = 0.0;
		double num11c55 = 0.0;

		double num9c66 = 0.0;
		double num10c66 = 0.0;
		double num11c66 = 0.0;

		double num9c77 = 0.0;
		double num10c77 = 0.0;
		double num11c77 = 0.0;

		double num9c88 = 0.0;
		double num10c88 = 0.0;
		double num11c88 = 0.0;

		double num9c99 = 0.0;
		double num10c99 = 0.0;
		double num11c99 = 0.0;

		int nWidthBitmap = bitmap.Width;
		int nHeightBitmap = bitmap.Height;

		bool yest = false;

		int pxcountc1 = 0;
		int pxcountc2 = 0;
		int pxcountc3 = 0;
		int pxcountc4 = 0;

		int pxcountc11 = 0;
		int pxcountc22 = 0;
		int pxcountc33 = 0;
		int pxcountc44 = 0;
		int pxcountc55 = 0;
		int pxcountc66 = 0;
		int pxcountc77 = 0;
		int pxcountc88 = 0;
		int pxcountc99 = 0;

		// Quadrant sums come first (c1..c4), then the nine grid cells row by row. The pixels are
		// read again for each set of regions.
		for (int ccww = 0; ccww < cw1_; ccww++)
		{
			for (int cchh = 0; cchh < ch1_; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c1 += pixel.R;
					num10c1 += pixel.G;
					num11c1 += pixel.B;
					pxcountc1 += 1;
				}



			}
		}


		for (int ccww = cw1_; ccww < cw1_ + cw22_; ccww++)
		{
			for (int cchh = 0; cchh < ch1_; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c2 += pixel.R;
					num10c2 += pixel.G;
					num11c2 += pixel.B;
					pxcountc2 += 1;
				}



			}
		}


		for (int ccww = 0; ccww < cw1_; ccww++)
		{
			for (int cchh = ch1_; cchh < ch1_ + ch22_; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c3 += pixel.R;
					num10c3 += pixel.G;
					num11c3 += pixel.B;
					pxcountc3 += 1;
				}



			}
		}

		for (int ccww = cw1_; ccww < cw1_ + cw22_; ccww++)
		{
			for (int cchh = ch1_; cchh < ch1_ + ch22_; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c4 += pixel.R;
					num10c4 += pixel.G;
					num11c4 += pixel.B;
					pxcountc4 += 1;
				}



			}
		}

		// Grid cell 1, top-left; the following loops step right and then down, ending with cell 9
		// at the bottom-right.
		for (int ccww = 0; ccww < cw1; ccww++)
		{
			for (int cchh = 0; cchh < ch1; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c11 += pixel.R;
					num10c11 += pixel.G;
					num11c11 += pixel.B;
					pxcountc11 += 1;
				}



			}
		}

		for (int ccww = cw1; ccww < cw1 + cw2; ccww++)
		{
			for (int cchh = 0; cchh < ch1; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c22 += pixel.R;
					num10c22 += pixel.G;
					num11c22 += pixel.B;
					pxcountc22 += 1;
				}



			}
		}

		for (int ccww = cw1 + cw2; ccww < cw1 + cw2 + cw3; ccww++)
		{
			for (int cchh = 0; cchh < ch1; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c33 += pixel.R;
					num10c33 += pixel.G;
					num11c33 += pixel.B;
					pxcountc33 += 1;
				}



			}
		}

		for (int ccww = 0; ccww < cw1; ccww++)
		{
			for (int cchh = ch1; cchh < ch1 + ch2; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c44 += pixel.R;
					num10c44 += pixel.G;
					num11c44 += pixel.B;
					pxcountc44 += 1;
				}



			}
		}

		for (int ccww = cw1; ccww < cw1 + cw2; ccww++)
		{
			for (int cchh = ch1; cchh < ch1 + ch2; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c55 += pixel.R;
					num10c55 += pixel.G;
					num11c55 += pixel.B;
					pxcountc55 += 1;
				}



			}
		}

		for (int ccww = cw1 + cw2; ccww < cw1 + cw2 + cw3; ccww++)
		{
			for (int cchh = ch1; cchh < ch1 + ch2; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c66 += pixel.R;
					num10c66 += pixel.G;
					num11c66 += pixel.B;
					pxcountc66 += 1;
				}



			}
		}

		for (int ccww = 0; ccww < cw1; ccww++)
		{
			for (int cchh = ch1 + ch2; cchh < ch1 + ch2 + ch3; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c77 += pixel.R;
					num10c77 += pixel.G;
					num11c77 += pixel.B;
					pxcountc77 += 1;
				}



			}
		}

		for (int ccww = cw1; ccww < cw1 + cw2; ccww++)
		{
			for (int cchh = ch1 + ch2; cchh < ch1 + ch2 + ch3; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c88 += pixel.R;
					num10c88 += pixel.G;
					num11c88 += pixel.B;
					pxcountc88 += 1;
				}



			}
		}

		for (int ccww = cw1 + cw2; ccww < cw1 + cw2 + cw3; ccww++)
		{
			for (int cchh = ch1 + ch2; cchh < ch1 + ch2 + ch3; cchh++)
			{
				yest = true;
				Color pixel = bitmap.GetPixel(ccww, cchh);
				if ((MainForm.Instance.isCutWhites) && (pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
				{
					yest = false;
				}

				if ((MainForm.Instance.isCutBlacks) && (pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
				{
					yest = false;
				}

				if (yest)
				{
					num9c99 += pixel.R;
					num10c99 += pixel.G;
					num11c99 += pixel.B;
					pxcountc99 += 1;
				}



			}
		}

		// Each call gets the rectangle its loop covered, so any fallback average uses the same
		// pixels. Example: a 2 by 2 quadrant whose pixels are all 252, with isCutWhites on, keeps
		// no pixel and falls back to 252.
		int num4c1 = this.GetAverageChannel(num9c1, pxcountc1, bitmap, 0, 0, cw1_, ch1_, 0);
		int num5c1 = this.GetAverageChannel(num10c1, pxcountc1, bitmap, 0, 0, cw1_, ch1_, 1);
		int num6c1 = this.GetAverageChannel(num11c1, pxcountc1, bitmap, 0, 0, cw1_, ch1_, 2);

		int num4c2 = this.GetAverageChannel(num9c2, pxcountc2, bitmap, cw1_, 0, cw22_, ch1_, 0);
		int num5c2 = this.GetAverageChannel(num10c2, pxcountc2, bitmap, cw1_, 0, cw22_, ch1_, 1);
		int num6c2 = this.GetAverageChannel(num11c2, pxcountc2, bitmap, cw1_, 0, cw22_, ch1_, 2);

		int num4c3 = this.GetAverageChannel(num9c3, pxcountc3, bitmap, 0, ch1_, cw1_, ch22_, 0);
		int num5c3 = this.GetAverageChannel(num10c3, pxcountc3, bitmap, 0, ch1_, cw1_, ch22_, 1);
		int num6c3 = this.GetAverageChannel(num11c3, pxcountc3, bitmap, 0, ch1_, cw1_, ch22_, 2);

		int num4c4 = this.GetAverageChannel(num9c4, pxcountc4, bitmap, cw1_, ch1_, cw22_, ch22_, 0);
		int num5c4 = this.GetAverageChannel(num10c4, pxcountc4, bitmap, cw1_, ch1_, cw22_, ch22_, 1);
		int num6c4 = this.GetAverageChannel(num11c4, pxcountc4, bitmap, cw1_, ch1_, cw22_, ch22_, 2);

		int num4c11 = this.GetAverageChannel(num9c11, pxcountc11, bitmap, 0, 0, cw1, ch1, 0);
		int num5c11 = this.GetAverageChannel(num10c11, pxcountc11, bitmap, 0, 0, cw1, ch1, 1);
		int num6c11 = this.GetAverageChannel(num11c11, pxcountc11, bitmap, 0, 0, cw1, ch1, 2);

		int num4c22 = this.GetAverageChannel(num9c22, pxcountc22, bitmap, cw1, 0, cw2, ch1, 0);
		int num5c22 = this.GetAverageChannel(num10c22, pxcountc22, bitmap, cw1, 0, cw2, ch1, 1);
		int num6c22 = this.GetAverageChannel(num11c22, pxcountc22, bitmap, cw1, 0, cw2, ch1, 2);

		int num4c33 = this.GetAverageChannel(num9c33, pxcountc33, bitmap, cw1 + cw2, 0, cw3, ch1, 0);
		int num5c33 = this.GetAverageChannel(num10c33, pxcountc33, bitmap, cw1 + cw2, 0, cw3, ch1, 1);
		int num6c33 = this.GetAverageChannel(num11c33, pxcountc33, bitmap, cw1 + cw2, 0, cw3, ch1, 2);

		int num4c44 = this.GetAverageChannel(num9c44, pxcountc44, bitmap, 0, ch1, cw1, ch2, 0);
		int num5c44 = this.GetAverageChannel(num10c44, pxcountc44, bitmap, 0, ch1, cw1, ch2, 1);
		int num6c44 = this.GetAverageChannel(num11c44, pxcountc44, bitmap, 0, ch1, cw1, ch2, 2);

		int num4c55 = this.GetAverageChannel(num9c55, pxcountc55, bitmap, cw1, ch1, cw2, ch2, 0);
		int num5c55 = this.GetAverageChannel(num10c55, pxcountc55, bitmap, cw1, ch1, cw2, ch2, 1);
		int num6c55 = this.GetAverageChannel(num11c55, pxcountc55, bitmap, cw1, ch1, cw2, ch2, 2);

		int num4c66 = this.GetAverageChannel(num9c66, pxcountc66, bitmap, cw1 + cw2, ch1, cw3, ch2, 0);
		int num5c66 = this.GetAverageChannel(num10c66, pxcountc66, bitmap, cw1 + cw2, ch1, cw3, ch2, 1);
		int num6c66 = this.GetAverageChannel(num11c66, pxcountc66, bitmap, cw1 + cw2, ch1, cw3, ch2, 2);

		int num4c77 = this.GetAverageChannel(num9c77, pxcountc77, bitmap, 0, ch1 + ch2, cw1, ch3, 0);
		int num5c77 = this.GetAverageChannel(num10c77, pxcountc77, bitmap, 0, ch1 + ch2, cw1, ch3, 1);
		int num6c77 = this.GetAverageChannel(num11c77, pxcountc77, bitmap, 0, ch1 + ch2, cw1, ch3, 2);

		int num4c88 = this.GetAverageChannel(num9c88, pxcountc88, bitmap, cw1, ch1 + ch2, cw2, ch3, 0);
		int num5c88 = this.GetAverageChannel(num10c88, pxcountc88, bitmap, cw1, ch1 + ch2, cw2, ch3, 1);
		int num6c88 = this.GetAverageChannel(num11c88, pxcountc88, bitmap, cw1, ch1 + ch2, cw2, ch3, 2);

		int num4c99 = this.GetAverageChannel(num9c99, pxcountc99, bitmap, cw1 + cw2, ch1 + ch2, cw3, ch3, 0);
		int num5c99 = this.GetAverageChannel(num10c99, pxcountc99, bitmap, cw1 + cw2, ch1 + ch2, cw3, ch3, 1);
		int num6c99 = this.GetAverageChannel(num11c99, pxcountc99, bitmap, cw1 + cw2, ch1 + ch2, cw3, ch3, 2);

		this.AverageColor_child1.R = (short)num4c1;
		this.AverageColor_child1.G = (short)num5c1;
		this.AverageColor_child1.B = (short)num6c1;

		this.AverageColor_child2.R = (short)num4c2;
		this.AverageColor_child2.G = (short)num5c2;
		this.AverageColor_child2.B = (short)num6c2;

		this.AverageColor_child3.R = (short)num4c3;
		this.AverageColor_child3.G = (short)num5c3;
		this.AverageColor_child3.B = (short)num6c3;

		this.AverageColor_child4.R = (short)num4c4;
		this.AverageColor_child4.G = (short)num5c4;
		this.AverageColor_child4.B = (short)num6c4;

		this.AverageColor_child3x3_1.R = (short)num4c11;
		this.AverageColor_child3x3_1.G = (short)num5c11;
		this.AverageColor_child3x3_1.B = (short)num6c11;

		this.AverageColor_child3x3_2.R = (short)num4c22;
		this.AverageColor_child3x3_2.G = (short)num5c22;
		this.AverageColor_child3x3_2.B = (short)num6c22;

		this.AverageColor_child3x3_3.R = (short)num4c33;
		this.AverageColor_child3x3_3.G = (short)num5c33;
		this.AverageColor_child3x3_3.B = (short)num6c33;

		this.AverageColor_child3x3_4.R = (short)num4c44;
		this.AverageColor_child3x3_4.G = (short)num5c44;
		this.AverageColor_child3x3_4.B = (short)num6c44;

		this.AverageColor_child3x3_5.R = (short)num4c55;
		this.AverageColor_child3x3_5.G = (short)num5c55;
		this.AverageColor_child3x3_5.B = (short)num6c55;

		this.AverageColor_child3x3_6.R = (short)num4c66;
		this.AverageColor_child3x3_6.G = (short)num5c66;
		this.AverageColor_child3x3_6.B = (short)num6c66;

		this.AverageColor_child3x3_7.R = (short)num4c77;
		this.AverageColor_child3x3_7.G = (short)num5c77;
		this.AverageColor_child3x3_7.B = (short)num6c77;

		this.AverageColor_child3x3_8.R = (short)num4c88;
		this.AverageColor_child3x3_8.G = (short)num5c88;
		this.AverageColor_child3x3_8.B = (short)num6c88;

		this.AverageColor_child3x3_9.R = (short)num4c99;
		this.AverageColor_child3x3_9.G = (short)num5c99;
		this.AverageColor_child3x3_9.B = (short)num6c99;

		double num4cd1 = num4c1;
		double num5cd1 = num5c1;
		double num6cd1 = num6c1;

		double num4cd2 = num4c2;
		double num5cd2 = num5c2;
		double num6cd2 = num6c2;

		double num4cd3 = num4c3;
		double num5cd3 = num5c3;
		double num6cd3 = num6c3;

		double num4cd4 = num4c4;
		double num5cd4 = num5c4;
		double num6cd4 = num6c4;

		// Lab for the grid cells goes through the helper, which fills only l, a and b; the
		// quadrants are converted inline below.
		this.RGBtoLABinColorMetric(num4c11, num5c11, num6c11, ref this.AverageColor_child3x3_1);
		this.RGBtoLABinColorMetric(num4c22, num5c22, num6c22, ref this.AverageColor_child3x3_2);
		this.RGBtoLABinColorMetric(num4c33, num5c33, num6c33, ref this.AverageColor_child3x3_3);
		this.RGBtoLABinColorMetric(num4c44, num5c44, num6c44, ref this.AverageColor_child3x3_4);
		this.RGBtoLABinColorMetric(num4c55, num5c55, num6c55, ref this.AverageColor_child3x3_5);
		this.RGBtoLABinColorMetric(num4c66, num5c66, num6c66, ref this.AverageColor_child3x3_6);
		this.RGBtoLABinColorMetric(num4c77, num5c77, num6c77, ref this.AverageColor_child3x3_7);
		this.RGBtoLABinColorMetric(num4c88, num5c88, num6c88, ref this.AverageColor_child3x3_8);
		this.RGBtoLABinColorMetric(num4c99, num5c99, num6c99, ref this.AverageColor_child3x3_9);

		// Children are flagged from the quadrant averages. In CreateObjects, each child's own
		// GetAverageColor then tests its cropped bitmap again.
		if ((num4cd1 >= intMaxWhite) && (num5cd1 >= intMaxWhite) && (num6cd1 >= intMaxWhite))
		{
			this.c1.IsItWhiteArea = true;
		}

		if ((num4cd2 >= intMaxWhite) && (num5cd2 >= intMaxWhite) && (num6cd2 >= intMaxWhite))
		{
			this.c2.IsItWhiteArea = true;
		}

		if ((num4cd3 >= intMaxWhite) && (num5cd3 >= intMaxWhite) && (num6cd3 >= intMaxWhite))
		{
			this.c3.IsItWhiteArea = true;
		}

		if ((num4cd4 >= intMaxWhite) && (num5cd4 >= intMaxWhite) && (num6cd4 >= intMaxWhite))
		{
			this.c4.IsItWhiteArea = true;
		}

		if ((num4cd1 <= intMinBlack) && (num5cd1 <= intMinBlack) && (num6cd1 <= intMinBlack))
		{
			this.c1.IsItBlackArea = true;
		}

		if ((num4cd2 <= intMinBlack) && (num5cd2 <= intMinBlack) && (num6cd2 <= intMinBlack))
		{
			this.c2.IsItBlackArea = true;
		}

		if ((num4cd3 <= intMinBlack) && (num5cd3 <= intMinBlack) && (num6cd3 <= intMinBlack))
		{
			this.c3.IsItBlackArea = true;
		}

		if ((num4cd4 <= intMinBlack) && (num5cd4 <= intMinBlack) && (num6cd4 <= intMinBlack))
		{
			this.c4.IsItBlackArea = true;
		}

		//-- lab

		double num4c1_lab_l, num4c1_lab_a, num4c1_lab_b;
		double num5c1_lab_l, num5c1_lab_a, num5c1_lab_b;
		double num6c1_lab_l, num6c1_lab_a, num6c1_lab_b;
		double num7c1_lab_l, num7c1_lab_a, num7c1_lab_b;


		{
			double lll = 1.0 / 3.0;

			double var_R_ = (num4cd1 / 255);      //RGB values = 0 ÷ 255
			double var_G_ = (num5cd1 / 255);        //RGB values = 0 ÷ 255
			double var_B_ = (num6cd1 / 255);         //RGB values = 0 ÷ 255
			double var_R_v2 = (num4cd2 / 255);      //RGB values = 0 ÷ 255
			double var_G_v2 = (num5cd2 / 255);        //RGB values = 0 ÷ 255
			double var_B_v2 = (num6cd2 / 255);         //RGB values = 0 ÷ 255
			double var_R_v3 = (num4cd3 / 255);      //RGB values = 0 ÷ 255
			double var_G_v3 = (num5cd3 / 255);        //RGB values = 0 ÷ 255
			double var_B_v3 = (num6cd3 / 255);         //RGB values = 0 ÷ 255
			double var_R_v4 = (num4cd4 / 255);      //RGB values = 0 ÷ 255
			double var_G_v4 = (num5cd4 / 255);        //RGB values = 0 ÷ 255
			double var_B_v4 = (num6cd4 / 255);         //RGB values = 0 ÷ 255



			//-- rgb to xyz
				if (var_R_ > 0.04045)
					var_R_ = Math.Pow(((var_R_ + 0.055) / 1.055), 2.4);
				else
					var_R_ = var_R_ / 12.92;
				if (var_G_ > 0.04045)
					var_G_ = Math.Pow(((var_G_ + 0.055) / 1.055), 2.4);
				else
					var_G_ = var_G_ / 12.92;
				if (var_B_ > 0.04045)
					var_B_ = Math.Pow(((var_B_ + 0.055) / 1.055), 2.4);
				else
					var_B_ = var_B_ / 12.92;

				var_R_ = var_R_ * 100;
				var_G_ = var_G_ * 100;
				var_B_ = var_B_ * 100;

				double X = var_R_ * 0.4124 + var_G_ * 0.3576 + var_B_ * 0.1805;
				double Y = var_R_ * 0.2126 + var_G_ * 0.7152 + var_B_ * 0.0722;
				double Z = var_R_ * 0.0193 + var_G_ * 0.1192 + var_B_ * 0.9505;

			//-- rgb to xyz
				if (var_R_v2 > 0.04045)
					var_R_v2 = Math.Pow(((var_R_v2 + 0.055) / 1.055), 2.4);
				else
					var_R_v2 = var_R_v2 / 12.92;
				if (var_G_v2 > 0.04045)
					var_G_v2 = Math.Pow(((var_G_v2 + 0.055) / 1.055), 2.4);
				else
					var_G_v2 = var_G_v2 / 12.92;
				if (var_B_v2 > 0.04045)
					var_B_v2 = Math.Pow(((var_B_v2 + 0.055) / 1.055), 2.4);
				else
					var_B_v2 = var_B_v2 / 12.92;

				var_R_v2 = var_R_v2 * 100;
				var_G_v2 = var_G_v2 * 100;
				var_B_v2 = var_B_v2 * 100;

				double X_v2 = var_R_v2 * 0.4124 + var_G_v2 * 0.3576 + var_B_v2 * 0.1805;
				double Y_v2 = var_R_v2 * 0.2126 + var_G_v2 * 0.7152 + var_B_v2 * 0.0722;
				double Z_v2 = var_R_v2 * 0.0193 + var_G_v2 * 0.1192 + var_B_v2 * 0.9505;

			//--- rgb to xyz
				if (var_R_v3 > 0.04045)
					var_R_v3 = Math.Pow(((var_R_v3 + 0.055) / 1.055), 2.4);
				else
					var_R_v3 = var_R_v3 / 12.92;
				if (var_G_v3 > 0.04045)
					var_G_v3 = Math.Pow(((var_G_v3 + 0.055) / 1.055), 2.4);
				else
					var_G_v3 = var_G_v3 / 12.92;
				if (var_B_v3 > 0.04045)
					var_B_v3 = Math.Pow(((var_B_v3 + 0.055) / 1.055), 2.4);
				else
					var_B_v3 = var_B_v3 / 12.92;

				var_R_v3 = var_R_v3 * 100;
				var_G_v3 = var_G_v3 * 100;
				var_B_v3 = var_B_v3 * 100;

				double X_v3 = var_R_v3 * 0.4124 + var_G_v3 * 0.3576 + var_B_v3 * 0.1805;
				double Y_v3 = var_R_v3 * 0.2126 + var_G_v3 * 0.7152 + var_B_v3 * 0.0722;
				double Z_v3 = var_R_v3 * 0.0193 + var_G_v3 * 0.1192 + var_B_v3 * 0.9505;

			//---rgb to xyz
				if (var_R_v4 > 0.04045)
					var_R_v4 = Math.Pow(((var_R_v4 + 0.055) / 1.055), 2.4);
				else
					var_R_v4 = var_R_v4 / 12.92;
				if (var_G_v4 > 0.04045)
					var_G_v4 = Math.Pow(((var_G_v4 + 0.055) / 1.055), 2.4);
				else
					var_G_v4 = var_G_v4 / 12.92;
				if (var_B_v4 > 0.04045)
					var_B_v4 = Math.Pow(((var_B_v4 + 0.055) / 1.055), 2.4);
				else
					var_B_v4 = var_B_v4 / 12.92;

				var_R_v4 = var_R_v4 * 100;
				var_G_v4 = var_G_v4 * 100;
				var_B_v4 = var_B_v4 * 100;

				double X_v4 = var_R_v4 * 0.4124 + var_G_v4 * 0.3576 + var_B_v4 * 0.1805;
				double Y_v4 = var_R_v4 * 0.2126 + var_G_v4 * 0.7152 + var_B_v4 * 0.0722;
				double Z_v4 = var_R_v4 * 0.0193 + var_G_v4 * 0.1192 + var_B_v4 * 0.9505;

			double ref_X = 95.047;        //Observer= 2°, Illuminant= D65
			double ref_Y = 100.000;
			double ref_Z = 108.883;


			double var_X = (double)X / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y = (double)Y / ref_Y;          //ref_Y = 100.000
			double var_Z = (double)Z / ref_Z;          //ref_Z = 108.883

			if (var_X > 0.008856) var_X = Math.Pow(var_X, lll); else var_X = (7.787 * var_X) + 0;
			if (var_Y > 0.008856) var_Y = Math.Pow(var_Y, lll); else var_Y = (7.787 * var_Y) + 0;
			if (var_Z > 0.008856) var_Z = Math.Pow(var_Z, lll); else var_Z = (7.787 * var_Z) + 0;



			num4c1_lab_l = (116 * var_Y) - 16;
			num4c1_lab_a = 500 * (var_X - var_Y);
			num4c1_lab_b = 200 * (var_Y - var_Z);



			double var_X_v2 = (double)X_v2 / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y_v2 = (double)Y_v2 / ref_Y;          //ref_Y = 100.000
			double var_Z_v2 = (double)Z_v2 / ref_Z;          //ref_Z = 108.883

			if (var_X_v2 > 0.008856) var_X_v2 = Math.Pow(var_X_v2, lll); else var_X_v2 = (7.787 * var_X_v2) + 0;
			if (var_Y_v2 > 0.008856) var_Y_v2 = Math.Pow(var_Y_v2, lll); else var_Y_v2 = (7.787 * var_Y_v2) + 0;
			if (var_Z_v2 > 0.008856) var_Z_v2 = Math.Pow(var_Z_v2, lll); else var_Z_v2 = (7.787 * var_Z_v2) + 0;



			num5c1_lab_l = (116 * var_Y_v2) - 16;
			num5c1_lab_a = 500 * (var_X_v2 - var_Y_v2);
			num5c1_lab_b = 200 * (var_Y_v2 - var_Z_v2);

			double var_X_v3 = (double)X_v3 / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y_v3 = (double)Y_v3 / ref_Y;          //ref_Y = 100.000
			double var_Z_v3 = (double)Z_v3 / ref_Z;          //ref_Z = 108.883

			if (var_X_v3 > 0.008856) var_X_v3 = Math.Pow(var_X_v3, lll); else var_X_v3 = (7.787 * var_X_v3) + 0;
			if (var_Y_v3 > 0.008856) var_Y_v3 = Math.Pow(var_Y_v3, lll); else var_Y_v3 = (7.787 * var_Y_v3) + 0;
			if (var_Z_v3 > 0.008856) var_Z_v3 = Math.Pow(var_Z_v3, lll); else var_Z_v3 = (7.787 * var_Z_v3) + 0;



			num6c1_lab_l = (116 * var_Y_v3) - 16;
			num6c1_lab_a = 500 * (var_X_v3 - var_Y_v3);
			num6c1_lab_b = 200 * (var_Y_v3 - var_Z_v3);

			double var_X_v4 = (double)X_v4 / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
			double var_Y_v4 = (double)Y_v4 / ref_Y;          //ref_Y = 100.000
			double var_Z_v4 = (double)Z_v4 / ref_Z;          //ref_Z = 108.883

			if (var_X_v4 > 0.008856) var_X_v4 = Math.Pow(var_X_v4, lll); else var_X_v4 = (7.787 * var_X_v4) + 0;
			if (var_Y_v4 > 0.008856) var_Y_v4 = Math.Pow(var_Y_v4, lll); else var_Y_v4 = (7.787 * var_Y_v4) + 0;
			if (var_Z_v4 > 0.008856) var_Z_v4 = Math.Pow(var_Z_v4, lll); else var_Z_v4 = (7.787 * var_Z_v4) + 0;



			num7c1_lab_l = (116 * var_Y_v4) - 16;
			num7c1_lab_a = 500 * (var_X_v4 - var_Y_v4);
			num7c1_lab_b = 200 * (var_Y_v4 - var_Z_v4);
		}

		// Truncating casts to short, as in GetAverageColor, toward zero.
		short _shortnum4c1_lab_l = (short)num4c1_lab_l;
		short _shortnum5c1_lab_l = (short)num5c1_lab_l;
		short _shortnum6c1_lab_l = (short)num6c1_lab_l;
		short _shortnum7c1_lab_l = (short)num7c1_lab_l;

		short _shortnum4c1_lab_a = (short)num4c1_lab_a;
		short _shortnum5c1_lab_a = (short)num5c1_lab_a;
		short _shortnum6c1_lab_a = (short)num6c1_lab_a;
		short _shortnum7c1_lab_a = (short)num7c1_lab_a;

		short _shortnum4c1_lab_b = (short)num4c1_lab_b;
		short _shortnum5c1_lab_b = (short)num5c1_lab_b;
		short _shortnum6c1_lab_b = (short)num6c1_lab_b;
		short _shortnum7c1_lab_b = (short)num7c1_lab_b;

		this.AverageColor_child1.l = _shortnum4c1_lab_l;
		this.AverageColor_child1.a = _shortnum4c1_lab_a;
		this.AverageColor_child1.b = _shortnum4c1_lab_b;

		this.AverageColor_child2.l = _shortnum5c1_lab_l;
		this.AverageColor_child2.a = _shortnum5c1_lab_a;
		this.AverageColor_child2.b = _shortnum5c1_lab_b;

		this.AverageColor_child3.l = _shortnum6c1_lab_l;
		this.AverageColor_child3.a = _shortnum6c1_lab_a;
		this.AverageColor_child3.b = _shortnum6c1_lab_b;

		this.AverageColor_child4.l = _shortnum7c1_lab_l;
		this.AverageColor_child4.a = _shortnum7c1_lab_a;
		this.AverageColor_child4.b = _shortnum7c1_lab_b;

		// Same object as bitmap; after this the cell has no pixels, and CreateObjects relies only
		// on the stored averages.
		this.bmpCurrentBlockSRC1.Dispose();

		if (bitmap != null)
			bitmap.Dispose();


	}

	/// <summary>
	/// Converts one 0..255 RGB colour to CIE Lab with the D65 white and writes the truncated l, a
	/// and b into colmetr. R, G and B of colmetr are left as they are.
	/// </summary>
	public void RGBtoLABinColorMetric(int R, int G, int B, ref ColorMetric colmetr)
	{
		double lll = 1.0 / 3.0;

		double var_R_ = ((double)R / 255);      //RGB values = 0 ÷ 255
		double var_G_ = ((double)G / 255);        //RGB values = 0 ÷ 255
		double var_B_ = ((double)B / 255);         //RGB values = 0 ÷ 255
		
		// Removes the sRGB gamma. For example, 128/255 ≈ 0.502 becomes ((0.502 + 0.055) /
		// 1.055)^2.4 ≈ 0.216.
		if (var_R_ > 0.04045)
			var_R_ = Math.Pow(((var_R_ + 0.055) / 1.055), 2.4);
		else
			var_R_ = var_R_ / 12.92;
		if (var_G_ > 0.04045)
			var_G_ = Math.Pow(((var_G_ + 0.055) / 1.055), 2.4);
		else
			var_G_ = var_G_ / 12.92;
		if (var_B_ > 0.04045)
			var_B_ = Math.Pow(((var_B_ + 0.055) / 1.055), 2.4);
		else
			var_B_ = var_B_ / 12.92;

		var_R_ = var_R_ * 100;
		var_G_ = var_G_ * 100;
		var_B_ = var_B_ * 100;

		double X = var_R_ * 0.4124 + var_G_ * 0.3576 + var_B_ * 0.1805;
		double Y = var_R_ * 0.2126 + var_G_ * 0.7152 + var_B_ * 0.0722;
		double Z = var_R_ * 0.0193 + var_G_ * 0.1192 + var_B_ * 0.9505;

		double ref_X = 95.047;        //Observer= 2°, Illuminant= D65
		double ref_Y = 100.000;
		double ref_Z = 108.883;


		double var_X = (double)X / ref_X;          //ref_X =  95.047   Observer= 2°, Illuminant= D65
		double var_Y = (double)Y / ref_Y;          //ref_Y = 100.000
		double var_Z = (double)Z / ref_Z;          //ref_Z = 108.883

		// Example for mid grey 128: Y = 21.6, so var_Y = 0.216 with a cube root of 0.600, giving L
		// = 116·0.600 - 16 ≈ 53.6, stored as 53. X and Z scale alike, so a and b come out near 0.
		if (var_X > 0.008856) var_X = Math.Pow(var_X, lll); else var_X = (7.787 * var_X) + 0;
		if (var_Y > 0.008856) var_Y = Math.Pow(var_Y, lll); else var_Y = (7.787 * var_Y) + 0;
		if (var_Z > 0.008856) var_Z = Math.Pow(var_Z, lll); else var_Z = (7.787 * var_Z) + 0;

		double lab_l = (116 * var_Y) - 16;
		double lab_a = 500 * (var_X - var_Y);
		double lab_b = 200 * (var_Y - var_Z);

		short num4c1_lab_l = (short)lab_l;
		short num4c1_lab_a = (short)lab_a;
		short num4c1_lab_b = (short)lab_b;

		colmetr.l = num4c1_lab_l;
		colmetr.a = num4c1_lab_a;
		colmetr.b = num4c1_lab_b;
	}

	/// <summary>
	/// Average of one channel (0 = R, 1 = G, 2 = B) over the kept pixels. When no pixel of the
	/// region was kept, the plain average of the whole region is used; an empty region gives 0.
	/// </summary>
	private int GetAverageChannel(double keptSum, int keptCount, Bitmap bitmap, int x0, int y0, int w, int h, int channel)
	{
		// Normal case: the mean of the kept pixels, truncated toward zero.
		if (keptCount > 0)
			return (int)(keptSum / keptCount);
		if (w <= 0 || h <= 0)
			return 0;
		double sum = 0.0;
		for (int x = x0; x < x0 + w; x++)
		{
			for (int y = y0; y < y0 + h; y++)
			{
				Color p = bitmap.GetPixel(x, y);
				// The channel argument picks R, G or B; any value other than 0 or 1 reads B.
				sum += channel == 0 ? p.R : (channel == 1 ? p.G : p.B);
			}
		}
		// w and h are multiplied as doubles, so the divisor cannot overflow int.
		return (int)(sum / ((double)w * h));
	}

	/// <summary>
	/// Copies the rectangle (x, y, w, h) of this cell's bitmap into a new w by h bitmap. Source and
	/// target rectangles have the same size, so no scaling is requested, and nearest-neighbour mode
	/// with no smoothing is set for the copy. The caller owns the returned bitmap. This cell's
	/// bitmap must not be disposed yet, and w and h must be positive for the Bitmap constructor.
	/// </summary>
	public Bitmap GetCurrentBitmap(int x, int y, int w, int h)
	{
		System.Drawing.Bitmap bmp = new Bitmap(w, h);
		System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(bmp);
		gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
		gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
		gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
		gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
		gr.DrawImage(bmpCurrentBlockSRC1, new System.Drawing.Rectangle(0, 0, w, h), new System.Drawing.Rectangle(x, y, w, h), System.Drawing.GraphicsUnit.Pixel);
		// Releasing the Graphics here leaves the new bitmap free for the caller.
		gr.Dispose();
		return bmp;
	}
}
}
