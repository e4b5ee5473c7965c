using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// A dialog that lets the user choose a colour.
    /// </summary>
    public interface IColorDialog
    {
        /// <summary>
        /// The colour shown when the dialog opens, and the choice after it is confirmed.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// True when the user confirmed a colour.
        /// </summary>
        bool? ShowDialog();
    }
}
