using System.Diagnostics;
using System.IO;
using Virtual_V_Tap_GUI;
using Xunit;

namespace VirtualVTapGUI.Tests
{
    public class ProgramTests
    {
        /// <summary>The program itself, through Program.Main, with a machine registry of its own
        /// that holds no service entry.</summary>
        [Fact]
        public void WithoutItsServiceTheProgramSaysItIsNotInstalledAndCloses()
        {
            string registry = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(GUI).Assembly.Location + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (Process program = Process.Start(start))
            {
                try
                {
                    // The windows of other tests come and go, and xdotool gives up on one that goes
                    // while it looks, so the search is repeated. The box is given the focus that
                    // those windows may have taken. The Return can close the box before xdotool has
                    // sent all of the key, which it then reports as a failure.
                    Ui.WaitFor(() => XDoTool("search --name ^Error$") == 0, "the error box");
                    Ui.WaitFor(() => XDoTool("search --name ^Error$ windowfocus --sync %1 key Return") == 0 || program.HasExited, "the error box to close");
                    Assert.True(program.WaitForExit(20000));
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        private static int XDoTool(string arguments)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            {
                if (!xdotool.WaitForExit(30000))
                    xdotool.Kill();
                return xdotool.ExitCode;
            }
        }
    }
}
