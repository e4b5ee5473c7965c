using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// The Windows Forms colour dialog behind <see cref="IColorDialog"/>. It has no alpha, so its
    /// result is opaque.
    /// </summary>
    public class ColorDialog : IColorDialog
    {
        public Color Color { get; set; }

        public bool? ShowDialog()
        {
            using (var dialog = new Forms.ColorDialog { FullOpen = true, Color = System.Drawing.Color.FromArgb(Color.R, Color.G, Color.B) })
            {
                if (dialog.ShowDialog() != Forms.DialogResult.OK) return false;
                Color = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                return true;
            }
        }
    }
}
