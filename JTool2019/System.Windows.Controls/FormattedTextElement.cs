using System.Globalization;
using System.Windows.Documents;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// The text and font properties that <see cref="OutlinedTextBlock"/> and
    /// <see cref="RubyTextBlock"/> draw with; a change re-measures and redraws.
    /// </summary>
    public abstract class FormattedTextElement : FrameworkElement
    {
        /// <summary>
        /// Text size depends on every one of these properties, so a change must re-measure as well
        /// as redraw.
        /// </summary>
        protected const FrameworkPropertyMetadataOptions Redraw = FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender;

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(FormattedTextElement), new FrameworkPropertyMetadata("", Redraw));
        /// <summary>
        /// AddOwner without new metadata keeps these font properties' inheritance, so a font set on
        /// an ancestor element applies here too.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty = TextElement.FontFamilyProperty.AddOwner(typeof(FormattedTextElement));
        public static readonly DependencyProperty FontSizeProperty = TextElement.FontSizeProperty.AddOwner(typeof(FormattedTextElement));
        public static readonly DependencyProperty FontStyleProperty = TextElement.FontStyleProperty.AddOwner(typeof(FormattedTextElement));
        public static readonly DependencyProperty FontWeightProperty = TextElement.FontWeightProperty.AddOwner(typeof(FormattedTextElement));
        public static readonly DependencyProperty FontStretchProperty = TextElement.FontStretchProperty.AddOwner(typeof(FormattedTextElement));
        /// <summary>
        /// Unlike the font properties, decorations get fresh metadata: no default and Redraw.
        /// </summary>
        public static readonly DependencyProperty TextDecorationsProperty = TextBlock.TextDecorationsProperty.AddOwner(typeof(FormattedTextElement), new FrameworkPropertyMetadata(null, Redraw));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        public TextDecorationCollection TextDecorations
        {
            get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
            set { SetValue(TextDecorationsProperty, value); }
        }

        /// <summary>
        /// The text laid out in this element's font at the given size.
        /// </summary>
        protected FormattedText Format(string text, double size, Brush brush, TextDecorationCollection decorations)
        {
            // Null text is laid out as empty. The size comes from the caller rather than FontSize,
            // so a subclass can lay out text at another size. PixelsPerDip comes from this
            // element's DPI, so glyphs match the display scaling.
            var formatted = new FormattedText(text ?? "", CultureInfo.CurrentUICulture, FlowDirection, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), size, brush, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            // Null decorations leave the text undecorated.
            if (decorations != null) formatted.SetTextDecorations(decorations);
            return formatted;
        }
    }
}
