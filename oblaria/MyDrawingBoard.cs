/*
 * A WinForms control that shows a bitmap with zoom and pan. It keeps its own 32bpp premultiplied
 * ARGB copy of the assigned image and paints a window of it, SrcRect in image pixels starting at
 * m_Origin, into DestRect, which sits centred in the client area. The ZoomFactor setter is the
 * hub: it clamps the factor, recomputes the apparent size and the source window size, pulls the
 * origin back inside the image, and repaints. The zoom, centring, pan and fit/fill methods all end
 * up adjusting this origin and zoom pair. While the mouse drags or the wheel turns, painting uses
 * nearest-neighbour interpolation, and a timer switches back to bicubic after a quiet spell. On
 * one tab, a grid of mosaic cells read from the MainForm singleton is drawn over the image, and a
 * static lock keeps image replacement from interleaving with drawing.
 */
namespace oblaria
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Threading;
    using System.Windows.Forms;

    [ToolboxItem(true)]
    public class MyDrawingBoard : UserControl
    {
        private bool ta1;
        private bool ta2;
        private bool ta3;
        private int beginX;
        private int beginY;
        /// <summary>
        /// Width in client pixels of the image area drawn on the last paint: the whole client width
        /// when the zoomed image is wider than the client, otherwise the apparent width.
        /// </summary>
        public int currentImageWidth;
        public int currentImageHeight;
        public bool boolIsThisLinkedWithNavigatorTool;
        /// <summary>
        /// The control's own copy of the image, cloned in the Image setter and disposed when
        /// another image replaces it; null means nothing is loaded.
        /// </summary>
        public Bitmap m_OriginalImage;
        public bool bool_IsControlStatic;
        private PointF m_StartPoint;
        private Graphics g;
        /// <summary>
        /// The window of the bitmap, in image pixels, that the last paint copied from; ZoomImage
        /// and ZoomImageToZoomFactor read its size to find the current view centre.
        /// </summary>
        public Rectangle SrcRect;
        public Rectangle DestRect;
        /// <summary>
        /// Size in image pixels of the source window, set by ComputeDrawingArea from the zoom
        /// factor and the control size.
        /// </summary>
        public int m_DrawWidth;
        public int m_DrawHeight;
        /// <summary>
        /// Centre of the view in image pixel coordinates, used to rebuild m_Origin after a zoom or
        /// centring request.
        /// </summary>
        public PointF m_centerpoint;
        private bool m_StretchImageToFit;
        private Rectangle m_Select_Rect;
        private PointF EndPoint;
        public bool FlagMast;
        /// <summary>
        /// Pixel dimensions of the loaded image; the zoom, bounds and fit/fill calculations all use
        /// these rather than querying the bitmap.
        /// </summary>
        public int ImageWidth;
        public int ImageHeight;
        /// <summary>
        /// Backing delegate for the SetScrollPositions event, updated only through the
        /// compare-exchange loops in its accessors.
        /// </summary>
        private EventHandler an;
        private int intForSelectionDelta_x;
        private int intForSelectionDelta_y;
        private int intForSelectionCurrent_x;
        private int intForSelectionCurrent_y;
        private int intForSelectionLast_x;
        private int intForSelectionLast_y;
        public bool boolMoveSelection;
        private int ttttt;
        /// <summary>
        /// When true, render resets keep bicubic quality on; mouse moves with the pan button and
        /// wheel turns set it back to false.
        /// </summary>
        public bool boolRenderingIsAlwaysBest;
        /// <summary>
        /// Chooses the interpolation DrawImage uses: bicubic when true, nearest-neighbour when
        /// false.
        /// </summary>
        private bool boolIsRenderingBest;
        /// <summary>
        /// Ensures the timer triggers only one quality repaint per quiet period; it is cleared
        /// again by each render reset.
        /// </summary>
        private bool refreshingok;
        /// <summary>
        /// Number of timer ticks since the last render reset.
        /// </summary>
        private int rendertimerCount;
        private IContainer components;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Returns flags that centre text both horizontally and vertically.
        /// </summary>
        private TextFormatFlags DocumentTextFormat
        {
            get
            {
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                return flags;
            }
        }


        /// <summary>
        /// Word-wraps textToParse to fit within width pixels and returns the size of the wrapped
        /// block, passing the wrapped text out through resultText. Text that already fits is
        /// returned unchanged with 5 pixels added to the measured width. Otherwise words are added
        /// to the current line until the next one would reach the width; then the line is flushed
        /// with "\n" and the word starts a new line.
        /// </summary>
        private Rectangle GetConstrainedTextHeight(Font font, string textToParse, ref string resultText, int width)
        {
            int num = width;
            // The bitmap exists only to give a Graphics for MeasureString; nothing is drawn on it,
            // and both are disposed on each return path.
            Bitmap image = new Bitmap(100, num);
            Graphics graphics = Graphics.FromImage(image);
            SizeF ef = graphics.MeasureString(textToParse, font);
            if (ef.Width <= num)
            {
                resultText = textToParse;
                graphics.Dispose();
                image.Dispose();
                return new Rectangle(new Point(0, 0), new Size(((int)ef.Width) + 5, (int)ef.Height));
            }
            resultText = "";
            // Splits on single spaces after trimming, so runs of spaces give empty words, and each
            // of them is measured and joined like any other word.
            string[] strArray = textToParse.Trim().Split(new char[] { ' ' });
            string str = "";
            string str2 = "";
            for (int i = 0; i < strArray.Length; i++)
            {
                str2 = strArray[i];
                SizeF ef2 = graphics.MeasureString(str, font);
                SizeF ef4 = graphics.MeasureString(" " + str2, font);
                // Strict comparison: if adding " word" would make the line exactly the width, the
                // word moves to the next line. Because the format call joins with a space, the
                // first word of a line started here carries a leading space.
                if ((ef2.Width + ef4.Width) < num)
                {
                    str = string.Format("{0} {1}", str, str2);
                    if (i == (strArray.Length - 1))
                    {
                        resultText = resultText + str;
                    }
                }
                else
                {
                    // Flushes the pending line and starts the next line with the word alone. For
                    // example, with a width of 100, lines of 60 and a word of 50, the word
                    // overflows, so the 60-wide line is emitted and the new line holds just that
                    // word.
                    resultText = resultText + str + "\n";
                    str = str2;
                    // On the last word, both branches append the pending line without a trailing
                    // newline, so the result never ends with "\n".
                    if (i == (strArray.Length - 1))
                    {
                        resultText = resultText + str;
                    }
                }
            }
            // Remeasures the whole multi-line result so that the returned height covers every
            // line.
            ef = graphics.MeasureString(resultText, font);
            graphics.Dispose();
            image.Dispose();
            return new Rectangle(new Point(0, 0), new Size((int)ef.Width, (int)ef.Height));
        }

        /// <summary>
        /// Stays -1 unless set from outside; DrawImage draws the mosaic grid only when this equals
        /// 3.
        /// </summary>
        public int TabId = -1;
        public Point pointSelectionSenter = new Point(0, 0);
        /// <summary>
        /// The ZoomFactor setter clamps every assignment into this range, between 0.05 and 15 by
        /// default.
        /// </summary>
        public double minZoomFactor = 0.05;
        public double maxZoomFactor = 15.0;
        private MouseButtons m_MouseButtons = MouseButtons.Left;
        /// <summary>
        /// Top-left corner of the visible window in image pixel coordinates; CheckBounds keeps it
        /// within the image.
        /// </summary>
        public PointF m_Origin = new Point(0, 0);
        private bool m_ZoomOnMouseWheel = true;
        private double m_ZoomFactor = 1.0;
        /// <summary>
        /// The image size at the current zoom, in client pixels; it is reset to zero when the image
        /// is replaced and recomputed only by the ZoomFactor setter.
        /// </summary>
        private Size m_ApparentImageSize = new Size(0, 0);
        private bool m_PanMode = true;
        private Pen m_Select_Pen = new Pen(Color.Blue, 1f);
        /// <summary>
        /// Static, so every instance of the control shares this one lock for image swaps and
        /// drawing.
        /// </summary>
        private static readonly object countLock = new object();

        /// <summary>
        /// Sets up the timer and event wiring, then enables double-buffered painting and starts the
        /// render-quality timer.
        /// </summary>
        public MyDrawingBoard()
        {
            this.InitializeComponent();
            // Together with DoubleBuffer, this makes all painting happen in OnPaint on an
            // off-screen buffer, so the Clear and fill that DrawImage does each pass do not
            // flicker.
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            this.m_ZoomFactor = 1.0;
            timer1.Start();
        }

        /// <summary>
        /// Replaces the displayed image with a private clone and applies the zoom mode currently
        /// selected on MainForm.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Image Image
        {
            get
            {
                return this.m_OriginalImage;
            }
            set
            {
                // The reset call that follows sets this back to false unless always-best mode is
                // on, so a new image first paints with nearest-neighbour and the timer then
                // upgrades it.
                this.boolIsRenderingBest = true;
                this.SetRenderCounterToZeroAndBeginWaitimg500ms();
                // Held across disposing the old bitmap and cloning the new one. DrawImage takes
                // the same lock around its bitmap draw, so the two cannot interleave across
                // threads, and the exit below sits outside the try so it runs even when the catch
                // fires.
                System.Threading.Monitor.Enter(countLock);
                Image image = value;
                // Disposes the previous bitmap and forces a garbage collection before the new
                // clone is made, so the old pixel memory is released first.
                if (this.m_OriginalImage != null)
                {
                    this.m_OriginalImage.Dispose();
                    this.m_ApparentImageSize = new Size(0, 0);
                    GC.Collect();
                }
                // A null assignment clears the image, and the next paint shows the "no photo"
                // message.
                if (value == null)
                {
                    this.m_OriginalImage = null;
                    this.Invalidate();
                }
                else
                {
                    try
                    {
                        // The dimensions are recorded before zooming because ZoomFactor,
                        // fittoscreen and filltoscreen all compute from ImageWidth and
                        // ImageHeight.
                        this.ImageWidth = image.Width;
                        this.ImageHeight = image.Height;
                        Rectangle rect = new System.Drawing.Rectangle(0, 0, image.Width,image.Height);
                        // The caller keeps its own image. The control works on a
                        // premultiplied-alpha clone that it disposes itself. A value that is not a
                        // Bitmap throws at this cast, and the empty catch below absorbs the
                        // exception.
                        this.m_OriginalImage = ((Bitmap)value).Clone(rect, PixelFormat.Format32bppPArgb);

                        // The zoom mode picks the starting scale: as-is uses 1.0, custom uses
                        // MainForm's stored factor, and fill and fit derive a factor from the
                        // client and image sizes.
                        switch (MainForm.Instance.GetCurrentZoomType())
                        {
                            case ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                                this.ZoomFactor = 1.0;
                                break;
                            case ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                                this.ZoomFactor = MainForm.Instance.GetZoomFactor();
                                break;
                            case ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                                this.filltoscreen();
                                break;
                            case ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                                this.fittoscreen();
                                break;
                        }
                    }
                    catch
                    {
                    }
                }                
                System.Threading.Monitor.Exit(countLock);
            }
        }

        /// <summary>
        /// Reapplies MainForm's current zoom mode. Resize and RotateFlip call it so that fit and
        /// fill recompute for the new client size or image dimensions. An unknown mode leaves the
        /// zoom as it is.
        /// </summary>
        public void RefreshIfResized()
        {
            ENUM_ZOOM_MODES currentZoomType = MainForm.Instance.GetCurrentZoomType();
            switch (currentZoomType)
            {
                case ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                    this.ZoomFactor = 1.0;
                    return;
                case ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                    this.ZoomFactor = MainForm.Instance.GetZoomFactor();
                    return;
                case ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                    this.filltoscreen();
                    return;
                case ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                    this.fittoscreen();
                    return;
                default:
                    return;
            }
        }




        /// <summary>
        /// Loads an image like Image does, then forces 1:1 zoom, overriding whatever scale the zoom
        /// mode chose.
        /// </summary>
        public Image initialimage
        {
            get
            {
                return this.m_OriginalImage;
            }
            set
            {
                this.Image = value;
                this.ZoomFactor = 1.0;
            }
        }

        /// <summary>
        /// The getter returns null whatever was set. The setter loads the value as the displayed
        /// image at zoom 1.0 instead of keeping it as a background.
        /// </summary>
        public Image BackgroundImage
        {
            get
            {
                return null;
            }
            set
            {
                this.Image = value;
                this.ZoomFactor = 1.0;
            }
        }

        /// <summary>
        /// The mouse button whose drag, seen in ImageViewer_MouseMove, switches painting to fast
        /// nearest-neighbour mode.
        /// </summary>
        public MouseButtons PanButton
        {
            get
            {
                return this.m_MouseButtons;
            }
            set
            {
                this.m_MouseButtons = value;
            }
        }

        /// <summary>
        /// Gates only the render-quality reset in the wheel handler; that handler does not change
        /// the zoom itself.
        /// </summary>
        public bool ZoomOnMouseWheel
        {
            get
            {
                return this.m_ZoomOnMouseWheel;
            }
            set
            {
                this.m_ZoomOnMouseWheel = value;
            }
        }

        /// <summary>
        /// Changing the factor recomputes the layout and always repaints. Example: a 2000x1000
        /// image set to 20 is clamped to 15, giving an apparent size of 30000x15000, and 0.01
        /// becomes 0.05, giving 100x50. With no image, only the clamp and the repaint happen.
        /// </summary>
        public double ZoomFactor
        {
            get
            {
                return this.m_ZoomFactor;
            }
            set
            {
                this.m_ZoomFactor = value;
                if (this.m_ZoomFactor > this.maxZoomFactor)
                {
                    this.m_ZoomFactor = this.maxZoomFactor;
                }
                if (this.m_ZoomFactor < this.minZoomFactor)
                {
                    this.m_ZoomFactor = this.minZoomFactor;
                }
                // The apparent size, source window and bounds are updated only when an image
                // exists, since all three depend on ImageWidth and ImageHeight.
                if (this.m_OriginalImage != null)
                {
                    this.m_ApparentImageSize.Height = (int)(this.ImageHeight * this.m_ZoomFactor);
                    this.m_ApparentImageSize.Width = (int)(this.ImageWidth * this.m_ZoomFactor);
                    this.ComputeDrawingArea();
                    this.CheckBounds();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// The setter stores the value without CheckBounds or Invalidate, so callers must clamp and
        /// repaint themselves, as ZoomSelection does by setting ZoomFactor right after.
        /// </summary>
        public PointF Origin
        {
            get
            {
                return this.m_Origin;
            }
            set
            {
                this.m_Origin = value;
            }
        }

        public Size ApparentImageSize
        {
            get
            {
                return this.m_ApparentImageSize;
            }
        }

        /// <summary>
        /// When false, DrawImage outlines Selected_Rectangle over the image.
        /// </summary>
        public bool PanMode
        {
            get
            {
                return this.m_PanMode;
            }
            set
            {
                this.m_PanMode = value;
            }
        }

        /// <summary>
        /// When true, DrawImage takes the whole image as its source rectangle instead of the window
        /// at m_Origin.
        /// </summary>
        public bool StretchImageToFit
        {
            get
            {
                return this.m_StretchImageToFit;
            }
            set
            {
                this.m_StretchImageToFit = value;
            }
        }

        /// <summary>
        /// Offers a copy effect for text or file-list data and refuses everything else.
        /// </summary>
        private void MyDrawingBoard_DragEnter(object sender, DragEventArgs de)
        {
            if (de.Data.GetDataPresent(DataFormats.Text) || de.Data.GetDataPresent(DataFormats.FileDrop))
            {
                de.Effect = DragDropEffects.Copy;
            }
            else
            {
                de.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Text data is checked first, so a drop carrying both text and files takes the text
        /// branch. For a file drop, only the first path is passed to LoadMasterImage, and any
        /// further files are ignored.
        /// </summary>
        private void MyDrawingBoard_DragDrop(object sender, DragEventArgs de)
        {
            string path = "";
            if (de.Data.GetDataPresent(DataFormats.Text))
            {
                path = (string)de.Data.GetData(DataFormats.Text);
            }
            else if (de.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] strArray = (string[])de.Data.GetData(DataFormats.FileDrop);
                path = strArray[0];
                MainForm.Instance.LoadMasterImage(path);
            }
        }

        /// <summary>
        /// A selection in client coordinates; setting it repaints so the outline drawn outside pan
        /// mode stays current.
        /// </summary>
        public Rectangle Selected_Rectangle
        {
            get
            {
                return this.m_Select_Rect;
            }
            set
            {
                this.m_Select_Rect = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The add and remove accessors update the handler list without locking. Each pass reads
        /// the current delegate, builds the combined or reduced one, and stores it only if the
        /// field still holds what was read. If another thread changed it in between, the loop
        /// retries with the new value.
        /// </summary>
        public event EventHandler SetScrollPositions
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.an;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.an, handler3, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.an;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.an, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Stores the paint Graphics in g for DrawImage; g is set only here, so DrawImage relies on
        /// running inside a paint pass.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.g = e.Graphics;
            this.g.Clear(this.BackColor);
            this.DrawImage();
            base.OnPaint(e);
        }

        /// <summary>
        /// The DestRect set here is rebuilt on every paint by DrawImage. The call that matters is
        /// ComputeDrawingArea, which resizes the source window for the new control size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            this.DestRect = new Rectangle(this.beginX + 10, this.beginY + 10, base.ClientSize.Width, base.ClientSize.Height);
            this.ComputeDrawingArea();
            base.OnSizeChanged(e);
        }

        public void ZoomIn()
        {
            this.ZoomImage(true);
        }

        public void ZoomOut()
        {
            this.ZoomImage(false);
        }

        /// <summary>
        /// Sets the zoom, then moves the origin so that the centre of the last painted window stays
        /// centred. Example: origin (100,50) with a 400x300 SrcRect gives centre (300,200); at zoom
        /// 2 in an 800x600 client, the new origin is (300-200, 200-150) = (100,50).
        /// </summary>
        public void ZoomImageToZoomFactor(double zoomfactor)
        {
            this.ZoomFactor = zoomfactor;
            // SrcRect still holds the window from the last paint, because the ZoomFactor setter
            // does not touch it, so the centre is the one the user last saw.
            this.m_centerpoint.X = (int)(this.m_Origin.X + (this.SrcRect.Width / 2));
            this.m_centerpoint.Y = (int)(this.m_Origin.Y + (this.SrcRect.Height / 2));
            this.m_Origin.X = (int)Math.Round((double)(this.m_centerpoint.X - ((this.ClientSize.Width / this.m_ZoomFactor) / 2.0)));
            this.m_Origin.Y = (int)Math.Round((double)(this.m_centerpoint.Y - ((this.ClientSize.Height / this.m_ZoomFactor) / 2.0)));
            this.CheckBounds();
        }

        /// <summary>
        /// Zooms by a 10% step around the current view centre. The result is rounded to two
        /// decimals: 1.0 becomes 1.1, then 1.21, and zooming out from 1.0 gives 0.9. The new factor
        /// is then stored on MainForm as a custom zoom, so later resizes keep it rather than
        /// refitting.
        /// </summary>
        public void ZoomImage(bool ZoomIn)
        {
            this.m_centerpoint.X = (int)(this.m_Origin.X + (this.SrcRect.Width / 2));
            this.m_centerpoint.Y = (int)(this.m_Origin.Y + (this.SrcRect.Height / 2));
            if (ZoomIn)
            {
                this.ZoomFactor = Math.Round((double)(this.ZoomFactor * 1.1), 2);
            }
            else
            {
                this.ZoomFactor = Math.Round((double)(this.ZoomFactor * 0.9), 2);
            }
            // The origin is the centre minus half of the client size converted to image pixels,
            // and CheckBounds then pulls it inside the image.
            this.m_Origin.X = (int)Math.Round((double)(this.m_centerpoint.X - ((this.ClientSize.Width / this.m_ZoomFactor) / 2.0)));
            this.m_Origin.Y = (int)Math.Round((double)(this.m_centerpoint.Y - ((this.ClientSize.Height / this.m_ZoomFactor) / 2.0)));
            MainForm.Instance.SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM);
            MainForm.Instance.SetZoomFactor(this.ZoomFactor);
            this.CheckBounds();
        }

        /// <summary>
        /// Centres the view on image point (x, y). Example: at zoom 2 in an 800x600 client, the
        /// visible span is 400x300, so centre (500,400) gives origin (300,250) before clamping.
        /// </summary>
        public void SetCenterPosition(int x, int y)
        {
            this.m_centerpoint.X = x;
            this.m_centerpoint.Y = y;
            this.m_Origin.X = (int)Math.Round((double)(this.m_centerpoint.X - ((this.ClientSize.Width / this.m_ZoomFactor) / 2.0)));
            this.m_Origin.Y = (int)Math.Round((double)(this.m_centerpoint.Y - ((this.ClientSize.Height / this.m_ZoomFactor) / 2.0)));
            this.CheckBounds();
            this.Invalidate();
        }

        /// <summary>
        /// Same as SetCenterPosition, but moves only the horizontal centre.
        /// </summary>
        public void SetCenterPositionX(int x)
        {
            this.m_centerpoint.X = x;
            this.m_Origin.X = (int)Math.Round((double)(this.m_centerpoint.X - ((this.ClientSize.Width / this.m_ZoomFactor) / 2.0)));
            this.CheckBounds();
            this.Invalidate();
        }

        public void InvalidateImage()
        {
            this.Invalidate();
        }

        /// <summary>
        /// This single-argument overload moves only the vertical centre, using the given value as
        /// y.
        /// </summary>
        public void SetCenterPosition(int y)
        {
            this.m_centerpoint.Y = y;
            this.m_Origin.Y = (int)Math.Round((double)(this.m_centerpoint.Y - ((this.ClientSize.Height / this.m_ZoomFactor) / 2.0)));
            this.CheckBounds();
            this.Invalidate();
        }

        /// <summary>
        /// Scales the whole image to fit inside the client with a 5% margin. Example: an 800x600
        /// client and a 1600x800 image give min(0.5, 0.75) = 0.5, then 0.475. With no image, only
        /// the origin and stretch flag are reset.
        /// </summary>
        public void fittoscreen()
        {
            this.StretchImageToFit = false;
            this.Origin = new Point(0, 0);
            if (this.m_OriginalImage != null)
            {
                this.ZoomFactor = Math.Min((double)(((double)this.ClientSize.Width) / ((double)this.ImageWidth)), (double)(((double)this.ClientSize.Height) / ((double)this.ImageHeight)));
                // The two assignments each pass through the ZoomFactor setter, so the layout is
                // computed and a repaint queued twice; the margin scales the already-clamped
                // factor.
                this.ZoomFactor *= 0.95;
            }
        }

        /// <summary>
        /// Scales the image so that it covers the client on both axes, taking the larger ratio with
        /// no margin. The same 800x600 client and 1600x800 image give 0.75, so the width overflows
        /// and can be panned.
        /// </summary>
        public void filltoscreen()
        {
            this.Origin = new Point(0, 0);
            if (this.m_OriginalImage != null)
            {
                this.ZoomFactor = Math.Max((double)(((double)this.ClientSize.Width) / ((double)this.ImageWidth)), (double)(((double)this.ClientSize.Height) / ((double)this.ImageHeight)));
            }
        }

        /// <summary>
        /// Paints the whole control through g. It draws the background, then either the localized
        /// "no photo" message or the image window with its optional shadow frame, then the mosaic
        /// grid overlay on tab 3, and finally the selection outline when not in pan mode.
        /// </summary>
        public void DrawImage()
        {
            int num2;
            this.g.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.ControlLight)), 0, 0, this.ClientSize.Width, this.ClientSize.Height);
            if (this.m_OriginalImage == null)
            {
                // The message is drawn twice, first in black one pixel down and right, then in
                // light grey on top, so that the text shows a shadow.
                if (MainForm.Instance != null)
                {
                    StringFormat format = new StringFormat();
                    string s = MainForm.Instance.GS("dlg_msg_Nophotoselected");
                    Font font = new Font("Tahoma", 15f, FontStyle.Regular, GraphicsUnit.Point, 204);
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    this.g.DrawString(s, font, new SolidBrush(Color.FromArgb(0, 0, 0)), new Rectangle(1, 1, this.ClientSize.Width - 10, this.ClientSize.Height - 10), format);
                    this.g.DrawString(s, font, new SolidBrush(Color.FromArgb(200, 200, 200)), new Rectangle(0, 0, this.ClientSize.Width - 10, this.ClientSize.Height - 10), format);
                }
            }
            else
            {
                this.g.PixelOffsetMode = PixelOffsetMode.None;
                this.g.SmoothingMode = SmoothingMode.None;
                // Interpolation here depends only on boolIsRenderingBest: bicubic once the timer
                // has marked a quiet period, and nearest-neighbour while the user is interacting.
                if (this.ZoomFactor < 1.0)
                {
                    if (this.boolIsRenderingBest)
                    {
                        this.g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    }
                    else
                    {
                        this.g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    }
                }
                else if (this.boolIsRenderingBest)
                {
                    this.g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                }
                else
                {
                    this.g.InterpolationMode = InterpolationMode.NearestNeighbor;
                }
                if (this.m_StretchImageToFit)
                {
                    this.SrcRect = new Rectangle(0, 0, this.ImageWidth, this.ImageHeight);
                }
                else
                {
                    this.SrcRect = new Rectangle((int)this.m_Origin.X, (int)this.m_Origin.Y, this.m_DrawWidth, this.m_DrawHeight);
                }
                
                // On each axis, an image larger than the client fills it from 0. A smaller one is
                // centred: for example, an 800 client and a 600 apparent width give beginX 100 and
                // a drawn width of 600.
                if (this.ClientSize.Width <= this.ApparentImageSize.Width)
                {
                    this.beginX = 0;
                    this.currentImageWidth = this.ClientSize.Width;
                }
                else
                {
                    this.beginX = (this.ClientSize.Width - this.ApparentImageSize.Width) / 2;
                    this.currentImageWidth = this.ApparentImageSize.Width;
                }
                if (this.ClientSize.Height <= this.ApparentImageSize.Height)
                {
                    this.beginY = 0;
                    this.currentImageHeight = this.ClientSize.Height;
                }
                else
                {
                    this.beginY = (this.ClientSize.Height - this.ApparentImageSize.Height) / 2;
                    this.currentImageHeight = this.ApparentImageSize.Height;
                }
                this.DestRect = new Rectangle(this.beginX, this.beginY, this.currentImageWidth, this.currentImageHeight);
                // The shadow frame is drawn when the image is smaller than the client, or within
                // 10 pixels of it, on either axis. It is sized to the apparent image plus the
                // frame provider's margins and shifted up and left by its frame offsets.
                if ((this.ClientSize.Height > (this.ApparentImageSize.Height - 10)) || (this.ClientSize.Width > (this.ApparentImageSize.Width - 10)))
                {
                    Bitmap bitmap = ThumbnailFrameLargeSahdow.Instance.GetFrame(this.ApparentImageSize.Width + ThumbnailFrameLargeSahdow.Instance.width_add, this.ApparentImageSize.Height + ThumbnailFrameLargeSahdow.Instance.height_add);
                    Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    this.g.DrawImage(bitmap, (this.beginX - ThumbnailFrameLargeSahdow.Instance.frame_add_left), (this.beginY - ThumbnailFrameLargeSahdow.Instance.frame_add_top), rectangle.Width, rectangle.Height);
                }
                

                // At exactly 1:1, nearest-neighbour gives a pixel-exact copy whatever the quality
                // flag says.
                if (this.ZoomFactor == 1.0)
                {
                    this.g.InterpolationMode = InterpolationMode.NearestNeighbor;
                }
                System.Threading.Monitor.Enter(countLock);

                try
                {
                    // Maps SrcRect in image pixels onto DestRect in client pixels. Any drawing
                    // exception is ignored so that the rest of the paint still runs, and the
                    // interpolation is restored afterward for the overlay.
                    this.g.DrawImage(this.m_OriginalImage, this.DestRect, this.SrcRect, GraphicsUnit.Pixel);
                    if (this.boolIsRenderingBest)
                    {
                        this.g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    }
                    else
                    {
                        this.g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    }
                }
                catch
                {
                }
                StringFormat format2 = new StringFormat();
                Font font2 = new Font("Tahoma", 8f, FontStyle.Regular, GraphicsUnit.Point, 204);
                format2.LineAlignment = StringAlignment.Near;
                format2.Alignment = StringAlignment.Far;
                // The mosaic grid is drawn only on tab 3, while the mosaic creation flag is off,
                // and only when the grid has a positive column count.
                if ((!MainForm.Instance.boolStartCreationOfMosaicFactoryRunning_2 && (this.TabId == 3)) && (MainForm.Instance.size_ax > 0))
                {
                    RubberbandRectangle all = new RubberbandRectangle();
                    // num5 is the pixel size of one top-level cell, the smaller ratio, so that a
                    // size_ax by size_by grid fits inside DestRect; num6 and num7 centre the grid.
                    // Example: a 600x400 DestRect with a 30x10 grid gives ratios 20 and 40, a cell
                    // size of 20 and a 600x200 grid, so num6 = 0 and num7 = 100.
                    double num3 = ((double)this.DestRect.Width) / ((double)MainForm.Instance.size_ax);
                    double num4 = ((double)this.DestRect.Height) / ((double)MainForm.Instance.size_by);
                    double num5 = Math.Min(num3, num4);
                    double num6 = ((double)(this.DestRect.Width - (num5 * MainForm.Instance.size_ax))) / 2.0;
                    double num7 = ((double)(this.DestRect.Height - (num5 * MainForm.Instance.size_by))) / 2.0;
                    try
                    {
                        if (MainForm.Instance.cell_images_collected)
                        {                            
                            // Walks the first-level cell ids and looks each one up in the simple
                            // cell dictionary.
                            for (num2 = 0; num2 < MainForm.Instance.array_SourceMiniCells2_FirstLevel_ids.Count; num2++)
                            {
                                int de = (int)MainForm.Instance.array_SourceMiniCells2_FirstLevel_ids[num2];
                                SCellSimpleObj2 ss = MainForm.Instance.dict_SourceMiniCells2_simple[de];
                                if (!MainForm.Instance.booltartCreationOfMosaicFactoryRunning3)
                                {                                  
                                    // A cell's side is num5 / 2^(level-2), so level 2 is a full
                                    // top-level cell and level 3 is half of one. Example: num5 20
                                    // at level 3 gives a side of 10, and intXOfLevel 4 places the
                                    // cell 40 pixels in.
                                    int num8 = (int)Math.Pow(2.0, (double)(ss.level - 2));
                                    double num9 = ss.intXOfLevel * (num5 / num8);
                                    double num10 = ss.intYOfLevel * (num5 / num8);
                                    double num11 = num5 / num8;
                                    // grid_type picks the outline colour, while "fill" paints with
                                    // the block's average colour. Any other string draws nothing.
                                    // The left and top corners are shifted one pixel outward, and
                                    // Convert.ToInt32 rounds each coordinate to the nearest
                                    // integer.
                                    switch (MainForm.Instance.grid_type)
                                    {
                                        case "gray":
                                            
                                            all.DrawGrey3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num9), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num10), Convert.ToInt32(((this.DestRect.X + num6) + num9) + num11), Convert.ToInt32(((this.DestRect.Y + num7) + num10) + num11));
                                            break;
                                        case "white":
                                            
                                            all.DrawWhite3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num9), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num10), Convert.ToInt32(((this.DestRect.X + num6) + num9) + num11), Convert.ToInt32(((this.DestRect.Y + num7) + num10) + num11));
                                            break;
                                        case "black":
                                            
                                            all.DrawBlack3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num9), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num10), Convert.ToInt32(((this.DestRect.X + num6) + num9) + num11), Convert.ToInt32(((this.DestRect.Y + num7) + num10) + num11));
                                            break;
                                        case "red":
                                            
                                            all.DrawRed3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num9), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num10), Convert.ToInt32(((this.DestRect.X + num6) + num9) + num11), Convert.ToInt32(((this.DestRect.Y + num7) + num10) + num11));
                                            break;
                                        case "fill":
                                            
                                            ColorMetric av = MainForm.Instance.AllSourceBlocks_dict[ss.id].AverageColor;
                                            all.DrawFill3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num9), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num10), Convert.ToInt32(((this.DestRect.X + num6) + num9) + num11), Convert.ToInt32(((this.DestRect.Y + num7) + num10) + num11), av.R, av.G, av.B);
                                            break;
                                    }                                   

                                    // A split first-level cell also draws each of its listed
                                    // sub-cells. An id missing from the dictionary falls back to a
                                    // default-constructed cell, which is then positioned from its
                                    // default level and coordinates.
                                    if (ss.bool_firstLevel_and_Splitted)
                                    {
                                        ArrayList list = ss.GetAllSCell2Fromcurrent(MainForm.Instance.dict_SourceMiniCells2_simple);
                                        for (int num13 = 0; num13 < ss.arrayList_WithAllSplittedCells.Count; num13++)
                                        {
                                            SCellSimpleObj2 o= new SCellSimpleObj2();
                                            if (MainForm.Instance.dict_SourceMiniCells2_simple.ContainsKey((int)ss.arrayList_WithAllSplittedCells[num13]))
                                            {
                                                o = MainForm.Instance.dict_SourceMiniCells2_simple[(int)ss.arrayList_WithAllSplittedCells[num13]];
                                            }
                                            else
                                            {
                                                o = new SCellSimpleObj2();
                                            }
                                            
                                            // Each sub-cell is sized from its own level with the
                                            // same formula as above, so deeper splits draw
                                            // proportionally smaller squares.
                                            int num14 = (int)Math.Pow(2.0, (double)(o.level - 2));
                                            double num15 = o.intXOfLevel * (num5 / num14);
                                            double num16 = o.intYOfLevel * (num5 / num14);
                                            double num17 = num5 / num14;
                                            switch (MainForm.Instance.grid_type)
                                            {
                                                case "gray":
                                                    all.DrawGrey3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num15), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num16), Convert.ToInt32(((this.DestRect.X + num6) + num15) + num17), Convert.ToInt32(((this.DestRect.Y + num7) + num16) + num17));
                                                    // Nothing follows the switch in the loop body, so
                                                    // continue here just moves on to the next sub-cell.
                                                    continue;

                                                case "white":
                                                    all.DrawWhite3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num15), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num16), Convert.ToInt32(((this.DestRect.X + num6) + num15) + num17), Convert.ToInt32(((this.DestRect.Y + num7) + num16) + num17));
                                                    continue;

                                                case "black":
                                                    all.DrawBlack3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num15), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num16), Convert.ToInt32(((this.DestRect.X + num6) + num15) + num17), Convert.ToInt32(((this.DestRect.Y + num7) + num16) + num17));
                                                    continue;

                                                case "red":
                                                    all.DrawRed3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num15), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num16), Convert.ToInt32(((this.DestRect.X + num6) + num15) + num17), Convert.ToInt32(((this.DestRect.Y + num7) + num16) + num17));
                                                    continue;

                                                case "fill":
                                                    ColorMetric av = MainForm.Instance.AllSourceBlocks_dict[o.id].AverageColor;
                                                    all.DrawFill3Rectangle(this.g, Convert.ToInt32((this.DestRect.X - 1) + num6 + num15), Convert.ToInt32((this.DestRect.Y - 1) + num7 + num16), Convert.ToInt32(((this.DestRect.X + num6) + num15) + num17), Convert.ToInt32(((this.DestRect.Y + num7) + num16) + num17), av.R, av.G, av.B);
                                                    continue;
                                            }
                                        }
                                        list.Clear();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The lock is released after the grid. Exceptions inside the overlay loop are
                // caught above, so this line is reached whenever the grid code throws.
                System.Threading.Monitor.Exit(countLock);
                // The selection outline is drawn in client coordinates on top of everything else,
                // and only outside pan mode.
                if (!this.PanMode)
                {
                    this.g.DrawRectangle(this.m_Select_Pen, this.Selected_Rectangle);
                }
            }
        }
        /// <summary>
        /// Sets the source window size in image pixels for each axis. If the zoomed image fits in
        /// the client on that axis, the whole image dimension is used; otherwise the control's
        /// outer Width or Height is divided by the zoom, so an 800-wide control at zoom 2 shows 400
        /// image pixels. It does nothing when no image is loaded.
        /// </summary>
        private void ComputeDrawingArea()
        {
            if (this.m_OriginalImage != null)
            {
                if (base.ClientSize.Width > this.ApparentImageSize.Width)
                {
                    this.m_DrawWidth = this.ImageWidth;
                }
                else
                {
                    this.m_DrawWidth = (int)(base.Width / this.m_ZoomFactor);
                }
                if (base.ClientSize.Height > this.ApparentImageSize.Height)
                {
                    this.m_DrawHeight = this.ImageHeight;
                }
                else
                {
                    this.m_DrawHeight = (int)(base.Height / this.m_ZoomFactor);
                }
            }
        }

        private void ImageViewer_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Shifts the view by screen deltas converted to image pixels, so dx 100 at zoom 2 moves
        /// the origin by 50. It then clamps the origin, records the new drag start point and
        /// repaints.
        /// </summary>
        public void Pan(float dx, float dy, float originX, float originY)
        {
            this.m_Origin.X = (float)(this.m_Origin.X + (dx / this.m_ZoomFactor));
            this.m_Origin.Y = (float)(this.m_Origin.Y + (dy / this.m_ZoomFactor));
            this.CheckBounds();
            this.m_StartPoint.X = originX;
            this.m_StartPoint.Y = originY;
            this.Invalidate();
        }

        /// <summary>
        /// A drag with the pan button only switches to fast rendering and restarts the quiet-period
        /// count; panning itself is done by calls to Pan.
        /// </summary>
        private void ImageViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_OriginalImage != null)
            {
                if (e.Button == this.m_MouseButtons)
                {
                    this.SetRenderCounterToZeroAndBeginWaitimg500ms();
                    this.SetRenderingIsAlwaysBestToFalse();
                }
            }
        }

        /// <summary>
        /// Clamps m_Origin to the range from 0 to the image size minus the visible span, with the
        /// upper limit truncated to an integer. Example: a 1000-wide image in an 800 client at zoom
        /// 2 shows 400 pixels, so X is capped at 600.
        /// </summary>
        public void CheckBounds()
        {
            if (this.m_OriginalImage != null)
            {
                if (this.m_Origin.X < 0.0)
                {
                    this.m_Origin.X = 0.0f;
                }
                if (this.m_Origin.Y < 0.0)
                {
                    this.m_Origin.Y = 0.0f;
                }
                if (this.m_Origin.X > (this.ImageWidth - (this.ClientSize.Width / this.m_ZoomFactor)))
                {
                    this.m_Origin.X = (float)((int)(this.ImageWidth - (this.ClientSize.Width / this.m_ZoomFactor)));
                }
                if (this.m_Origin.Y > (this.ImageHeight - (this.ClientSize.Height / this.m_ZoomFactor)))
                {
                    this.m_Origin.Y = (float)((int)(this.ImageHeight - (this.ClientSize.Height / this.m_ZoomFactor)));
                }
                // The second zero check handles images smaller than the visible span. At zoom 0.5
                // the span is 1600, the upper limit becomes -600, and this check lifts the origin
                // back to 0.
                if (this.m_Origin.X < 0.0)
                {
                    this.m_Origin.X = 0.0f;
                }
                if (this.m_Origin.Y < 0.0)
                {
                    this.m_Origin.Y = 0.0f;
                }
            }
        }

        private void DrawingBoard_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Zooms so that the selection fills the view. The selection's top-left is converted from
        /// client to image pixels, and its longer side is scaled to the matching client dimension.
        /// Example: origin (100,0), zoom 2, a selection at x 200 with width 400 and height 100, and
        /// an 800-wide client give a new origin x of 200 and a zoom of 800 / (400/2) = 4.
        /// </summary>
        private void ZoomSelection()
        {
            if (this.m_OriginalImage != null)
            {
                try
                {
                    PointF origin = this.Origin;
                    float x = origin.X + ((float)(Selected_Rectangle.X / ZoomFactor));
                    float y = Origin.Y;
                    PointF ef2 = new PointF(x, y + ((float)(Selected_Rectangle.Y / ZoomFactor)));
                    double num3;
                    if (Selected_Rectangle.Width > Selected_Rectangle.Height)
                    {
                        num3 = ((double)ClientSize.Width) / (((double)Selected_Rectangle.Width) / ZoomFactor);
                    }
                    else
                    {
                        num3 = ((double)ClientSize.Height) / (((double)Selected_Rectangle.Height) / ZoomFactor);
                    }
                    // The origin is assigned before the zoom so that the ZoomFactor setter's
                    // CheckBounds clamps the new origin and repaints; the selection is cleared
                    // afterward.
                    Origin = ef2;
                    ZoomFactor = num3;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                this.Selected_Rectangle = new Rectangle();
            }
        }

        /// <summary>
        /// A wheel turn drops to fast rendering and restarts the quiet-period count, but only when
        /// wheel zoom is enabled.
        /// </summary>
        private void ImageViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.ZoomOnMouseWheel)
            {
                this.SetRenderCounterToZeroAndBeginWaitimg500ms();
                this.SetRenderingIsAlwaysBestToFalse();
            }
        }

        /// <summary>
        /// Rotates or flips the control's own copy in place and rereads its dimensions, since a
        /// 90-degree turn swaps them. Reassigning the current zoom recomputes the apparent size and
        /// source window, and then the zoom mode is reapplied for the new shape.
        /// </summary>
        public void RotateFlip(RotateFlipType RotateFlipType)
        {
            if (this.m_OriginalImage != null)
            {
                this.m_OriginalImage.RotateFlip(RotateFlipType);
                this.ImageWidth = this.m_OriginalImage.Width;
                this.ImageHeight = this.m_OriginalImage.Height;
                this.ZoomFactor = this.m_ZoomFactor;
                if (MainForm.Instance != null)
                {
                    this.RefreshIfResized();
                }
                this.SetRenderCounterToZeroAndBeginWaitimg500ms();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Recomputes the source window for the new size, then reapplies the zoom mode so that fit
        /// and fill follow the control; this is skipped when MainForm has no instance.
        /// </summary>
        private void DrawingBoard_Resize(object sender, EventArgs e)
        {
            this.ComputeDrawingArea();
            if (MainForm.Instance != null)
            {
                this.SetRenderCounterToZeroAndBeginWaitimg500ms();
                this.RefreshIfResized();
            }
        }

        private void MyDrawingBoard_Load(object sender, EventArgs e)
        {
        }

        private void MyDrawingBoard_Enter(object sender, EventArgs e)
        {
        }

        public void MoveHorizontal(int movedelta)
        {
        }

        public void MoveVertical(int movedelta)
        {
        }

        /// <summary>
        /// Turns off always-best mode and drops the current quality, so the next paint uses
        /// nearest-neighbour and the timer logic becomes active.
        /// </summary>
        private void SetRenderingIsAlwaysBestToFalse()
        {
            this.boolRenderingIsAlwaysBest = false;
            this.boolIsRenderingBest = false;
        }

        /// <summary>
        /// Restarts the quiet period: quality is dropped and the tick count reset, so the timer
        /// restores bicubic only after the user stops. In always-best mode, it just keeps bicubic
        /// on.
        /// </summary>
        private void SetRenderCounterToZeroAndBeginWaitimg500ms()
        {
            if (!this.boolRenderingIsAlwaysBest)
            {
                this.boolIsRenderingBest = false;
                this.refreshingok = false;
                this.rendertimerCount = 0;
            }
            else
            {
                this.boolIsRenderingBest = true;
            }
        }

        /// <summary>
        /// With the WinForms default 100 ms interval, the count first exceeds 5 on the sixth tick
        /// after a reset, about 600 ms later. That tick switches on bicubic and repaints once, and
        /// refreshingok stops further repaints until the next reset.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!this.boolRenderingIsAlwaysBest)
            {
                this.rendertimerCount++;
                if ((this.rendertimerCount > 5) && !this.refreshingok)
                {
                    this.boolIsRenderingBest = true;
                    this.refreshingok = true;
                    this.Invalidate();
                }                
                // Caps the counter so that it cannot overflow. Resetting it to 100 keeps it above
                // 5, and with refreshingok still set, no extra repaint follows.
                if (this.rendertimerCount > 10000)
                {
                    this.rendertimerCount = 100;
                }
            }
        }
        private void MyDrawingBoard_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the component container, which owns the timer, before the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Creates the timer inside the component container and wires the tick, drag, mouse and
        /// resize handlers. AllowDrop is enabled so that DragEnter and DragDrop fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            base.SuspendLayout();
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            base.AllowDrop = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Cursor = Cursors.Default;
            this.DoubleBuffered = true;
            base.Margin = new Padding(0);
            base.Name = "MyDrawingBoard";
            base.Size = new Size(0x1ed, 0x17a);
            base.Load += new EventHandler(this.MyDrawingBoard_Load);
            base.DragDrop += new DragEventHandler(this.MyDrawingBoard_DragDrop);
            base.DragEnter += new DragEventHandler(this.MyDrawingBoard_DragEnter);
            base.Enter += new EventHandler(this.MyDrawingBoard_Enter);
            base.MouseDoubleClick += new MouseEventHandler(this.MyDrawingBoard_MouseDoubleClick);
            base.MouseDown += new MouseEventHandler(this.ImageViewer_MouseDown);
            base.MouseMove += new MouseEventHandler(this.ImageViewer_MouseMove);
            base.MouseUp += new MouseEventHandler(this.DrawingBoard_MouseUp);
            base.MouseWheel += new MouseEventHandler(this.ImageViewer_MouseWheel);
            base.Resize += new EventHandler(this.DrawingBoard_Resize);
            base.ResumeLayout(false);
        }
    }
}
