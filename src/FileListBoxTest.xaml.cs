using System.Windows;

#pragma warning disable

namespace JToolTest
{
    /// <summary>
    /// FileListBoxTest.xaml 的交互逻辑
    /// </summary>
    public partial class FileListBox : Window
    {
        public FileListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each radio button points the property grid at one control, so only the checked control's
        /// properties are shown.
        /// </summary>
        private void SelectDrive_Checked(object sender, RoutedEventArgs e)
        {
            this.grid.SelectedObject = this.drive;
        }

        private void SelectDir_Checked(object sender, RoutedEventArgs e)
        {
            this.grid.SelectedObject = this.dir;
        }

        private void SelectFile_Checked(object sender, RoutedEventArgs e)
        {
            this.grid.SelectedObject = this.file;
        }
    }
}
