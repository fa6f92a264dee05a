/*
 * Builds VIBlend button themes by copying the library's OFFICEBLUE default theme and overwriting
 * the fill, border colour and text colour of five states: normal, highlight, pressed, disabled and
 * disabled-pressed. Initialize gives a button the gray or green theme depending on its flag, and
 * also sets a style key and flat style. The yellow theme is only returned to callers who ask for
 * it by name. Each theme call builds a new copy, while the fills and colours it assigns come from
 * the static fields declared here.
 */
using System.Drawing;
using System.Windows.Forms;
using VIBlend.Utilities;
using VIBlend.WinForms.Controls;
namespace OutlookMailItemTaskPane.Helpers
{
    public static class ButtonInitializer
    {
        /// <summary>
        /// Four colour stops, light gray twice then dark gray twice, with the same values as
        /// grayGradient1 and grayGradient2; the highlight array below follows the same pattern one
        /// shade darker.
        /// </summary>
        private static readonly Color[] GrayColors =
    {
            Color.FromArgb(165, 165, 165),
            Color.FromArgb(165, 165, 165),
            Color.FromArgb(109, 109, 109),
            Color.FromArgb(109, 109, 109)
        };
        private static readonly Color[] GrayHighlightColors =
        {
            Color.FromArgb(155, 155, 155),
            Color.FromArgb(155, 155, 155),
            Color.FromArgb(93, 93, 93),
            Color.FromArgb(93, 93, 93)
        };
        /// <summary>
        /// Each colour family has one pair for the normal state and one for the highlight state; in
        /// every fill style below, the number 1 colour is passed first and the number 2 colour
        /// last.
        /// </summary>
        private static readonly Color greenGradient1 = Color.FromArgb(102, 195, 159);
        private static readonly Color greenGradient2 = Color.FromArgb(9, 134, 94);
        private static readonly Color greenHighlightGradient1 = Color.FromArgb(98, 153, 135);
        private static readonly Color greenHighlightGradient2 = Color.FromArgb(10, 89, 65);

        private static readonly Color grayGradient1 = Color.FromArgb(165, 165, 165);
        private static readonly Color grayGradient2 = Color.FromArgb(109, 109, 109);
        private static readonly Color grayHighlightGradient1 = Color.FromArgb(155, 155, 155);
        private static readonly Color grayHighlightGradient2 = Color.FromArgb(93, 93, 93);

        private static readonly Color yellowGradient1 = Color.FromArgb(255, 215, 103);
        private static readonly Color yellowGradient2 = Color.FromArgb(188, 153, 86);
        private static readonly Color yellowHighlightGradient1 = Color.FromArgb(239, 221, 141);
        /// <summary>
        /// Equal to yellowGradient2, so the yellow highlight changes only the first colour of the
        /// gradient.
        /// </summary>
        private static readonly Color yellowHighlightGradient2 = Color.FromArgb(188, 153, 86);

