// Stand-in for the commercial VIBlend WinForms controls (VIBlend.WinForms.Controls.vButton and the
// VIBlend.Utilities theme types), with only the members the add-in calls: a WinForms Button that
// paints the fill, border and text colours of its theme.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VIBlend.Utilities;

namespace VIBlend.Utilities
{
    public enum VIBLEND_THEME
    {
        OFFICEBLUE,
        OFFICE2013,
        SHINYORANGE
    }

    /// <summary>Four-colour linear gradient: colour 1 up to stop 1, colour 4 from stop 2, blended between.</summary>
    public class FillStyleGradientEx
    {
        public FillStyleGradientEx(Color color1, Color color2, Color color3, Color color4, float angle = 90, float stop1 = 0.1f, float stop2 = 0.9f)
        {
            Colors = new[] { color1, color2, color3, color4 };
            Angle = angle;
            Stop1 = stop1;
            Stop2 = stop2;
        }

        public Color[] Colors { get; }
        public float Angle { get; }
        public float Stop1 { get; }
        public float Stop2 { get; }

        internal Brush CreateBrush(RectangleF bounds)
        {
            var brush = new LinearGradientBrush(bounds, Colors[0], Colors[3], Angle);
            brush.InterpolationColors = new ColorBlend
            {
                Colors = new[] { Colors[0], Colors[1], Colors[2], Colors[3] },
                Positions = new[] { 0f, Stop1, Stop2, 1f }
            };
            return brush;
        }
    }

    public class ControlThemeStyle
    {
        public FillStyleGradientEx FillStyle { get; set; }
        public Color BorderColor { get; set; }
        public Color TextColor { get; set; }

        internal ControlThemeStyle Copy()
        {
            return (ControlThemeStyle)MemberwiseClone();
        }
    }

    public class ControlTheme
    {
        private static readonly Dictionary<VIBLEND_THEME, ControlTheme> Defaults = new Dictionary<VIBLEND_THEME, ControlTheme>();

        public ControlThemeStyle StyleNormal { get; private set; }
        public ControlThemeStyle StyleHighlight { get; private set; }
        public ControlThemeStyle StylePressed { get; private set; }
        public ControlThemeStyle StyleDisabled { get; private set; }
        public ControlThemeStyle StyleDisabledPressed { get; private set; }

        /// <summary>The shared default theme; change a <see cref="CreateCopy"/> of it, not the theme itself.</summary>
        public static ControlTheme GetDefaultTheme(VIBLEND_THEME theme)
        {
            lock (Defaults)
            {
                if (!Defaults.TryGetValue(theme, out var result))
                {
                    switch (theme)
                    {
                        case VIBLEND_THEME.OFFICE2013:
                            result = Create(Color.White, Color.FromArgb(240, 240, 240), Color.FromArgb(171, 171, 171), Color.FromArgb(68, 68, 68),
                                Color.FromArgb(213, 225, 242), Color.FromArgb(163, 189, 227), Color.FromArgb(163, 189, 227));
                            break;
                        case VIBLEND_THEME.SHINYORANGE:
                            result = Create(Color.FromArgb(255, 224, 178), Color.FromArgb(247, 150, 70), Color.FromArgb(196, 108, 36), Color.Black,
                                Color.FromArgb(255, 236, 200), Color.FromArgb(255, 170, 90), Color.FromArgb(196, 108, 36));
                            break;
                        default:
                            result = Create(Color.FromArgb(227, 239, 255), Color.FromArgb(175, 210, 255), Color.FromArgb(101, 147, 207), Color.FromArgb(21, 66, 139),
                                Color.FromArgb(255, 244, 204), Color.FromArgb(255, 214, 154), Color.FromArgb(255, 189, 105));
                            break;
                    }
                    Defaults[theme] = result;
                }
                return result;
            }
        }

        private static ControlTheme Create(Color light, Color dark, Color border, Color text, Color highlightLight, Color highlightDark, Color highlightBorder)
        {
            var normal = new FillStyleGradientEx(light, light, dark, dark);
            var highlight = new FillStyleGradientEx(highlightLight, highlightLight, highlightDark, highlightDark);
            var pressed = new FillStyleGradientEx(highlightDark, highlightDark, highlightLight, highlightLight);
            var disabled = new FillStyleGradientEx(Color.FromArgb(244, 244, 244), Color.FromArgb(244, 244, 244), Color.FromArgb(220, 220, 220), Color.FromArgb(220, 220, 220));
            return new ControlTheme
            {
                StyleNormal = new ControlThemeStyle { FillStyle = normal, BorderColor = border, TextColor = text },
                StyleHighlight = new ControlThemeStyle { FillStyle = highlight, BorderColor = highlightBorder, TextColor = text },
                StylePressed = new ControlThemeStyle { FillStyle = pressed, BorderColor = highlightBorder, TextColor = text },
                StyleDisabled = new ControlThemeStyle { FillStyle = disabled, BorderColor = Color.Silver, TextColor = Color.Gray },
                StyleDisabledPressed = new ControlThemeStyle { FillStyle = disabled, BorderColor = Color.Silver, TextColor = Color.Gray }
            };
        }

