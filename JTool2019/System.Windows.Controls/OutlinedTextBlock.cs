using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// Draws <see cref="FormattedTextElement.Text"/> as glyphs filled with <see cref="Fill"/> and
    /// outlined with <see cref="Stroke"/>, line breaks kept, sized to the text.
    /// </summary>
    public class OutlinedTextBlock : FormattedTextElement
    {
        /// <summary>
        /// Stroke defaults to null, so by default the glyphs are filled black with no visible
        /// outline.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(nameof(Fill), typeof(Brush), typeof(OutlinedTextBlock), new FrameworkPropertyMetadata(Brushes.Black, Redraw));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(nameof(Stroke), typeof(Brush), typeof(OutlinedTextBlock), new FrameworkPropertyMetadata(null, Redraw));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(nameof(StrokeThickness), typeof(double), typeof(OutlinedTextBlock), new FrameworkPropertyMetadata(1.0, Redraw));

        /// <summary>
        /// Built during measure and drawn during render, so render shows the geometry from the
        /// latest measure.
        /// </summary>
        Geometry _glyphs;

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The available size is ignored. The text never wraps and keeps its own line breaks.
            FormattedText text = Format(Text, FontSize, Fill, TextDecorations);
            // Half the outline lies outside the glyphs, so they start half a stroke in.
            _glyphs = text.BuildGeometry(new Point(StrokeThickness / 2, StrokeThickness / 2));
            // A full stroke is added to each dimension. For example, text 100 wide with
            // StrokeThickness 4 measures 104, with glyphs starting at 2.
            return new Size(text.WidthIncludingTrailingWhitespace + StrokeThickness, text.Height + StrokeThickness);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Fill is passed again because the built geometry carries no brush; the brush given to
            // Format does not colour it.
            drawingContext.DrawGeometry(Fill, new Pen(Stroke, StrokeThickness), _glyphs);
        }
    }
}
