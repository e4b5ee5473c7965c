/*
 * Assigns controls from this window's XAML to a BorderlessWindowHelper's roles: the title, the
 * minimize, maximize and close buttons, and eight edge and corner slots. The controls are of many
 * unrelated types, and the helper is built right after the XAML content loads.
 */
using JTool.Helpers;
using System.Windows;

namespace JToolTest
{
    /// <summary>
    /// BorderlessTest.xaml 的交互逻辑
    /// </summary>
    public partial class BorderlessTest : Window
    {
        /// <summary>
        /// Kept in a field, so the window holds a reference to the helper for its whole lifetime.
        /// </summary>
        BorderlessWindowHelper _helper;

        public BorderlessTest()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the named controls passed to the helper
            // are only created there.
            InitializeHelper();
        }

        void InitializeHelper()
        {
            _helper = new BorderlessWindowHelper(this)
            {
                Title = titleLabel,

                Minimize = minimizeFrame,
                Maximize = maximizeRectangle,
                Close = closeExpander,

                TopBorder = topTextBlock,
                BottomBorder = bottomProgressBar,
                LeftBorder = leftBorder,
                RightBorder = rightButton,

                TopLeftCorner = topLeftEllipse,
                BottomLeftCorner = bottomLeftSlider,
                TopRightCorner = topRightRadioButton,
                BottomRightCorner = bottomRightCheckBox
            };
        }
    }
}
