/*
 * Derives a set of theme colours from two base colours, set at construction or later. Nothing is
 * cached: each shade is recomputed from PrimaryColor or SecondaryColor at each read through
 * ColorExtension.ToHsl and FromHsl. A change to either base therefore shows at once in every
 * derived property, including the Mixed ones.
 */
using System.Windows;
using System.Windows.Media;

namespace JTool.Media
{
    /// <summary>
    /// A palette of two colours and their half-and-half mix. Each shade keeps its colour's hue,
    /// saturation and alpha at a set HSL lightness; all are computed when read.
    /// </summary>
    public class Coloration
    {
        public Coloration(Color primary, Color secondary)
        {
            PrimaryColor = primary;
            SecondaryColor = secondary;
        }

        public Color PrimaryColor { get; set; }
        public Color SecondaryColor { get; set; }
        /// <summary>
        /// The Mixed shades below are built on this value, so they follow a change to either base.
        /// </summary>
        public Color MixedColor => PrimaryColor.Mix(SecondaryColor, 0.5);

        public Color PrimaryGlossyColor => Glossy(PrimaryColor);
        /// <summary>
        /// The same five lightness levels are used for each of the three colours. They run from
        /// 0.95 for a near-white background down to 0.1 for near-black text.
        /// </summary>
        public Color PrimaryBackgroundColor => Shade(PrimaryColor, 0.95);
        public Color PrimaryTextColor => Shade(PrimaryColor, 0.1);
        public Color PrimaryBrightColor => Shade(PrimaryColor, 0.8);
        public Color PrimaryMiddleColor => Shade(PrimaryColor, 0.5);
        public Color PrimaryDarkColor => Shade(PrimaryColor, 0.25);

        public Color SecondaryGlossyColor => Glossy(SecondaryColor);
        public Color SecondaryBackgroundColor => Shade(SecondaryColor, 0.95);
        public Color SecondaryTextColor => Shade(SecondaryColor, 0.1);
        public Color SecondaryBrightColor => Shade(SecondaryColor, 0.8);
        public Color SecondaryMiddleColor => Shade(SecondaryColor, 0.5);
        public Color SecondaryDarkColor => Shade(SecondaryColor, 0.25);

        public Color MixedGlossyColor => Glossy(MixedColor);
        public Color MixedBackgroundColor => Shade(MixedColor, 0.95);
        public Color MixedTextColor => Shade(MixedColor, 0.1);
        public Color MixedBrightColor => Shade(MixedColor, 0.8);
        public Color MixedMiddleColor => Shade(MixedColor, 0.5);
        public Color MixedDarkColor => Shade(MixedColor, 0.25);

        /// <summary>
        /// Only the input's lightness is dropped; hue, saturation and alpha carry over. A grey,
        /// with saturation 0, stays grey at every level.
        /// </summary>
        static Color Shade(Color color, double lightness)
        {
            var (h, s, _) = ColorExtension.ToHsl(color);
            return ColorExtension.FromHsl(color.A, h, s, lightness);
        }

        /// <summary>
        /// Full saturation at lightness 0.6.
        /// </summary>
        static Color Glossy(Color color)
        {
            // Both saturation and lightness of the input are discarded, so any two colours of one
            // hue and alpha give the same glossy colour.
            return ColorExtension.FromHsl(color.A, ColorExtension.ToHsl(color).H, 1, 0.6);
        }
    }
}
