/*
 * Entry point that lets only one GUI instance run for each Windows user. A named mutex is built
 * from a SHA-256 hash of the current user's SID. If another instance holds it, the process
 * broadcasts the registered show message and exits instead of opening a second window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Security.Principal;

namespace Virtual_V_Tap_GUI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            byte[] hash;
            string hashString;
            using (System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create())
            {
                // The SID is hashed so the mutex name is fixed per user but does not contain the
                // raw SID.
                SecurityIdentifier sid = WindowsIdentity.GetCurrent().User;
                byte[] s = new byte[sid.BinaryLength];
                sid.GetBinaryForm(s, 0);
                hash = sha256.ComputeHash(s);
                hashString = BitConverter.ToString(hash).Replace("-", string.Empty);
            }

            // With a 64-digit hash the name is 85 characters, so the 250-character limit does not
            // cut it short.
            string mtx = String.Concat("VirtualVTapGUIMutex_", " ", hashString);
            if (mtx.Length > 250)
                mtx = mtx.Substring(0, 250);
            Mutex mutex = new Mutex(false, mtx);
            string[] args = Environment.GetCommandLineArgs();
            int timeout = 0;
            // A timeout of 0 only checks the mutex. The flag waits up to 60 seconds so that a
            // closing instance can release it first.
            if (Array.IndexOf(args, "/ForceFullOpen") > -1)
                timeout = 60000;

            if (mutex.WaitOne(timeout))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new GUI());
                // The mutex is released only after the message loop ends, that is, when the main
                // form closes.
                mutex.ReleaseMutex();
            }
            else
            {
                // Another instance owns the mutex, so every top-level window gets the show message
                // and this process ends.
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
