using System.Drawing;
using System.Windows.Forms;

namespace oblaria
{
    /// <summary>
    /// A Label that shows progress: a bar filling mVal / maxVal of its width is painted behind
    /// the text. No bar while maxVal is 0 or less.
    /// </summary>
    public class LabelWithBar : Label
    {
        private int m_mVal;
        private int m_maxVal;

        /// <summary>
        /// Current progress; a change repaints the label.
        /// </summary>
        public int mVal
        {
            get { return m_mVal; }
            set { m_mVal = value; Invalidate(); }
        }

        /// <summary>
        /// Progress at which the bar is full; a change repaints the label.
        /// </summary>
        public int maxVal
        {
            get { return m_maxVal; }
            set { m_maxVal = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int barWidth = ProgressBarWidth.Get(m_mVal, m_maxVal, ClientSize.Width);
            if (barWidth > 0)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, barWidth, ClientSize.Height);
                }
            }
            // The text is drawn over the bar.
            base.OnPaint(e);
        }
    }

    /// <summary>
    /// A status strip label that shows progress: a translucent bar filling mVal / maxVal of its
    /// width is painted over it, so the text stays readable. No bar while maxVal is 0 or less.
    /// </summary>
    public class ToolStripStatusLabelWithBar : ToolStripStatusLabel
    {
        private int m_mVal;
        private int m_maxVal;

        /// <summary>
        /// Current progress; a change repaints the label.
        /// </summary>
        public int mVal
        {
            get { return m_mVal; }
            set { m_mVal = value; Invalidate(); }
        }

        /// <summary>
        /// Progress at which the bar is full; a change repaints the label.
        /// </summary>
        public int maxVal
        {
            get { return m_maxVal; }
            set { m_maxVal = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The strip's renderer paints the background and text, so the bar goes on top.
            base.OnPaint(e);
            int barWidth = ProgressBarWidth.Get(m_mVal, m_maxVal, Width);
            if (barWidth > 0)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, barWidth, Height);
                }
            }
        }
    }

    static class ProgressBarWidth
    {
        /// <summary>
        /// Width of a bar showing value out of max in a space fullWidth wide, kept within
        /// 0..fullWidth. Example: 30 of 120 in 200 px gives 50.
        /// </summary>
        public static int Get(int value, int max, int fullWidth)
        {
            if (max <= 0 || value <= 0)
            {
                return 0;
            }
            if (value >= max)
            {
                return fullWidth;
            }
            return (int)((long)fullWidth * value / max);
        }
    }
}
