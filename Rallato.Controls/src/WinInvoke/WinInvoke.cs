using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rallato.Common.WinInvoke
{
    /// <summary>Window messages sent to controls.</summary>
    public static class Win32
    {
        public const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }

    /// <summary>The parts of a combo box (COMBOBOXINFO): the edit box, the button and the drop-down list window.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ComboboxInfo
    {
        public int cbSize;
        public RECT rcItem;
        public RECT rcButton;
        public int stateButton;
        public IntPtr hwndCombo;
        public IntPtr hwndItem;
        public IntPtr hwndList;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left, Top, Right, Bottom;
    }

    /// <summary>Window placement of native windows.</summary>
    public static class User32
    {
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool NativeGetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        private static extern bool NativeMoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        [DllImport("user32.dll", EntryPoint = "GetComboBoxInfo")]
        private static extern bool NativeGetComboBoxInfo(IntPtr hWnd, ref ComboboxInfo info);

        /// <summary>The window's bounds in screen coordinates.</summary>
        public static Rectangle GetWindowRect(IntPtr hWnd)
        {
            RECT rect;
            NativeGetWindowRect(hWnd, out rect);
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public static bool MoveWindow(IntPtr hWnd, Point location, Size size)
        {
            return NativeMoveWindow(hWnd, location.X, location.Y, size.Width, size.Height, true);
        }

        /// <summary>The parts of the combo box; cbSize stays 0 when the window cannot tell them.</summary>
        public static ComboboxInfo GetComboBoxInfo(Control comboBox)
        {
            ComboboxInfo info = new ComboboxInfo { cbSize = Marshal.SizeOf(typeof(ComboboxInfo)) };
            if (!NativeGetComboBoxInfo(comboBox.Handle, ref info))
                info = new ComboboxInfo();
            return info;
        }
    }
}
