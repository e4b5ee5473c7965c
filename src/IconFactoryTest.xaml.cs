/*
 * A test window that draws one icon for each listed IconFactoryType from a shared IconFactory,
 * each into its own panel. A button gives the factory random stroke and fill colors and then
 * redraws every panel through showPath so the new colors show. Clicking an icon puts a copy of it
 * into the display panel.
 */
using JTool.Internal;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JToolTest
{
    public partial class IconFactoryTest : Window
    {
        /// <summary>
        /// Size is set once here, and every icon that showPath builds uses it.
        /// </summary>
        readonly IconFactory _icon = new IconFactory()
        {
            Size = 50
        };

        public IconFactoryTest()
        {
            InitializeComponent();

            this.showPath();
        }

        #region show

        void showPath()
        {
            // Clearing first stops repeated calls from stacking extra icons in each panel.
            unknown.Children.Clear();
            unknown.Children.Add(this._icon.GetIcon(IconFactoryType.Unknown));

            hdd.Children.Clear();
            hdd.Children.Add(this._icon.GetIcon(IconFactoryType.HDD));

            floopy.Children.Clear();
            floopy.Children.Add(this._icon.GetIcon(IconFactoryType.Floppy));

            disc.Children.Clear();
            disc.Children.Add(this._icon.GetIcon(IconFactoryType.Disc));

            ram.Children.Clear();
            ram.Children.Add(this._icon.GetIcon(IconFactoryType.RAM));

            nas.Children.Clear();
            nas.Children.Add(this._icon.GetIcon(IconFactoryType.NAS));

            noroot.Children.Clear();
            noroot.Children.Add(this._icon.GetIcon(IconFactoryType.NoRoot));

            open.Children.Clear();
            open.Children.Add(this._icon.GetIcon(IconFactoryType.Open));

            close.Children.Clear();
            close.Children.Add(this._icon.GetIcon(IconFactoryType.Close));
        }

        private void Random_Click(object sender, RoutedEventArgs e)
        {
            // Random.Next() returns a value from 0 up to but not including int.MaxValue, so the
            // integers passed to FromArgb are never negative.
            Random r = new Random();

            this._icon.StrokeColor = ColorExtension.FromArgb(r.Next());
            this._icon.FillColor = ColorExtension.FromArgb(r.Next());

            this.showPath();
        }

        private void Icon_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.display.Children.Clear();

            // A copy is shown because the clicked element already sits in its own panel, and a WPF
            // element can have only one parent.
            UIElement icon = (sender as UIElement).Clone();
            // new Point() is (0,0), so the copy's transform origin is its top-left corner.
            icon.RenderTransformOrigin = new Point();
            this.display.Children.Add(icon);
        }

        #endregion
    }
}
