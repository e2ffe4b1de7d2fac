/*
 * Declares MainForm's native entry points: image loading, resizing and adjustment calls into
 * CxImageFrame.dll that pass and return bitmap handles as IntPtr, two key checks in the same
 * library, and two user32 calls. Marshaling rests entirely on the attributes shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Win32;
using System.Media;
using Timer = System.Windows.Forms.Timer;
using System.Security.Principal;

namespace oblaria
{
    public partial class MainForm : Form
    {

        [DllImport("CxImageFrame.dll", EntryPoint = "Getint")]
        public static extern int Getint(int inint);

        /// <summary>
        /// CharSet.Auto marshals the strings in the platform default encoding, UTF-16 on current
        /// Windows; the 2 variant below sets UTF-16 explicitly.
        /// </summary>
        [DllImport("CxImageFrame.dll", EntryPoint = "GetAdaptationHbitmapOfImage", CharSet = CharSet.Auto)]
        public static extern IntPtr GetAdaptationHbitmapOfImage(IntPtr hdc, IntPtr hBitmap, int koeff, int rotation, string Name1, int rr1, int rr2, int rr3, string license_key, string special_hash);

        /// <summary>
        /// Both key checks return an int status whose meaning the native library defines.
        /// </summary>
        [DllImport("CxImageFrame.dll", EntryPoint = "IsRegisteredFunction", CharSet = CharSet.Auto)]
        public static extern int IsRegisteredFunction(string m_Key, string m_Hash);

        [DllImport("CxImageFrame.dll", EntryPoint = "IsValidKeyFunction", CharSet = CharSet.Auto)]
        public static extern int IsValidKeyFunction(string Key, string Hash);

        /// <summary>
        /// The format enum crosses as its underlying integer.
        /// </summary>
        [DllImport("CxImageFrame.dll", EntryPoint = "GetHbitmapOfFile2", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHbitmapOfFile2(IntPtr hdc, string filename, ENUM_CXIMAGE_FORMATS format);

        [DllImport("CxImageFrame.dll", EntryPoint = "GetResizedHbitmapOfImage")]
        public static extern IntPtr GetResizedHbitmapOfImage(IntPtr hdc, IntPtr inbmp, int newWidth, int newHeight, int typeOfResample);

        [DllImport("CxImageFrame.dll", EntryPoint = "GetAdaptationHbitmapOfImage2", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetAdaptationHbitmapOfImage2(IntPtr hdc, IntPtr hBitmap, int koeff, int rotation, string Name1, int rr1, int rr2, int rr3, string license_key, string special_hash);

        /// <summary>
        /// The bool wParam marshals as a 4-byte Win32 BOOL: 1 for true, 0 for false.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// ExactSpelling binds the exact export name, without an A or W suffix; the call returns 0
        /// when the metric is unavailable.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int GetSystemMetrics(DeviceMode deviceMode);
    }
}
