using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace JTool.Internal
{
    /// <summary>
    /// Draws the icons of drives and folders as path shapes, outlined in
    /// <see cref="StrokeColor"/> and filled with <see cref="FillColor"/>.
    /// </summary>
    public class IconFactory
    {
        /// <summary>
        /// The icon's width and height in px.
        /// </summary>
        public double Size { get; set; } = 16;
        public Color StrokeColor { get; set; } = Colors.DimGray;
        public Color FillColor { get; set; } = Colors.LightSteelBlue;

        /// <summary>
        /// A new drawing of the kind at each call. Each picture is a filled shape and the lines
        /// drawn over it, on a 32 by 32 grid.
        /// </summary>
        public UIElement GetIcon(IconFactoryType type)
        {
            const string drive = "M3,9 H29 V23 H3 Z";
            switch (type)
            {
                case IconFactoryType.HDD:
                    return Draw(drive, "M7,18 H18 M24,17.5 A1.5,1.5 0 1 1 24,17.49");
                case IconFactoryType.Floppy:
                    return Draw("M5,4 H24 L28,8 V28 H5 Z", "M10,4 V12 H22 V4 M9,18 H24 V28 H9 Z");
                case IconFactoryType.Disc:
                    return Draw("F0 M16,3 A13,13 0 1 1 15.99,3 Z M16,13 A3,3 0 1 1 15.99,13 Z", "M16,8 A8,8 0 0 1 24,16");
                case IconFactoryType.RAM:
                    return Draw("M3,10 H29 V21 H3 Z", "M7,21 V26 M11,21 V26 M15,21 V26 M19,21 V26 M23,21 V26 M27,21 V26 M7,13 H13 V18 H7 Z M17,13 H23 V18 H17 Z");
                case IconFactoryType.NAS:
                    return Draw("M3,4 H29 V17 H3 Z", "M16,17 V23 M5,23 H27 M5,23 V28 M27,23 V28 M22,13 H25");
                case IconFactoryType.NoRoot:
                    return Draw(drive, "M4,5 L28,27 M28,5 L4,27");
                case IconFactoryType.Open:
                    return Draw("M3,27 V6 H12 L14,8 H25 V13 H30 L26,27 Z", "M3,27 L8,13 H25");
                case IconFactoryType.Close:
                    return Draw("M3,6 H12 L14,8 H29 V27 H3 Z", "M3,12 H29");
                default:
                    return Draw(drive, "M13,14 A3,3 0 1 1 16,17 V19 M16,21 V22");
            }
        }

        /// <summary>
        /// A list item: the icon of the kind and a text, indented by <paramref name="indent"/> px,
        /// with <paramref name="tag"/> as its Tag.
        /// </summary>
        internal FrameworkElement GetItem(IconFactoryType type, string text, string tag, double indent)
        {
            var item = new StackPanel { Orientation = Orientation.Horizontal, Tag = tag, Margin = new Thickness(indent, 0, 0, 0) };
            item.Children.Add(GetIcon(type));
            item.Children.Add(new TextBlock { Text = text, Margin = new Thickness(4, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center });
            return item;
        }

        UIElement Draw(string shape, string lines)
        {
            Brush stroke = new SolidColorBrush(StrokeColor), fill = new SolidColorBrush(FillColor);
            var canvas = new Canvas { Width = 32, Height = 32 };
            canvas.Children.Add(new Path { Data = Geometry.Parse(shape), Fill = fill, Stroke = stroke, StrokeThickness = 1.5 });
            canvas.Children.Add(new Path { Data = Geometry.Parse(lines), Stroke = stroke, StrokeThickness = 1.5 });
            return new Viewbox { Width = Size, Height = Size, Child = canvas };
        }
    }
}
