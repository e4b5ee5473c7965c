/*
 * A window for trying out color utilities. Two source colors live in one Coloration and are picked
 * by dialog or at random. Every change to them goes through CalculateColor, which repaints all
 * preview swatches and labels from those two colors. Slider handlers recompute only their own
 * previews through CalculateColorX, CalculateColorY and CalculateColorR, which CalculateColor also
 * calls so slider-based results follow the source colors. Previews change the Color of the
 * SolidColorBrush already on each element instead of assigning new brushes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace JToolTest
{
    public partial class ColorTest : Window
    {
        /// <summary>
        /// The Random handlers share this generator. Random.Next(int.MinValue, int.MaxValue) has an
        /// exclusive upper bound, so any Int32 except int.MaxValue, negatives included, can come
        /// out.
        /// </summary>
        Random _r = new Random();
        /// <summary>
        /// Holds the two source colors that every preview reads. After setting PrimaryColor or
        /// SecondaryColor, call CalculateColor or the swatches keep showing old results.
        /// </summary>
        JTool.Media.Coloration _color = new JTool.Media.Coloration(ColorExtension.FromString("#e2c0c0"), ColorExtension.FromString("#c4bcdf"));

        public ColorTest()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because CalculateColor writes to named elements
            // that exist only once it has run.
            CalculateColor();
        }


        void Color1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The left button opens ColorPickerDialog; right, middle or any other button opens
            // ColorDialog, and both are used through IColorDialog.
            IColorDialog dialog = e.ChangedButton is MouseButton.Left ? (IColorDialog)new ColorPickerDialog() : new ColorDialog();

            // The dialog starts from the current primary color.
            dialog.Color = this._color.PrimaryColor;

            // ShowDialog returns bool?, and only true commits. False or null, as on cancel or
            // close, keeps the old color and skips the repaint.
            if (dialog.ShowDialog() == true)
            {
                this._color.PrimaryColor = dialog.Color;
                this.CalculateColor();
            }
        }

        void Color2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same dialog choice as Color1_MouseUp, applied here to the secondary color.
            IColorDialog dialog = e.ChangedButton is MouseButton.Left ? (IColorDialog)new ColorPickerDialog() : new ColorDialog();

            dialog.Color = this._color.SecondaryColor;

            if (dialog.ShowDialog() == true)
            {
                this._color.SecondaryColor = dialog.Color;
                this.CalculateColor();
            }
        }

        void Random1_Click(object sender, RoutedEventArgs e)
        {
            this._color.PrimaryColor = ColorExtension.FromArgb(this._r.Next(int.MinValue, int.MaxValue));
            this.CalculateColor();
        }

        void Random2_Click(object sender, RoutedEventArgs e)
        {
            this._color.SecondaryColor = ColorExtension.FromArgb(this._r.Next(int.MinValue, int.MaxValue));
            this.CalculateColor();
        }

        void RandomAll_Click(object sender, RoutedEventArgs e)
        {
            // Three bytes for red, green and blue. Color.FromRgb sets alpha to 255, so both colors
            // from this handler are opaque.
            byte[] buffer = new byte[3];

            this._r.NextBytes(buffer);
            this._color.PrimaryColor = Color.FromRgb(buffer[0], buffer[1], buffer[2]);
            // Reusing the buffer is harmless because FromRgb already received the first three
            // bytes as separate values.
            this._r.NextBytes(buffer);
            this._color.SecondaryColor = Color.FromRgb(buffer[0], buffer[1], buffer[2]);

            this.CalculateColor();
        }

        void X_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Recomputes only the previews that depend on this slider instead of the whole window.
            CalculateColorX();
        }

        void Y_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            CalculateColorY();
        }

        void R_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            CalculateColorR();
        }



        /// <summary>
        /// Refreshes every preview from PrimaryColor and SecondaryColor. Each target element's
        /// Background or Foreground must be a SolidColorBrush, since the as cast gives null for
        /// anything else and the assignment then throws.
        /// </summary>
        void CalculateColor()
        {
            (color1.Background as SolidColorBrush).Color = this._color.PrimaryColor;
            (color2.Background as SolidColorBrush).Color = this._color.SecondaryColor;

            (bright1Flag.Content, bright1Value.Content) = ColorExtension.GetBrightestTricolor(this._color.PrimaryColor);
            (bright2Flag.Content, bright2Value.Content) = ColorExtension.GetBrightestTricolor(this._color.SecondaryColor);

            (dark1Flag.Content, dark1Value.Content) = ColorExtension.GetDarkestTricolor(this._color.PrimaryColor);
            (dark2Flag.Content, dark2Value.Content) = ColorExtension.GetDarkestTricolor(this._color.SecondaryColor);

            (invert1.Background as SolidColorBrush).Color = ColorExtension.Invert(this._color.PrimaryColor);
            (invert2.Background as SolidColorBrush).Color = ColorExtension.Invert(this._color.SecondaryColor);

            (complementary1.Background as SolidColorBrush).Color = ColorExtension.Complementary(this._color.PrimaryColor);
            (complementary2.Background as SolidColorBrush).Color = ColorExtension.Complementary(this._color.SecondaryColor);

            (desaturate1.Background as SolidColorBrush).Color = ColorExtension.Desaturate(this._color.PrimaryColor);
            (desaturate2.Background as SolidColorBrush).Color = ColorExtension.Desaturate(this._color.SecondaryColor);

            (grayscale1.Background as SolidColorBrush).Color = ColorExtension.Grayscale(this._color.PrimaryColor);
            (grayscale2.Background as SolidColorBrush).Color = ColorExtension.Grayscale(this._color.SecondaryColor);


            // One out variable serves both Add and Subtract. Each flag is shown right after its
            // own call because the next call overwrites it.
            TricolorFlag flag;

            (add.Background as SolidColorBrush).Color = this._color.PrimaryColor.Add(this._color.SecondaryColor, out flag);
            addOverflow.Content = flag;

            (sub.Background as SolidColorBrush).Color = this._color.PrimaryColor.Subtract(this._color.SecondaryColor, out flag);
            subUnderflow.Content = flag;

            (multipy.Background as SolidColorBrush).Color = this._color.PrimaryColor.Multiply(this._color.SecondaryColor);


            // The slider-based previews also use the source colors, so they are redone after every
            // color change.
            CalculateColorX();
            CalculateColorY();
            CalculateColorR();


            CalculateDifference();



            (mixed.Background as SolidColorBrush).Color = this._color.MixedColor;

            (glossy1.Background as SolidColorBrush).Color = this._color.PrimaryGlossyColor;
            (glossy2.Background as SolidColorBrush).Color = this._color.SecondaryGlossyColor;
            (glossy3.Background as SolidColorBrush).Color = this._color.MixedGlossyColor;

            (bg1.Background as SolidColorBrush).Color = this._color.PrimaryBackgroundColor;
            (bg2.Background as SolidColorBrush).Color = this._color.SecondaryBackgroundColor;
            (bg3.Background as SolidColorBrush).Color = this._color.MixedBackgroundColor;
            (fg1.Foreground as SolidColorBrush).Color = this._color.PrimaryTextColor;
            (fg2.Foreground as SolidColorBrush).Color = this._color.SecondaryTextColor;
            (fg3.Foreground as SolidColorBrush).Color = this._color.MixedTextColor;

            (bright1.Background as SolidColorBrush).Color = this._color.PrimaryBrightColor;
            (bright2.Background as SolidColorBrush).Color = this._color.SecondaryBrightColor;
            (bright3.Background as SolidColorBrush).Color = this._color.MixedBrightColor;
            (middle1.Background as SolidColorBrush).Color = this._color.PrimaryMiddleColor;
            (middle2.Background as SolidColorBrush).Color = this._color.SecondaryMiddleColor;
            (middle3.Background as SolidColorBrush).Color = this._color.MixedMiddleColor;
            (dark1.Background as SolidColorBrush).Color = this._color.PrimaryDarkColor;
            (dark2.Background as SolidColorBrush).Color = this._color.SecondaryDarkColor;
            (dark3.Background as SolidColorBrush).Color = this._color.MixedDarkColor;
        }

        /// <summary>
        /// Adds and subtracts (byte)x.Value on PrimaryColor with AlphaCalculation.SecondAlpha and
        /// shows the TricolorFlag each call reports.
        /// </summary>
        void CalculateColorX()
        {
            TricolorFlag flag;

            (addX.Background as SolidColorBrush).Color = this._color.PrimaryColor.Add((byte)x.Value, out flag, AlphaCalculation.SecondAlpha);
            addXOverflow.Content = flag;

            // Returns early when subX is not yet assigned, as when this runs before every named
            // element exists. The add preview above is still updated.
            if (subX is null) return;
            (subX.Background as SolidColorBrush).Color = this._color.PrimaryColor.Subtract((byte)x.Value, out flag, AlphaCalculation.SecondAlpha);
            subXUnderflow.Content = flag;
        }

        /// <summary>
        /// Passes y.Value to Multiply as a double, unlike the byte cast in CalculateColorX, and
        /// shows the flag Multiply reports.
        /// </summary>
        void CalculateColorY()
        {
            TricolorFlag flag;

            (multipyY.Background as SolidColorBrush).Color = this._color.PrimaryColor.Multiply(y.Value, out flag, AlphaCalculation.SecondAlpha);
            multipyYOverflow.Content = flag;
        }

        /// <summary>
        /// Only this swatch depends on r.Value, which goes straight to Mix together with the
        /// secondary color.
        /// </summary>
        void CalculateColorR()
        {
            (mix.Background as SolidColorBrush).Color = this._color.PrimaryColor.Mix(this._color.SecondaryColor, r.Value);
        }

        void CalculateDifference()
        {
            // Each difference is formatted with P2, which multiplies by 100 and keeps two
            // decimals: 0.1234 shows as 12.34 with a culture-dependent percent sign.
            diffRGB.Content = this._color.PrimaryColor.RgbDifference(this._color.SecondaryColor).ToString("P2");
            diffARGB.Content = this._color.PrimaryColor.ArgbDifference(this._color.SecondaryColor).ToString("P2");
            diffHSL.Content = this._color.PrimaryColor.HslDifference(this._color.SecondaryColor).ToString("P2");
        }

    }
}
