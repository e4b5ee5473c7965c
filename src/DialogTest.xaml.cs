/*
 * Opens font and colour pickers, both the library's WPF dialogs and the Windows Forms ones, and
 * applies the choices to three output elements and to swatch backgrounds. The WPF font dialog
 * starts from oOutput's current font and updates all three outputs. The Windows Forms font dialog
 * updates only oOutput. Each colour dialog starts from the current swatch brush and, on confirm,
 * replaces that brush with a new one. A slider and a combo box set rOutput's ruby baseline offset
 * and its conversion style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.RubyAnnotations.Converters;
using System.Windows.Media;

namespace JToolTest
{
    /// <summary>
    /// DialogTest.xaml 的交互逻辑
    /// </summary>
    public partial class DialogTest : Window
    {
        public DialogTest()
        {
            InitializeComponent();
        }

        private void font_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is seeded from oOutput alone, so the other two outputs are assumed to
            // share its family and size.
            FontDialog dialog = new FontDialog
            {
                Font = oOutput.FontFamily.Source,
                FontSize = oOutput.FontSize
            };
            if (dialog.ShowDialog() == true)
            {
                // Chained assignments give oOutput, rOutput and orOutput the same family, size,
                // style, weight, stretch and decorations.
                oOutput.FontFamily = rOutput.FontFamily = orOutput.FontFamily = new FontFamily(dialog.Font);
                oOutput.FontSize = rOutput.FontSize = orOutput.FontSize = dialog.FontSize;
                oOutput.FontStyle = rOutput.FontStyle = orOutput.FontStyle = dialog.FontStyle;
                oOutput.FontWeight = rOutput.FontWeight = orOutput.FontWeight = dialog.FontWeight;
                oOutput.FontStretch = rOutput.FontStretch = orOutput.FontStretch = dialog.FontStretch;
                oOutput.TextDecorations = rOutput.TextDecorations = orOutput.TextDecorations = dialog.FontEffects;
            }
        }

        private void fontWinForm_Click(object sender, RoutedEventArgs e)
        {
            // Colour, Apply and the font-must-exist check are turned off; only the Font result is
            // read.
            System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog
            {
                FontMustExist = false,
                ShowColor = false,
                ShowApply = false,
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Font font = dialog.Font;
                oOutput.FontFamily = new FontFamily(font.Name);
                oOutput.FontSize = font.Size;
                // A Windows Forms font has only bold and italic flags. Style therefore maps to
                // Italic or Normal, weight to Bold or Normal, and stretch is reset to Normal.
                oOutput.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
                oOutput.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Normal;
                oOutput.FontStretch = FontStretches.Normal;
                // Strikeout and Underline give four cases: both yields a collection holding the
                // two decorations, either one alone yields that decoration, and neither yields
                // null, meaning no decoration.
                oOutput.TextDecorations = font.Strikeout ?
                    (font.Underline ? new TextDecorationCollection { TextDecorations.Strikethrough, TextDecorations.Underline } : TextDecorations.Strikethrough) :
                    (font.Underline ? TextDecorations.Underline : null);
            }
        }

        private void color_Click(object sender, RoutedEventArgs e)
        {
            // Requires color.Background to be a SolidColorBrush; with any other brush the as-cast
            // returns null and reading Color throws.
            ColorPickerDialog dialog = new ColorPickerDialog
            {
                Color = (color.Background as SolidColorBrush).Color,
            };
            if (dialog.ShowDialog() == true)
                color.Background = new SolidColorBrush(dialog.Color);
        }

        private void outlineColor_Click(object sender, RoutedEventArgs e)
        {
            ColorPickerDialog dialog = new ColorPickerDialog
            {
                Color = (outlineColor.Background as SolidColorBrush).Color,
            };
            if (dialog.ShowDialog() == true)
                outlineColor.Background = new SolidColorBrush(dialog.Color);
        }

        private void rubyFont_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens with its own defaults, and only the chosen size is used, as
            // rOutput's ruby text size.
            FontDialog dialog = new FontDialog();
            if (dialog.ShowDialog() == true)
                rOutput.RubyFontSize = dialog.FontSize;
        }

        private void rubyColor_Click(object sender, RoutedEventArgs e)
        {
            ColorPickerDialog dialog = new ColorPickerDialog { Color = (rubyColor.Background as SolidColorBrush).Color };
            if (dialog.ShowDialog() == true)
                rubyColor.Background = new SolidColorBrush(dialog.Color);
        }

        private void colorWinForm_Click(object sender, RoutedEventArgs e)
        {
            // FullOpen makes the dialog open with its custom-colour section already expanded.
            System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog { FullOpen = true };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                color.Background = new SolidColorBrush(ColorExtension.FromArgb(dialog.Color.ToArgb()));
        }

        private void offset_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is passed straight through as the ruby baseline offset.
            rOutput.RubyBaselineOffset = e.NewValue;
        }

        private void converter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the XAML is still loading, before rOutput is
            // assigned, so the handler returns early in that case.
            if (rOutput == null) return;
            switch (converter.SelectedIndex)
            {
                case 1:
                    rOutput.RubyConverter = RubyConverters.AozoraBunkoStyleConverter;
                    break;
                case 2:
                    rOutput.RubyConverter = RubyConverters.ShinChoShaStyleConverter;
                    break;
                case 3:
                    rOutput.RubyConverter = RubyConverters.JisX4052StandardConverter;
                    break;
                case 4:
                    rOutput.RubyConverter = RubyConverters.UnicodeConverter;
                    break;
                // Index 0, and any other unmatched index such as -1 when nothing is selected,
                // falls back to the general lyric converter.
                default: // case 0:
                    rOutput.RubyConverter = RubyConverters.GeneralLyricConverter;
                    break;
            }
        }
    }
}
