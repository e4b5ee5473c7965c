using System.Collections.Generic;
using System.Windows.Controls.RubyAnnotations;
using System.Windows.Controls.RubyAnnotations.Converters;
using System.Windows.Documents;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// Draws <see cref="FormattedTextElement.Text"/> with ruby: <see cref="RubyConverter"/> splits
    /// each line into base text and its ruby, and each ruby is centred over its base.
    /// </summary>
    public class RubyTextBlock : FormattedTextElement
    {
        // The brushes go into the text laid out when measuring, so a new Foreground re-measures.
        public static readonly DependencyProperty ForegroundProperty = TextElement.ForegroundProperty.AddOwner(typeof(RubyTextBlock), new FrameworkPropertyMetadata(Brushes.Black, Redraw | FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty RubyConverterProperty = DependencyProperty.Register(nameof(RubyConverter), typeof(RubyConverter), typeof(RubyTextBlock), new FrameworkPropertyMetadata(RubyConverters.GeneralLyricConverter, Redraw));
        public static readonly DependencyProperty RubyFontSizeProperty = DependencyProperty.Register(nameof(RubyFontSize), typeof(double), typeof(RubyTextBlock), new FrameworkPropertyMetadata(double.NaN, Redraw));
        public static readonly DependencyProperty RubyForegroundProperty = DependencyProperty.Register(nameof(RubyForeground), typeof(Brush), typeof(RubyTextBlock), new FrameworkPropertyMetadata(null, Redraw));
        public static readonly DependencyProperty RubyBaselineOffsetProperty = DependencyProperty.Register(nameof(RubyBaselineOffset), typeof(double), typeof(RubyTextBlock), new FrameworkPropertyMetadata(0.0, Redraw));

        readonly List<(FormattedText Text, Point Origin)> _runs = new List<(FormattedText Text, Point Origin)>();

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public RubyConverter RubyConverter
        {
            get { return (RubyConverter)GetValue(RubyConverterProperty); }
            set { SetValue(RubyConverterProperty, value); }
        }

        /// <summary>
        /// The ruby's size; half the FontSize when not set.
        /// </summary>
        public double RubyFontSize
        {
            get { return (double)GetValue(RubyFontSizeProperty); }
            set { SetValue(RubyFontSizeProperty, value); }
        }

        /// <summary>
        /// The ruby's brush; the Foreground when not set.
        /// </summary>
        public Brush RubyForeground
        {
            get { return (Brush)GetValue(RubyForegroundProperty); }
            set { SetValue(RubyForegroundProperty, value); }
        }

        /// <summary>
        /// How far the ruby is raised above its place over the base text.
        /// </summary>
        public double RubyBaselineOffset
        {
            get { return (double)GetValue(RubyBaselineOffsetProperty); }
            set { SetValue(RubyBaselineOffsetProperty, value); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            _runs.Clear();
            double rubySize = double.IsNaN(RubyFontSize) ? FontSize / 2 : RubyFontSize;
            Brush rubyBrush = RubyForeground ?? Foreground;
            double rubyHeight = Format("", rubySize, rubyBrush, null).Height;
            double lineHeight = Format("", FontSize, Foreground, null).Height;
            // Each line keeps a band for its ruby above the base text, raised ruby included.
            double band = rubyHeight + Math.Max(0, RubyBaselineOffset);
            double width = 0, top = 0;
            foreach (string line in (Text ?? "").Split('\n'))
            {
                double left = 0;
                foreach (var (text, ruby) in RubyConverter.Convert(line.TrimEnd('\r')))
                {
                    FormattedText baseText = Format(text, FontSize, Foreground, TextDecorations);
                    FormattedText rubyText = ruby == null ? null : Format(ruby, rubySize, rubyBrush, null);
                    double segment = Math.Max(baseText.WidthIncludingTrailingWhitespace, rubyText?.WidthIncludingTrailingWhitespace ?? 0);
                    _runs.Add((baseText, new Point(left + (segment - baseText.WidthIncludingTrailingWhitespace) / 2, top + band)));
                    if (rubyText != null)
                        _runs.Add((rubyText, new Point(left + (segment - rubyText.WidthIncludingTrailingWhitespace) / 2, top + band - rubyHeight - RubyBaselineOffset)));
                    left += segment;
                }
                width = Math.Max(width, left);
                top += band + lineHeight;
            }
            return new Size(width, top);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            foreach (var (text, origin) in _runs) drawingContext.DrawText(text, origin);
        }
    }
}
