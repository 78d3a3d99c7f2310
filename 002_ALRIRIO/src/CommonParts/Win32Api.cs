/*
 * Holds two window message numbers and a user32 SendMessage import with 32-bit wParam and lParam,
 * used to send raw messages to window handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CommonParts
{
    /// <summary>
    /// Win32 API関連のユーティリティクラスです
    /// </summary>
    public static class Win32Api
    {
        public const int WM_SETREDRAW = 0x000B;

        public const int WM_MOUSEWHEEL = 0x20a;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(
            IntPtr hWnd,
            Int32 msg,
            Int32 wParam,
            Int32 lParam
        );
    }
}
