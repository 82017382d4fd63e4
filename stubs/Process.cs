// Stand-in for Process.Start, whose shell execution Mono 6.8 gets wrong on Linux: it never hands a
// URL or a mailto: link on to xdg-open (it gives up as soon as it has found it), and it reads the
// arguments as a POSIX shell does, dropping the backslashes of Windows paths. Compiled into the
// program on non-Windows builds only (see README). A link is opened with xdg-open; anything else
// starts through Mono's own Process, its backslashes kept.
extern alias SystemAssembly;
using MonoProcess = SystemAssembly::System.Diagnostics.Process;

namespace System.Diagnostics
{
    internal static class Process
    {
        public static MonoProcess Start(string fileName)
        {
            return Start(new ProcessStartInfo(fileName));
        }

        public static MonoProcess Start(string fileName, string arguments)
        {
            return Start(new ProcessStartInfo(fileName, arguments));
        }

        public static MonoProcess Start(ProcessStartInfo startInfo)
        {
            Uri link;
            if (startInfo.UseShellExecute && Uri.TryCreate(startInfo.FileName, UriKind.Absolute, out link) && !link.IsFile)
                return MonoProcess.Start(new ProcessStartInfo("xdg-open", "'" + startInfo.FileName + "'") { UseShellExecute = false });
            startInfo.Arguments = startInfo.Arguments.Replace(@"\", @"\\");
            return MonoProcess.Start(startInfo);
        }
    }
}
