using System.Windows.Markup;

namespace System.Windows
{
    /// <summary>
    /// Extensions for <see cref="UIElement"/>.
    /// </summary>
    public static class UIElementExtension
    {
        /// <summary>
        /// A deep copy written out with XamlWriter and read back, so the copy has no parent.
        /// </summary>
        public static UIElement Clone(this UIElement element)
        {
            return (UIElement)XamlReader.Parse(XamlWriter.Save(element));
        }
    }
}
