/*
 * Opens the main form on a given config and checks how each tab loads its values, validates them,
 * saves them and applies them, and how the tray hides and shows the window. Saved values are
 * checked by reading the config file back through Ini. The start-with-system option is checked
 * through the current user's Run key. A failed apply is shown by the config file keeping the exact
 * text it was installed with.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Virtual_V_Tap_GUI;
using Xunit;

namespace VirtualVTapGUI.Tests
{
    public class TabTests
    {
        private const string Config = "[server]\r\naddress=127.0.0.1\r\nport=2016\r\n[guistartstop]\r\nminimizesystemtray=false\r\n";
        /// <summary>
        /// This is the registry key under HKCU where the start-with-system value is written.
        /// </summary>
        private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        [Fact]
        public void TheMainFormLoadsItsControlsFromConfigIni()
        {
            // Every option is given a value that differs from a fresh default (port 2017 with tls
            // on, broadcastfilter false), so each control shows that it read its own key.
            Ui.Install("[server]\r\naddress=127.0.0.1\r\nport=2017\r\ntls=true\r\n[encryption]\r\nencrypt=true\r\npassword=secret\r\n" +
                       "[filter]\r\nipfilter=10.0.0.0/8\r\ntcpport=5060,5070\r\nudpport=10000-20000\r\nbroadcastfilter=false\r\n" +
                       "[buffer]\r\nenabled=true\r\ndirectory=D:\\buffer\r\nmaxfiles=20\r\nmaxfilesize=500\r\n" +
                       "[guistartstop]\r\nstartwindows=true\r\nminimizesystemtray=false\r\n");
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();

                Assert.Equal("127.0.0.1", Ui.Find<TextBox>(gui, "ServerAddress").Text);
                Assert.Equal("2017", Ui.Find<TextBox>(gui, "ServerPort").Text);
                Assert.True(Ui.Find<CheckBox>(gui, "tlsBox").Checked);
                Assert.True(Ui.Find<CheckBox>(gui, "UseEncryption").Checked);
                Assert.Equal("secret", Ui.Find<TextBox>(gui, "EncryptionPassword").Text);
                Assert.Equal("10.0.0.0/8", Ui.Find<TextBox>(gui, "IPFilter").Text);
                Assert.Equal("5060,5070", Ui.Find<TextBox>(gui, "TCPPortFilter").Text);
                Assert.Equal("10000-20000", Ui.Find<TextBox>(gui, "UDPPortFilter").Text);
                Assert.False(Ui.Find<CheckBox>(gui, "BroadcastFilter").Checked);
                Assert.True(Ui.Find<CheckBox>(gui, "BufferEnabled").Checked);
                Assert.Equal(@"D:\buffer", Ui.Find<TextBox>(gui, "BufferDirectory").Text);
                // The NumericUpDown controls show maxfiles and maxfilesize as numbers, not as
                // text.
                Assert.Equal(20, Ui.Find<NumericUpDown>(gui, "BufferMaxFiles").Value);
                Assert.Equal(500, Ui.Find<NumericUpDown>(gui, "BufferMaxFileSize").Value);
                Assert.True(Ui.Find<CheckBox>(gui, "StartWithWindows").Checked);
                Assert.False(Ui.Find<CheckBox>(gui, "StayActiveInSystemTray").Checked);
                Assert.Equal("Stopped", Ui.Find<Label>(gui, "StatusLabel").Text);
                Assert.True(Ui.Find<Button>(gui, "StartButton").Enabled);
                Assert.False(Ui.Find<Button>(gui, "StopButton").Enabled);
                // The app name label ends with a space and the assembly's FileVersion.
                Assert.EndsWith(" " + FileVersionInfo.GetVersionInfo(typeof(GUI).Assembly.Location).FileVersion, Ui.Find<Label>(gui, "AppNameLabel").Text);
                // A fresh load has nothing pending, TLS on or not.
                Assert.False(Ui.Find<Button>(gui, "ApplySettingsButton").Enabled);
                Assert.False(Ui.Find<Button>(gui, "ApplyButtonBuffer").Enabled);
                Assert.False(Ui.Find<Button>(gui, "ApplyStartStop").Enabled);
            });
        }

        [Fact]
        public void SettingsApplyWritesValidValuesAndMarksEachBadField()
        {
            Ui.Install(Config);
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Ui.ShowTab(gui, "SettingsTab");
                TextBox port = Ui.Find<TextBox>(gui, "ServerPort"), ipFilter = Ui.Find<TextBox>(gui, "IPFilter");
                TextBox tcp = Ui.Find<TextBox>(gui, "TCPPortFilter"), udp = Ui.Find<TextBox>(gui, "UDPPortFilter");
                // 70000 is above the 65535 port limit, /40 is longer than IPv4's 32-bit prefix,
                // and "5060-" is a range with no end. UDP stays empty and must not be marked.
                port.Text = "70000";
                ipFilter.Text = "10.0.0.0/40";
                tcp.Text = "5060-";
                Ui.Click(gui, "ApplySettingsButton");

                Assert.NotEqual("", Ui.Component<ErrorProvider>(gui, "ServerPortErrorProvider").GetError(port));
                Assert.NotEqual("", Ui.Component<ErrorProvider>(gui, "IpFilterErrorProvider").GetError(ipFilter));
                Assert.NotEqual("", Ui.Component<ErrorProvider>(gui, "TCPPortErrorProvider").GetError(tcp));
                Assert.Equal("", Ui.Component<ErrorProvider>(gui, "UDPPortErrorProvider").GetError(udp));
                // Any bad field blocks the whole save, so the file still holds exactly the
                // installed config.
                Assert.Equal(Config, File.ReadAllText(Ui.ConfigFile));

                port.Text = "2020";
                // These are valid forms: IP entries split by ';' (one with a /8 prefix, one a
                // plain address), and a port list that mixes a single port with a range.
                ipFilter.Text = "10.0.0.0/8;192.168.1.1";
                tcp.Text = "5060,10000-20000";
                Ui.Click(gui, "ApplySettingsButton");

                Assert.Equal("", Ui.Component<ErrorProvider>(gui, "ServerPortErrorProvider").GetError(port));
                Ini saved = new Ini(Ui.ConfigFile);
                Assert.Equal("2020", saved.GetValue("port", "server"));
                Assert.Equal("10.0.0.0/8;192.168.1.1", saved.GetValue("ipfilter", "filter"));
                Assert.Equal("5060,10000-20000", saved.GetValue("tcpport", "filter"));
            });
        }

        [Fact]
        public void TheTlsBoxSwapsOnlyTheDefaultPorts()
        {
            Ui.Install(Config);
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                TextBox port = Ui.Find<TextBox>(gui, "ServerPort");
                CheckBox tls = Ui.Find<CheckBox>(gui, "tlsBox");

                // Turning tls on changes the default port 2016 to 2017, and turning it off changes
                // it back.
                tls.Checked = true;
                Assert.Equal("2017", port.Text);
                tls.Checked = false;
                Assert.Equal("2016", port.Text);
                port.Text = "3000";
                tls.Checked = true;
                // A port that is neither default is left as it is when tls changes.
                Assert.Equal("3000", port.Text);
            });
        }

        [Fact]
        public void DiskBufferApplySavesOnlyAValidDirectoryWhileBuffering()
        {
            Ui.Install(Config);
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Ui.ShowTab(gui, "DiskBufferTab");
                TextBox directory = Ui.Find<TextBox>(gui, "BufferDirectory");
                Ui.Find<CheckBox>(gui, "BufferEnabled").Checked = true;
                // "buffer" has no drive or share root, so it is refused. D:\buffer passes below
                // because a drive letter counts as a root.
                directory.Text = "buffer";
                Ui.Click(gui, "ApplyButtonBuffer");

                Assert.Equal("Not a valid path", Ui.Component<ErrorProvider>(gui, "BufferDirectoryErrorProvider").GetError(directory));
                // The refused path writes nothing, so the config file is still the installed text.
                Assert.Equal(Config, File.ReadAllText(Ui.ConfigFile));

                directory.Text = @"D:\buffer";
                Ui.Click(gui, "ApplyButtonBuffer");

                Assert.Equal("", Ui.Component<ErrorProvider>(gui, "BufferDirectoryErrorProvider").GetError(directory));
                Ini saved = new Ini(Ui.ConfigFile);
                Assert.Equal("true", saved.GetValue("enabled", "buffer"));
                Assert.Equal(@"D:\buffer", saved.GetValue("directory", "buffer"));
            });
        }

        [Fact]
        public void StartStopApplySetsTheRunValueAndSavesTheTrayOptions()
        {
            Ui.Install(Config);
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Ui.ShowTab(gui, "StartStopTab");
                Ui.Find<CheckBox>(gui, "StartWithWindows").Checked = true;
                Ui.Find<CheckBox>(gui, "StartInSystemTray").Checked = true;
                Ui.Click(gui, "ApplyStartStop");

                // The Run value holds the executable path in double quotes.
                Assert.Equal("\"" + Application.ExecutablePath + "\"", Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Virtual V-Tap"));
                Ini saved = new Ini(Ui.ConfigFile);
                Assert.Equal("true", saved.GetValue("startwindows", "guistartstop"));
                Assert.Equal("true", saved.GetValue("startsystemtray", "guistartstop"));

                Ui.Find<CheckBox>(gui, "StartWithWindows").Checked = false;
                Ui.Click(gui, "ApplyStartStop");

                // Unchecking the option deletes the value, so it reads back as null instead of an
                // empty string.
                Assert.Null(Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Virtual V-Tap"));
            });
        }

        [Fact]
        public void LicensingCountsTheLicenceFileAndRefusesBadKeys()
        {
            Ui.Install(Config);
            string licences = Ui.ConfigFolder + "/licenses";
            // The licence file holds a blank line, a line that is not a key, and a key-shaped
            // line. Both counters still read 0.
            File.WriteAllText(licences, "\r\nnot a key\r\nAAAAA-BBBBB-CCCCC-DDDDD\r\n");
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Ui.ShowTab(gui, "LicensingTab");

                Assert.Equal("0", Ui.Find<Label>(gui, "ApresaActiveCount").Text);
                Assert.Equal("0", Ui.Find<Label>(gui, "PCActiveCount").Text);
                // An empty key and a three-group key are refused by both activate buttons, and
                // each error provider marks its own box.
                foreach (string key in new[] { "", "C2C2C-ZZZZZ-00000" })
                {
                    Ui.Find<TextBox>(gui, "CKeyBox").Text = key;
                    Ui.Click(gui, "CKeyActivate");
                    Assert.Equal("Invalid Key", Ui.Component<ErrorProvider>(gui, "CKeyErrorProvider").GetError(Ui.Find<TextBox>(gui, "CKeyBox")));
                    Ui.Find<TextBox>(gui, "AKeyBox").Text = key;
                    Ui.Click(gui, "AKeyActivate");
                    Assert.Equal("Invalid Key", Ui.Component<ErrorProvider>(gui, "AKeyErrorProvider").GetError(Ui.Find<TextBox>(gui, "AKeyBox")));
                }
                Assert.Equal("", Ui.Find<TextBox>(gui, "BKeyBox").Text);
                Assert.Equal("0", Ui.Find<Label>(gui, "PCActiveCount").Text);
            });
            // The refused keys leave the licence file exactly as it was written.
            Assert.Equal("\r\nnot a key\r\nAAAAA-BBBBB-CCCCC-DDDDD\r\n", File.ReadAllText(licences));
        }

        [Fact]
        public void TheTrayHidesTheWindowOnCloseAndShowsItAgain()
        {
            // With minimizesystemtray=true, Close only hides the form, and the tray's show item
            // makes it visible again.
            Ui.Install(Config.Replace("minimizesystemtray=false", "minimizesystemtray=true"));
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                gui.Close();
                Ui.Pump(100);
                Assert.False(gui.Visible);

                Ui.Component<ToolStripMenuItem>(gui, "ShowVVTMenuItem").PerformClick();
                Ui.Pump(100);
                Assert.True(gui.Visible);
            });
            // The Replace drops minimizesystemtray and sets startsystemtray=true, so the form
            // opens hidden.
            Ui.Install(Config.Replace("minimizesystemtray=false", "startsystemtray=true"));
            Ui.Run(() => Assert.False(Ui.Open().Visible));
        }
    }
}
