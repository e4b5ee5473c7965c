/*
 * Rebuilds its whole item list each time Path changes. Path_Changed walks from the folder up
 * through its parents, then adds that folder's direct subfolders. Each item is a panel from
 * IconFactory.GetItem whose Tag holds the full path. A double click reads that Tag back into Path,
 * which starts the rebuild again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using JTool.Internal;

namespace System.Windows.Controls
{
    /// <summary>
    /// Lists the folders from the root down to <see cref="Path"/>, then Path's subfolders; a
    /// double click on a folder makes it the Path.
    /// </summary>
    public class DirListBox : ListBox
    {
        /// <summary>
        /// Pixels per depth level. The folder at position i of the chain is indented i * Indent,
        /// and subfolders go one level past the last.
        /// </summary>
        const double Indent = 12;

        public static readonly DependencyProperty PathProperty = DependencyProperty.Register(nameof(Path), typeof(string), typeof(DirListBox), new FrameworkPropertyMetadata(null, Path_Changed));

        readonly IconFactory _icons = new IconFactory();

        public DirListBox()
        {
            // Setting Path here runs Path_Changed, so the list shows the current directory as soon
            // as the control is built.
            Path = Environment.CurrentDirectory;
        }

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        static void Path_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var list = (DirListBox)d;
            list.Items.Clear();
            var folders = new List<DirectoryInfo>();
            // Inserting at 0 reverses the upward walk, so folders[0] is the root. For C:\a\b the
            // chain is C:\, a and b at indents 0, 12 and 24, with b's subfolders at 36.
            for (var folder = new DirectoryInfo((string)e.NewValue); folder != null; folder = folder.Parent)
                folders.Insert(0, folder);
            for (int i = 0; i < folders.Count; i++)
                list.Items.Add(list._icons.GetItem(IconFactoryType.Open, i == 0 ? folders[i].FullName : folders[i].Name, folders[i].FullName, i * Indent));
            try
            {
                // Only the deepest folder's subfolders are listed, sorted by name.
                foreach (DirectoryInfo folder in folders.Last().GetDirectories().OrderBy(f => f.Name))
                    list.Items.Add(list._icons.GetItem(IconFactoryType.Close, folder.Name, folder.FullName, folders.Count * Indent));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // A folder that cannot be read lists no subfolders.
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A parent item moves Path up the chain. Double-clicking the current folder sets an
            // equal value, which raises no property change and leaves the list as it is.
            if (SelectedItem is FrameworkElement item) Path = (string)item.Tag;
        }
    }
}
