/*
 * Declares Win32 entry points from kernel32 and user32 used through P/Invoke, along with the
 * broadcast window handle and a registered window message. Other code uses these to tell an
 * already running instance to show itself.
 */
using System;
using System.Runtime.InteropServices;

namespace Virtual_V_Tap_GUI
{
    static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Window handle value that makes PostMessage send to all top-level windows.
        /// </summary>
        public const int HWND_BROADCAST = 0xFFFF;

        /// <summary>
        /// Registered when the class is first used; RegisterWindowMessage returns the same ID in
        /// every process that registers the same string, so separate instances agree on it.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("SHOW_VVT");

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);

        [DllImport("user32")]
        public static extern int ChangeWindowMessageFilterEx(IntPtr hwnd, int message, int action, IntPtr pChangeFilterStruct);
    }
}
