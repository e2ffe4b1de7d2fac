using System;
using System.Runtime.InteropServices;

namespace oblaria
{
    /// <summary>
    /// gdi32 calls used outside RubberbandRectangle.
    /// </summary>
    public static class PlatformInvokeGDI32
    {
        /// <summary>
        /// Frees a GDI object (bitmap, pen, brush). Returns false when the handle is not valid.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }

    /// <summary>
    /// user32 calls.
    /// </summary>
    public static class PlatformInvokeUSER32
    {
        /// <summary>
        /// Returns the system metric with the given index, e.g. 2 (SM_CXVSCROLL) is the width of
        /// a vertical scroll bar in pixels. 0 when the index is unknown.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern int GetSystemMetrics(int nIndex);
    }
}
