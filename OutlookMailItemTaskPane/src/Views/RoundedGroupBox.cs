/*
 * Draws a GroupBox entirely by hand. OnPaint clears to the parent's color, then draws an optional
 * offset shadow, the filled frame, an optional caption band with its text, and last the border.
 * The frame outline is one GraphicsPath from GetFramePath, which asks AddCorner for each corner in
 * clockwise order and gets either an arc or a square point, depending on the Corners flags. All
 * looks come from the public properties, which are read on every paint; they are plain
 * auto-properties, so setting one does not by itself repaint the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Views
{
    /// <summary>
    /// A group box drawn as a rounded frame with an optional caption band across its top.
    /// </summary>
    public class RoundedGroupBox : GroupBox
    {
        public enum GroupBoxGradientMode
        {
            None,
            Vertical
        }

        /// <summary>
        /// Each value is its own bit, so any set of corners combines with |; All is 1|2|4|8 = 15,
        /// and AddCorner tests a single corner with &amp;.
        /// </summary>
        [Flags]
        public enum GroupBoxCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomRight = 4,
            BottomLeft = 8,
            All = TopLeft | TopRight | BottomRight | BottomLeft
        }

        public enum GroupBoxCaptionAlignment
        {
            Left,
            Center,
            Right
        }

        public RoundedGroupBox()
        {
            // UserPaint hands all drawing to OnPaint, which never calls the base, so the
            // GroupBox's own Text and frame are not drawn. ResizeRedraw repaints the whole control
            // on resize, because the frame path depends on Width and Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public Color BackgroundColor { get; set; } = SystemColors.Window;
        public Color BackgroundColorGradient { get; set; } = SystemColors.Window;
        public GroupBoxGradientMode BackgroundGradientMode { get; set; }
        public Color BorderColor { get; set; } = Color.Gray;
        public float BorderWidth { get; set; } = 1F;
        public string Caption { get; set; } = "";
        public GroupBoxCaptionAlignment CaptionAlignment { get; set; }
        public Color CaptionBackColor { get; set; } = SystemColors.Window;
        public int CaptionHeight { get; set; } = 25;
        public Padding CaptionPadding { get; set; }
        public bool CaptionVisible { get; set; }
        public int CornerRadius { get; set; } = 5;
        public GroupBoxCorners Corners { get; set; } = GroupBoxCorners.All;
        public int DropShadowThickness { get; set; }
        public bool DropShadowVisible { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Everything outside the rounded frame, including the corners and the shadow margin,
            // takes the parent's color. Without a parent, the control's own BackColor is used.
            g.Clear(Parent?.BackColor ?? BackColor);
            int shadow = DropShadowVisible ? DropShadowThickness : 0;
            // The frame is one pixel smaller so the right and bottom border pixels stay inside the
            // control, and smaller again by the shadow offset. For example, Width 100 with shadow
            // 3 gives a frame 96 wide.
            Rectangle frame = new Rectangle(0, 0, Width - 1 - shadow, Height - 1 - shadow);
            // A control no larger than the shadow plus one pixel draws only the cleared
            // background.
            if (frame.Width <= 0 || frame.Height <= 0)
                return;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GetFramePath(frame))
            {
                if (shadow > 0)
                {
                    // The shadow is the same outline moved down and right by the shadow size, in
                    // black with alpha 80. It is filled first, so the frame covers all but its
                    // offset edge.
                    using (GraphicsPath shadowPath = GetFramePath(new Rectangle(shadow, shadow, frame.Width, frame.Height)))
                    using (Brush shadowBrush = new SolidBrush(Color.FromArgb(80, Color.Black)))
                        g.FillPath(shadowBrush, shadowPath);
                }

                // The gradient runs from BackgroundColor at the top of the frame to
                // BackgroundColorGradient at its bottom. In every other mode
                // BackgroundColorGradient is unused.
                using (Brush background = BackgroundGradientMode == GroupBoxGradientMode.Vertical
                    ? (Brush)new LinearGradientBrush(frame, BackgroundColor, BackgroundColorGradient, LinearGradientMode.Vertical)
                    : new SolidBrush(BackgroundColor))
                    g.FillPath(background, path);

                if (CaptionVisible && CaptionHeight > 0)
                {
                    Region clip = g.Clip;
                    // Clipping to the path keeps the square band inside the rounded top corners.
                    // The previous clip is restored before the border is drawn, so the border is
                    // not clipped.
                    g.SetClip(path, CombineMode.Intersect);
                    Rectangle band = new Rectangle(frame.X, frame.Y, frame.Width, CaptionHeight);
                    using (Brush captionBrush = new SolidBrush(CaptionBackColor))
                        g.FillRectangle(captionBrush, band);
                    g.Clip = clip;

                    // Only the left and right padding narrow the text area; the text is centered
                    // vertically in the full band height, and EndEllipsis shortens a caption that
                    // does not fit.
                    Rectangle text = new Rectangle(band.X + CaptionPadding.Left, band.Y, band.Width - CaptionPadding.Horizontal, band.Height);
                    TextFormatFlags align = CaptionAlignment == GroupBoxCaptionAlignment.Center ? TextFormatFlags.HorizontalCenter
                        : CaptionAlignment == GroupBoxCaptionAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
                    TextRenderer.DrawText(g, Caption, Font, text, ForeColor, align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }

                // The border is drawn last so it lies over the caption band and the fill.
                using (Pen pen = new Pen(BorderColor, BorderWidth))
                    g.DrawPath(pen, path);
            }
        }

        private GraphicsPath GetFramePath(Rectangle r)
        {
            // d is the corner's diameter, limited to the frame's shorter side. For example,
            // CornerRadius 5 gives d = 10, but a frame 8 pixels tall gets d = 8.
            int d = Math.Min(2 * CornerRadius, Math.Min(r.Width, r.Height));
            GraphicsPath path = new GraphicsPath();
            // The corners are added clockwise with start angles 180, 270, 0 and 90. GraphicsPath
            // joins each segment to the next with a straight line, which draws the edges, and
            // CloseFigure adds the left edge.
            AddCorner(path, GroupBoxCorners.TopLeft, r.X, r.Y, d, 180);
            AddCorner(path, GroupBoxCorners.TopRight, r.Right - d, r.Y, d, 270);
            AddCorner(path, GroupBoxCorners.BottomRight, r.Right - d, r.Bottom - d, d, 0);
            AddCorner(path, GroupBoxCorners.BottomLeft, r.X, r.Bottom - d, d, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A quarter arc for a rounded corner, or the square corner point of its d-by-d box.
        /// </summary>
        private void AddCorner(GraphicsPath path, GroupBoxCorners corner, int x, int y, int d, float startAngle)
        {
            // A corner is rounded only when its flag is set and d is positive.
            if ((Corners & corner) != 0 && d > 0)
            {
                path.AddArc(x, y, d, d, startAngle, 90);
                return;
            }
            // A square corner is a zero-length line at the outer corner of its d-by-d box, so the
            // path still turns there. For example, top-right (270) with r.Right = 100 and d = 10
            // has x = 90, which gives px = 100 and py = y.
            int px = startAngle == 180 || startAngle == 90 ? x : x + d;
            int py = startAngle == 180 || startAngle == 270 ? y : y + d;
            path.AddLine(px, py, px, py);
        }
    }
}
