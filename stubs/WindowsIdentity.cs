// Stand-in for Windows' System.Security.Principal.WindowsIdentity and WindowsPrincipal, whose
// User Mono does not implement. Compiled into the program on non-Windows builds only (see
// README). The user is the Unix user: its SID is S-1-22-1-<uid>, and only root is Administrator.
using System.Runtime.InteropServices;

namespace System.Security.Principal
{
    internal class WindowsIdentity
    {
        [DllImport("libc")]
        private static extern uint getuid();

        internal readonly uint Uid;

        private WindowsIdentity(uint uid)
        {
            Uid = uid;
        }

        public static WindowsIdentity GetCurrent()
        {
            return new WindowsIdentity(getuid());
        }

        public SecurityIdentifier User
        {
            get { return new SecurityIdentifier("S-1-22-1-" + Uid); }
        }
    }

    internal class WindowsPrincipal
    {
        private readonly WindowsIdentity identity;

        public WindowsPrincipal(WindowsIdentity ntIdentity)
        {
            identity = ntIdentity;
        }

        public bool IsInRole(WindowsBuiltInRole role)
        {
            return role == WindowsBuiltInRole.Administrator && identity.Uid == 0;
        }
    }
}
