using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Input;
using System.Windows.Interop;

namespace JTool.Helpers
{
    /// <summary>
    /// A system-wide hotkey: registered with Windows for a window, it raises
    /// <see cref="Pressed"/> whenever the combination is pressed, in any program.
    /// </summary>
    public class GlobalHotkeyHelper : IDisposable
    {
        const int WM_HOTKEY = 0x0312;
        static readonly Key[] _modifierKeys = { Key.LeftCtrl, Key.RightCtrl, Key.LeftAlt, Key.RightAlt, Key.LeftShift, Key.RightShift, Key.LWin, Key.RWin, Key.System };
        static int _lastId;

        readonly int _id = Interlocked.Increment(ref _lastId);
        readonly ModifierKeys _modifiers;
        readonly Key _key;
        IntPtr _hwnd;
        HwndSource _source;

        public GlobalHotkeyHelper(ModifierKeys modifiers, Key key)
        {
            _modifiers = modifiers;
            _key = key;
        }

        public event EventHandler<HandledEventArgs> Pressed;

        /// <summary>
        /// The key is not None, not itself a modifier key and has a virtual-key code.
        /// </summary>
        public bool Valid => _key != Key.None && Array.IndexOf(_modifierKeys, _key) < 0 && KeyInterop.VirtualKeyFromKey(_key) != 0;

        /// <summary>
        /// Registers the hotkey for the window <paramref name="hwnd"/> and listens to its messages;
        /// false when Windows refuses, for example because another program holds the combination.
        /// </summary>
        public bool Register(IntPtr hwnd)
        {
            // The ModifierKeys bits are the MOD_ values of RegisterHotKey.
            if (!RegisterHotKey(hwnd, _id, (uint)_modifiers, (uint)KeyInterop.VirtualKeyFromKey(_key))) return false;
            _hwnd = hwnd;
            _source = HwndSource.FromHwnd(hwnd);
            _source.AddHook(Window_Message);
            return true;
        }

        /// <summary>
        /// Releases the hotkey and stops listening.
        /// </summary>
        public void Unregister()
        {
            if (_source == null) return;
            UnregisterHotKey(_hwnd, _id);
            _source.RemoveHook(Window_Message);
            _source = null;
        }

        public void Dispose()
        {
            Unregister();
        }

        /// <summary>
        /// The combination, such as "Ctrl + Alt + A".
        /// </summary>
        public override string ToString()
        {
            var parts = new List<string>();
            if ((_modifiers & ModifierKeys.Control) != 0) parts.Add("Ctrl");
            if ((_modifiers & ModifierKeys.Alt) != 0) parts.Add("Alt");
            if ((_modifiers & ModifierKeys.Shift) != 0) parts.Add("Shift");
            if ((_modifiers & ModifierKeys.Windows) != 0) parts.Add("Win");
            parts.Add(_key.ToString());
            return string.Join(" + ", parts);
        }

        IntPtr Window_Message(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_HOTKEY && wParam.ToInt32() == _id)
            {
                var e = new HandledEventArgs();
                Pressed?.Invoke(this, e);
                handled = e.Handled;
            }
            return IntPtr.Zero;
        }

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
