/*
 * Rebuilds ItemsSource whenever Path or Pattern changes, both through Files_Changed. Each pattern
 * is matched on its own; the file names are then merged, duplicates dropped and the result sorted.
 */
using System.IO;
using System.Linq;

namespace System.Windows.Controls
{
    /// <summary>
    /// Lists the names of the files in <see cref="Path"/> that match <see cref="Pattern"/>, in
    /// name order.
    /// </summary>
    public class FileListBox : ListBox
    {
        public static readonly DependencyProperty PathProperty = DependencyProperty.Register(nameof(Path), typeof(string), typeof(FileListBox), new FrameworkPropertyMetadata(null, Files_Changed));
        /// <summary>
        /// Defaults to *.*, so a new list shows every file in Path.
        /// </summary>
        public static readonly DependencyProperty PatternProperty = DependencyProperty.Register(nameof(Pattern), typeof(string), typeof(FileListBox), new FrameworkPropertyMetadata("*.*", Files_Changed));

        public FileListBox()
        {
            // Setting Path here runs Files_Changed for the current directory.
            Path = Environment.CurrentDirectory;
        }

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        /// <summary>
        /// The file patterns, separated by ";".
        /// </summary>
        public string Pattern
        {
            get { return (string)GetValue(PatternProperty); }
            set { SetValue(PatternProperty, value); }
        }

        static void Files_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var list = (FileListBox)d;
            // A null Pattern counts as empty. For "*.txt; *.log" each trimmed piece goes to
            // Directory.GetFiles separately, and a name matched by both appears once. An exception
            // from GetFiles for a missing or unreadable Path passes to whoever set the property.
            list.ItemsSource = (list.Pattern ?? "").Split(';').SelectMany(pattern => Directory.GetFiles(list.Path, pattern.Trim()))
                .Select(System.IO.Path.GetFileName).Distinct().OrderBy(name => name).ToList();
        }
    }
}
