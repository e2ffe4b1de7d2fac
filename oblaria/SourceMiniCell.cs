/*
 * Builds a tree of rectangular image blocks: each cell averages its own pixels, splits into four
 * quadrant cells, and records how far the quadrant colours stray from its own average.
 * CreateObjects builds the tree depth-first. For each cell it takes an id from the counter on
 * MainForm.Instance, averages the block, and cuts and fills the four children from sub-bitmaps. It
 * then releases the cell's bitmap, recurses until the level passes MainForm.Instance.intLevels,
 * and registers every cell that is not excluded in MainForm.Instance.AllSourceBlocks_dict. Later,
 * GetUpdatedBlockBitmap3 compares each subtree's largest colour difference with a per-level limit
 * from MainForm.Instance.arrayofMaxRaznost, GetUpdatedBlockWithMosaic55 turns those decisions into
 * isShow1 marks, and GetAllFromcurrent collects the marked cells through the dictionary. Colours
 * are kept both as truncated RGB means and as L, a, b values computed with the sRGB, XYZ and D65
 * reference-white formulas.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;

namespace oblaria
{
    /// <summary>
    /// One node of the block tree: a rectangle of the source image with its colour statistics, its
    /// four quadrant children c1 to c4, and the flags that decide whether it is split, registered
    /// or drawn. The colour passes, numbering and exclusion logic read MainForm.Instance for the id
    /// counter, depth limit, per-level limits and include or cut options, so that instance has to
    /// exist before any cell is averaged or numbered.
    /// </summary>
    public class SourceMiniCell
    {
        
        public int[] array;

        /// <summary>
        /// Inclusive per-channel thresholds. A pixel or an average counts as black only when all
        /// three channels are at most intMinBlack, and as white only when all three are at least
        /// intMaxWhite. A cell's own GetAverageColor and its parent's quadrant pass can both set
        /// IsItWhiteArea or IsItBlackArea with these values; no code in this class ever sets either
        /// flag back to false.
        /// </summary>
        public int intMinBlack = 5;
        public int intMaxWhite = 250;

        public int selected = 0;

        public bool IsHasCratedTheImage = false;

        public bool isSelected = false;


        /// <summary>
        /// Quadrant children as laid out by the quadrant passes: c1 top-left, c2 top-right, c3
        /// bottom-left, c4 bottom-right, with the right column and bottom row taking the extra
        /// pixel when a side is odd. They stay null until a quadrant pass runs, and GetMaxRaznost,
        /// GetAllCellFromCurrent and the update methods dereference them without a null check.
        /// </summary>
        public SourceMiniCell c1;
        public SourceMiniCell c2;
        public SourceMiniCell c3;
        public SourceMiniCell c4;

        public int newid = -1;
        public int newCARCIId = -1;
        public string newIdMD5 = "";

        /// <summary>
        /// Pixels of this block in its own coordinates, so (0, 0) is the block's top-left corner.
        /// The quadrant pass disposes it at its end, so every read of it, including each
        /// GetCurrentBitmap call, must happen before that point.
        /// </summary>
        public Bitmap bmpCurrentBlockSRC1;
        /// <summary>
        /// Starts true. CreateObjects clears it for a block classed white or black when the
        /// matching MainForm option excludes such areas. A cleared cell is not added to
        /// AllSourceBlocks_dict, makes GetUpdatedBlockBitmap3 merge instead of descending, and is
        /// left untouched by GetUpdatedBlockWithMosaic55.
        /// </summary>
        public bool includeToList_Black_or_white_exc = true;
        /// <summary>
        /// Display mark set by GetUpdatedBlockWithMosaic55: true when this cell is drawn as one
        /// block, false when its children take its place. GetAllCellFromCurrent collects only cells
        /// where it is true.
        /// </summary>
        public bool isShow1 = false;

        //если эта облась практически всего лишь белая область то эта переменная будет = ТРУ
        public bool IsItWhiteArea = false;
        /// <summary>
        /// Counterpart of IsItWhiteArea for averages with every channel at or below intMinBlack.
        /// Like the white flag, it is only ever set to true.
        /// </summary>
        public bool IsItBlackArea = false;

        /// <summary>
        /// Position of the block in a square whose side is MainForm.Instance.intBeginMaxSize1024,
        /// kept apart from its pixel position. At each split, the right and lower children are
        /// offset by that side divided by 2 to the power of the parent's level.
        /// </summary>
        public int intOtnositKoord_x = 0;
        public int intOtnositKoord_y = 0;
        public int intXOfLevel = 0;
        public int intYOfLevel = 0;

        /// <summary>
        /// Assigned in CreateObjects from MainForm.Instance.cellIdCounter. A value of 0 means the
        /// cell was never numbered, and GetAllCellFromCurrent treats that as the end of a branch.
        /// fatherid is the parent's id, and first_level_father_id is the id of the level-1
        /// ancestor, which equals id for a cell built at level 1.
        /// </summary>
        public int id = 0;
        public int fatherid = 0;
        public int first_level_father_id = 0;

        public bool show = false;

        /// <summary>
        /// True when the children below this cell have been built and numbered. CreateObjects sets
        /// it from the depth limit, replacing the value chosen in the constructor, and
        /// GetMaxRaznost descends only where it is true.
        /// </summary>
        public bool isItHasChilds = false;

        /// <summary>
        /// Split decision from GetUpdatedBlockBitmap3. True means the subtree differs enough to be
        /// replaced by the children; false means the cell stands as one block. It starts true, so
        /// GetUpdatedBlockWithMosaic55 treats a cell that was never visited by that method as
        /// split.
        /// </summary>
        public bool bool_flagIsShow = true;




        // координаты блока в файле - источнике, т.е. в оригинальном масштабе источника
        public int src_global_x = 0;
        public int src_global_y = 0;

        // координаты блока в файле - источнике / либо в сетке либо на одном из уровней
        public int src_x = 0;
        public int src_y = 0;

        // ширина и высота блока в файле - источнике
        public int src_w = 0;
        public int src_h = 0;

        /// <summary>
        /// Shortest side among the four quadrants of the parent's split, stored identically on all
        /// four siblings. A 9 by 7 parent gives quadrants 4 or 5 wide and 3 or 4 high, so each
        /// child gets 3.
        /// </summary>
        public int minimumwidth = 0;

        /// <summary>
        /// Colour of the whole block from GetAverageColor, holding both the truncated RGB mean and
        /// its L, a, b values. The four _child fields hold the same data for the quadrants in c1 to
        /// c4 order, and GetRaznost compares them with this one.
        /// </summary>
        public ColorMetric AverageColor = new ColorMetric(0, 0, 0, 0, 0, 0);
        public ColorMetric AverageColor_child1 = new ColorMetric(0, 0, 0, 0, 0, 0);
        public ColorMetric AverageColor_child2 = new ColorMetric(0, 0, 0, 0, 0, 0);
        public ColorMetric AverageColor_child3 = new ColorMetric(0, 0, 0, 0, 0, 0);
        public ColorMetric AverageColor_child4 = new ColorMetric(0, 0, 0, 0, 0, 0);

        /// <summary>
        /// Averages over a three-by-three grid of this block, numbered row by row from the top-left
        /// and filled by GetAverageColorsForChild_3x3. Unlike the quadrant colours, they are kept
        /// on this cell and are not handed to any child.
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
        /// Depth counter. A root starts at 1, and CreateObjects adds one after the colour pass, so
        /// a built cell holds its depth plus one, and its children receive that value before adding
        /// their own one. When intLevels is at least 1, a root ends at 2 and the deepest numbered
        /// cells end at intLevels + 1.
        /// </summary>
        public int level = 1;

        private int FatherLevel = 0;




        private double raznost_all = 0.0;
        /// <summary>
        /// GetRaznost result for this cell, stored by CreateObjects once both the whole-block and
        /// the quadrant averages exist. GetMaxRaznost takes the maximum of these values over a
        /// subtree.
        /// </summary>
        public double currentraznost = 0.0;

        /// <summary>
        /// Tallies kept by GetUpdatedBlockBitmap_forExperiments: ccc1 counts calls that ended in a
        /// merge and ccc2 counts calls that kept the split.
        /// </summary>
        private int ccc1 = 0;
        private int ccc2 = 0;

        /// <summary>
        /// Result of the latest GetMaxRaznost call on this cell; every call recomputes and
        /// overwrites it.
        /// </summary>
        public double MaxRaznost = 0.0;


       /// <summary>
       /// Stores the block and its local position and takes the size from the bitmap. The bitmap is
       /// kept by reference, and CreateObjects later disposes it through the quadrant pass.
       /// GetRaznost here reads the colour fields as they are before any averaging has run, and
       /// CreateChilds has an empty body, so the test only sets the initial isItHasChilds value,
       /// which CreateObjects overwrites.
       /// </summary>
       public SourceMiniCell(Bitmap currentBlock, int x, int y)
        {
            
                bmpCurrentBlockSRC1 = currentBlock;
  
                // x and y are relative to the parent's block. The quadrant passes build children
                // at (0, 0) on a 1 by 1 bitmap and then assign the real position, size and pixels
                // afterwards.
                src_x = x;
                src_y = y;
                src_w = currentBlock.Width;
                src_h = currentBlock.Height;

                // Same colour distance and scale as GetRaznost; the example there shows how a
                // value above 100 arises.
                if (GetRaznost() > 100.0)
                {
                   
                    isItHasChilds = true;
                    CreateChilds();
                }
                else
                {
                    isItHasChilds = false;
                }
          

        }

        /// <summary>
        /// Returns the cells at and below this one that are marked isShow1 and not excluded, in
        /// depth-first order: each cell comes before its quadrants, which are visited c1, c2, c3,
        /// c4. The walk goes by id through dict, so this cell must have been numbered and
        /// registered by CreateObjects, and GetUpdatedBlockWithMosaic55 must have set the marks. If
        /// this cell itself is not a key of dict, the list comes back empty.
        /// </summary>
        public ArrayList GetAllFromcurrent(Dictionary<int, SourceMiniCell> dict)
        {
            ArrayList arrayList = new ArrayList();

            arrayList = GetAllCellFromCurrent(dict, this.id, arrayList);

            return arrayList;
        }

        /// <summary>
        /// A branch ends where the id is 0 or is not a key of dict. Children below the deepest
        /// numbered cells keep id 0 because CreateObjects never ran on them. Excluded cells are
        /// never added to the dictionary, so the walk does not reach any descendant of an excluded
        /// cell, even a registered one. The same list instance is passed through every call and
        /// returned.
        /// </summary>
        private ArrayList GetAllCellFromCurrent(Dictionary<int, SourceMiniCell> dict, int currentid, ArrayList arraylist)
        {

            if ((currentid > 0) && (dict.ContainsKey(currentid)))
            {
                SourceMiniCell cell = dict[currentid];
                // A cell that is not shown still has its children searched, since that is where
                // the blocks that replace it are found.
                if ((cell.isShow1 == true) && (cell.includeToList_Black_or_white_exc))
                {
                    arraylist.Add(cell);
                }
                // c1 to c4 are non-null for every registered cell, because CreateObjects runs the
                // quadrant pass before it registers the cell.
                arraylist = GetAllCellFromCurrent(dict, cell.c1.id, arraylist);
                    arraylist = GetAllCellFromCurrent(dict, cell.c2.id, arraylist);
                    arraylist = GetAllCellFromCurrent(dict, cell.c3.id, arraylist);
                    arraylist = GetAllCellFromCurrent(dict, cell.c4.id, arraylist);
                
            }

            return arraylist;
        }


        /// <summary>
        /// Numbers, measures and registers this cell and builds its subtree depth-first, and the
        /// step order matters. The whole-block average must be read before the quadrant pass
        /// disposes the bitmap, and the quadrants must exist before GetRaznost and the recursion
        /// use them. The exclusion flags are final only after both colour passes. A parent takes
        /// its id before its children, so its id is smaller than theirs, but it enters
        /// AllSourceBlocks_dict after them.
        /// </summary>
        public void CreateObjects(int fatherid_, int first_level_father_id_)
        {

            // Both branches take the next counter value. A level-1 cell is its own top ancestor,
            // while deeper cells inherit the top id passed down by their parent. Starting from a
            // counter of 0, a root gets 1, its c1 gets 2, that cell's c1 gets 3, and so on down
            // the leftmost branch before any c2 is numbered.
            if (level > 1)
            {
                MainForm.Instance.cellIdCounter++;
                this.id = MainForm.Instance.cellIdCounter;
                this.fatherid = fatherid_;
                this.first_level_father_id = first_level_father_id_;
            }
            else
            {
                MainForm.Instance.cellIdCounter++;
                this.id = MainForm.Instance.cellIdCounter;
                this.first_level_father_id = this.id;
                this.fatherid = fatherid_;
            }

            // GetAverageColor has to come first: GetAverageColorsForChild_3x3 cuts the quadrant
            // bitmaps out of bmpCurrentBlockSRC1 and disposes it at its end.
            this.AverageColor = GetAverageColor();
            GetAverageColorsForChild_3x3();
            this.bmpCurrentBlockSRC1.Dispose();

            // Computed only here, once AverageColor and the four quadrant averages are all filled
            // in.
            currentraznost = GetRaznost();

            // Incremented before the depth test. With a root at level 1 and intLevels of 3, the
            // root passes 2 to its children, they pass 3 to theirs, and those grandchildren reach
            // 4 and stop splitting, so three generations are numbered.
            level++;

           

            // Past the depth limit the quadrants stay unnumbered. Their bitmaps are released here,
            // and isItHasChilds is cleared so that GetMaxRaznost ignores them. Their averages are
            // already stored on this cell and are still part of currentraznost.
            if (level>MainForm.Instance.intLevels)
            {
                c1.bmpCurrentBlockSRC1.Dispose();
                c2.bmpCurrentBlockSRC1.Dispose();
                c3.bmpCurrentBlockSRC1.Dispose();
                c4.bmpCurrentBlockSRC1.Dispose();
                bmpCurrentBlockSRC1.Dispose();

                isItHasChilds = false;
            }
            else
            {
         
                // Children receive this cell's new level, and each adds one in its own
                // CreateObjects call.
                isItHasChilds = true;
                    c1.level = level;
                c2.level = level;
                c3.level = level;
                c4.level = level;

                c1.CreateObjects(this.id, this.first_level_father_id);
                c2.CreateObjects(this.id, this.first_level_father_id);
                c3.CreateObjects(this.id, this.first_level_father_id);
                c4.CreateObjects(this.id, this.first_level_father_id);

            }

            // When isWaitAreasInclude or isBlackAreasInclude is false, a block whose average was
            // classed white or black is kept out of the dictionary and out of later selection.
            // These tests run after the children are built, so an excluded cell's subtree is still
            // numbered and may be registered.
            if (!MainForm.Instance.isWaitAreasInclude)
            {
                if (IsItWhiteArea == true)
                {
                    includeToList_Black_or_white_exc = false;
                }
            }

            if (!MainForm.Instance.isBlackAreasInclude)
            {
                if (IsItBlackArea == true)
                {
                    includeToList_Black_or_white_exc = false;
                }
            }

            if (includeToList_Black_or_white_exc)
            {
                // Dictionary.Add throws on a duplicate key, so if an id is already present, for
                // example after the shared counter has been reset, the existing entry stays and
                // this cell is not added.
                if (!MainForm.Instance.AllSourceBlocks_dict.ContainsKey(this.id))
                {
                    MainForm.Instance.AllSourceBlocks_dict.Add(this.id, this);
                    
                }
            }

        }

            /// <summary>
            /// Makes the same merge-or-split decision as GetUpdatedBlockBitmap3 for this cell only,
            /// without recursing, and counts the outcome in ccc1 or ccc2. On a merge it also clears
            /// the children's flags.
            /// </summary>
            public void GetUpdatedBlockBitmap_forExperiments()
        {
            //если разница между блоками была высока (цвета были сильно другими, то далжны быть созданы четыре квадрата - ниже - которые заменяют этот блок
            double maxraznostofLevel = MainForm.Instance.arrayofMaxRaznost[level];
            if ((GetMaxRaznost() <= maxraznostofLevel) || (level > MainForm.Instance.intLevels) || (includeToList_Black_or_white_exc == false))
            {
                ccc1++;
                c1.bool_flagIsShow = false;
                c2.bool_flagIsShow = false;
                c3.bool_flagIsShow = false;
                c4.bool_flagIsShow = false;
                bool_flagIsShow = false;
            }
            else
            {

                ccc2++;

                    // On a split the children are neither cleared nor visited here, unlike in
                    // GetUpdatedBlockBitmap3.
                    bool_flagIsShow = true;

            }

        }

        /// <summary>
        /// Decides top-down where the tree is cut. A cell merges when the largest colour difference
        /// in its subtree is within the limit for its level, when it lies beyond the depth limit,
        /// or when it is excluded. A merge clears its own flag and its children's and stops the
        /// descent; otherwise the cell keeps the split and each child is asked the same question.
        /// For example, with a limit of 40 at this level, a subtree whose largest GetRaznost value
        /// is 35 merges into one block, while one containing a 50 splits.
        /// </summary>
        public void GetUpdatedBlockBitmap3()
        {


            //если разница между блоками была высока (цвета были сильно другими, то далжны быть созданы четыре квадрата - ниже - которые заменяют этот блок
            double maxraznostofLevel = MainForm.Instance.arrayofMaxRaznost[level];
            // The limit is read at index level before this test runs, so arrayofMaxRaznost needs
            // an entry for every level that occurs, up to intLevels + 1 for the deepest numbered
            // cells. GetMaxRaznost is evaluated first and walks this cell's whole subtree on every
            // call. The deepest numbered cells always merge here because their level exceeds
            // intLevels.
            if ((GetMaxRaznost() <= maxraznostofLevel) || (level > MainForm.Instance.intLevels) || (includeToList_Black_or_white_exc == false))
            {

                c1.bool_flagIsShow = false;
                c2.bool_flagIsShow = false;
                c3.bool_flagIsShow = false;
                c4.bool_flagIsShow = false;
                bool_flagIsShow = false;

            }
            else
            {
                bool_flagIsShow = true;

                c1.GetUpdatedBlockBitmap3();
                c2.GetUpdatedBlockBitmap3();
                c3.GetUpdatedBlockBitmap3();
                c4.GetUpdatedBlockBitmap3();

            }

        }

        /// <summary>
        /// Turns the split flags into display marks and must run after GetUpdatedBlockBitmap3. A
        /// split cell is hidden and its children are processed; a merged cell is shown and the walk
        /// stops there. Excluded cells and everything below them are not touched.
        /// </summary>
        public void GetUpdatedBlockWithMosaic55()
        {

            if (includeToList_Black_or_white_exc)
            {
                if (bool_flagIsShow)
                {
                    // Only hidden cells pass the walk on, so each visited path ends at the first
                    // merged cell.
                    isShow1 = false;
                    c1.GetUpdatedBlockWithMosaic55();
                    c2.GetUpdatedBlockWithMosaic55();
                    c3.GetUpdatedBlockWithMosaic55();
                    c4.GetUpdatedBlockWithMosaic55();
                }
                else
                {
                    // isShow1 of the cells below a merged cell is not changed by this call.
                    isShow1 = true;
                }
            }

        }

        /// <summary>
        /// Returns the largest currentraznost in this cell's subtree, following only cells whose
        /// isItHasChilds is true, so the unnumbered quadrants below the deepest cells are left out.
        /// For example, a cell at 20 whose childless children hold 35, 10, 60 and 5 returns 60.
        /// Every call overwrites MaxRaznost on each cell it visits.
        /// </summary>
        public double GetMaxRaznost()
        {
            
            MaxRaznost = currentraznost;
            if(isItHasChilds == true)
            {
                // A child that beats the running maximum is called a second time to fetch its
                // value, so its subtree is walked twice.
                if (c1.GetMaxRaznost() > MaxRaznost)
                { MaxRaznost = c1.GetMaxRaznost(); }

                if (c2.GetMaxRaznost() > MaxRaznost)
                { MaxRaznost = c2.GetMaxRaznost(); }

                if (c3.GetMaxRaznost() > MaxRaznost)
                { MaxRaznost = c3.GetMaxRaznost(); }

                if (c4.GetMaxRaznost() > MaxRaznost)
                { MaxRaznost = c4.GetMaxRaznost(); }


            }


            return MaxRaznost;
        }

        /// <summary>
        /// Has an empty body, so the constructor's call builds nothing; children come only from the
        /// quadrant passes.
        /// </summary>
        public void CreateChilds()
        {
        }

        /// <summary>
        /// Distance between the block's average colour and its four quadrant averages, taken as one
        /// Euclidean distance over all twelve RGB differences; the L, a, b values play no part. For
        /// example, a parent of (100, 100, 100) with three equal quadrants and one at (140, 130,
        /// 100) gives sqrt(40*40 + 30*30) = 50, and four quadrants each 10 off in red give sqrt(4 *
        /// 100) = 20. The -1 start value is always overwritten.
        /// </summary>
        public double GetRaznost()
        {
            double raznost = -1;
            raznost = Math.Sqrt((AverageColor.R - AverageColor_child1.R) * (AverageColor.R - AverageColor_child1.R)
                + (AverageColor.G - AverageColor_child1.G) * (AverageColor.G - AverageColor_child1.G)
                + (AverageColor.B - AverageColor_child1.B) * (AverageColor.B - AverageColor_child1.B) +
                 (AverageColor.R - AverageColor_child2.R) * (AverageColor.R - AverageColor_child2.R)
                + (AverageColor.G - AverageColor_child2.G) * (AverageColor.G - AverageColor_child2.G)
                + (AverageColor.B - AverageColor_child2.B) * (AverageColor.B - AverageColor_child2.B) +
                (AverageColor.R - AverageColor_child3.R) * (AverageColor.R - AverageColor_child3.R)
                + (AverageColor.G - AverageColor_child3.G) * (AverageColor.G - AverageColor_child3.G)
                + (AverageColor.B - AverageColor_child3.B) * (AverageColor.B - AverageColor_child3.B) +
                  (AverageColor.R - AverageColor_child4.R) * (AverageColor.R - AverageColor_child4.R)
                + (AverageColor.G - AverageColor_child4.G) * (AverageColor.G - AverageColor_child4.G)
                + (AverageColor.B - AverageColor_child4.B) * (AverageColor.B - AverageColor_child4.B));

            

            return raznost;
        }

        // получаем средний цвет для блока
        public ColorMetric GetAverageColor()
        {

            // Reads the whole bitmap pixel by pixel and keeps two sets of sums: one over every
            // pixel and one over the pixels that survive the optional white and black cuts. It
            // stores the truncated RGB mean and its L, a, b values in AverageColor, sets
            // IsItWhiteArea or IsItBlackArea from that mean, and returns the AverageColor object
            // itself, not a copy.
            Bitmap bitmap = bmpCurrentBlockSRC1;

            int avR, avG, avB;
            double avR_, avG_, avB_;
            avR_ = 0;
            avG_ = 0;
            avB_ = 0;

            int x, y;
            Color pixel;

            int W1, H1;

            W1 = bitmap.Width;
            H1 = bitmap.Height;

            avR_ = 0;
            avG_ = 0;
            avB_ = 0;

            bool isWantsToUse = false;
            int counter = 0;
            double allR_ = 0, allG_ = 0, allB_ = 0;
            // Scans column by column with x as the outer loop; the order has no effect on the
            // sums.
            for (x = 0; x < W1; x++)
            {
                for (y = 0; y < H1; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    allR_ += pixel.R;
                    allG_ += pixel.G;
                    allB_ += pixel.B;
                    // A pixel is cut only when all three channels pass the threshold, so (255,
                    // 255, 200) still counts. With cutting on, red values 10, 20, 255 and 30,
                    // where the third pixel is (255, 255, 255), give a red mean of (10 + 20 + 30)
                    // / 3 = 20.
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }

                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }

                    
                    if (isWantsToUse)
                    {
                        avR_ += pixel.R;
                        avG_ += pixel.G;
                        avB_ += pixel.B;
                        counter++;
                    }

                }

            }

            // When every pixel was cut, the average is taken over all pixels of the block
            // instead. The int cast truncates, so a mean of 254.5 becomes 254.
            if (counter == 0)
            {
                avR_ = allR_;
                avG_ = allG_;
                avB_ = allB_;
                // W1 * H1 is the full pixel count. A 2 by 2 block of pure white with isCutWhites
                // on therefore averages to 255 through this fallback and is marked white further
                // down.
                counter = W1 * H1;
            }
            avR = (int)(avR_ / counter);
            avG = (int)(avG_ / counter);
            avB = (int)(avB_ / counter);

            // Means of 0 to 255 channel values always fit in the short fields.
            AverageColor.R = (short)avR;
            AverageColor.G = (short)avG;
            AverageColor.B = (short)avB;

            double R_ = avR;
            double G_ = avG;
            double B_ = avB;
            
            // Used only as the exponent 1/3 for the cube roots below.
            double ref_Y = 0.333333333333333;
            double var_R = (R_ / 255);        //R from 0 to 255
            double var_G = (G_ / 255);        //G from 0 to 255
            double var_B = (B_ / 255);        //B from 0 to 255

            // sRGB decoding into linear light from 0 to 1: ratios above 0.04045 go through the 2.4
            // power curve and lower ones are divided by 12.92. A channel of 255 gives 1 and a
            // channel of 0 gives 0.
            if (var_R > 0.04045)
                var_R = Math.Pow((var_R + 0.055) / 1.055, 2.4);
            else
                var_R = var_R / 12.92;
            if (var_G > 0.04045)
                var_G = Math.Pow((var_G + 0.055) / 1.055, 2.4);
            else
                var_G = var_G / 12.92;
            if (var_B > 0.04045)
                var_B = Math.Pow((var_B + 0.055) / 1.055, 2.4);
            else
                var_B = var_B / 12.92;


            // Scaled to 0 to 100 so the XYZ sums match the 95.047, 100 and 108.883 divisors below.
            var_R = var_R * 100;
            var_G = var_G * 100;
            var_B = var_B * 100;

            //Observer. = 2°, Illuminant = D65
            double var_X = var_R * 0.4124 + var_G * 0.3576 + var_B * 0.1805;
            double var_Y = var_R * 0.2126 + var_G * 0.7152 + var_B * 0.0722;
            double var_Z = var_R * 0.0193 + var_G * 0.1192 + var_B * 0.9505;

            // For pure white (255, 255, 255) the XYZ sums are about 95.05, 100.0 and 108.9, so
            // each ratio below comes out very close to 1.
            double ref_X = 95.047;
            double ref_Y1 = 100.000;
            double ref_Z = 108.883;

            double var_X_ = (double)(var_X / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y_ = (double)(var_Y / ref_Y1);          //ref_Y = 100.000
            double var_Z_ = (double)(var_Z / ref_Z);          //ref_Z = 108.883

            // Ratios above 0.008856 take their cube root; lower ones are multiplied by 7.787, and
            // the (0 / 116) term is integer division that adds 0. Pure black therefore gives three
            // zeros and L = 116 * 0 - 16 = -16, while pure white gives L = 100 and a and b values
            // so small that the truncation below turns them into 0.
            if (var_X_ > 0.008856)
                var_X_ = Math.Pow(var_X_, ref_Y);
            else
                var_X_ = (7.787 * var_X_) + (0 / 116);

            if (var_Y_ > 0.008856)
                var_Y_ = Math.Pow(var_Y_, ref_Y);
            else
                var_Y_ = (7.787 * var_Y_) + (0 / 116);

            if (var_Z_ > 0.008856)
                var_Z_ = Math.Pow(var_Z_, ref_Y);
            else
                var_Z_ = (7.787 * var_Z_) + (0 / 116);

            double Lb = (116 * var_Y_) - 16;
            double ab = 500 * (var_X_ - var_Y_);
            double bb = 200 * (var_Y_ - var_Z_);

            // The casts truncate toward zero, so 53.9 becomes 53 and -7.6 becomes -7.
            short L1 = (short)Lb;
            short A1 = (short)ab;
            short B1 = (short)bb;

            AverageColor.l = L1;
            AverageColor.a = A1;
            AverageColor.b = B1;

            // The tests use the mean after cutting. With cutting on, a block is classed white
            // either when its kept pixels still average at least intMaxWhite in every channel or
            // when every pixel was cut and the fallback mean is that high.
            if ((avR >= intMaxWhite) && (avG >= intMaxWhite) && (avB >= intMaxWhite))
            {
                IsItWhiteArea = true;
            }

            if ((avR <= intMinBlack) && (avG <= intMinBlack) && (avB <= intMinBlack))
            {
                IsItBlackArea = true;
            }


        
            return AverageColor;
        }


       
        /// <summary>
        /// Two-by-two variant of the quadrant pass. It creates c1 to c4 with their sub-bitmaps,
        /// positions and grid offsets, computes their RGB and L, a, b averages into
        /// AverageColor_child1 to 4, flags white or black quadrants on the children, and disposes
        /// this cell's bitmap. It has no fallback for a quadrant whose pixels were all cut, so that
        /// quadrant's mean is 0.0 / 0. CreateObjects calls GetAverageColorsForChild_3x3 rather than
        /// this method.
        /// </summary>
        public void GetAverageColorsForChild_()
        {
            Bitmap bitmap = bmpCurrentBlockSRC1;

            int avR, avG, avB , avR1, avG1, avB1,avR2,avG2,avB2,avR3,avG3,avB3;
            double avR_, avG_, avB_, avR1_, avG1_, avB1_, avR2_, avG2_, avB2_, avR3_, avG3_, avB3_;
            avR_ = 0;
            avG_ = 0;
            avB_ = 0;
            avR1_ = 0;
            avG1_ = 0;
            avB1_ = 0;
            avR2_ = 0;
            avG2_ = 0;
            avB2_ = 0;
            avR3_ = 0;
            avG3_ = 0;
            avB3_ = 0;

            int x, y;
            Color pixel;

            // Integer halves: the left column and top row get the floor and the right column and
            // bottom row get the rest, so a 9 by 7 block splits into widths 4 and 5 and heights 3
            // and 4.
            int maxw_1_1 = bitmap.Width / 2;
            int maxh_1_1 = bitmap.Height / 2;




            int maxw_2_1 = bitmap.Width - maxw_1_1;
            int maxh_2_1 = bitmap.Height - maxh_1_1;

            // Built on a 1 by 1 bitmap at (0, 0); position, size and pixels are all assigned
            // below.
            c1 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
            c2 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
            c3 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
            c4 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);


            c1.src_x = 0;
            c1.src_y = 0;
            c1.src_w = maxw_1_1;
            c1.src_h = maxh_1_1;

            

            c2.src_x = maxw_1_1;
            c2.src_y = 0;
            c2.src_w = maxw_2_1;
            c2.src_h = maxh_1_1;

            c3.src_x = 0;
            c3.src_y = maxh_1_1;
            c3.src_w = maxw_1_1;
            c3.src_h = maxh_2_1;

            c4.src_x = maxw_1_1;
            c4.src_y = maxh_1_1;
            c4.src_w = maxw_2_1;
            c4.src_h = maxh_2_1;

            // Smallest quadrant side: for 9 by 7 the candidates are 4, 3, 5 and 4, giving 3.
            int minw = Math.Min(Math.Min(maxw_1_1, maxh_1_1),Math.Min(maxw_2_1,maxh_2_1));

            c1.minimumwidth = minw;
            c2.minimumwidth = minw;
            c3.minimumwidth = minw;
            c4.minimumwidth = minw;

            // Local child positions are added to this block's global offset, so with this block at
            // (100, 200) and a size of 9 by 7, c4 starts at (104, 203).
            c1.src_global_x = c1.src_x + this.src_global_x;
            c1.src_global_y = c1.src_y + this.src_global_y;

            c2.src_global_x = c2.src_x + this.src_global_x;
            c2.src_global_y = c2.src_y + this.src_global_y;

            c3.src_global_x = c3.src_x + this.src_global_x;
            c3.src_global_y = c3.src_y + this.src_global_y;

            c4.src_global_x = c4.src_x + this.src_global_x;
            c4.src_global_y = c4.src_y + this.src_global_y;

            // Cut while bmpCurrentBlockSRC1 is still readable; it is disposed at the end of this
            // method.
            c1.bmpCurrentBlockSRC1 = GetCurrentBitmap(c1.src_x, c1.src_y, c1.src_w, c1.src_h);
            c2.bmpCurrentBlockSRC1 = GetCurrentBitmap(c2.src_x, c2.src_y, c2.src_w, c2.src_h);
            c3.bmpCurrentBlockSRC1 = GetCurrentBitmap(c3.src_x, c3.src_y, c3.src_w, c3.src_h);
            c4.bmpCurrentBlockSRC1 = GetCurrentBitmap(c4.src_x, c4.src_y, c4.src_w, c4.src_h);
            // Two to the power of this cell's level. For a level-1 parent, if intBeginMaxSize1024
            // is 1024, c2 lands 512 to the right, c3 512 below and c4 at (512, 512) relative to
            // the parent.
            int currentmultiplicity = (int)Math.Pow(2.0, (double)level);
            c1.intOtnositKoord_x = intOtnositKoord_x;
            c1.intOtnositKoord_y = intOtnositKoord_y;

            c2.intOtnositKoord_x = intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;
            c2.intOtnositKoord_y = intOtnositKoord_y;

            c3.intOtnositKoord_x = intOtnositKoord_x;
            c3.intOtnositKoord_y = intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;

            
            c4.intOtnositKoord_x = intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;
            c4.intOtnositKoord_y = intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;


            avR_ = 0;
            avG_ = 0;
            avB_ = 0;
            avR1_ = 0;
            avG1_ = 0;
            avB1_ = 0;
            avR2_ = 0;
            avG2_ = 0;
            avB2_ = 0;
            avR3_ = 0;
            avG3_ = 0;
            avB3_ = 0;

            bool isWantsToUse = false;
            int counter = 0, counter1 = 0, counter2 = 0, counter3 = 0;

            // The four loops scan the quadrants in c1, c2, c3, c4 order with the same cut rules as
            // GetAverageColor, each into its own sums and counter.
            for (x = 0; x < maxw_1_1; x++)
            {
                for (y = 0; y < maxh_1_1; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }

                    
                    if (isWantsToUse)
                    {
                        avR_ += pixel.R;
                        avG_ += pixel.G;
                        avB_ += pixel.B;
                        counter++;
                    }

                }

            }

            // x runs from the split point to maxw_1_1 + maxw_2_1, which equals the full width.
            for (x = maxw_1_1; x < (maxw_1_1 + maxw_2_1); x++)
            {
                for (y = 0; y < maxh_1_1; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }

                    
                    if (isWantsToUse)
                    {
                        avR1_ += pixel.R;
                        avG1_ += pixel.G;
                        avB1_ += pixel.B;
                        counter1++;
                    }

                }

            }

            for (x = 0; x < maxw_1_1; x++)
            {
                for (y = maxh_1_1; y < (maxh_1_1 + maxh_2_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }

                    
                    if (isWantsToUse)
                    {
                        avR2_ += pixel.R;
                        avG2_ += pixel.G;
                        avB2_ += pixel.B;
                        counter2++;
                    }

                }

            }

            for (x = maxw_1_1; x < (maxw_1_1 + maxw_2_1); x++)
            {
                for (y = maxh_1_1; y < (maxh_1_1 + maxh_2_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }

                    
                    if (isWantsToUse)
                    {
                        avR3_ += pixel.R;
                        avG3_ += pixel.G;
                        avB3_ += pixel.B;
                        counter3++;
                    }

                }

            }











            // Truncated means. A quadrant with no counted pixels divides 0.0 by 0 here.
            avR = (int)(avR_ / counter);
            avG = (int)(avG_ / counter);
            avB = (int)(avB_ / counter);

            avR1 = (int)(avR1_ / counter1);
            avG1 = (int)(avG1_ / counter1);
            avB1 = (int)(avB1_ / counter1);

            avR2 = (int)(avR2_ / counter2);
            avG2 = (int)(avG2_ / counter2);
            avB2 = (int)(avB2_ / counter2);

            avR3 = (int)(avR3_ / counter3);
            avG3 = (int)(avG3_ / counter3);
            avB3 = (int)(avB3_ / counter3);
            
            AverageColor_child1.R = (short)avR;
            AverageColor_child1.G = (short)avG;
            AverageColor_child1.B = (short)avB;
          
            AverageColor_child2.R = (short)avR1;
            AverageColor_child2.G = (short)avG1;
            AverageColor_child2.B = (short)avB1;
           
            AverageColor_child3.R = (short)avR2;
            AverageColor_child3.G = (short)avG2;
            AverageColor_child3.B = (short)avB2;
          
            AverageColor_child4.R = (short)avR3;
            AverageColor_child4.G = (short)avG3;
            AverageColor_child4.B = (short)avB3;


            double R_ = avR;
            double G_ = avG;
            double B_ = avB;

            double R1_ = avR1;
            double G1_ = avG1;
            double B1_ = avB1;

            double R2_ = avR2;
            double G2_ = avG2;
            double B2_ = avB2;

            double R3_ = avR3;
            double G3_ = avG3;
            double B3_ = avB3;

            // The children are flagged from the quadrant means computed with this cell's
            // thresholds; their own CreateObjects may set the flags again from their own pixels.
            if ((R_>= intMaxWhite) && (G_ >= intMaxWhite) && (B_ >= intMaxWhite))
            {
                c1.IsItWhiteArea = true;
            }

            if ((R1_ >= intMaxWhite) && (G1_ >= intMaxWhite) && (B1_ >= intMaxWhite))
            {
                c2.IsItWhiteArea = true;
            }

            if ((R2_ >= intMaxWhite) && (G2_ >= intMaxWhite) && (B2_ >= intMaxWhite))
            {
                c3.IsItWhiteArea = true;
            }

            if ((R3_ >= intMaxWhite) && (G3_ >= intMaxWhite) && (B3_ >= intMaxWhite))
            {
                c4.IsItWhiteArea = true;
            }

            // Unlike the three-by-three pass, these black tests have no counter guard.
            if ((R_ <= intMinBlack) && (G_ <= intMinBlack) && (B_ <= intMinBlack))
            {
                c1.IsItBlackArea = true;
            }

            if ((R1_ <= intMinBlack) && (G1_ <= intMinBlack) && (B1_ <= intMinBlack))
            {
                c2.IsItBlackArea = true;
            }

            if ((R2_ <= intMinBlack) && (G2_ <= intMinBlack) && (B2_ <= intMinBlack))
            {
                c3.IsItBlackArea = true;
            }

            if ((R3_ <= intMinBlack) && (G3_ <= intMinBlack) && (B3_ <= intMinBlack))
            {
                c4.IsItBlackArea = true;
            }

            // The L, a, b steps below repeat GetAverageColor's formulas once per quadrant, and
            // every ref_ exponent here is the same 1/3.
            double ref_Y = 0.333333333333333;
            double ref_X1 = 0.333333333333333;
            double ref_Y1 = 0.333333333333333;
            double ref_X2 = 0.333333333333333;
            double ref_Y2 = 0.333333333333333;
            double ref_X3 = 0.333333333333333;
            double ref_Y3 = 0.333333333333333;
            double var_R = (R_ / 255);        //R from 0 to 255
            double var_G = (G_ / 255);        //G from 0 to 255
            double var_B = (B_ / 255);        //B from 0 to 255

            double var_R1 = (R1_ / 255);        //R from 0 to 255
            double var_G1 = (G1_ / 255);        //G from 0 to 255
            double var_B1 = (B1_ / 255);        //B from 0 to 255

            double var_R2 = (R2_ / 255);        //R from 0 to 255
            double var_G2 = (G2_ / 255);        //G from 0 to 255
            double var_B2 = (B2_ / 255);        //B from 0 to 255

            double var_R3 = (R3_ / 255);        //R from 0 to 255
            double var_G3 = (G3_ / 255);        //G from 0 to 255
            double var_B3 = (B3_ / 255);        //B from 0 to 255

            if (var_R > 0.04045)
                var_R = Math.Pow((var_R + 0.055) / 1.055, 2.4);
            else
                var_R = var_R / 12.92;
            if (var_G > 0.04045)
                var_G = Math.Pow((var_G + 0.055) / 1.055, 2.4);
            else
                var_G = var_G / 12.92;
            if (var_B > 0.04045)
                var_B = Math.Pow((var_B + 0.055) / 1.055, 2.4);
            else
                var_B = var_B / 12.92;

            if (var_R1 > 0.04045)
                var_R1 = Math.Pow((var_R1 + 0.055) / 1.055, 2.4);
            else
                var_R1 = var_R1 / 12.92;
            if (var_G1 > 0.04045)
                var_G1 = Math.Pow((var_G1 + 0.055) / 1.055, 2.4);
            else
                var_G1 = var_G1 / 12.92;
            if (var_B1 > 0.04045)
                var_B1 = Math.Pow((var_B1 + 0.055) / 1.055, 2.4);
            else
                var_B1 = var_B1 / 12.92;

            if (var_R2 > 0.04045)
                var_R2 = Math.Pow((var_R2 + 0.055) / 1.055, 2.4);
            else
                var_R2 = var_R2 / 12.92;
            if (var_G2 > 0.04045)
                var_G2 = Math.Pow((var_G2 + 0.055) / 1.055, 2.4);
            else
                var_G2 = var_G2 / 12.92;
            if (var_B2 > 0.04045)
                var_B2 = Math.Pow((var_B2 + 0.055) / 1.055, 2.4);
            else
                var_B2 = var_B2 / 12.92;

            if (var_R3 > 0.04045)
                var_R3 = Math.Pow((var_R3 + 0.055) / 1.055, 2.4);
            else
                var_R3 = var_R3 / 12.92;
            if (var_G3 > 0.04045)
                var_G3 = Math.Pow((var_G3 + 0.055) / 1.055, 2.4);
            else
                var_G3 = var_G3 / 12.92;
            if (var_B3 > 0.04045)
                var_B3 = Math.Pow((var_B3 + 0.055) / 1.055, 2.4);
            else
                var_B3 = var_B3 / 12.92;



            var_R = var_R * 100;
            var_G = var_G * 100;
            var_B = var_B * 100;

            var_R1 = var_R1 * 100;
            var_G1 = var_G1 * 100;
            var_B1 = var_B1 * 100;

            var_R2 = var_R2 * 100;
            var_G2 = var_G2 * 100;
            var_B2 = var_B2 * 100;

            var_R3 = var_R3 * 100;
            var_G3 = var_G3 * 100;
            var_B3 = var_B3 * 100;

            //Observer. = 2°, Illuminant = D65
            double var_X = var_R * 0.4124 + var_G * 0.3576 + var_B * 0.1805;
            double var_Y = var_R * 0.2126 + var_G * 0.7152 + var_B * 0.0722;
            double var_Z = var_R * 0.0193 + var_G * 0.1192 + var_B * 0.9505;

            double var_X1 = var_R1 * 0.4124 + var_G1 * 0.3576 + var_B1 * 0.1805;
            double var_Y1 = var_R1 * 0.2126 + var_G1 * 0.7152 + var_B1 * 0.0722;
            double var_Z1 = var_R1 * 0.0193 + var_G1 * 0.1192 + var_B1 * 0.9505;

            double var_X2 = var_R2 * 0.4124 + var_G2 * 0.3576 + var_B2 * 0.1805;
            double var_Y2 = var_R2 * 0.2126 + var_G2 * 0.7152 + var_B2 * 0.0722;
            double var_Z2 = var_R2 * 0.0193 + var_G2 * 0.1192 + var_B2 * 0.9505;

            double var_X3 = var_R3 * 0.4124 + var_G3 * 0.3576 + var_B3 * 0.1805;
            double var_Y3 = var_R3 * 0.2126 + var_G3 * 0.7152 + var_B3 * 0.0722;
            double var_Z3 = var_R3 * 0.0193 + var_G3 * 0.1192 + var_B3 * 0.9505;


            // The same three divisors serve all four quadrants, with ref_X1d holding the 100 used
            // for Y.
            double ref_X = 95.047;
            double ref_X1d = 100.000;
            double ref_Z = 108.883;

            double var_X_ = (double)(var_X / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y_ = (double)(var_Y / ref_X1d);          //ref_Y = 100.000
            double var_Z_ = (double)(var_Z / ref_Z);          //ref_Z = 108.883

            if (var_X_ > 0.008856)
                var_X_ = Math.Pow(var_X_, ref_Y);
            else
                var_X_ = (7.787 * var_X_) + (0 / 116);

            if (var_Y_ > 0.008856)
                var_Y_ = Math.Pow(var_Y_, ref_Y);
            else
                var_Y_ = (7.787 * var_Y_) + (0 / 116);

            if (var_Z_ > 0.008856)
                var_Z_ = Math.Pow(var_Z_, ref_Y);
            else
                var_Z_ = (7.787 * var_Z_) + (0 / 116);

            double Lb = (116 * var_Y_) - 16;
            double ab = 500 * (var_X_ - var_Y_);
            double bb = 200 * (var_Y_ - var_Z_);


            double var_X1_ = (double)(var_X1 / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y1_ = (double)(var_Y1 / ref_X1d);          //ref_Y = 100.000
            double var_Z1_ = (double)(var_Z1 / ref_Z);          //ref_Z = 108.883

            if (var_X1_ > 0.008856)
                var_X1_ = Math.Pow(var_X1_, ref_X1);
            else
                var_X1_ = (7.787 * var_X1_) + (0 / 116);

            if (var_Y1_ > 0.008856)
                var_Y1_ = Math.Pow(var_Y1_, ref_Y1);
            else
                var_Y1_ = (7.787 * var_Y1_) + (0 / 116);

            if (var_Z1_ > 0.008856)
                var_Z1_ = Math.Pow(var_Z1_, ref_Y1);
            else
                var_Z1_ = (7.787 * var_Z1_) + (0 / 116);

            double Lb1 = (116 * var_Y1_) - 16;
            double ab1 = 500 * (var_X1_ - var_Y1_);
            double bb1 = 200 * (var_Y1_ - var_Z1_);

            double var_X2_ = (double)(var_X2 / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y2_ = (double)(var_Y2 / ref_X1d);          //ref_Y = 100.000
            double var_Z2_ = (double)(var_Z2 / ref_Z);          //ref_Z = 108.883

            if (var_X2_ > 0.008856)
                var_X2_ = Math.Pow(var_X2_, ref_X2);
            else
                var_X2_ = (7.787 * var_X2_) + (0 / 116);

            if (var_Y2_ > 0.008856)
                var_Y2_ = Math.Pow(var_Y2_, ref_Y2);
            else
                var_Y2_ = (7.787 * var_Y2_) + (0 / 116);

            if (var_Z2_ > 0.008856)
                var_Z2_ = Math.Pow(var_Z2_, ref_Y2);
            else
                var_Z2_ = (7.787 * var_Z2_) + (0 / 116);

            double Lb2 = (116 * var_Y2_) - 16;
            double ab2 = 500 * (var_X2_ - var_Y2_);
            double bb2 = 200 * (var_Y2_ - var_Z2_);


            double var_X3_ = (double)(var_X3 / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y3_ = (double)(var_Y3 / ref_X1d);          //ref_Y = 100.000
            double var_Z3_ = (double)(var_Z3 / ref_Z);          //ref_Z = 108.883

            if (var_X3_ > 0.008856)
                var_X3_ = Math.Pow(var_X3_, ref_X3);
            else
                var_X3_ = (7.787 * var_X3_) + (0 / 116);

            if (var_Y3_ > 0.008856)
                var_Y3_ = Math.Pow(var_Y3_, ref_Y3);
            else
                var_Y3_ = (7.787 * var_Y3_) + (0 / 116);

            if (var_Z3_ > 0.008856)
                var_Z3_ = Math.Pow(var_Z3_, ref_Y3);
            else
                var_Z3_ = (7.787 * var_Z3_) + (0 / 116);

            double Lb3 = (116 * var_Y3_) - 16;
            double ab3 = 500 * (var_X3_ - var_Y3_);
            double bb3 = 200 * (var_Y3_ - var_Z3_);


            // Truncated to short and stored in c1 to c4 order, child1 top-left through child4
            // bottom-right.
            short L1 = (short)Lb;
            short A1 = (short)ab;
            short B1 = (short)bb;

            short L2 = (short)Lb1;
            short A2 = (short)ab1;
            short B2 = (short)bb1;

            short L3 = (short)Lb2;
            short A3 = (short)ab2;
            short B3 = (short)bb2;

            short L4 = (short)Lb3;
            short A4 = (short)ab3;
            short B4 = (short)bb3;

            AverageColor_child1.l = L1;
            AverageColor_child1.a = A1;
            AverageColor_child1.b = B1;

            AverageColor_child2.l = L2;
            AverageColor_child2.a = A2;
            AverageColor_child2.b = B2;

            AverageColor_child3.l = L3;
            AverageColor_child3.a = A3;
            AverageColor_child3.b = B3;

            AverageColor_child4.l = L4;
            AverageColor_child4.a = A4;
            AverageColor_child4.b = B4;

            // bitmap refers to the same object as bmpCurrentBlockSRC1. After this point the cell's
            // pixels cannot be read, so GetCurrentBitmap must not be called on this cell again.
            bmpCurrentBlockSRC1.Dispose();


            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }


        /// <summary>
        /// Quadrant pass used by CreateObjects. It creates c1 to c4 over the four quadrants, giving
        /// each its own copy of the pixels, its local and global position, grid offset and
        /// minimumwidth, and fills AverageColor_child1 to 4 with RGB and L, a, b averages. It also
        /// averages a three-by-three grid into the nine AverageColor_child3x3 fields and flags
        /// white and black quadrants on the children. It disposes this cell's bitmap at the end, so
        /// it must be the last code to read bmpCurrentBlockSRC1.
        /// </summary>
        public void GetAverageColorsForChild_3x3()
        {
            
            Bitmap bitmap = bmpCurrentBlockSRC1;

            int avR, avG, avB, avR1, avG1, avB1, avR2, avG2, avB2, avR3, avG3, avB3;
            double avR_, avG_, avB_, avR1_, avG1_, avB1_, avR2_, avG2_, avB2_, avR3_, avG3_, avB3_;
            double avR3x3_1, avG3x3_1, avB3x3_1, avR3x3_2, avG3x3_2, avB3x3_2, avR3x3_3, avG3x3_3, avB3x3_3,
                avR3x3_4, avG3x3_4, avB3x3_4, avR3x3_5, avG3x3_5, avB3x3_5, avR3x3_6, avG3x3_6, avB3x3_6,
                avR3x3_7, avG3x3_7, avB3x3_7, avR3x3_8, avG3x3_8, avB3x3_8, avR3x3_9, avG3x3_9, avB3x3_9;


            avR_ = 0;
            avG_ = 0;
            avB_ = 0;
            avR1_ = 0;
            avG1_ = 0;
            avB1_ = 0;
            avR2_ = 0;
            avG2_ = 0;
            avB2_ = 0;
            avR3_ = 0;
            avG3_ = 0;
            avB3_ = 0;

            avR3x3_1 = 0;
            avG3x3_1 = 0;
            avB3x3_1 = 0;
            avR3x3_2 = 0;
            avG3x3_2 = 0;
            avB3x3_2 = 0;
            avR3x3_3 = 0;
            avG3x3_3 = 0;
            avB3x3_3 = 0;
            avR3x3_4 = 0;
            avG3x3_4 = 0;
            avB3x3_4 = 0;
            avR3x3_5 = 0;
            avG3x3_5 = 0;
            avB3x3_5 = 0;
            avR3x3_6 = 0;
            avG3x3_6 = 0;
            avB3x3_6 = 0;
            avR3x3_7 = 0;
            avG3x3_7 = 0;
            avB3x3_7 = 0;
            avR3x3_8 = 0;
            avG3x3_8 = 0;
            avB3x3_8 = 0;
            avR3x3_9 = 0;
            avG3x3_9 = 0;
            avB3x3_9 = 0;





            int x, y;
            Color pixel;

            // Thirds of each side, with the last column and row taking the remainder. A width of
            // 10 gives 3, 3 and 4; a width of 2 gives 0, 0 and 2, which leaves the first two grid
            // columns empty.
            int maxw_1_1 = bitmap.Width / 3;
            int maxw_2_1 = maxw_1_1;
            int maxw_3_1 = bitmap.Width - maxw_2_1 - maxw_1_1;

            int maxh_1_1 = bitmap.Height / 3;
            int maxh_2_1 = maxh_1_1;
            int maxh_3x3_1 = bitmap.Height - maxh_2_1 - maxh_1_1;

            // Separate halves for the quadrants, split as in the two-by-two pass: a 9 by 7 block
            // gives quadrant widths 4 and 5 and heights 3 and 4.
            int maxw_1_1_ = bitmap.Width / 2;
            int maxh_1_1_ = bitmap.Height / 2;

            int maxw_2_1_ = bitmap.Width - maxw_1_1_;
            int maxh_2_1_ = bitmap.Height - maxh_1_1_;

            // Built on a 1 by 1 bitmap at (0, 0); position, size and pixels are all assigned
            // below.
            c1 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
            c2 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
            c3 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);
            c4 = new SourceMiniCell(new Bitmap(1, 1), 0, 0);


            c1.src_x = 0;
            c1.src_y = 0;
            c1.src_w = maxw_1_1_;
            c1.src_h = maxh_1_1_;



            c2.src_x = maxw_1_1_;
            c2.src_y = 0;
            c2.src_w = maxw_2_1_;
            c2.src_h = maxh_1_1_;

            c3.src_x = 0;
            c3.src_y = maxh_1_1_;
            c3.src_w = maxw_1_1_;
            c3.src_h = maxh_2_1_;

            c4.src_x = maxw_1_1_;
            c4.src_y = maxh_1_1_;
            c4.src_w = maxw_2_1_;
            c4.src_h = maxh_2_1_;

            // For a 9 by 7 block the four candidates are 4, 3, 5 and 4, so minw is 3.
            int minw = Math.Min(Math.Min(maxw_1_1_, maxh_1_1_), Math.Min(maxw_2_1_, maxh_2_1_));

            c1.minimumwidth = minw;
            c2.minimumwidth = minw;
            c3.minimumwidth = minw;
            c4.minimumwidth = minw;

            // Local offsets are added to this block's global offset: with this block at (100, 200)
            // and size 9 by 7, c2 starts at (104, 200), c3 at (100, 203) and c4 at (104, 203).
            c1.src_global_x = c1.src_x + this.src_global_x;
            c1.src_global_y = c1.src_y + this.src_global_y;

            c2.src_global_x = c2.src_x + this.src_global_x;
            c2.src_global_y = c2.src_y + this.src_global_y;

            c3.src_global_x = c3.src_x + this.src_global_x;
            c3.src_global_y = c3.src_y + this.src_global_y;

            c4.src_global_x = c4.src_x + this.src_global_x;
            c4.src_global_y = c4.src_y + this.src_global_y;

            // A quadrant side of 0, as in the left half of a block 1 pixel wide, makes new Bitmap
            // throw ArgumentException inside GetCurrentBitmap. A block therefore needs at least 2
            // pixels in each direction for this pass to succeed.
            c1.bmpCurrentBlockSRC1 = GetCurrentBitmap(c1.src_x, c1.src_y, c1.src_w, c1.src_h);
            c2.bmpCurrentBlockSRC1 = GetCurrentBitmap(c2.src_x, c2.src_y, c2.src_w, c2.src_h);
            c3.bmpCurrentBlockSRC1 = GetCurrentBitmap(c3.src_x, c3.src_y, c3.src_w, c3.src_h);
            c4.bmpCurrentBlockSRC1 = GetCurrentBitmap(c4.src_x, c4.src_y, c4.src_w, c4.src_h);
            // Read before CreateObjects increments level, so a level-1 parent uses 2. If
            // intBeginMaxSize1024 is 1024, its c2, c3 and c4 are offset by 512, and their own
            // children later step by 256.
            int currentmultiplicity = (int)Math.Pow(2.0, (double)level);
            c1.intOtnositKoord_x = intOtnositKoord_x;
            c1.intOtnositKoord_y = intOtnositKoord_y;

            c2.intOtnositKoord_x = intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;
            c2.intOtnositKoord_y = intOtnositKoord_y;

            c3.intOtnositKoord_x = intOtnositKoord_x;
            c3.intOtnositKoord_y = intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;


            c4.intOtnositKoord_x = intOtnositKoord_x + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;
            c4.intOtnositKoord_y = intOtnositKoord_y + MainForm.Instance.intBeginMaxSize1024 / currentmultiplicity;



            avR_ = 0;
            avG_ = 0;
            avB_ = 0;
            avR1_ = 0;
            avG1_ = 0;
            avB1_ = 0;
            avR2_ = 0;
            avG2_ = 0;
            avB2_ = 0;
            avR3_ = 0;
            avG3_ = 0;
            avB3_ = 0;

            avR3x3_1 = 0;
            avG3x3_1 = 0;
            avB3x3_1 = 0;
            avR3x3_2 = 0;
            avG3x3_2 = 0;
            avB3x3_2 = 0;
            avR3x3_3 = 0;
            avG3x3_3 = 0;
            avB3x3_3 = 0;
            avR3x3_4 = 0;
            avG3x3_4 = 0;
            avB3x3_4 = 0;
            avR3x3_5 = 0;
            avG3x3_5 = 0;
            avB3x3_5 = 0;
            avR3x3_6 = 0;
            avG3x3_6 = 0;
            avB3x3_6 = 0;
            avR3x3_7 = 0;
            avG3x3_7 = 0;
            avB3x3_7 = 0;
            avR3x3_8 = 0;
            avG3x3_8 = 0;
            avB3x3_8 = 0;
            avR3x3_9 = 0;
            avG3x3_9 = 0;
            avB3x3_9 = 0;





            bool isWantsToUse = false;
            int counter = 0, counter1 = 0, counter2 = 0, counter3 = 0;
            int counter3x3_1 = 0, counter3x3_2 = 0, counter3x3_3 = 0,
                counter3x3_4 = 0, counter3x3_5 = 0, counter3x3_6 = 0,
                counter3x3_7 = 0, counter3x3_8 = 0, counter3x3_9 = 0;

            // The four quadrant loops, in c1, c2, c3, c4 order, use the same cut rules as
            // GetAverageColor with separate sums and counters.
            for (x = 0; x < maxw_1_1_; x++)
            {
                for (y = 0; y < maxh_1_1_; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR_ += pixel.R;
                        avG_ += pixel.G;
                        avB_ += pixel.B;
                        counter++;
                    }

                }

            }

            for (x = maxw_1_1_; x < (maxw_1_1_ + maxw_2_1_); x++)
            {
                for (y = 0; y < maxh_1_1_; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR1_ += pixel.R;
                        avG1_ += pixel.G;
                        avB1_ += pixel.B;
                        counter1++;
                    }

                }

            }

            for (x = 0; x < maxw_1_1_; x++)
            {
                for (y = maxh_1_1_; y < (maxh_1_1_ + maxh_2_1_); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR2_ += pixel.R;
                        avG2_ += pixel.G;
                        avB2_ += pixel.B;
                        counter2++;
                    }

                }

            }

            for (x = maxw_1_1_; x < (maxw_1_1_ + maxw_2_1_); x++)
            {
                for (y = maxh_1_1_; y < (maxh_1_1_ + maxh_2_1_); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3_ += pixel.R;
                        avG3_ += pixel.G;
                        avB3_ += pixel.B;
                        counter3++;
                    }

                }

            }

            // Grid cells 1 to 3 form the top band from left to right, 4 to 6 the middle band and 7
            // to 9 the bottom band, and the last column and row absorb the remainder. These sums
            // cover the same pixels as the quadrant sums above, so each pixel is read a second
            // time.
            for (x = 0; x < maxw_1_1; x++)
            {
                for (y = 0; y < maxh_1_1; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_1 += pixel.R;
                        avG3x3_1 += pixel.G;
                        avB3x3_1 += pixel.B;
                        counter3x3_1++;
                    }

                }

            }

            for (x = maxw_1_1; x < (maxw_1_1 + maxw_2_1); x++)
            {
                for (y = 0; y < maxh_1_1; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_2 += pixel.R;
                        avG3x3_2 += pixel.G;
                        avB3x3_2 += pixel.B;
                        counter3x3_2++;
                    }

                }

            }

            // The third column runs from maxw_1_1 + maxw_2_1 to the full width, so a width of 10
            // gives x from 6 to 9.
            for (x = (maxw_1_1 + maxw_2_1); x < (maxw_1_1 + maxw_2_1 + maxw_3_1); x++)
            {
                for (y = 0; y < maxh_1_1; y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_3 += pixel.R;
                        avG3x3_3 += pixel.G;
                        avB3x3_3 += pixel.B;
                        counter3x3_3++;
                    }

                }

            }

            for (x = 0; x < maxw_1_1; x++)
            {
                for (y = maxh_1_1; y < (maxh_1_1 + maxh_2_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_4 += pixel.R;
                        avG3x3_4 += pixel.G;
                        avB3x3_4 += pixel.B;
                        counter3x3_4++;
                    }

                }

            }

            for (x = maxw_1_1; x < (maxw_1_1 + maxw_2_1); x++)
            {
                for (y = maxh_1_1; y < (maxh_1_1 + maxh_2_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_5 += pixel.R;
                        avG3x3_5 += pixel.G;
                        avB3x3_5 += pixel.B;
                        counter3x3_5++;
                    }

                }

            }

            for (x = (maxw_1_1 + maxw_2_1); x < (maxw_1_1 + maxw_2_1 + maxw_3_1); x++)
            {
                for (y = maxh_1_1; y < (maxh_1_1 + maxh_2_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_6 += pixel.R;
                        avG3x3_6 += pixel.G;
                        avB3x3_6 += pixel.B;
                        counter3x3_6++;
                    }

                }

            }

            for (x = 0; x < maxw_1_1; x++)
            {
                // The bottom band runs from twice the third of the height to the full height, so a
                // height of 7 gives y from 4 to 6.
                for (y = (maxh_1_1 + maxh_2_1); y < (maxh_1_1 + maxh_2_1 + maxh_3x3_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_7 += pixel.R;
                        avG3x3_7 += pixel.G;
                        avB3x3_7 += pixel.B;
                        counter3x3_7++;
                    }

                }

            }

            for (x = maxw_1_1; x < (maxw_1_1 + maxw_2_1); x++)
            {
                for (y = (maxh_1_1 + maxh_2_1); y < (maxh_1_1 + maxh_2_1 + maxh_3x3_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_8 += pixel.R;
                        avG3x3_8 += pixel.G;
                        avB3x3_8 += pixel.B;
                        counter3x3_8++;
                    }

                }

            }

            for (x = (maxw_1_1 + maxw_2_1); x < (maxw_1_1 + maxw_2_1 + maxw_3_1); x++)
            {
                for (y = (maxh_1_1 + maxh_2_1); y < (maxh_1_1 + maxh_2_1 + maxh_3x3_1); y++)
                {
                    isWantsToUse = true;
                    pixel = bitmap.GetPixel(x, y);
                    if (MainForm.Instance.isCutWhites)
                    {
                        if ((pixel.R >= intMaxWhite) && (pixel.G >= intMaxWhite) && (pixel.B >= intMaxWhite))
                        {
                            isWantsToUse = false;
                        }
                    }

                    if (MainForm.Instance.isCutBlacks)
                    {
                        if ((pixel.R <= intMinBlack) && (pixel.G <= intMinBlack) && (pixel.B <= intMinBlack))
                        {
                            isWantsToUse = false;
                        }

                    }


                    if (isWantsToUse)
                    {
                        avR3x3_9 += pixel.R;
                        avG3x3_9 += pixel.G;
                        avB3x3_9 += pixel.B;
                        counter3x3_9++;
                    }

                }

            }








            // For a region with no counted pixels this divides 0.0 by 0 before the int cast.
            avR = (int)(avR_ / counter);
            avG = (int)(avG_ / counter);
            avB = (int)(avB_ / counter);

            avR1 = (int)(avR1_ / counter1);
            avG1 = (int)(avG1_ / counter1);
            avB1 = (int)(avB1_ / counter1);

            avR2 = (int)(avR2_ / counter2);
            avG2 = (int)(avG2_ / counter2);
            avB2 = (int)(avB2_ / counter2);

            avR3 = (int)(avR3_ / counter3);
            avG3 = (int)(avG3_ / counter3);
            avB3 = (int)(avB3_ / counter3);

            // Means of the nine grid cells, truncated the same way as the quadrant means.
            int avR1_1 = (int)(avR3x3_1 / counter3x3_1);
            int avG1_1 = (int)(avG3x3_1 / counter3x3_1);
            int avB1_1 = (int)(avB3x3_1 / counter3x3_1);

            int avR1_2 = (int)(avR3x3_2 / counter3x3_2);
            int avG1_2 = (int)(avG3x3_2 / counter3x3_2);
            int avB1_2 = (int)(avB3x3_2 / counter3x3_2);

            int avR1_3 = (int)(avR3x3_3 / counter3x3_3);
            int avG1_3 = (int)(avG3x3_3 / counter3x3_3);
            int avB1_3 = (int)(avB3x3_3 / counter3x3_3);

            int avR1_4 = (int)(avR3x3_4 / counter3x3_4);
            int avG1_4 = (int)(avG3x3_4 / counter3x3_4);
            int avB1_4 = (int)(avB3x3_4 / counter3x3_4);

            int avR1_5 = (int)(avR3x3_5 / counter3x3_5);
            int avG1_5 = (int)(avG3x3_5 / counter3x3_5);
            int avB1_5 = (int)(avB3x3_5 / counter3x3_5);

            int avR1_6 = (int)(avR3x3_6 / counter3x3_6);
            int avG1_6 = (int)(avG3x3_6 / counter3x3_6);
            int avB1_6 = (int)(avB3x3_6 / counter3x3_6);

            int avR1_7 = (int)(avR3x3_7 / counter3x3_7);
            int avG1_7 = (int)(avG3x3_7 / counter3x3_7);
            int avB1_7 = (int)(avB3x3_7 / counter3x3_7);

            int avR1_8 = (int)(avR3x3_8 / counter3x3_8);
            int avG1_8 = (int)(avG3x3_8 / counter3x3_8);
            int avB1_8 = (int)(avB3x3_8 / counter3x3_8);

            int avR1_9 = (int)(avR3x3_9 / counter3x3_9);
            int avG1_9 = (int)(avG3x3_9 / counter3x3_9);
            int avB1_9 = (int)(avB3x3_9 / counter3x3_9);




            AverageColor_child1.R = (short)avR;
            AverageColor_child1.G = (short)avG;
            AverageColor_child1.B = (short)avB;

            AverageColor_child2.R = (short)avR1;
            AverageColor_child2.G = (short)avG1;
            AverageColor_child2.B = (short)avB1;

            AverageColor_child3.R = (short)avR2;
            AverageColor_child3.G = (short)avG2;
            AverageColor_child3.B = (short)avB2;

            AverageColor_child4.R = (short)avR3;
            AverageColor_child4.G = (short)avG3;
            AverageColor_child4.B = (short)avB3;

            AverageColor_child3x3_1.R = (short)avR1_1;
            AverageColor_child3x3_1.G = (short)avG1_1;
            AverageColor_child3x3_1.B = (short)avB1_1;

            AverageColor_child3x3_2.R = (short)avR1_2;
            AverageColor_child3x3_2.G = (short)avG1_2;
            AverageColor_child3x3_2.B = (short)avB1_2;

            AverageColor_child3x3_3.R = (short)avR1_3;
            AverageColor_child3x3_3.G = (short)avG1_3;
            AverageColor_child3x3_3.B = (short)avB1_3;

            AverageColor_child3x3_4.R = (short)avR1_4;
            AverageColor_child3x3_4.G = (short)avG1_4;
            AverageColor_child3x3_4.B = (short)avB1_4;

            AverageColor_child3x3_5.R = (short)avR1_5;
            AverageColor_child3x3_5.G = (short)avG1_5;
            AverageColor_child3x3_5.B = (short)avB1_5;

            AverageColor_child3x3_6.R = (short)avR1_6;
            AverageColor_child3x3_6.G = (short)avG1_6;
            AverageColor_child3x3_6.B = (short)avB1_6;

            AverageColor_child3x3_7.R = (short)avR1_7;
            AverageColor_child3x3_7.G = (short)avG1_7;
            AverageColor_child3x3_7.B = (short)avB1_7;

            AverageColor_child3x3_8.R = (short)avR1_8;
            AverageColor_child3x3_8.G = (short)avG1_8;
            AverageColor_child3x3_8.B = (short)avB1_8;

            AverageColor_child3x3_9.R = (short)avR1_9;
            AverageColor_child3x3_9.G = (short)avG1_9;
            AverageColor_child3x3_9.B = (short)avB1_9;






            // Quadrant means as doubles for the white and black tests and for the L, a, b
            // conversion below.
            double R_ = avR;
            double G_ = avG;
            double B_ = avB;

            double R1_ = avR1;
            double G1_ = avG1;
            double B1_ = avB1;

            double R2_ = avR2;
            double G2_ = avG2;
            double B2_ = avB2;

            double R3_ = avR3;
            double G3_ = avG3;
            double B3_ = avB3;

            // RGBtoLABinColorMetric writes only l, a and b, which is why the R, G and B of each
            // grid colour are stored first.
            RGBtoLABinColorMetric(avR1_1, avG1_1, avB1_1, ref AverageColor_child3x3_1);
            RGBtoLABinColorMetric(avR1_2, avG1_2, avB1_2, ref AverageColor_child3x3_2);
            RGBtoLABinColorMetric(avR1_3, avG1_3, avB1_3, ref AverageColor_child3x3_3);
            RGBtoLABinColorMetric(avR1_4, avG1_4, avB1_4, ref AverageColor_child3x3_4);
            RGBtoLABinColorMetric(avR1_5, avG1_5, avB1_5, ref AverageColor_child3x3_5);
            RGBtoLABinColorMetric(avR1_6, avG1_6, avB1_6, ref AverageColor_child3x3_6);
            RGBtoLABinColorMetric(avR1_7, avG1_7, avB1_7, ref AverageColor_child3x3_7);
            RGBtoLABinColorMetric(avR1_8, avG1_8, avB1_8, ref AverageColor_child3x3_8);
            RGBtoLABinColorMetric(avR1_9, avG1_9, avB1_9, ref AverageColor_child3x3_9);

            // Children are flagged white from the quadrant means computed here with this cell's
            // intMaxWhite; nothing in this method clears a flag.
            if ((R_ >= intMaxWhite) && (G_ >= intMaxWhite) && (B_ >= intMaxWhite))
            {
                c1.IsItWhiteArea = true;
            }

            if ((R1_ >= intMaxWhite) && (G1_ >= intMaxWhite) && (B1_ >= intMaxWhite))
            {
                c2.IsItWhiteArea = true;
            }

            if ((R2_ >= intMaxWhite) && (G2_ >= intMaxWhite) && (B2_ >= intMaxWhite))
            {
                c3.IsItWhiteArea = true;
            }

            if ((R3_ >= intMaxWhite) && (G3_ >= intMaxWhite) && (B3_ >= intMaxWhite))
            {
                c4.IsItWhiteArea = true;
            }

            
            // The counter > 0 guard stops a quadrant whose pixels were all cut, and whose mean
            // therefore came from 0.0 / 0, from being flagged black.
            if ((counter > 0) && (R_ <= intMinBlack) && (G_ <= intMinBlack) && (B_ <= intMinBlack))
            {
                c1.IsItBlackArea = true;
            }

            if ((counter1 > 0) && (R1_ <= intMinBlack) && (G1_ <= intMinBlack) && (B1_ <= intMinBlack))
            {
                c2.IsItBlackArea = true;
            }

            if ((counter2 > 0) && (R2_ <= intMinBlack) && (G2_ <= intMinBlack) && (B2_ <= intMinBlack))
            {
                c3.IsItBlackArea = true;
            }

            if ((counter3 > 0) && (R3_ <= intMinBlack) && (G3_ <= intMinBlack) && (B3_ <= intMinBlack))
            {
                c4.IsItBlackArea = true;
            }

            // The L, a, b steps below repeat GetAverageColor's formulas for each quadrant, with
            // 1/3 as every exponent.
            double ref_Y = 0.333333333333333;
            double ref_X1 = 0.333333333333333;
            double ref_Y1 = 0.333333333333333;
            double ref_X2 = 0.333333333333333;
            double ref_Y2 = 0.333333333333333;
            double ref_X3 = 0.333333333333333;
            double ref_Y3 = 0.333333333333333;

            double var_R = (R_ / 255);        //R from 0 to 255
            double var_G = (G_ / 255);        //G from 0 to 255
            double var_B = (B_ / 255);        //B from 0 to 255

            double var_R1 = (R1_ / 255);        //R from 0 to 255
            double var_G1 = (G1_ / 255);        //G from 0 to 255
            double var_B1 = (B1_ / 255);        //B from 0 to 255

            double var_R2 = (R2_ / 255);        //R from 0 to 255
            double var_G2 = (G2_ / 255);        //G from 0 to 255
            double var_B2 = (B2_ / 255);        //B from 0 to 255

            double var_R3 = (R3_ / 255);        //R from 0 to 255
            double var_G3 = (G3_ / 255);        //G from 0 to 255
            double var_B3 = (B3_ / 255);        //B from 0 to 255




            // sRGB decoding for the four quadrants: above 0.04045 the 2.4 power curve is used,
            // below it division by 12.92.
            if (var_R > 0.04045)
                var_R = Math.Pow((var_R + 0.055) / 1.055, 2.4);
            else
                var_R = var_R / 12.92;
            if (var_G > 0.04045)
                var_G = Math.Pow((var_G + 0.055) / 1.055, 2.4);
            else
                var_G = var_G / 12.92;
            if (var_B > 0.04045)
                var_B = Math.Pow((var_B + 0.055) / 1.055, 2.4);
            else
                var_B = var_B / 12.92;

            if (var_R1 > 0.04045)
                var_R1 = Math.Pow((var_R1 + 0.055) / 1.055, 2.4);
            else
                var_R1 = var_R1 / 12.92;
            if (var_G1 > 0.04045)
                var_G1 = Math.Pow((var_G1 + 0.055) / 1.055, 2.4);
            else
                var_G1 = var_G1 / 12.92;
            if (var_B1 > 0.04045)
                var_B1 = Math.Pow((var_B1 + 0.055) / 1.055, 2.4);
            else
                var_B1 = var_B1 / 12.92;

            if (var_R2 > 0.04045)
                var_R2 = Math.Pow((var_R2 + 0.055) / 1.055, 2.4);
            else
                var_R2 = var_R2 / 12.92;
            if (var_G2 > 0.04045)
                var_G2 = Math.Pow((var_G2 + 0.055) / 1.055, 2.4);
            else
                var_G2 = var_G2 / 12.92;
            if (var_B2 > 0.04045)
                var_B2 = Math.Pow((var_B2 + 0.055) / 1.055, 2.4);
            else
                var_B2 = var_B2 / 12.92;

            if (var_R3 > 0.04045)
                var_R3 = Math.Pow((var_R3 + 0.055) / 1.055, 2.4);
            else
                var_R3 = var_R3 / 12.92;
            if (var_G3 > 0.04045)
                var_G3 = Math.Pow((var_G3 + 0.055) / 1.055, 2.4);
            else
                var_G3 = var_G3 / 12.92;
            if (var_B3 > 0.04045)
                var_B3 = Math.Pow((var_B3 + 0.055) / 1.055, 2.4);
            else
                var_B3 = var_B3 / 12.92;



            var_R = var_R * 100;
            var_G = var_G * 100;
            var_B = var_B * 100;

            var_R1 = var_R1 * 100;
            var_G1 = var_G1 * 100;
            var_B1 = var_B1 * 100;

            var_R2 = var_R2 * 100;
            var_G2 = var_G2 * 100;
            var_B2 = var_B2 * 100;

            var_R3 = var_R3 * 100;
            var_G3 = var_G3 * 100;
            var_B3 = var_B3 * 100;

            //Observer. = 2°, Illuminant = D65
            double var_X = var_R * 0.4124 + var_G * 0.3576 + var_B * 0.1805;
            double var_Y = var_R * 0.2126 + var_G * 0.7152 + var_B * 0.0722;
            double var_Z = var_R * 0.0193 + var_G * 0.1192 + var_B * 0.9505;

            double var_X1 = var_R1 * 0.4124 + var_G1 * 0.3576 + var_B1 * 0.1805;
            double var_Y1 = var_R1 * 0.2126 + var_G1 * 0.7152 + var_B1 * 0.0722;
            double var_Z1 = var_R1 * 0.0193 + var_G1 * 0.1192 + var_B1 * 0.9505;

            double var_X2 = var_R2 * 0.4124 + var_G2 * 0.3576 + var_B2 * 0.1805;
            double var_Y2 = var_R2 * 0.2126 + var_G2 * 0.7152 + var_B2 * 0.0722;
            double var_Z2 = var_R2 * 0.0193 + var_G2 * 0.1192 + var_B2 * 0.9505;

            double var_X3 = var_R3 * 0.4124 + var_G3 * 0.3576 + var_B3 * 0.1805;
            double var_Y3 = var_R3 * 0.2126 + var_G3 * 0.7152 + var_B3 * 0.0722;
            double var_Z3 = var_R3 * 0.0193 + var_G3 * 0.1192 + var_B3 * 0.9505;







            // The same three divisors serve all four quadrants, with ref_X1d holding the 100 used
            // for Y.
            double ref_X = 95.047;
            double ref_X1d = 100.000;
            double ref_Z = 108.883;

            double var_X_ = (double)(var_X / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y_ = (double)(var_Y / ref_X1d);          //ref_Y = 100.000
            double var_Z_ = (double)(var_Z / ref_Z);          //ref_Z = 108.883



            if (var_X_ > 0.008856)
                var_X_ = Math.Pow(var_X_, ref_Y);
            else
                var_X_ = (7.787 * var_X_) + (0 / 116);

            if (var_Y_ > 0.008856)
                var_Y_ = Math.Pow(var_Y_, ref_Y);
            else
                var_Y_ = (7.787 * var_Y_) + (0 / 116);

            if (var_Z_ > 0.008856)
                var_Z_ = Math.Pow(var_Z_, ref_Y);
            else
                var_Z_ = (7.787 * var_Z_) + (0 / 116);

            double Lb = (116 * var_Y_) - 16;
            double ab = 500 * (var_X_ - var_Y_);
            double bb = 200 * (var_Y_ - var_Z_);


            double var_X1_ = (double)(var_X1 / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y1_ = (double)(var_Y1 / ref_X1d);          //ref_Y = 100.000
            double var_Z1_ = (double)(var_Z1 / ref_Z);          //ref_Z = 108.883

            if (var_X1_ > 0.008856)
                var_X1_ = Math.Pow(var_X1_, ref_X1);
            else
                var_X1_ = (7.787 * var_X1_) + (0 / 116);

            if (var_Y1_ > 0.008856)
                var_Y1_ = Math.Pow(var_Y1_, ref_Y1);
            else
                var_Y1_ = (7.787 * var_Y1_) + (0 / 116);

            if (var_Z1_ > 0.008856)
                var_Z1_ = Math.Pow(var_Z1_, ref_Y1);
            else
                var_Z1_ = (7.787 * var_Z1_) + (0 / 116);

            double Lb1 = (116 * var_Y1_) - 16;
            double ab1 = 500 * (var_X1_ - var_Y1_);
            double bb1 = 200 * (var_Y1_ - var_Z1_);

            double var_X2_ = (double)(var_X2 / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y2_ = (double)(var_Y2 / ref_X1d);          //ref_Y = 100.000
            double var_Z2_ = (double)(var_Z2 / ref_Z);          //ref_Z = 108.883

            if (var_X2_ > 0.008856)
                var_X2_ = Math.Pow(var_X2_, ref_X2);
            else
                var_X2_ = (7.787 * var_X2_) + (0 / 116);

            if (var_Y2_ > 0.008856)
                var_Y2_ = Math.Pow(var_Y2_, ref_Y2);
            else
                var_Y2_ = (7.787 * var_Y2_) + (0 / 116);

            if (var_Z2_ > 0.008856)
                var_Z2_ = Math.Pow(var_Z2_, ref_Y2);
            else
                var_Z2_ = (7.787 * var_Z2_) + (0 / 116);

            double Lb2 = (116 * var_Y2_) - 16;
            double ab2 = 500 * (var_X2_ - var_Y2_);
            double bb2 = 200 * (var_Y2_ - var_Z2_);


            double var_X3_ = (double)(var_X3 / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y3_ = (double)(var_Y3 / ref_X1d);          //ref_Y = 100.000
            double var_Z3_ = (double)(var_Z3 / ref_Z);          //ref_Z = 108.883

            if (var_X3_ > 0.008856)
                var_X3_ = Math.Pow(var_X3_, ref_X3);
            else
                var_X3_ = (7.787 * var_X3_) + (0 / 116);

            if (var_Y3_ > 0.008856)
                var_Y3_ = Math.Pow(var_Y3_, ref_Y3);
            else
                var_Y3_ = (7.787 * var_Y3_) + (0 / 116);

            if (var_Z3_ > 0.008856)
                var_Z3_ = Math.Pow(var_Z3_, ref_Y3);
            else
                var_Z3_ = (7.787 * var_Z3_) + (0 / 116);

            double Lb3 = (116 * var_Y3_) - 16;
            double ab3 = 500 * (var_X3_ - var_Y3_);
            double bb3 = 200 * (var_Y3_ - var_Z3_);


            // Truncated toward zero and stored in c1 to c4 order; a quadrant of pure black ends
            // with l = -16.
            short L1 = (short)Lb;
            short A1 = (short)ab;
            short B1 = (short)bb;

            short L2 = (short)Lb1;
            short A2 = (short)ab1;
            short B2 = (short)bb1;

            short L3 = (short)Lb2;
            short A3 = (short)ab2;
            short B3 = (short)bb2;

            short L4 = (short)Lb3;
            short A4 = (short)ab3;
            short B4 = (short)bb3;

            



            AverageColor_child1.l = L1;
            AverageColor_child1.a = A1;
            AverageColor_child1.b = B1;

            AverageColor_child2.l = L2;
            AverageColor_child2.a = A2;
            AverageColor_child2.b = B2;

            AverageColor_child3.l = L3;
            AverageColor_child3.a = A3;
            AverageColor_child3.b = B3;

            AverageColor_child4.l = L4;
            AverageColor_child4.a = A4;
            AverageColor_child4.b = B4;




            // bitmap refers to the same object; from here on the cell's pixels are gone and
            // GetCurrentBitmap can no longer be used on this cell.
            bmpCurrentBlockSRC1.Dispose();


            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Converts one 0 to 255 RGB triple to L, a, b with the same steps as GetAverageColor and
        /// stores only those three results in colmetr, leaving its R, G and B fields as the caller
        /// set them. For example, (0, 0, 0) gives l = -16 with a = b = 0, and (255, 255, 255) gives
        /// l = 100 with a and b truncated to 0.
        /// </summary>
        public void RGBtoLABinColorMetric(int R,int G, int B,ref ColorMetric colmetr)
        {
            double var_R = R;
            double var_G = G;
            double var_B = B;
            double ref_X, ref_Z, ref_Y ;
            // Used only as the cube-root exponent 1/3.
            ref_Y= 0.333333333333333;
            
            double var_R_ = (var_R / 255);        //R from 0 to 255
            double var_G_ = (var_G / 255);        //G from 0 to 255
            double var_B_ = (var_B / 255);        //B from 0 to 255

            if (var_R_ > 0.04045)
                var_R_ = Math.Pow((var_R_ + 0.055) / 1.055, 2.4);
            else
                var_R_ = var_R_ / 12.92;
            if (var_G_ > 0.04045)
                var_G_ = Math.Pow((var_G_ + 0.055) / 1.055, 2.4);
            else
                var_G_ = var_G_ / 12.92;
            if (var_B_ > 0.04045)
                var_B_ = Math.Pow((var_B_ + 0.055) / 1.055, 2.4);
            else
                var_B_ = var_B_ / 12.92;


            var_R_ = var_R_ * 100;
            var_G_ = var_G_ * 100;
            var_B_ = var_B_ * 100;

            //Observer. = 2°, Illuminant = D65
            double var_X = var_R_ * 0.4124 + var_G_ * 0.3576 + var_B_ * 0.1805;
            double var_Y = var_R_ * 0.2126 + var_G_ * 0.7152 + var_B_ * 0.0722;
            double var_Z = var_R_ * 0.0193 + var_G_ * 0.1192 + var_B_ * 0.9505;

            ref_X = 95.047;
            double ref_X1d = 100.000;
            ref_Z = 108.883;

            double var_X_ = (double)(var_X / ref_X);          //ref_X =  95.047   Observer= 2°, Illuminant= D65
            double var_Y_ = (double)(var_Y / ref_X1d);          //ref_Y = 100.000
            double var_Z_ = (double)(var_Z / ref_Z);          //ref_Z = 108.883

            // (0 / 116) is integer division and adds 0, so a low ratio t simply becomes 7.787 * t.
            if (var_X_ > 0.008856)
                var_X_ = Math.Pow(var_X_, ref_Y);
            else
                var_X_ = (7.787 * var_X_) + (0 / 116);

            if (var_Y_ > 0.008856)
                var_Y_ = Math.Pow(var_Y_, ref_Y);
            else
                var_Y_ = (7.787 * var_Y_) + (0 / 116);

            if (var_Z_ > 0.008856)
                var_Z_ = Math.Pow(var_Z_, ref_Y);
            else
                var_Z_ = (7.787 * var_Z_) + (0 / 116);

            // A mid grey of (128, 128, 128) decodes to about 21.6 in each channel, so Y is about
            // 0.216, its cube root about 0.600, and L about 116 * 0.600 - 16 = 53.6, stored as 53.
            double Lb = (116 * var_Y_) - 16;
            double ab = 500 * (var_X_ - var_Y_);
            double bb = 200 * (var_Y_ - var_Z_);

            short L1 = (short)Lb;
            short A1 = (short)ab;
            short B1 = (short)bb;

            colmetr.l = L1;
            colmetr.a = A1;
            colmetr.b = B1;

        }

        /// <summary>
        /// Copies the w by h rectangle at (x, y) of this cell's bitmap into a new bitmap of exactly
        /// that size. The caller owns the returned bitmap and has to dispose it, and
        /// bmpCurrentBlockSRC1 must still be undisposed when this is called.
        /// </summary>
        public Bitmap GetCurrentBitmap(int x, int y, int w, int h)
        {

            // new Bitmap(w, h) uses the 32-bit ARGB format and throws ArgumentException when w or
            // h is 0 or less.
            Bitmap bm = new Bitmap(w, h);
            Graphics gr = Graphics.FromImage(bm);

            gr.InterpolationMode = InterpolationMode.NearestNeighbor;
            gr.SmoothingMode = SmoothingMode.None;
            gr.PixelOffsetMode = PixelOffsetMode.None;
            gr.CompositingQuality = CompositingQuality.HighSpeed;

            // Source and destination rectangles are the same size, so nothing is scaled, and
            // nearest-neighbour sampling with no smoothing or pixel offset maps each source pixel
            // onto one destination pixel.
            gr.DrawImage(bmpCurrentBlockSRC1, new Rectangle(0, 0, w, h), new Rectangle(x, y, w, h), GraphicsUnit.Pixel);
            // Only the Graphics object is released; the new bitmap is returned open.
            gr.Dispose();
            return bm;
        }


    }
}
