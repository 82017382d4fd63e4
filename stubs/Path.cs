// Stand-in for System.IO.Path's Windows path grammar, which Mono lacks: it knows no drive letters
// or UNC shares, so no buffer directory could pass the program's check (a drive or share root).
// Compiled into the program on non-Windows builds only (see README). IsPathRooted and GetPathRoot
// follow Windows' rules; Combine and GetTempPath are Mono's own.
extern alias Mscorlib;
using MonoPath = Mscorlib::System.IO.Path;

namespace System.IO
{
    internal static class Path
    {
        public static string Combine(string path1, string path2)
        {
            return MonoPath.Combine(path1, path2);
        }

        public static string GetTempPath()
        {
            return MonoPath.GetTempPath();
        }

        public static bool IsPathRooted(string path)
        {
            return GetPathRoot(path).Length > 0;
        }

        /// <summary>"C:\a" gives "C:\", "C:a" gives "C:", "\\server\share\a" gives "\\server\share",
        /// "\a" gives "\", and a relative path gives "".</summary>
        public static string GetPathRoot(string path)
        {
            string windowsPath = path.Replace('/', '\\');
            if (windowsPath.StartsWith(@"\\"))
            {
                int server = windowsPath.IndexOf('\\', 2);
                int share = server < 0 ? -1 : windowsPath.IndexOf('\\', server + 1);
                return path.Substring(0, server < 0 ? path.Length : share < 0 ? path.Length : share);
            }
            if (windowsPath.Length >= 2 && char.IsLetter(windowsPath[0]) && windowsPath[1] == ':')
                return path.Substring(0, windowsPath.Length > 2 && windowsPath[2] == '\\' ? 3 : 2);
            return windowsPath.StartsWith(@"\") ? path.Substring(0, 1) : "";
        }
    }
}
