using System;
using System.Runtime.InteropServices;

namespace RendaLio.DAL
{
    /// <summary>
    /// Keyboard calls into user32.
    /// </summary>
    public static class Win32Api
    {
        private const byte VK_CONTROL = 0x11;
        private const byte VK_V = 0x56;
        private const uint KEYEVENTF_KEYUP = 0x0002;

        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        /// <summary>
        /// Presses Ctrl+V for the window that has the keyboard focus, so what is on the clipboard
        /// is pasted into the active program.
        /// </summary>
        public static void SendPasteCommand()
        {
            keybd_event(VK_CONTROL, 0, 0, UIntPtr.Zero);
            keybd_event(VK_V, 0, 0, UIntPtr.Zero);
            keybd_event(VK_V, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
            keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
