using System.Collections;

namespace oblaria
{
    /// <summary>
    /// Orders MasterImagePixel candidates by dec_min, smallest first, so that after sorting
    /// element 0 is the best matching tile.
    /// </summary>
    public class MyComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((MasterImagePixel)x).dec_min.CompareTo(((MasterImagePixel)y).dec_min);
        }
    }

    /// <summary>
    /// Holds one block's largest colour difference while the split threshold of a level is
    /// chosen.
    /// </summary>
    public class classFormaxraznost
    {
        public double r1;

        public classFormaxraznost(double r1)
        {
            this.r1 = r1;
        }
    }

    /// <summary>
    /// Orders classFormaxraznost by r1, smallest first. The caller takes the entry at position
    /// Count / weight as the level's threshold and splits the blocks above it, so about
    /// 1 - 1/weight of the blocks are split. Example: 40 blocks, weight 4: the 10th smallest is
    /// the threshold and the 30 larger ones are split.
    /// </summary>
    public class MyComparer2 : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((classFormaxraznost)x).r1.CompareTo(((classFormaxraznost)y).r1);
        }
    }

    /// <summary>
    /// Orders the cells of one level in reading order: by row (intYOfLevel), then by column
    /// (intXOfLevel), then by id. The duplicate pass lets cells choose their tile in this order,
    /// so the choice sweeps the picture from the top-left corner.
    /// </summary>
    public class MyComparerSCellSimpleObj2 : IComparer
    {
        public int Compare(object x, object y)
        {
            SCellSimpleObj2 a = (SCellSimpleObj2)x;
            SCellSimpleObj2 b = (SCellSimpleObj2)y;
            if (a.intYOfLevel != b.intYOfLevel)
            {
                return a.intYOfLevel.CompareTo(b.intYOfLevel);
            }
            if (a.intXOfLevel != b.intXOfLevel)
            {
                return a.intXOfLevel.CompareTo(b.intXOfLevel);
            }
            return a.id.CompareTo(b.id);
        }
    }
}