        /// <summary>A copy whose styles can be changed without touching this theme.</summary>
        public ControlTheme CreateCopy()
        {
            return new ControlTheme
            {
                StyleNormal = StyleNormal.Copy(),
                StyleHighlight = StyleHighlight.Copy(),
                StylePressed = StylePressed.Copy(),
                StyleDisabled = StyleDisabled.Copy(),
                StyleDisabledPressed = StyleDisabledPressed.Copy()
            };
        }
    }
}

namespace VIBlend.WinForms.Controls
{
    public class vButton : Button
    {
        private ControlTheme _theme = ControlTheme.GetDefaultTheme(VIBLEND_THEME.OFFICEBLUE);
        private VIBLEND_THEME _vIBlendTheme = VIBLEND_THEME.OFFICEBLUE;
        private bool _hover;
        private bool _pressed;

        public vButton()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);
            // Subscribed first, so the theme covers the base button and the owner's Paint handlers draw over it.
            Paint += (sender, e) => PaintTheme(e.Graphics);
        }

        public bool AllowAnimations { get; set; }
        public bool HoverEffectsEnabled { get; set; } = true;
        public string StyleKey { get; set; }
        /// <summary>Bits 1, 2, 4, 8: top-left, top-right, bottom-right, bottom-left corner rounded.</summary>
        public byte RoundedCornersMask { get; set; } = 15;
        public int RoundedCornersRadius { get; set; } = 5;

        /// <summary>Selects a built-in theme; it replaces <see cref="Theme"/>.</summary>
        public VIBLEND_THEME VIBlendTheme
        {
            get => _vIBlendTheme;
            set
            {
                _vIBlendTheme = value;
                Theme = ControlTheme.GetDefaultTheme(value);
            }
        }

        public ControlTheme Theme
        {
            get => _theme;
            set
            {
                _theme = value ?? ControlTheme.GetDefaultTheme(_vIBlendTheme);
                Invalidate();
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            _pressed = mevent.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        private ControlThemeStyle CurrentStyle()
        {
            if (!Enabled)
                return _pressed ? _theme.StyleDisabledPressed : _theme.StyleDisabled;
            if (_pressed)
                return _theme.StylePressed;
            return _hover && HoverEffectsEnabled ? _theme.StyleHighlight : _theme.StyleNormal;
        }

        private void PaintTheme(Graphics g)
        {
            var style = CurrentStyle();
            var background = BackColor.A == 255 ? BackColor : Parent?.BackColor ?? SystemColors.Control;
            g.Clear(background);
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var path = RoundedPath(bounds))
            {
                if (style.FillStyle != null)
                    using (var brush = style.FillStyle.CreateBrush(new RectangleF(0, 0, Width, Height)))
                        g.FillPath(brush, path);
                using (var pen = new Pen(style.BorderColor))
                    g.DrawPath(pen, path);
            }
            g.SmoothingMode = SmoothingMode.Default;
            TextRenderer.DrawText(g, Text, Font, bounds, style.TextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private GraphicsPath RoundedPath(Rectangle r)
        {
            int d = System.Math.Min(2 * RoundedCornersRadius, System.Math.Min(r.Width, r.Height));
            var path = new GraphicsPath();
            if ((RoundedCornersMask & 1) != 0 && d > 0) path.AddArc(r.X, r.Y, d, d, 180, 90); else path.AddLine(r.X, r.Y, r.X, r.Y);
            if ((RoundedCornersMask & 2) != 0 && d > 0) path.AddArc(r.Right - d, r.Y, d, d, 270, 90); else path.AddLine(r.Right, r.Y, r.Right, r.Y);
            if ((RoundedCornersMask & 4) != 0 && d > 0) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if ((RoundedCornersMask & 8) != 0 && d > 0) path.AddArc(r.X, r.Bottom - d, d, d, 90, 90); else path.AddLine(r.X, r.Bottom, r.X, r.Bottom);
            path.CloseFigure();
            return path;
        }
    }
}