        /// <summary>
        /// Each fill passes its first colour twice and its second colour twice, with the same 90,
        /// 0.1f and 0.9f arguments, so the six fills differ only in their colours.
        /// </summary>
        private static readonly FillStyleGradientEx GreenNormalStyle = new FillStyleGradientEx(greenGradient1, greenGradient1, greenGradient2, greenGradient2, 90, 0.1f, 0.9f);
        private static readonly FillStyleGradientEx GreenHighlightStyle = new FillStyleGradientEx(greenHighlightGradient1, greenHighlightGradient1, greenHighlightGradient2, greenHighlightGradient2, 90, 0.1f, 0.9f);
        private static readonly FillStyleGradientEx GrayNormalStyle = new FillStyleGradientEx(grayGradient1, grayGradient1, grayGradient2, grayGradient2, 90, 0.1f, 0.9f);
        private static readonly FillStyleGradientEx GrayHighlightStyle = new FillStyleGradientEx(grayHighlightGradient1, grayHighlightGradient1, grayHighlightGradient2, grayHighlightGradient2, 90, 0.1f, 0.9f);
        private static readonly FillStyleGradientEx YellowNormalStyle = new FillStyleGradientEx(yellowGradient1, yellowGradient1, yellowGradient2, yellowGradient2, 90, 0.1f, 0.9f);
        private static readonly FillStyleGradientEx YellowHighlightStyle = new FillStyleGradientEx(yellowHighlightGradient1, yellowHighlightGradient1, yellowHighlightGradient2, yellowHighlightGradient2, 90, 0.1f, 0.9f);
        private static readonly Color GreenBorderColor = Color.FromArgb(9, 134, 94);
        private static readonly Color GrayBorderColor = Color.FromArgb(109, 109, 109);
        /// <summary>
        /// Green and gray borders repeat the darker gradient colour, while the yellow border
        /// matches neither yellow gradient colour.
        /// </summary>
        private static readonly Color YellowBorderColor = Color.FromArgb(255, 200, 100);
        /// <summary>
        /// Applies the gray theme when the gray flag is set, the green one otherwise.
        /// </summary>
        public static void Initialize(vButton button, bool gray)
        {

            button.StyleKey = "ButtonNewStyle";

            // Customize the button's appearance using the theme system.
            button.Theme = gray ? CreatePrileVelGrayTheme() : CreatePrileVelGreenTheme();

            button.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Returns a new theme on each call, with white text on green fills for the enabled states.
        /// </summary>
        public static ControlTheme CreatePrileVelGreenTheme()
        {
            // Editing a copy leaves the library's default theme untouched; anything not set below
            // keeps its OFFICEBLUE value.
            var theme = ControlTheme.GetDefaultTheme(VIBLEND_THEME.OFFICEBLUE).CreateCopy();

            // Apply the green colors to the theme
            theme.StyleNormal.FillStyle = GreenNormalStyle;
            theme.StyleNormal.BorderColor = GreenBorderColor;
            theme.StyleNormal.TextColor = Color.White;

            theme.StyleHighlight.FillStyle = GreenHighlightStyle;
            theme.StyleHighlight.BorderColor = GreenBorderColor;
            theme.StyleHighlight.TextColor = Color.White;

            // Pressed reuses the highlight fill, so a pressed button looks the same as a
            // highlighted one.
            theme.StylePressed.FillStyle = GreenHighlightStyle;
            theme.StylePressed.BorderColor = GreenBorderColor;
            theme.StylePressed.TextColor = Color.White;

            // The disabled states use the gray fills with light gray text, identical to the gray
            // theme's disabled states, so a disabled button looks the same whichever of the two
            // themes it had.
            theme.StyleDisabled.FillStyle = GrayNormalStyle;
            theme.StyleDisabled.BorderColor = GrayBorderColor;
            theme.StyleDisabled.TextColor = Color.LightGray;

            theme.StyleDisabledPressed.FillStyle = GrayHighlightStyle;
            theme.StyleDisabledPressed.BorderColor = GrayBorderColor;
            theme.StyleDisabledPressed.TextColor = Color.LightGray;

            return theme;
        }
        public static ControlTheme CreatePrileVelGrayTheme()
        {
            var theme = ControlTheme.GetDefaultTheme(VIBLEND_THEME.OFFICEBLUE).CreateCopy();

            // Apply the gray colors to the theme
            theme.StyleNormal.FillStyle = GrayNormalStyle;
            theme.StyleNormal.BorderColor = GrayBorderColor;
            theme.StyleNormal.TextColor = Color.White;

            theme.StyleHighlight.FillStyle = GrayHighlightStyle;
            theme.StyleHighlight.BorderColor = GrayBorderColor;
            theme.StyleHighlight.TextColor = Color.White;

            theme.StylePressed.FillStyle = GrayHighlightStyle;
            theme.StylePressed.BorderColor = GrayBorderColor;
            theme.StylePressed.TextColor = Color.White;

            // Same fills and border as the enabled states, so a disabled gray button differs from
            // an enabled one only by its light gray text instead of white.
            theme.StyleDisabled.FillStyle = GrayNormalStyle;
            theme.StyleDisabled.BorderColor = GrayBorderColor;
            theme.StyleDisabled.TextColor = Color.LightGray;

            theme.StyleDisabledPressed.FillStyle = GrayHighlightStyle;
            theme.StyleDisabledPressed.BorderColor = GrayBorderColor;
            theme.StyleDisabledPressed.TextColor = Color.LightGray;

            return theme;
        }
        public static ControlTheme CreatePrileVelYellowTheme()
        {
           
            // Black text on yellow fills; the disabled states keep the yellow fills and border and
            // switch to gray text, so, as in the gray theme, only the text colour marks a disabled
            // button.
            var theme = ControlTheme.GetDefaultTheme(VIBLEND_THEME.OFFICEBLUE).CreateCopy();

            // Apply the yellow colors to the theme
            theme.StyleNormal.FillStyle = YellowNormalStyle;
            theme.StyleNormal.BorderColor = YellowBorderColor;
            theme.StyleNormal.TextColor = Color.Black;

            theme.StyleHighlight.FillStyle = YellowHighlightStyle;
            theme.StyleHighlight.BorderColor = YellowBorderColor;
            theme.StyleHighlight.TextColor = Color.Black;

            theme.StylePressed.FillStyle = YellowHighlightStyle;
            theme.StylePressed.BorderColor = YellowBorderColor;
            theme.StylePressed.TextColor = Color.Black;

            theme.StyleDisabled.FillStyle = YellowNormalStyle;
            theme.StyleDisabled.BorderColor = YellowBorderColor;
            theme.StyleDisabled.TextColor = Color.Gray;

            theme.StyleDisabledPressed.FillStyle = YellowHighlightStyle;
            theme.StyleDisabledPressed.BorderColor = YellowBorderColor;
            theme.StyleDisabledPressed.TextColor = Color.Gray;

            return theme;
        }


    }


}
