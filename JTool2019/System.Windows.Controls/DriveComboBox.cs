/*
 * Fills the drop-down once, at construction, with one icon item per drive; each item's Tag is the
 * drive's root name. Drive and the selection mirror each other, one driving the other.
 */
using System.IO;
using System.Linq;
using JTool.Internal;

namespace System.Windows.Controls
{
    /// <summary>
    /// Lists the drives with their icons; <see cref="Drive"/> is the selected drive's name.
    /// </summary>
    public class DriveComboBox : ComboBox
    {
        public static readonly DependencyProperty DriveProperty = DependencyProperty.Register(nameof(Drive), typeof(string), typeof(DriveComboBox), new FrameworkPropertyMetadata(null, Drive_Changed));

        public DriveComboBox()
        {
            var icons = new IconFactory();
            // The DriveType value is cast straight to IconFactoryType, whose first seven values
            // match it. A volume label is read only from a ready drive.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
                Items.Add(icons.GetItem((IconFactoryType)drive.DriveType, drive.IsReady ? $"{drive.Name} [{drive.VolumeLabel}]" : drive.Name, drive.Name, 0));
            Drive = System.IO.Path.GetPathRoot(Environment.CurrentDirectory);
        }

        public string Drive
        {
            get { return (string)GetValue(DriveProperty); }
            set { SetValue(DriveProperty, value); }
        }

        static void Drive_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DriveComboBox)d;
            // The match ignores case, so "c:\" selects the item tagged "C:\". With no match the
            // selection clears, and OnSelectionChanged then sets Drive to null.
            box.SelectedItem = box.Items.Cast<FrameworkElement>().FirstOrDefault(item => string.Equals((string)item.Tag, (string)e.NewValue, StringComparison.OrdinalIgnoreCase));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Writing the item's own Tag back re-runs Drive_Changed, which selects the same item
            // again, so the exchange stops there.
            Drive = (string)(SelectedItem as FrameworkElement)?.Tag;
        }
    }
}
