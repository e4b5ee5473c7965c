using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// A colour picker: a swatch, sliders for A, R, G and B, and the colour as #AARRGGBB text,
    /// all kept in step.
    /// </summary>
    public partial class ColorPickerDialog : Window, IColorDialog
    {
        /// <summary>
        /// Set while the text moves the sliders, so they do not rewrite the text being typed.
        /// </summary>
        bool _fromText;

        public ColorPickerDialog()
        {
            InitializeComponent();
            Color = Colors.White;
        }

        public Color Color
        {
            get { return Color.FromArgb((byte)a.Value, (byte)r.Value, (byte)g.Value, (byte)b.Value); }
            set { text.Text = value.ToString(); }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The sliders are created before the swatch's brush is set and before the text box.
            if (text == null) return;
            swatch.Fill = new SolidColorBrush(Color);
            if (!_fromText) text.Text = Color.ToString();
        }

        private void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            Color color;
            try
            {
                color = ColorExtension.FromString(text.Text);
            }
            catch (FormatException)
            {
                // Ignored while what is typed is not a colour.
                return;
            }
            _fromText = true;
            a.Value = color.A;
            r.Value = color.R;
            g.Value = color.G;
            b.Value = color.B;
            _fromText = false;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
