namespace oblaria
{
    /// <summary>
    /// Image file formats of the native image library. The value crosses to native code as an
    /// integer (GetHbitmapOfFile2), so each member keeps the library's own number.
    /// </summary>
    public enum ENUM_CXIMAGE_FORMATS
    {
        CXIMAGE_FORMAT_UNKNOWN = 0,
        CXIMAGE_FORMAT_BMP = 1,
        CXIMAGE_FORMAT_GIF = 2,
        CXIMAGE_FORMAT_JPG = 3,
        CXIMAGE_FORMAT_PNG = 4,
        CXIMAGE_FORMAT_ICO = 5,
        CXIMAGE_FORMAT_TIF = 6,
        CXIMAGE_FORMAT_TGA = 7,
        CXIMAGE_FORMAT_PCX = 8,
        CXIMAGE_FORMAT_WBMP = 9,
        CXIMAGE_FORMAT_WMF = 10,
        CXIMAGE_FORMAT_JP2 = 11,
        CXIMAGE_FORMAT_JPC = 12,
        CXIMAGE_FORMAT_PGX = 13,
        CXIMAGE_FORMAT_PNM = 14,
        CXIMAGE_FORMAT_RAS = 15,
        CXIMAGE_FORMAT_MNG = 17,
        CXIMAGE_FORMAT_SKA = 18,
        CXIMAGE_FORMAT_RAW = 19
    }

    /// <summary>
    /// How the drawing board sizes a newly shown picture.
    /// </summary>
    public enum ENUM_ZOOM_MODES
    {
        ZOOM_MODES_AS_IS,
        ZOOM_MODES_CUSTOM,
        ZOOM_MODES_FILL,
        ZOOM_MODES_FIT
    }

    /// <summary>
    /// Resampling quality asked of the resize helpers.
    /// </summary>
    public enum ENUM_SPEED_MODES
    {
        BESTQUALITYANDSLOW,
        FAST,
        NORMAL
    }

    /// <summary>
    /// Orientation of a library photo. Stored as an integer in the CARCI table, so the numbers
    /// must not change.
    /// </summary>
    public enum ENUM_ORIENTATION
    {
        none = 0,
        Vertical = 1
    }

    /// <summary>
    /// How a library photo is fitted to the cell ratio. Stored as an integer in Options.ini
    /// (AdditionalOptions/intTypeOfImport), so the numbers must not change.
    /// </summary>
    public enum ENUM_EXPORTMODES
    {
        C1rop = 0,
        Fit = 1
    }

    /// <summary>
    /// Mode of the program; only used as a field's type.
    /// </summary>
    public enum ENUM_PROGRAM_MODES
    {
    }

    /// <summary>
    /// Kind of a node in the folder tree of the tile library.
    /// </summary>
    public enum FolderNodeTypes
    {
        FOLDERNODE,
        ROOTGROUPFOLDERNODE
    }

    /// <summary>
    /// Outcome of a database insert that may find the row already there.
    /// </summary>
    public enum DbQueryResult
    {
        OK,
        ALRADYPRESENT
    }

    /// <summary>
    /// GDI pen styles passed to gdi32 CreatePen; the numbers are the Win32 PS_* values.
    /// </summary>
    public enum PenStyles
    {
        PS_SOLID = 0,
        PS_DASH = 1,
        PS_DOT = 2
    }
}
