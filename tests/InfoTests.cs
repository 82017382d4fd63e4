/*
 * Runs the Info tab's update check and download against a local python3 site, and checks what its
 * links and logs button open by way of shell recorder scripts. The static constructor points
 * http_proxy at ProxyPort, and StartSite binds the site to that same port. Each scenario starts
 * its own site and kills it with Stop before the next one starts, so only one site holds the port
 * at a time. The link tests change PATH, MONO_HELP_VIEWER or the working directory, and they
 * restore PATH and the working directory in finally blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Mono.Unix.Native;
using Virtual_V_Tap_GUI;
using Xunit;

namespace VirtualVTapGUI.Tests
{
    /// <summary>The update site is the stand-in in stubs/, reached as the program's proxy.</summary>
    public class InfoTests
    {
        private const string Config = "[server]\r\naddress=127.0.0.1\r\nport=2016\r\n[guistartstop]\r\nminimizesystemtray=false\r\n";
        /// <summary>
        /// Static field initializers run before the static constructor body, so ProxyPort already
        /// holds its port when http_proxy is built from it.
        /// </summary>
        private static readonly int ProxyPort = FreePort();

        /// <summary>
        /// The variable is set for this whole test process. The static constructor runs before the
        /// first test of the class, so it is in place before any form is opened.
        /// </summary>
        static InfoTests()
        {
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ProxyPort);
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick a free loopback port. The listener is stopped at once, so
            // the site script can bind that port later.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Each call makes a fresh random folder, so scenarios never share files. The Changelog's
        /// two lines are split by \n here, and the check test expects them back split by CRLF.
        /// </summary>
        private static string Site(string version)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder + "/softwupd");
            File.WriteAllText(folder + "/softwupd/virtualvtap.xml", "<?xml version=\"1.0\"?>\n<Update>\n  <LatestVersion>" + version + "</LatestVersion>\n" +
                "  <Source>http://www.dallevik.example/softwupd/virtvtap_setup.exe</Source>\n  <Changelog>Faster capture\nFewer drops</Changelog>\n</Update>\n");
            return folder;
        }

        private static Process StartSite(string folder)
        {
            // The site folder and ProxyPort are passed as arguments. The folder is quoted because
            // the temp path may hold spaces.
            Process site = Process.Start(new ProcessStartInfo("python3", "\"" + Ui.Stubs + "/update_site.py\" \"" + folder + "\" " + ProxyPort) { UseShellExecute = false });
            Ui.WaitFor(() =>
            {
                // A refused connect throws SocketException, which counts as not ready yet. The
                // first connect that succeeds means the site is listening before any click is
                // made.
                try { new TcpClient("127.0.0.1", ProxyPort).Close(); return true; }
                catch (SocketException) { return false; }
            }, "the update site");
            return site;
        }

        private static void Stop(Process site)
        {
            site.Kill();
            // WaitForExit after Kill ensures the process has ended before the next StartSite uses
            // the same port.
            site.WaitForExit();
        }

        [Fact]
        public void CheckForUpdatesComparesTheSitesVersionAndReportsAnUnreachableSite()
        {
            // This is the version of the built assembly, so a site serving exactly this number
            // must be reported as up to date.
            string installed = FileVersionInfo.GetVersionInfo(typeof(GUI).Assembly.Location).FileVersion;
            Ui.Install(Config);
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Ui.ShowTab(gui, "Info");
                TextBox log = Ui.Find<TextBox>(gui, "updateLog");
                Button download = Ui.Find<Button>(gui, "downloadUpdateButton");

                Process site = StartSite(Site(installed));
                Ui.Click(gui, "checkUpdate");
                Assert.StartsWith("Latest version is installed", log.Text);
                Assert.False(download.Enabled);
                Stop(site);

                site = StartSite(Site("9.9.9.9"));
                Ui.Click(gui, "checkUpdate");
                Assert.StartsWith("Update available", log.Text);
                Assert.Contains("Latest Version: 9.9.9.9", log.Text);
                Assert.EndsWith("Faster capture\r\nFewer drops", log.Text);
                Assert.True(download.Enabled);
                Stop(site);

                // The site has been killed and nothing listens on the proxy port, so the check
                // fails and the download button is disabled again.
                Ui.Click(gui, "checkUpdate");
                Assert.StartsWith("Check for updates failed: ", log.Text);
                Assert.False(download.Enabled);
            });
        }

        [Fact]
        public void DownloadWritesTheServedFileOnceAndEndsInTheSignatureCheck()
        {
            string folder = Site("9.9.9.9");
            // Seed 7 gives the same bytes on every run. The byte-for-byte comparison at the end
            // shows that the served file arrived whole.
            byte[] setup = new byte[300000];
            new Random(7).NextBytes(setup);
            File.WriteAllBytes(folder + "/softwupd/virtvtap_setup.exe", setup);
            string written = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dallevik", "Updates", "virtvtap_update.exe");
            // Deleting first keeps the final comparison from passing on a file left by an earlier
            // run.
            File.Delete(written);
            Ui.Install(Config);
            Process site = StartSite(folder);
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Ui.ShowTab(gui, "Info");
                Ui.Click(gui, "checkUpdate");
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    // A second click while the download runs starts no second one.
                    Button download = Ui.Find<Button>(gui, "downloadUpdateButton");
                    download.PerformClick();
                    // If a second download ran, a second message box would appear; the assertion
                    // below expects exactly one text.
                    download.PerformClick();
                    Ui.WaitFor(() => boxes.Texts.Count > 0, "the end of the download");
                    // The random bytes are not a signed installer, so the download finishes and
                    // then fails the signature check.
                    Assert.Equal(new[] { "Download failed: Could not verify signature" }, boxes.Texts);
                }
                // The progress bar still ends at 100, because the failure comes after the whole
                // file has been received.
                Assert.Equal(100, Ui.Find<ProgressBar>(gui, "updateDownloadBar").Value);
            });
            Stop(site);
            // The file is still on disk, with the served bytes, even though the signature check
            // refused it.
            Assert.Equal(setup, File.ReadAllBytes(written));
        }

        private static void ClickLink(LinkLabel link)
        {
            // OnLinkClicked is not public, so it is called through reflection with the label's
            // first link. This raises LinkClicked as a user's click would, without any mouse
            // input.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>A script of the given name, in a folder of its own, that appends the given line,
        /// as the shell expands it, to the file "opened" in that folder.</summary>
        private static string Recorder(string name, string line)
        {
            string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The line sits inside double quotes in the script, so $* and $PWD expand when the
            // script runs; the output path is single-quoted. ACCESSPERMS gives mode 0777, which
            // makes the script executable.
            File.WriteAllText(bin + "/" + name, "#!/bin/sh\necho \"" + line + "\" >> '" + bin + "/opened'\n");
            Syscall.chmod(bin + "/" + name, FilePermissions.ACCESSPERMS);
            return bin;
        }

        /// <summary>xdg-open is a recorder here, and explorer.exe is on PATH, as the start script puts it.</summary>
        [Fact]
        public void TheLinksAndTheLogsButtonOpenWhatTheyName()
        {
            // With $*, the recorder writes exactly the argument it was given: for each link, the
            // link text itself.
            string bin = Recorder("xdg-open", "$*");
            string opened = bin + "/opened";
            string path = Environment.GetEnvironmentVariable("PATH");
            // bin comes first, so this xdg-open is found before any other on PATH.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Ui.Stubs + ":" + path);
            Ui.Install(Config);
            try
            {
                Ui.Run(() =>
                {
                    GUI gui = Ui.Open();
                    foreach (string name in new[] { "WebsiteLabel", "emailLabel", "ActivateBKeyLabel" })
                        ClickLink(Ui.Find<LinkLabel>(gui, name));
                    Ui.ShowTab(gui, "Info");
                    Ui.Click(gui, "logButton");
                    // The three links plus the logs button make four lines. The processes append
                    // in no fixed order, so the wait counts lines instead of checking content.
                    Ui.WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 4, "four openings");
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The lines are sorted ordinally because their order of arrival varies. "http:" sorts
            // before "https:" since ':' is below 's', and "https" sorts before "mailto" since 'h'
            // is below 'm'.
            Assert.Equal(new[] { Ui.ConfigFolder + "/logs", "http://www.dallevik.example/script/virtvtap_channels.php",
                                 "https://www.dallevik.example", "mailto:support@dallevik.example" }, File.ReadAllLines(opened).OrderBy(line => line, StringComparer.Ordinal));
        }

        /// <summary>The help viewer is a recorder here, where the start script names xchm, and the
        /// program runs in the exe's folder, as the start script starts it.</summary>
        [Fact]
        public void TheHelpLinkOpensTheCompiledHelpFile()
        {
            // $PWD/$* turns the file name the viewer receives into a path under the program's
            // working directory, which the test later opens.
            string bin = Recorder("viewer", "$PWD/$*");
            string opened = bin + "/opened";
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", bin + "/viewer");
            string folder = Environment.CurrentDirectory;
            // The old directory is saved first and restored in finally, so later tests run in
            // their own working directory.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(GUI).Assembly.Location);
            Ui.Install(Config);
            try
            {
                Ui.Run(() =>
                {
                    ClickLink(Ui.Find<LinkLabel>(Ui.Open(), "helpLabel"));
                    // echo ends its line with \n, so a trailing newline shows that the recorder
                    // has finished writing.
                    Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n"), "the help viewer");
                });
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
            byte[] help = File.ReadAllBytes(File.ReadAllText(opened).TrimEnd('\n'));
            // "ITSF" is the signature at the start of a compiled HTML help file, so the recorded
            // path names a real .chm file.
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(help, 0, 4));
        }
    }
}
