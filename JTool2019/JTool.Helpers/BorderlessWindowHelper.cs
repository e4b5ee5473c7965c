using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace JTool.Helpers
{
    /// <summary>
    /// Takes a window's system frame away, still resizable, and lets any elements stand in for
    /// its title, caption buttons, edges and corners. The elements are hooked through their
    /// Preview events, so controls that handle the mouse themselves serve too.
    /// </summary>
    public class BorderlessWindowHelper
    {
        const int WM_SYSCOMMAND = 0x0112, SC_SIZE = 0xF000;

        readonly Window _window;
        FrameworkElement _title, _minimize, _maximize, _close;
        FrameworkElement _topBorder, _bottomBorder, _leftBorder, _rightBorder;
        FrameworkElement _topLeftCorner, _topRightCorner, _bottomLeftCorner, _bottomRightCorner;

        public BorderlessWindowHelper(Window window)
        {
            _window = window;
            window.WindowStyle = WindowStyle.None;
            window.ResizeMode = ResizeMode.CanResize;
        }

        /// <summary>
        /// Drags the window; a double click maximizes or restores it.
        /// </summary>
        public FrameworkElement Title
        {
            get { return _title; }
            set { _title = value; value.PreviewMouseLeftButtonDown += Title_PreviewMouseLeftButtonDown; }
        }

        public FrameworkElement Minimize
        {
            get { return _minimize; }
            set { _minimize = Caption(value, () => _window.WindowState = WindowState.Minimized); }
        }

        /// <summary>
        /// Maximizes the window, or restores it when it is maximized.
        /// </summary>
        public FrameworkElement Maximize
        {
            get { return _maximize; }
            set { _maximize = Caption(value, ToggleMaximize); }
        }

        public FrameworkElement Close
        {
            get { return _close; }
            set { _close = Caption(value, _window.Close); }
        }

        // The numbers are the WMSZ_ sides that SC_SIZE takes.
        public FrameworkElement TopBorder
        {
            get { return _topBorder; }
            set { _topBorder = Border(value, Cursors.SizeNS, 3); }
        }

        public FrameworkElement BottomBorder
        {
            get { return _bottomBorder; }
            set { _bottomBorder = Border(value, Cursors.SizeNS, 6); }
        }

        public FrameworkElement LeftBorder
        {
            get { return _leftBorder; }
            set { _leftBorder = Border(value, Cursors.SizeWE, 1); }
        }

        public FrameworkElement RightBorder
        {
            get { return _rightBorder; }
            set { _rightBorder = Border(value, Cursors.SizeWE, 2); }
        }

        public FrameworkElement TopLeftCorner
        {
            get { return _topLeftCorner; }
            set { _topLeftCorner = Border(value, Cursors.SizeNWSE, 4); }
        }

        public FrameworkElement TopRightCorner
        {
            get { return _topRightCorner; }
            set { _topRightCorner = Border(value, Cursors.SizeNESW, 5); }
        }

        public FrameworkElement BottomLeftCorner
        {
            get { return _bottomLeftCorner; }
            set { _bottomLeftCorner = Border(value, Cursors.SizeNESW, 7); }
        }

        public FrameworkElement BottomRightCorner
        {
            get { return _bottomRightCorner; }
            set { _bottomRightCorner = Border(value, Cursors.SizeNWSE, 8); }
        }

        void Title_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (e.ClickCount == 2) ToggleMaximize();
            else _window.DragMove();
        }

        void ToggleMaximize()
        {
            _window.WindowState = _window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }

        /// <summary>
        /// Runs <paramref name="action"/> when the left button is released over the element.
        /// </summary>
        static FrameworkElement Caption(FrameworkElement element, Action action)
        {
            element.PreviewMouseLeftButtonUp += (sender, e) =>
            {
                e.Handled = true;
                action();
            };
            return element;
        }

        /// <summary>
        /// Shows the resize cursor over the element and hands a press on to Windows' own sizing
        /// of that side.
        /// </summary>
        FrameworkElement Border(FrameworkElement element, Cursor cursor, int side)
        {
            element.Cursor = cursor;
            element.PreviewMouseLeftButtonDown += (sender, e) =>
            {
                e.Handled = true;
                SendMessage(new WindowInteropHelper(_window).Handle, WM_SYSCOMMAND, (IntPtr)(SC_SIZE + side), IntPtr.Zero);
            };
            return element;
        }

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
