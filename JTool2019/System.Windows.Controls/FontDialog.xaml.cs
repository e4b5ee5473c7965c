using System.Linq;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// A font dialog: family, size, style, weight, stretch and decorations, with a sample of the
    /// choice. The font properties hide the window's own, so the choice never restyles the dialog.
    /// </summary>
    public partial class FontDialog : Window
    {
        static readonly TextDecorationCollection[] _effects = { TextDecorations.Underline, TextDecorations.Strikethrough, TextDecorations.OverLine, TextDecorations.Baseline };

        public FontDialog()
        {
            InitializeComponent();
            family.ItemsSource = Fonts.SystemFontFamilies.Select(f => f.Source).OrderBy(name => name).ToList();
            style.ItemsSource = new[] { FontStyles.Normal, FontStyles.Italic, FontStyles.Oblique };
            weight.ItemsSource = typeof(FontWeights).GetProperties().Select(p => p.GetValue(null)).Distinct().ToList();
            stretch.ItemsSource = typeof(FontStretches).GetProperties().Select(p => p.GetValue(null)).Distinct().ToList();
        }

        /// <summary>
        /// The name of the font family.
        /// </summary>
        public string Font { get; set; } = SystemFonts.MessageFontFamily.Source;
        public new double FontSize { get; set; } = SystemFonts.MessageFontSize;
        public new FontStyle FontStyle { get; set; } = FontStyles.Normal;
        public new FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public new FontStretch FontStretch { get; set; } = FontStretches.Normal;

        /// <summary>
        /// The chosen decorations, or null for none.
        /// </summary>
        public TextDecorationCollection FontEffects { get; set; }

        CheckBox[] EffectBoxes => new[] { underline, strikethrough, overline, baseline };

        /// <summary>
        /// Shows the choice in the controls, and takes the new one when the user confirms it.
        /// </summary>
        public new bool? ShowDialog()
        {
            // The sample holds the choice; the controls then follow it and change it.
            sample.FontFamily = new FontFamily(Font);
            sample.FontSize = FontSize;
            family.SelectedItem = Font;
            if (family.SelectedItem != null) family.ScrollIntoView(Font);
            size.Text = FontSize.ToString();
            style.SelectedItem = FontStyle;
            weight.SelectedItem = FontWeight;
            stretch.SelectedItem = FontStretch;
            for (int i = 0; i < _effects.Length; i++)
                EffectBoxes[i].IsChecked = FontEffects?.Any(effect => effect.Location == _effects[i][0].Location) == true;
            Choice_Changed(null, null);
            return base.ShowDialog();
        }

        private void Choice_Changed(object sender, RoutedEventArgs e)
        {
            if (family.SelectedItem != null) sample.FontFamily = new FontFamily((string)family.SelectedItem);
            if (double.TryParse(size.Text, out double value) && value > 0) sample.FontSize = value;
            if (style.SelectedItem != null) sample.FontStyle = (FontStyle)style.SelectedItem;
            if (weight.SelectedItem != null) sample.FontWeight = (FontWeight)weight.SelectedItem;
            if (stretch.SelectedItem != null) sample.FontStretch = (FontStretch)stretch.SelectedItem;
            var effects = new TextDecorationCollection(EffectBoxes.Zip(_effects, (box, effect) => box.IsChecked == true ? effect : new TextDecorationCollection()).SelectMany(effect => effect));
            sample.TextDecorations = effects.Count > 0 ? effects : null;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            Font = sample.FontFamily.Source;
            FontSize = sample.FontSize;
            FontStyle = sample.FontStyle;
            FontWeight = sample.FontWeight;
            FontStretch = sample.FontStretch;
            FontEffects = sample.TextDecorations;
            DialogResult = true;
        }
    }
}
