/*
 * Combines a chosen key with checked modifier boxes into a GlobalHotkeyHelper, registers it
 * against this window's handle and lists it. Each registered hotkey shows a message box when
 * pressed. The handle is captured in Window_Loaded, so adding only works once the window has
 * loaded. Delete and Clear undo Add in a set order: detach the handler, unregister, dispose, then
 * remove the entry from the list.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using JTool.Helpers;

namespace JToolTest
{
    /// <summary>
    /// HotkeyTest.xaml 的交互逻辑
    /// </summary>
    public partial class HotkeyTest : Window
    {
        IntPtr _handle;
        /// <summary>
        /// A BindingList, so adds and removes show up in the bound list control without resetting
        /// ItemsSource.
        /// </summary>
        readonly BindingList<GlobalHotkeyHelper> _hotkeys = new BindingList<GlobalHotkeyHelper>();

        public HotkeyTest()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Distinct drops repeated values, because several Key names share the same underlying
            // value.
            key.ItemsSource = Enum.GetValues(typeof(Key)).Cast<Key>().Distinct();
            list.ItemsSource = _hotkeys;
            // Read at Loaded rather than in the constructor, because a WPF window has no native
            // handle until its source is created.
            _handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            if (key.SelectedIndex < 0) return;
            var hk = new GlobalHotkeyHelper(BuildModifier(), (Key)key.SelectedItem);
            if (!hk.Valid)
            { MessageBox.Show(hk.ToString() + " is not a valid hotkey!", "Invalid combination", MessageBoxButton.OK, MessageBoxImage.Warning); return; }
            // A false result, for example when the combination is already taken, leaves the hotkey
            // out of the list and unsubscribed.
            if (!hk.Register(_handle))
            { MessageBox.Show("Register " + hk.ToString() + " has failed! This hotkey combination may already be occupied.", "Register hotkey failed", MessageBoxButton.OK, MessageBoxImage.Warning); return; }
            hk.Pressed += Hk_Pressed;
            _hotkeys.Add(hk);
        }

        private void Hk_Pressed(object sender, HandledEventArgs e)
        {
            MessageBox.Show(sender.ToString() + " pressed!", "Hotkey", MessageBoxButton.OK, MessageBoxImage.Information);
            e.Handled = true;
        }

        private ModifierKeys BuildModifier()
        {
            ModifierKeys key = ModifierKeys.None;
            // Each checked box ORs in its flag; with none checked the result stays
            // ModifierKeys.None.
            if (alt.IsChecked == true) key |= ModifierKeys.Alt;
            if (ctrl.IsChecked == true) key |= ModifierKeys.Control;
            if (win.IsChecked == true) key |= ModifierKeys.Windows;
            if (shift.IsChecked == true) key |= ModifierKeys.Shift;
            return key;
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (list.SelectedIndex < 0) return;
            var hk = _hotkeys[list.SelectedIndex];
            // Steps run in the reverse order of Add. SelectedIndex is read again for RemoveAt; it
            // still points at the same item because the list has not changed yet.
            hk.Pressed -= Hk_Pressed;
            hk.Unregister();
            hk.Dispose();
            _hotkeys.RemoveAt(list.SelectedIndex);
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Only cleanup runs inside the loop; the collection is emptied afterwards, since
            // removing items while enumerating would throw.
            foreach (var hk in _hotkeys)
            {
                hk.Pressed -= Hk_Pressed;
                hk.Unregister();
                hk.Dispose();
            }
            _hotkeys.Clear();
        }
    }
}
