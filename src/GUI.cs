/*
 * Windows Forms front end for a Windows service. GUI_Load attaches serviceHandler events that
 * drive the status icon, label and tray balloons, and collects the non-loopback network interfaces
 * whose MAC strings serve as selectable IDs. Settings on several tabs are loaded from an INI file
 * under the common application data folder; an Apply button saves them and sends "reconfig" to the
 * service. The Licensing tab turns entered keys into license changes through LicenseFile and
 * LicenseKey. The Info tab reads an update feed, then a BackgroundWorker downloads the installer,
 * checks its Authenticode signer and runs it. Closing hides the window to the tray unless
 * forceClose is set, and most handlers rely on fields that GUI_Load fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;

namespace Virtual_V_Tap_GUI
{
    public partial class GUI : Form
    {
        /// <summary>
        /// Created in GUI_Load. If its constructor throws InvalidOperationException, the form exits
        /// through ForceClose before any handler uses it.
        /// </summary>
        private ServiceHandler serviceHandler;
        /// <summary>
        /// MAC strings of every non-loopback interface, in the same order as nics, so index i of
        /// both lists names the same adapter.
        /// </summary>
        public List<string> MacAddrs;
        /// <summary>
        /// LicNicSelect items are added in this list's order, so that combo's SelectedIndex indexes
        /// directly into it.
        /// </summary>
        public List<NetworkInterface> nics;
        /// <summary>
        /// Its DoWork runs off the UI thread, while ProgressChanged and RunWorkerCompleted come
        /// back to the form's thread, where touching controls is allowed.
        /// </summary>
        private BackgroundWorker updateDownloader;
        /// <summary>
        /// The exact FileVersion string of this executable. Any textual difference from the feed's
        /// LatestVersion counts as an update, whether the feed's value is older or newer.
        /// </summary>
        private string version;
        /// <summary>
        /// Taken from the feed's Source element and used as the download URL. It stays null if no
        /// check has found that element.
        /// </summary>
        private string updateFileName;
        private string helpFileName = "VirtualVTap.chm";

        /// <summary>
        /// Last message passed to SendNotification, kept so that identical consecutive
        /// notifications produce only one balloon.
        /// </summary>
        private string lastNotifMessage;

        private LicenseFile licFile;

        /// <summary>
        /// Set only by ForceClose. GUI_FormClosing reads it to let a real exit through instead of
        /// hiding to the tray.
        /// </summary>
        private bool forceClose;

        /// <summary>
        /// Sets the label and buttons from the service's status at startup, before any connection
        /// event arrives. Pending states are grouped with the state they lead to: StartPending
        /// shows as running with only Stop enabled, and StopPending shows as stopped with only
        /// Start enabled. The image is not changed here.
        /// </summary>
        private void InitializeStatusTab()
        {
            switch (serviceHandler.GetStatus())
            {
                case ServiceControllerStatus.Stopped:
                case ServiceControllerStatus.StopPending:
                    StatusLabel.Text = "Stopped";
                    StopButton.Enabled = false;
                    StartButton.Enabled = true;
                    break;
                case ServiceControllerStatus.StartPending:
                case ServiceControllerStatus.Running:
                    StatusLabel.Text = "Connecting to service";
                    StopButton.Enabled = true;
                    StartButton.Enabled = false;
                    break;
                default:
                    // Paused and the pause or continue pending states reach this branch. The
                    // exception propagates out of GUI_Load.
                    throw new NotImplementedException("Service cannot be paused");
            }
        }

        /// <summary>
        /// Only builds the controls; service, network, settings and license setup wait for the Load
        /// event.
        /// </summary>
        public GUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order of steps matters here. The interface lists must be filled before LoadSettings,
        /// which picks the ID from MacAddrs, and before LoadLicenses, which fills LicNicSelect from
        /// nics. InitializeStatusTab needs serviceHandler to exist.
        /// </summary>
        private void GUI_Load(object sender, EventArgs e)
        {
            // This disabled icon stays until a service event replaces it, because
            // InitializeStatusTab changes only text and buttons.
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.disabled_s;
            try
            {
                serviceHandler = new ServiceHandler("Virtual V-Tap", "VVTapSG");
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from the ServiceHandler constructor is treated as
                // the service being absent. ForceClose sets forceClose so the tray option cannot
                // cancel the exit, and the return skips every later setup step.
                MessageBox.Show("Virtual V-Tap service does not appear to be installed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ForceClose();
                return;
            }
            // Handlers are attached after construction, so anything the handler raised inside its
            // constructor is not seen by the form.
            serviceHandler.OnStart += serviceStart;
            serviceHandler.OnStop += serviceStop;
            serviceHandler.OnConnectStart += serviceConnectStart;
            serviceHandler.OnConnectFinished += serviceConnectFinished;
            serviceHandler.OnMsg += serviceMessage;
            serviceHandler.OnConnectFail += serviceConnectFail;
            serviceHandler.OnDisconnect += serviceDisconnect;
            MacAddrs = new List<string>();
            nics = new List<NetworkInterface>();
            // Each non-loopback adapter adds exactly one entry to nics, MacAddrs and IDSelect,
            // which keeps the three collections aligned by index.
            foreach(NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    nics.Add(nic);
                    // PhysicalAddress.ToString gives the bytes as uppercase hex with no
                    // separators, for example 001A2B3C4D5E; the stored ID is compared in this
                    // form.
                    MacAddrs.Add(nic.GetPhysicalAddress().ToString());
                    IDSelect.Items.Add(nic.GetPhysicalAddress().ToString());
                }
            }
            InitializeStatusTab();
            LoadSettings();
            LoadLicenses();

            updateDownloader = new BackgroundWorker();
            updateDownloader.DoWork += updateDownloader_Download;
            updateDownloader.RunWorkerCompleted += updateDownloader_DownloadFinished;
            updateDownloader.ProgressChanged += updateDownloader_ProgressChanged;
            // ReportProgress throws InvalidOperationException unless this flag is true, so it must
            // be set before any download starts.
            updateDownloader.WorkerReportsProgress = true;
            // KeyPreview makes the form receive key events before the focused control, so F1 works
            // on every tab.
            this.KeyPreview = true;
            this.KeyDown += GUI_KeyDown;

            // Missing wpcap.dll only produces a warning; startup continues.
            if(!CheckPcapAvailable())
            {
                MessageBox.Show("No packet capture driver appears to be installed. The service may not run.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The version is read from the executable's file version resource, appended to the
            // About label, and later compared with the update feed.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            version = fvi.FileVersion;
            AppNameLabel.Text += " " + version;

            // Allow the GUI to receive the WM_SHOWME message
            NativeMethods.ChangeWindowMessageFilterEx(Handle, NativeMethods.WM_SHOWME, 1, IntPtr.Zero);
        }

        /// <summary>
        /// Handles the custom WM_SHOWME message, which GUI_Load allows through the window message
        /// filter, by restoring the window from the tray. The message still goes on to
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowFromSystemTray();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// F1 opens the help file at a topic id chosen by the selected tab, falling back to "100"
        /// when no tab matches. Marking the event handled keeps the focused control from also
        /// acting on F1.
        /// </summary>
        private void GUI_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.F1)
            {
                string topic = "100";
                if(MainControls.SelectedTab == StatusTab)
                {
                    topic = "201";
                }
                else if(MainControls.SelectedTab == SettingsTab)
                {
                    topic = "202";
                }
                else if(MainControls.SelectedTab == LicensingTab)
                {
                    topic = "203";
                }
                else if(MainControls.SelectedTab == Info)
                {
                    topic = "204";
                }
                else if(MainControls.SelectedTab == DiskBufferTab)
                {
                    topic = "205";
                }
                else if(MainControls.SelectedTab == StartStopTab)
                {
                    topic = "206";
                }
                Help.ShowHelp(this, helpFileName, HelpNavigator.TopicId, topic);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Missing keys take the given defaults. Booleans are true only for the exact text "true",
        /// so values such as "True" or "1" read as false. Assigning control values fires the change
        /// handlers that enable the Apply buttons, which is why all three are disabled again at the
        /// end.
        /// </summary>
        private void LoadSettings()
        {
            Ini configReader = new Ini(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dallevik\Virtual V-Tap\config.ini");
            ServerAddress.Text = configReader.GetValue("address", "server");
            // tlsBox is set before ServerPort. The 2016/2017 swap that tlsBox_CheckedChanged may
            // make is then overwritten by the stored port on the next line.
            tlsBox.Checked = configReader.GetValue("tls", "server", "false") == "true";
            ServerPort.Text = configReader.GetValue("port", "server", "2016");
            UseEncryption.Checked = configReader.GetValue("encrypt", "encryption", "false") == "true";
            EncryptionPassword.Text = configReader.GetValue("password", "encryption");
            IPFilter.Text = configReader.GetValue("ipfilter", "filter", "");
            TCPPortFilter.Text = configReader.GetValue("tcpport", "filter", "5060");
            UDPPortFilter.Text = configReader.GetValue("udpport", "filter", "0");
            BroadcastFilter.Checked = configReader.GetValue("broadcastfilter", "filter", "true") == "true";
            // The stored ID is looked up among the current MAC strings. If it is not found, for
            // example because the adapter is gone, the first interface becomes the selection.
            string id = configReader.GetValue("ID", "application", "");
            int idIndex = MacAddrs.IndexOf(id);
            if (idIndex == -1)
            {
                IDSelect.SelectedItem = MacAddrs[0];
            }
            else
            {
                IDSelect.SelectedItem = MacAddrs[idIndex];
            }
            // The read-only ID box on the Status tab mirrors the chosen MAC.
            IDBox.Text = (string)IDSelect.SelectedItem;
            BufferEnabled.Checked = configReader.GetValue("enabled", "buffer", "false") == "true";
            // NumericUpDown.Value must lie within the designer limits, which are 5 to 10000 files
            // and 1 to 2048 MB. A stored value outside them, or text that is not a number, throws
            // here.
            BufferMaxFiles.Value = decimal.Parse(configReader.GetValue("maxfiles", "buffer", "50"));
            BufferMaxFileSize.Value = decimal.Parse(configReader.GetValue("maxfilesize", "buffer", "100"));
            BufferDirectory.Text = configReader.GetValue("directory", "buffer", "");
            StartWithWindows.Checked = configReader.GetValue("startwindows", "guistartstop", "false") == "true";
            StartInSystemTray.Checked = configReader.GetValue("startsystemtray", "guistartstop", "false") == "true";
            StayActiveInSystemTray.Checked = configReader.GetValue("minimizesystemtray", "guistartstop", "true") == "true";
            ApplySettingsButton.Enabled = false;
            ApplyButtonBuffer.Enabled = false;
            ApplyStartStop.Enabled = false;
        }

        /// <summary>
        /// Every setting from every tab is written, not just the tab whose Apply was pressed, so
        /// one Apply also saves pending edits on the other tabs. An IOException on save is shown
        /// rather than thrown, so callers continue and still send "reconfig".
        /// </summary>
        private void SaveSettings()
        {
            Ini configReader = new Ini(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dallevik\Virtual V-Tap\config.ini");
            configReader.WriteValue("address", "server", ServerAddress.Text);
            configReader.WriteValue("port", "server", ServerPort.Text);
            configReader.WriteValue("tls", "server", tlsBox.Checked ? "true" : "false");
            configReader.WriteValue("encrypt", "encryption", UseEncryption.Checked ? "true" : "false");
            configReader.WriteValue("password", "encryption", EncryptionPassword.Text);
            configReader.WriteValue("ipfilter", "filter", IPFilter.Text);
            configReader.WriteValue("tcpport", "filter", TCPPortFilter.Text);
            configReader.WriteValue("udpport", "filter", UDPPortFilter.Text);
            configReader.WriteValue("broadcastfilter", "filter", BroadcastFilter.Checked ? "true" : "false");
            configReader.WriteValue("ID", "application", (string)IDSelect.SelectedItem);
            configReader.WriteValue("enabled", "buffer", BufferEnabled.Checked ? "true" : "false");
            configReader.WriteValue("directory", "buffer", BufferDirectory.Text);
            configReader.WriteValue("maxfiles", "buffer", BufferMaxFiles.Value.ToString());
            configReader.WriteValue("maxfilesize", "buffer", BufferMaxFileSize.Value.ToString());
            configReader.WriteValue("startwindows", "guistartstop", StartWithWindows.Checked ? "true" : "false");
            configReader.WriteValue("startsystemtray", "guistartstop", StartInSystemTray.Checked ? "true" : "false");
            configReader.WriteValue("minimizesystemtray", "guistartstop", StayActiveInSystemTray.Checked ? "true" : "false");
            // The Status tab ID is updated even when the file write below fails.
            IDBox.Text = (string)IDSelect.SelectedItem;
            try
            {
                configReader.Save();
            }
            catch (IOException e)
            {
                MessageBox.Show("Could not write configuration file: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        bool IsValidIpFilter(string ipFilter)
        {
            if (ipFilter.Length == 0)
            {
                return true;
            }
            string[] filters = ipFilter.Split(new char[] { '+', ',', ';' });
            try
            {
                foreach(string singleFilter in filters)
                {
                    string[] ipAddrRangeSubnet = singleFilter.Split(new char[] { '/' });
                    if(ipAddrRangeSubnet.Length > 2)
                    {
                        return false;
                    }
                    if (ipAddrRangeSubnet.Length > 0)
                    {
                        // The parsed address is discarded; only a FormatException matters.
                        // IPAddress.Parse also accepts IPv6 text.
                        System.Net.IPAddress.Parse(ipAddrRangeSubnet[0].Trim());
                    }
                    if(ipAddrRangeSubnet.Length == 2)
                    {
                        // "8" gives 8 and passes. "x" throws FormatException, and a huge number
                        // throws OverflowException; both are caught below and return false.
                        int subnet = int.Parse(ipAddrRangeSubnet[1].Trim());
                        if(subnet <= 0 || subnet > 31)
                        {
                            return false;
                        }
                    }
                }
            }
            catch(FormatException)
            {
                return false;
            }
            catch(OverflowException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// All four fields are checked even after one fails, so every bad field gets its own error
        /// icon. This method only sets errors; clearing them is left to ApplySettingsButton_Click
        /// when every check passes.
        /// </summary>
        bool CheckSettings()
        {
            bool validSettings = true;
            if(!IsValidPort(ServerPort.Text))
            {
                ServerPortErrorProvider.SetError(ServerPort, "Port should be between 1 and 65535");
                validSettings = false;
            }
            if(!IsValidIpFilter(IPFilter.Text))
            {
                IpFilterErrorProvider.SetError(IPFilter, "Invalid IP filter formatting");
                validSettings = false;
            }
            if(!IsValidPortFilter(TCPPortFilter.Text))
            {
                TCPPortErrorProvider.SetError(TCPPortFilter, "Invalid port filter formatting");
                validSettings = false;
            }
            if(!IsValidPortFilter(UDPPortFilter.Text))
            {
                UDPPortErrorProvider.SetError(UDPPortFilter, "Invalid port filter formatting");
                validSettings = false;
            }
            return validSettings;
        }

        /// <summary>
        /// Errors are cleared only when everything is valid. The button is disabled in both
        /// outcomes, so after a failure the user must edit a field to enable it again.
        /// </summary>
        private void ApplySettingsButton_Click(object sender, EventArgs e)
        {
            if(CheckSettings())
            {
                // No errors
                ServerPortErrorProvider.SetError(ServerPort, "");
                IpFilterErrorProvider.SetError(IPFilter, "");
                TCPPortErrorProvider.SetError(TCPPortFilter, "");
                UDPPortErrorProvider.SetError(UDPPortFilter, "");

                SaveSettings();
                // Sent only after SaveSettings has written the file.
                serviceHandler.sendMessage("reconfig");
            }
            ApplySettingsButton.Enabled = false;
        }

        /// <summary>
        /// Accepts trimmed text that converts to an Int32 greater than zero. " 7 " passes, while
        /// "0", "-3" and "abc" fail.
        /// </summary>
        private bool IsValidSize(string input)
        {
            try
            {
                if (System.Convert.ToInt32(input.Trim()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Port filters allow 0, which the server port check rejects.
        /// </summary>
        private bool IsValidFilterPort(string input)
        {
            return IsValidPort(input, true);
        }

        /// <summary>
        /// The trimmed text must convert to an Int32 in 1..65535, or 0..65535 when ZeroIsValid is
        /// true. "65536" converts but fails the range and falls through to false. Convert.ToInt32
        /// turns null into 0.
        /// </summary>
        private bool IsValidPort(string input, bool ZeroIsValid = false)
        {
            try
            {
                int port = System.Convert.ToInt32(input.Trim());
                if (ZeroIsValid)
                {
                    if(port >= 0 && port <= 65535)
                    {
                        return true;
                    }
                }
                else
                {
                    if (port > 0 && port <= 65535)
                    {
                        return true;
                    }
                }
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Entries are separated by '+', ',' or ';', and each entry is a single port or a
        /// "low-high" pair. "5060,10000-20000" passes and "1-2-3" fails. Empty text splits into one
        /// empty entry that fails to convert, so an empty port filter is rejected, unlike an empty
        /// IP filter.
        /// </summary>
        private bool IsValidPortFilter(string input)
        {
            string[] filters = input.Split(new char[] { '+', ',', ';'} );
            foreach(string filter in filters)
            {
                string[] rangeFilter = filter.Split(new char[] { '-' });
                if(rangeFilter.Length == 1)
                {
                    if(!IsValidFilterPort(rangeFilter[0]))
                    {
                        return false;
                    }
                }
                else if(rangeFilter.Length == 2)
                {
                    if(!IsValidFilterPort(rangeFilter[0]) || !IsValidFilterPort(rangeFilter[1]))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared TextChanged and CheckedChanged handler for the Settings tab controls.
        /// tlsBox_CheckedChanged also calls it directly.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            ApplySettingsButton.Enabled = true;
        }

        private void serviceConnectStart()
        {
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.querying_s;
            StatusLabel.Text = "Connecting to service...";
        }

        /// <summary>
        /// Asks the service for its connection state. The reply arrives through serviceMessage and
        /// ends in handleConnectionStatusMessage.
        /// </summary>
        private void serviceConnectFinished()
        {
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.querying_s;
            StatusLabel.Text = "Connected to service, querying status";
            serviceHandler.sendMessage("connection_status");
        }

        /// <summary>
        /// The reason text is shown as received, in both the label and the balloon.
        /// </summary>
        private void serviceDisconnect(string reason)
        {
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.disconnected_s;
            StatusLabel.Text = "Disconnected from service: " + reason;
            SendNotification("Virtual V-Tap Status", "Disconnected from service: " + reason, ToolTipIcon.Error);
        }

        private void serviceConnectFail(string reason)
        {
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.disconnected_s;
            StatusLabel.Text = "Could not connect to service: " + reason;
            SendNotification("Virtual V-Tap Status", "Could not connect to service: " + reason, ToolTipIcon.Error);
        }

        /// <summary>
        /// Lines are separated by CRLF and each line is "key:value". Lines with no colon, or with
        /// more than one, are skipped, and a repeated key keeps its last value. For example,
        /// "type:connection_status\r\nstatus:disconnected\r\nreason:timeout" yields three entries.
        /// Keys and values are not trimmed.
        /// </summary>
        private Dictionary<string, string> parseMessage(string message)
        {
            string[] splits = new string[] {"\r\n"};
            string[] fields = message.Split(splits, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> parsedMessage = new Dictionary<string, string>();
            foreach(string field in fields)
            {
                string[] keyVal = field.Split(new char[] { ':' });
                if(keyVal.Length == 2)
                {
                    parsedMessage[keyVal[0]] = keyVal[1];
                }
            }
            return parsedMessage;
        }

        /// <summary>
        /// Status values are matched exactly, and an unknown value changes nothing. Only
        /// "connected" and "disconnected" raise notifications, and "disconnected" also reads the
        /// "reason" key.
        /// </summary>
        private void handleConnectionStatusMessage(Dictionary<string, string> message)
        {
            if(message["status"] == "connected")
            {
                StatusImage.Image = Virtual_V_Tap_GUI.Resources.connected_s;
                StatusLabel.Text = "Service has connected to remote server";
                SendNotification("Virtual V-Tap Status", "Virtual V-Tap Service has connected to remote server", ToolTipIcon.Info);
            }
            if (message["status"] == "connecting")
            {
                StatusImage.Image = Virtual_V_Tap_GUI.Resources.connecting_s;
                StatusLabel.Text = "Service is setting up connection to remote server";
            }
            if (message["status"] == "disconnected")
            {
                StatusImage.Image = Virtual_V_Tap_GUI.Resources.disconnected_s;
                StatusLabel.Text = "Service cannot connect to remote server: \r\n" + message["reason"];
                SendNotification("Virtual V-Tap Status", "Virtual V-Tap Service cannot connect to remote server: " + message["reason"], ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Only "connection_status" messages are acted on; other types are ignored. The dictionary
        /// must contain a "type" key.
        /// </summary>
        private void handleMessage(Dictionary<string, string> message)
        {
            if(message["type"] == "connection_status")
            {
                handleConnectionStatusMessage(message);
            }
        }

        private void serviceMessage(string message)
        {
            Dictionary<string, string> parsedMessage = parseMessage(message);
            handleMessage(parsedMessage);
        }

        /// <summary>
        /// The connecting icon is used here. The connected icon appears only when a
        /// connection_status message reports "connected".
        /// </summary>
        private void serviceStart()
        {
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.connecting_s;
            StatusLabel.Text = "Service is running";
            StartButton.Enabled = false;
            StopButton.Enabled = true;
        }

        private void serviceStop()
        {
            StatusImage.Image = Virtual_V_Tap_GUI.Resources.disabled_s;
            StatusLabel.Text = "Service has stopped";
            StartButton.Enabled = true;
            StopButton.Enabled = false;
            // Because SendNotification suppresses repeats, the balloon for this stop appears only
            // if a different message came in between.
            SendNotification("Virtual V-Tap Status", "Virtual V-Tap Service has stopped", ToolTipIcon.Error);
        }

        /// <summary>
        /// Controlling the service needs an elevated process; otherwise the user is offered a
        /// restart as administrator. Start is disabled before the call so a second click cannot
        /// issue another start. It is re-enabled only on failure, and on success the buttons follow
        /// the OnStart event handled by serviceStart.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            if (IsAdministrator())
            {
                StartButton.Enabled = false;
                try
                {
                    serviceHandler.Start();
                }
                catch (InvalidOperationException ex)
                {
                    MessageBox.Show("Could not start service: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StartButton.Enabled = true;
                }
            }
            else
            {
                RestartAsAdmin();
            }
        }

        /// <summary>
        /// Mirrors StartButton_Click. On success the buttons are left to serviceStop when the
        /// OnStop event fires.
        /// </summary>
        private void StopButton_Click(object sender, EventArgs e)
        {
            if (IsAdministrator())
            {
                StopButton.Enabled = false;
                try
                {
                    serviceHandler.Stop();
                }
                catch (InvalidOperationException ex)
                {
                    MessageBox.Show("Could not stop service: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StopButton.Enabled = true;
                }
            }
            else
            {
                RestartAsAdmin();
            }
        }

        /// <summary>
        /// With UAC active, a non-elevated token from an administrator account reports false here,
        /// so this acts as an elevation check.
        /// </summary>
        private bool IsAdministrator()
        {
            var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            var principal = new System.Security.Principal.WindowsPrincipal(identity);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// ShellExecute with the "runas" verb triggers the elevation prompt. "/ForceFullOpen" makes
        /// the new instance skip start-in-tray in GUI_Shown. If the user declines the prompt,
        /// Process.Start throws and this instance stays open; otherwise this instance exits through
        /// ForceClose.
        /// </summary>
        private void RestartAsAdmin()
        {
            DialogResult result = MessageBox.Show("This action requires that the application is run as administrator. Do you want to restart the application as administrator?",
                "Virtual V-Tap",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information);
            if(result == DialogResult.Yes)
            {
                ProcessStartInfo processInfo = new ProcessStartInfo();
                processInfo.UseShellExecute = true;
                processInfo.WorkingDirectory = Environment.CurrentDirectory;
                processInfo.FileName = Application.ExecutablePath;
                processInfo.Arguments = "/ForceFullOpen";
                processInfo.Verb = "runas";
                try
                {
                    Process.Start(processInfo);
                }
                catch
                {
                    return;
                }
                ForceClose();
            }
        }

        /// <summary>
        /// Adapters are listed in nics order, which AKeyActivate_Click relies on when it indexes
        /// nics by SelectedIndex. The first adapter is preselected. The license file in the common
        /// application data folder is read and its two channel counts are shown.
        /// </summary>
        private void LoadLicenses()
        {
            foreach(NetworkInterface nic in nics)
            {
                LicNicSelect.Items.Add(nic.Name + " - " + nic.Description);
            }
            LicNicSelect.SelectedIndex = 0;

            string licenceFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dallevik\Virtual V-Tap\licenses";
            licFile = new LicenseFile(licenceFilePath, nics);
            licFile.ReadFile();
            ApresaActiveCount.Text = licFile.ApreseChannels.ToString();
            PCActiveCount.Text = licFile.PCChannels.ToString();
        }

        /// <summary>
        /// The old error is cleared first. The key is rejected when the LicenseKey constructor
        /// throws ArgumentException or when AddNewKey returns false. On success the counts are
        /// refreshed and "reconfig" is sent to the service. An IOException from writing the license
        /// file is shown in a message box.
        /// </summary>
        private void CKeyActivate_Click(object sender, EventArgs e)
        {
            try
            {
                CKeyErrorProvider.SetError(CKeyBox, "");
                LicenseKey newKey = new LicenseKey(LicenseKey.KeyType.C, CKeyBox.Text);
                if (licFile.AddNewKey(newKey))
                {
                    MessageBox.Show("Key Activated Successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ApresaActiveCount.Text = licFile.ApreseChannels.ToString();
                    PCActiveCount.Text = licFile.PCChannels.ToString();
                    serviceHandler.sendMessage("reconfig");
                }
                else
                {
                    CKeyErrorProvider.SetError(CKeyBox, "Invalid Key");
                }
            }
            catch (ArgumentException)
            {
                CKeyErrorProvider.SetError(CKeyBox, "Invalid Key");
            }
            catch (IOException ex)
            {
                MessageBox.Show("Could not write key to license file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Derives the B key locally from the A key and the MAC bytes of the adapter chosen in
        /// LicNicSelect; nothing is saved. The result goes into the read-only B-Key box, to be used
        /// on the page that ActivateBKeyLabel opens.
        /// </summary>
        private void AKeyActivate_Click(object sender, EventArgs e)
        {
            try
            {
                AKeyErrorProvider.SetError(AKeyBox, "");
                LicenseKey key = new LicenseKey(LicenseKey.KeyType.A, AKeyBox.Text);
                // SelectedIndex lines up with nics because LoadLicenses filled the combo in that
                // order.
                key.SetMac(nics[LicNicSelect.SelectedIndex].GetPhysicalAddress().GetAddressBytes());
                string bkey = key.GetKey(LicenseKey.KeyType.B);
                BKeyBox.Text = bkey;
            }
            catch (ArgumentException)
            {
                AKeyErrorProvider.SetError(AKeyBox, "Invalid Key");
            }

        }

        /// <summary>
        /// Marks the link as visited and opens the activation page with the default handler.
        /// </summary>
        private void ActivateBKeyLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActivateBKeyLabel.LinkVisited = true;
            System.Diagnostics.Process.Start("http://www.dallevik.example/script/virtvtap_channels.php");
        }

        private void WebsiteLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebsiteLabel.LinkVisited = true;
            System.Diagnostics.Process.Start("https://www.dallevik.example");
        }

        private void emailLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            emailLabel.LinkVisited = true;
            Process.Start("mailto:support@dallevik.example");
        }

        /// <summary>
        /// Opens Explorer at the logs folder under the common application data path.
        /// </summary>
        private void logButton_Click(object sender, EventArgs e)
        {
            string logsDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dallevik\Virtual V-Tap\logs";
            Process.Start(new ProcessStartInfo() { FileName = "explorer.exe", Arguments = logsDir });
        }

        /// <summary>
        /// The request runs synchronously on the UI thread, so the window waits for the response.
        /// ReadToFollowing only moves forward, so the feed must list LatestVersion, Source and
        /// Changelog in that order; an element that appears before one already read is not found.
        /// Any exception replaces the log with the error text and disables the download button.
        /// </summary>
        private void checkUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                updateLog.Text = "";
                var webRequest = HttpWebRequest.Create(@"http://www.dallevik.example/softwupd/virtualvtap.xml");
                using (var webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (var stream = webResponse.GetResponseStream())
                using (var reader = System.Xml.XmlReader.Create(stream, new XmlReaderSettings()))
                {
                    string versionStr;
                    if (reader.ReadToFollowing("LatestVersion"))
                    {
                        versionStr = reader.ReadElementContentAsString();
                        if (version != versionStr)
                        {
                            downloadUpdateButton.Enabled = true;
                            updateLog.Text += "Update available\r\n";
                        }
                        else
                        {
                            updateLog.Text += "Latest version is installed\r\n";
                        }
                        updateLog.Text += "Latest Version: " + versionStr + "\r\n";
                    }
                    if (reader.ReadToFollowing("Source"))
                    {
                        updateFileName = reader.ReadElementContentAsString();
                    }
                    if (reader.ReadToFollowing("Changelog"))
                    {
                        // Changelog newlines are widened to CRLF so the multiline TextBox shows
                        // them as line breaks.
                        updateLog.Text += reader.ReadElementContentAsString().Replace("\n", "\r\n");
                    }
                }
            }
            catch(Exception ee)
            {
                updateLog.Text = "Check for updates failed: " + ee.Message;
                downloadUpdateButton.Enabled = false;
            }
        }

        /// <summary>
        /// The IsBusy check matters because RunWorkerAsync throws if the worker is already running.
        /// The URL travels to DoWork as e.Argument.
        /// </summary>
        private void downloadUpdateButton_Click(object sender, EventArgs e)
        {
            if (updateDownloader.IsBusy)
                return;
            updateDownloadBar.Visible = true;
            updateDownloader.RunWorkerAsync(updateFileName);
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls and reports progress instead. The
        /// installer is always written to the same file name under an Updates folder in roaming
        /// AppData, overwriting any earlier copy. Any exception, including a failed signature
        /// check, reaches updateDownloader_DownloadFinished as e.Error.
        /// </summary>
        private void updateDownloader_Download(object sender, DoWorkEventArgs e)
        {
            string appDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dallevik");
            Directory.CreateDirectory(appDataDir);
            string updateDir = Path.Combine(appDataDir, "Updates");
            Directory.CreateDirectory(updateDir);

            string outputFilePath = Path.Combine(updateDir, "virtvtap_update.exe");
            BackgroundWorker bgSender = sender as BackgroundWorker;
            using (var webResponse = (HttpWebResponse)HttpWebRequest.Create((string)e.Argument).GetResponse())

            using (var inputStream = webResponse.GetResponseStream())
            using (var reader = new BinaryReader(inputStream))
            using (var writer = new BinaryWriter(new FileStream(outputFilePath, FileMode.Create)))
            {
                long totalBytes = webResponse.ContentLength;
                // The response is copied in 1 MiB blocks.
                int bufferSize = 1024 * 1024;
                byte[] buffer = new byte[bufferSize];
                int readbytes = reader.Read(buffer, 0, bufferSize);
                int totalReadBytes = 0;
                while (readbytes != 0)
                {
                    totalReadBytes += readbytes;
                    writer.Write(buffer, 0, readbytes);
                    // The division is done in floating point and then truncated, so 3 MiB of 12
                    // MiB gives 25. When ContentLength is -1 (unknown), no intermediate progress
                    // is reported.
                    int progress = (int)(((float)totalReadBytes / totalBytes) * 100);
                    if (totalBytes > 0)
                        bgSender.ReportProgress(progress);
                    readbytes = reader.Read(buffer, 0, bufferSize);
                }
            }
            // Reached after the using block has closed the writer, so the file is complete before
            // its signature is checked.
            bgSender.ReportProgress(100);

            if (!VerifySignature(outputFilePath))
            {
                throw new Exception("Could not verify signature");
            }
            e.Result = outputFilePath;
        }

        /// <summary>
        /// A null result from Authenticode.IsTrusted fails at once. The subject is split on commas
        /// and each part on '=', with keys and values trimmed and a repeated key keeping its last
        /// value. CN, O and C must all be present and equal to the fixed expected values; any
        /// missing or different attribute returns false.
        /// </summary>
        bool VerifySignature(string filepath)
        {
            var cert = Authenticode.IsTrusted(filepath);
            if(cert == null)
            {
                return false;
            }
            var attributes = cert.Subject.Split(new char[] { ',' });
            Dictionary<string, string> certAttributes = new Dictionary<string, string>();
            foreach(var attribute in attributes)
            {
                var attrSplit = attribute.Split(new char[] { '=' });
                if(attrSplit.Length >= 2)
                {
                    certAttributes[attrSplit[0].Trim()] = attrSplit[1].Trim();
                }
            }
            if(!certAttributes.ContainsKey("CN"))
            {
                return false;
            }
            if(certAttributes["CN"] != "Dallevik (Jalrerex BV)")
            {
                return false;
            }
            if(!certAttributes.ContainsKey("O"))
            {
                return false;
            }
            if(certAttributes["O"] != "Dallevik (Jalrerex BV)")
            {
                return false;
            }
            if(!certAttributes.ContainsKey("C"))
            {
                return false;
            }
            if(certAttributes["C"] != "NL")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A download or signature failure shows as "Download failed". On success the installer is
        /// started with "/SILENT", and the app then exits through ForceClose so the tray option
        /// cannot keep it open.
        /// </summary>
        private void updateDownloader_DownloadFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("Download failed: " + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Process.Start((string)e.Result, "/SILENT");
                ForceClose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not install update: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The percentage is copied to the bar only while the worker is still busy.
        /// </summary>
        private void updateDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var senderBg = sender as BackgroundWorker;
            if (senderBg.IsBusy)
            {
                updateDownloadBar.Value = e.ProgressPercentage;
            }
        }

        private void helpLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, helpFileName);
        }

        /// <summary>
        /// Only checks that wpcap.dll can be loaded by name; the handle is freed at once.
        /// </summary>
        private bool CheckPcapAvailable()
        {
            IntPtr LibraryHandle = NativeMethods.LoadLibrary("wpcap.dll");
            if(LibraryHandle == IntPtr.Zero)
            {
                return false;
            }
            NativeMethods.FreeLibrary(LibraryHandle);
            return true;
        }

        /// <summary>
        /// The text changes only when the dialog returns OK. That change fires
        /// BufferSettingValueChanged, which enables Apply.
        /// </summary>
        private void BrowseDirButton_Click(object sender, EventArgs e)
        {
            if(BufferDirectoryBrowser.ShowDialog() == DialogResult.OK)
            {
                BufferDirectory.Text = BufferDirectoryBrowser.SelectedPath;
            }
        }

        private void BufferSettingValueChanged(object sender, EventArgs e)
        {
            ApplyButtonBuffer.Enabled = true;
        }

        /// <summary>
        /// The path must be rooted, and its root must be non-empty once slashes are trimmed.
        /// "C:\buf" passes. "\buf" is rooted, but its root "\" trims to nothing and fails, and
        /// "buf" is not rooted. Exceptions such as those for invalid characters count as invalid.
        /// Whether the directory exists is not checked.
        /// </summary>
        private bool IsValidPath(string path)
        {
            try
            {
                if(!Path.IsPathRooted(path))
                {
                    return false;
                }
                string root = Path.GetPathRoot(path).Trim(new char[] { '\\', '/' });
                if (String.IsNullOrEmpty(root))
                {
                    return false;
                }
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The directory is validated only when buffering is enabled. On failure the method returns
        /// before saving, so Apply stays enabled.
        /// </summary>
        private void ApplyButtonBuffer_Click(object sender, EventArgs e)
        {
            BufferDirectoryErrorProvider.Clear();
            if(BufferEnabled.Checked && !IsValidPath(BufferDirectory.Text))
            {
                BufferDirectoryErrorProvider.SetError(BufferDirectory, "Not a valid path");
                return;
            }
            SaveSettings();
            serviceHandler.sendMessage("reconfig");
            ApplyButtonBuffer.Enabled = false;
        }

        private void VVTNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowFromSystemTray();
        }

        private void ShowVVTMenuItem_Click(object sender, EventArgs e)
        {
            ShowFromSystemTray();
        }

        private void CloseVVTMenuItem_Click(object sender, EventArgs e)
        {
            ForceClose();
        }

        /// <summary>
        /// Application.Exit also raises FormClosing, which is why forceClose is needed to let a
        /// real exit through. The checkbox's current state is used even if that option was never
        /// applied.
        /// </summary>
        private void GUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(StayActiveInSystemTray.Checked && !forceClose)
            {
                e.Cancel = true;
                MinimizeToSystemTray();
            }
        }

        private void StartStopSettingChange(object sender, EventArgs e)
        {
            ApplyStartStop.Enabled = true;
        }

        /// <summary>
        /// Adds or removes a value named for the app under the current user's Run key. The
        /// executable path is quoted so a path containing spaces stays one command. DeleteValue
        /// with false does not throw when the value is absent. A registry error is only shown, and
        /// the settings are saved either way.
        /// </summary>
        private void ApplyStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                string runKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
                Microsoft.Win32.RegistryKey startUpKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(runKey, true);
                if(StartWithWindows.Checked)
                {
                    startUpKey.SetValue("Virtual V-Tap", "\"" + Application.ExecutablePath + "\"");
                }
                else
                {
                    startUpKey.DeleteValue("Virtual V-Tap", false);
                }
                startUpKey.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Could not set start with windows option: " + ex.Message);
            }
            SaveSettings();
            ApplyStartStop.Enabled = false;
        }

        /// <summary>
        /// The window is hidden before it is minimized, so it leaves the taskbar and only the tray
        /// icon remains.
        /// </summary>
        private void MinimizeToSystemTray()
        {
            this.Visible = false;
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Restoring visibility first lets WindowState return the window to normal size.
        /// </summary>
        private void ShowFromSystemTray()
        {
            this.Visible = true;
            this.Focus();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// An instance started with "/ForceFullOpen" by RestartAsAdmin always stays visible. The
        /// "Stopped" text is set only by InitializeStatusTab, so the warning covers a service that
        /// was already stopped at launch.
        /// </summary>
        private void GUI_Shown(object sender, EventArgs e)
        {
            string[] args = Environment.GetCommandLineArgs();
            if(Array.IndexOf(args, "/ForceFullOpen") > -1)
            {
                return;
            }
            if(StartInSystemTray.Checked)
            {
                MinimizeToSystemTray();
                if(StatusLabel.Text == "Stopped")
                {
                    SendNotification("Virtual V-Tap", "Service is not running", ToolTipIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The message is recorded even when the window has focus and no balloon is shown. An
        /// immediate repeat is therefore suppressed in both cases, and any different message allows
        /// it again.
        /// </summary>
        private void SendNotification(string title, string message, ToolTipIcon icon)
        {
            if(message != lastNotifMessage)
            {
                lastNotifMessage = message;
                if (!this.ContainsFocus)
                {
                    VVTNotifyIcon.ShowBalloonTip(0, title, message, icon);
                }
            }
        }

        /// <summary>
        /// The flag must be set before Application.Exit, because Exit raises FormClosing and
        /// GUI_FormClosing checks the flag.
        /// </summary>
        private void ForceClose()
        {
            forceClose = true;
            Application.Exit();
        }

        private void GUI_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Swaps between the two default ports only when the port still holds the other default, so
        /// a custom port is left alone. Checking TLS with "2016" gives "2017", while "8443" stays.
        /// Changing ServerPort.Text also fires SettingChanged through TextChanged.
        /// </summary>
        private void tlsBox_CheckedChanged(object sender, EventArgs e)
        {
            if(ServerPort.Text == "2016" && tlsBox.Checked)
            {
                ServerPort.Text = "2017";
            }
            else if(ServerPort.Text == "2017" && !tlsBox.Checked)
            {
                ServerPort.Text = "2016";
            }
            SettingChanged(sender, e);
        }
    }
}
