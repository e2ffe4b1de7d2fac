namespace oblaria
{
    /// <summary>
    /// One cell of the master image grid (MasterImage2.masterImagePixels), and also a scored
    /// candidate tile when best matches are ranked (dec_min, ii).
    /// </summary>
    public class MasterImagePixel
    {
        /// <summary>
        /// Path of the tile photo placed here.
        /// </summary>
        public string fullname;

        public int id;

        /// <summary>
        /// Size of the placed tile in pixels.
        /// </summary>
        public int width;
        public int height;

        /// <summary>
        /// 1 while the cell is covered by a tile, 0 while free.
        /// </summary>
        public int busy;

        /// <summary>
        /// Nonzero only on the top-left (anchor) cell of a placed tile.
        /// </summary>
        public int intCurrentIdOfMain;

        /// <summary>
        /// Shape of the tile anchored here: 3 is three columns by two rows, any other value two
        /// columns by three rows.
        /// </summary>
        public int numberOfMassive;

        /// <summary>
        /// Mean colour of this cell of the master image.
        /// </summary>
        public int middleR;
        public int middleG;
        public int middleB;

        /// <summary>
        /// Mean colour of the six cells of the tile anchored here.
        /// </summary>
        public int fullmiddleR;
        public int fullmiddleG;
        public int fullmiddleB;

        /// <summary>
        /// Colour spread of the tile anchored here; higher means a less uniform area.
        /// </summary>
        public int raznost;

        public int selected;

        /// <summary>
        /// Index into the output image array of the tile covering this cell.
        /// </summary>
        public int numberOfOi;

        /// <summary>
        /// The library photo placed here, or the ranked candidate.
        /// </summary>
        public CellImage CurrentCellImage;

        /// <summary>
        /// Colour distance of a candidate tile to the wanted colours; smaller is a better match.
        /// </summary>
        public double dec_min;

        /// <summary>
        /// Position of a candidate in the list it was ranked from.
        /// </summary>
        public int ii;

        public MasterImagePixel(string fullname)
        {
            this.fullname = fullname;
        }
    }
}
