/*
 * Switches the window background between AliceBlue and Black from a checkbox, by recolouring one
 * brush created in the constructor.
 */
using System.Windows;
using System.Windows.Media;

namespace JToolTest
{
    /// <summary>
    /// RangeBaseTest.xaml 的交互逻辑
    /// </summary>
    public partial class RangeBaseTest : Window
    {
        public RangeBaseTest()
        {
            InitializeComponent();
            // A new brush is unfrozen, so bg_Click can change its Color in place instead of
            // assigning a new brush.
            Background = new SolidColorBrush(Colors.AliceBlue);
        }

        private void bg_Click(object sender, RoutedEventArgs e)
        {
            ((SolidColorBrush)Background).Color = bg.IsChecked.Value ? Colors.Black : Colors.AliceBlue;
        }
    }
}
