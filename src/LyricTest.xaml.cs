/*
 * Loads an LRC file into a single DynamicLyric, shows its lines in a list and its properties in a
 * property grid. It then lets the user save, look up a line by time, calibrate, and shift
 * individual timestamps earlier or later. Each editing action works on _lyric and then reassigns
 * view.ItemsSource so the list shows the current data.
 */
using System.Linq;
using System.Windows;
using JTool.Media.Lyrics;
using Microsoft.Win32;

namespace JToolTest
{
    /// <summary>
    /// LyricTest.xaml 的交互逻辑
    /// </summary>
    public partial class LyricTest : Window
    {
        readonly OpenFileDialog openDialog = new OpenFileDialog { Filter = "Lyric (*.lrc)|*.lrc|Text (*.txt)|*.txt|All Files|*.*" };
        readonly SaveFileDialog saveDialog = new SaveFileDialog { Filter = "Lyric (*.lrc)|*.lrc|Text (*.txt)|*.txt|All Files|*.*" };
        /// <summary>
        /// Replaced by nothing: loading reuses this one instance, so every handler sees the same
        /// lyric.
        /// </summary>
        DynamicLyric _lyric = new DynamicLyric();

        public LyricTest()
        {
            InitializeComponent();
        }

        private void load_Click(object sender, RoutedEventArgs e)
        {
            if (openDialog.ShowDialog() == true)
                if (_lyric.LoadFromLrc(openDialog.FileName))
                {
                    view.ItemsSource = _lyric.Lyrics;
                    propertyGrid.SelectedObject = _lyric;
                }
        }

        private void save_Click(object sender, RoutedEventArgs e)
        {
            // An empty list means nothing has been loaded, so no save dialog is shown.
            if (view.Items.Count == 0) return;
            if (saveDialog.ShowDialog() == true)
                MessageBox.Show(_lyric.SaveToLrc(saveDialog.FileName, compress.IsChecked.Value, true) ? "Successful!" : "Failed...");
        }

        private void query_Click(object sender, RoutedEventArgs e)
        {
            if (view.Items.Count == 0) return;
            // The parsed integer is used directly as the key of the lyric's indexer; non-numeric
            // input only shows a message.
            if (int.TryParse(time.Text, out int t))
                result.Content = _lyric[t];
            else
                result.Content = "Invalid time";
        }

        private void calibrate_Click(object sender, RoutedEventArgs e)
        {
            _lyric.CalibrateTimestamp();
            // ItemsSource is reassigned, and the grid reselected, so both show the calibrated
            // data.
            view.ItemsSource = _lyric.Lyrics;
            propertyGrid.SelectedObject = _lyric;
        }

        private void earlier_Click(object sender, RoutedEventArgs e)
        {
            if (view.SelectedIndex < 0) return;
            // Fetches the selected line by walking Lyrics to the view's index, which relies on the
            // list showing the lines in the same order.
            var l = _lyric.Lyrics.Skip(view.SelectedIndex).Take(1).First();
            // Shifts the line with that timestamp by -100; later_Click uses +100 for the opposite
            // direction.
            _lyric.AdjustTime(l.Timestamp, -100);
            view.ItemsSource = _lyric.Lyrics;
        }

        private void later_Click(object sender, RoutedEventArgs e)
        {
            if (view.SelectedIndex < 0) return;
            var l = _lyric.Lyrics.Skip(view.SelectedIndex).Take(1).First();
            _lyric.AdjustTime(l.Timestamp, 100);
            view.InvalidateVisual();
            view.ItemsSource = _lyric.Lyrics;
        }
    }
}
