namespace Virtual_V_Tap_GUI
{
    partial class GUI
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI));
            this.MainControls = new System.Windows.Forms.TabControl();
            this.StatusTab = new System.Windows.Forms.TabPage();
            this.IDGroupBox = new System.Windows.Forms.GroupBox();
            this.IDBox = new System.Windows.Forms.TextBox();
            this.ConnectionStatus = new System.Windows.Forms.GroupBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.StatusImage = new System.Windows.Forms.PictureBox();
            this.StopButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.SettingsTab = new System.Windows.Forms.TabPage();
            this.ApplySettingsButton = new System.Windows.Forms.Button();
            this.FiltersBox = new System.Windows.Forms.GroupBox();
            this.BroadcastLabel = new System.Windows.Forms.Label();
            this.UDPPortLabel = new System.Windows.Forms.Label();
            this.TCPPortLabel = new System.Windows.Forms.Label();
            this.IPFilterLabel = new System.Windows.Forms.Label();
            this.BroadcastFilter = new System.Windows.Forms.CheckBox();
            this.UDPPortFilter = new System.Windows.Forms.TextBox();
            this.TCPPortFilter = new System.Windows.Forms.TextBox();
            this.IPFilter = new System.Windows.Forms.TextBox();
            this.EncryptionBox = new System.Windows.Forms.GroupBox();
            this.EncryptionPassword = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UseEncryption = new System.Windows.Forms.CheckBox();
            this.UseEncryptionLabel = new System.Windows.Forms.Label();
            this.DestinationBox = new System.Windows.Forms.GroupBox();
            this.tlsLabel = new System.Windows.Forms.Label();
            this.tlsBox = new System.Windows.Forms.CheckBox();
            this.ServerPort = new System.Windows.Forms.TextBox();
            this.ServerPortLabel = new System.Windows.Forms.Label();
            this.ServerAddressLabel = new System.Windows.Forms.Label();
            this.ServerAddress = new System.Windows.Forms.TextBox();
            this.applicationBox = new System.Windows.Forms.GroupBox();
            this.IDLabel = new System.Windows.Forms.Label();
            this.IDSelect = new System.Windows.Forms.ComboBox();
            this.DiskBufferTab = new System.Windows.Forms.TabPage();
            this.ApplyButtonBuffer = new System.Windows.Forms.Button();
            this.BufferSettingsBox = new System.Windows.Forms.GroupBox();
            this.MBLabel = new System.Windows.Forms.Label();
            this.BufferMaxFileSize = new System.Windows.Forms.NumericUpDown();
            this.MaxFileSizeLabel = new System.Windows.Forms.Label();
            this.BufferMaxFiles = new System.Windows.Forms.NumericUpDown();
            this.MaxBufferFilesLabel = new System.Windows.Forms.Label();
            this.BufferEnabled = new System.Windows.Forms.CheckBox();
            this.BufferEnabledLabel = new System.Windows.Forms.Label();
            this.BrowseDirButton = new System.Windows.Forms.Button();
            this.BufferDirectoryLabel = new System.Windows.Forms.Label();
            this.BufferDirectory = new System.Windows.Forms.TextBox();
            this.StartStopTab = new System.Windows.Forms.TabPage();
            this.ApplyStartStop = new System.Windows.Forms.Button();
            this.StartStopSettingsBox = new System.Windows.Forms.GroupBox();
            this.StaySystemTrayLabel = new System.Windows.Forms.Label();
            this.StartInSystemTrayLabel = new System.Windows.Forms.Label();
            this.StartsWithWindowsLabel = new System.Windows.Forms.Label();
            this.StayActiveInSystemTray = new System.Windows.Forms.CheckBox();
            this.StartInSystemTray = new System.Windows.Forms.CheckBox();
            this.StartWithWindows = new System.Windows.Forms.CheckBox();
            this.LicensingTab = new System.Windows.Forms.TabPage();
            this.activeLicenses = new System.Windows.Forms.GroupBox();
            this.PCActiveCount = new System.Windows.Forms.Label();
            this.ApresaActiveCount = new System.Windows.Forms.Label();
            this.PCActiveLabel = new System.Windows.Forms.Label();
            this.ApresaLicenseLabel = new System.Windows.Forms.Label();
            this.LicenseActivateBox = new System.Windows.Forms.GroupBox();
            this.NetworkInterfaceLicLabel = new System.Windows.Forms.Label();
            this.LicNicSelect = new System.Windows.Forms.ComboBox();
            this.ActivateBKeyLabel = new System.Windows.Forms.LinkLabel();
            this.CKeyActivate = new System.Windows.Forms.Button();
            this.CKeyLabel = new System.Windows.Forms.Label();
            this.CKeyBox = new System.Windows.Forms.TextBox();
            this.BKeyBox = new System.Windows.Forms.TextBox();
            this.BKeyLabel = new System.Windows.Forms.Label();
            this.AkeyLabel = new System.Windows.Forms.Label();
            this.AKeyActivate = new System.Windows.Forms.Button();
            this.AKeyBox = new System.Windows.Forms.TextBox();
            this.Info = new System.Windows.Forms.TabPage();
            this.updateDownloadBar = new System.Windows.Forms.ProgressBar();
            this.downloadUpdateButton = new System.Windows.Forms.Button();
            this.updateLog = new System.Windows.Forms.TextBox();
            this.checkUpdate = new System.Windows.Forms.Button();
            this.logButton = new System.Windows.Forms.Button();
            this.AboutBox = new System.Windows.Forms.GroupBox();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.emailLabel = new System.Windows.Forms.LinkLabel();
            this.WebsiteLabel = new System.Windows.Forms.LinkLabel();
            this.AppNameLabel = new System.Windows.Forms.Label();
            this.ServerPortErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.IpFilterErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.TCPPortErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.UDPPortErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.AKeyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.CKeyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpLabel = new System.Windows.Forms.LinkLabel();
            this.BufferDirectoryBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.BufferDirectoryErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.VVTNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.VVTIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowVVTMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseVVTMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainControls.SuspendLayout();
            this.StatusTab.SuspendLayout();
            this.IDGroupBox.SuspendLayout();
            this.ConnectionStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImage)).BeginInit();
            this.SettingsTab.SuspendLayout();
            this.FiltersBox.SuspendLayout();
            this.EncryptionBox.SuspendLayout();
            this.DestinationBox.SuspendLayout();
            this.applicationBox.SuspendLayout();
            this.DiskBufferTab.SuspendLayout();
            this.BufferSettingsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BufferMaxFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BufferMaxFiles)).BeginInit();
            this.StartStopTab.SuspendLayout();
            this.StartStopSettingsBox.SuspendLayout();
            this.LicensingTab.SuspendLayout();
            this.activeLicenses.SuspendLayout();
            this.LicenseActivateBox.SuspendLayout();
            this.Info.SuspendLayout();
            this.AboutBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerPortErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpFilterErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TCPPortErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UDPPortErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AKeyErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CKeyErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BufferDirectoryErrorProvider)).BeginInit();
            this.VVTIconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainControls
            // 
            this.MainControls.Controls.Add(this.StatusTab);
            this.MainControls.Controls.Add(this.SettingsTab);
            this.MainControls.Controls.Add(this.DiskBufferTab);
            this.MainControls.Controls.Add(this.StartStopTab);
            this.MainControls.Controls.Add(this.LicensingTab);
            this.MainControls.Controls.Add(this.Info);
            this.MainControls.Location = new System.Drawing.Point(0, 0);
            this.MainControls.Multiline = true;
            this.MainControls.Name = "MainControls";
            this.MainControls.SelectedIndex = 0;
            this.MainControls.Size = new System.Drawing.Size(507, 443);
            this.MainControls.TabIndex = 0;
            // 
            // StatusTab
            // 
            this.StatusTab.Controls.Add(this.IDGroupBox);
            this.StatusTab.Controls.Add(this.ConnectionStatus);
            this.StatusTab.Controls.Add(this.StopButton);
            this.StatusTab.Controls.Add(this.StartButton);
            this.StatusTab.Location = new System.Drawing.Point(4, 22);
            this.StatusTab.Name = "StatusTab";
            this.StatusTab.Padding = new System.Windows.Forms.Padding(3);
            this.StatusTab.Size = new System.Drawing.Size(499, 417);
            this.StatusTab.TabIndex = 0;
            this.StatusTab.Text = "Status";
            this.StatusTab.UseVisualStyleBackColor = true;
            // 
            // IDGroupBox
            // 
            this.IDGroupBox.Controls.Add(this.IDBox);
            this.IDGroupBox.Location = new System.Drawing.Point(6, 106);
            this.IDGroupBox.Name = "IDGroupBox";
            this.IDGroupBox.Size = new System.Drawing.Size(481, 60);
            this.IDGroupBox.TabIndex = 4;
            this.IDGroupBox.TabStop = false;
            this.IDGroupBox.Text = "ID";
            // 
            // IDBox
            // 
            this.IDBox.Location = new System.Drawing.Point(25, 25);
            this.IDBox.Name = "IDBox";
            this.IDBox.ReadOnly = true;
            this.IDBox.Size = new System.Drawing.Size(130, 20);
            this.IDBox.TabIndex = 0;
            // 
            // ConnectionStatus
            // 
            this.ConnectionStatus.Controls.Add(this.StatusLabel);
            this.ConnectionStatus.Controls.Add(this.StatusImage);
            this.ConnectionStatus.Location = new System.Drawing.Point(6, 6);
            this.ConnectionStatus.Name = "ConnectionStatus";
            this.ConnectionStatus.Size = new System.Drawing.Size(484, 90);
            this.ConnectionStatus.TabIndex = 3;
            this.ConnectionStatus.TabStop = false;
            this.ConnectionStatus.Text = "Connection Status";
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(75, 35);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(104, 13);
            this.StatusLabel.TabIndex = 1;
            this.StatusLabel.Text = "Service has stopped";
            // 
            // StatusImage
            // 
            this.StatusImage.Location = new System.Drawing.Point(25, 35);
            this.StatusImage.Name = "StatusImage";
            this.StatusImage.Size = new System.Drawing.Size(20, 20);
            this.StatusImage.TabIndex = 0;
            this.StatusImage.TabStop = false;
            // 
            // StopButton
            // 
            this.StopButton.Enabled = false;
            this.StopButton.Location = new System.Drawing.Point(87, 176);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 23);
            this.StopButton.TabIndex = 2;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // StartButton
            // 
            this.StartButton.Enabled = false;
            this.StartButton.Location = new System.Drawing.Point(6, 176);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(75, 23);
            this.StartButton.TabIndex = 1;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // SettingsTab
            // 
            this.SettingsTab.Controls.Add(this.ApplySettingsButton);
            this.SettingsTab.Controls.Add(this.FiltersBox);
            this.SettingsTab.Controls.Add(this.EncryptionBox);
            this.SettingsTab.Controls.Add(this.DestinationBox);
            this.SettingsTab.Controls.Add(this.applicationBox);
            this.SettingsTab.Location = new System.Drawing.Point(4, 22);
            this.SettingsTab.Name = "SettingsTab";
            this.SettingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.SettingsTab.Size = new System.Drawing.Size(499, 417);
            this.SettingsTab.TabIndex = 1;
            this.SettingsTab.Text = "Settings";
            this.SettingsTab.UseVisualStyleBackColor = true;
            // 
            // ApplySettingsButton
            // 
            this.ApplySettingsButton.Enabled = false;
            this.ApplySettingsButton.Location = new System.Drawing.Point(6, 381);
            this.ApplySettingsButton.Name = "ApplySettingsButton";
            this.ApplySettingsButton.Size = new System.Drawing.Size(75, 23);
            this.ApplySettingsButton.TabIndex = 3;
            this.ApplySettingsButton.Text = "Apply";
            this.ApplySettingsButton.UseVisualStyleBackColor = true;
            this.ApplySettingsButton.Click += new System.EventHandler(this.ApplySettingsButton_Click);
            // 
            // FiltersBox
            // 
            this.FiltersBox.Controls.Add(this.BroadcastLabel);
            this.FiltersBox.Controls.Add(this.UDPPortLabel);
            this.FiltersBox.Controls.Add(this.TCPPortLabel);
            this.FiltersBox.Controls.Add(this.IPFilterLabel);
            this.FiltersBox.Controls.Add(this.BroadcastFilter);
            this.FiltersBox.Controls.Add(this.UDPPortFilter);
            this.FiltersBox.Controls.Add(this.TCPPortFilter);
            this.FiltersBox.Controls.Add(this.IPFilter);
            this.FiltersBox.Location = new System.Drawing.Point(6, 186);
            this.FiltersBox.Name = "FiltersBox";
            this.FiltersBox.Size = new System.Drawing.Size(484, 120);
            this.FiltersBox.TabIndex = 2;
            this.FiltersBox.TabStop = false;
            this.FiltersBox.Text = "Filters";
            // 
            // BroadcastLabel
            // 
            this.BroadcastLabel.AutoSize = true;
            this.BroadcastLabel.Location = new System.Drawing.Point(5, 100);
            this.BroadcastLabel.Name = "BroadcastLabel";
            this.BroadcastLabel.Size = new System.Drawing.Size(80, 13);
            this.BroadcastLabel.TabIndex = 7;
            this.BroadcastLabel.Text = "Broadcast Filter";
            // 
            // UDPPortLabel
            // 
            this.UDPPortLabel.AutoSize = true;
            this.UDPPortLabel.Location = new System.Drawing.Point(5, 75);
            this.UDPPortLabel.Name = "UDPPortLabel";
            this.UDPPortLabel.Size = new System.Drawing.Size(104, 13);
            this.UDPPortLabel.TabIndex = 6;
            this.UDPPortLabel.Text = "UDP/RTP Port Filter";
            // 
            // TCPPortLabel
            // 
            this.TCPPortLabel.AutoSize = true;
            this.TCPPortLabel.Location = new System.Drawing.Point(5, 50);
            this.TCPPortLabel.Name = "TCPPortLabel";
            this.TCPPortLabel.Size = new System.Drawing.Size(97, 13);
            this.TCPPortLabel.TabIndex = 5;
            this.TCPPortLabel.Text = "TCP/SIP Port Filter";
            // 
            // IPFilterLabel
            // 
            this.IPFilterLabel.AutoSize = true;
            this.IPFilterLabel.Location = new System.Drawing.Point(5, 25);
            this.IPFilterLabel.Name = "IPFilterLabel";
            this.IPFilterLabel.Size = new System.Drawing.Size(42, 13);
            this.IPFilterLabel.TabIndex = 4;
            this.IPFilterLabel.Text = "IP Filter";
            // 
            // BroadcastFilter
            // 
            this.BroadcastFilter.AutoSize = true;
            this.BroadcastFilter.Checked = true;
            this.BroadcastFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BroadcastFilter.Location = new System.Drawing.Point(120, 100);
            this.BroadcastFilter.Name = "BroadcastFilter";
            this.BroadcastFilter.Size = new System.Drawing.Size(15, 14);
            this.BroadcastFilter.TabIndex = 3;
            this.BroadcastFilter.UseVisualStyleBackColor = true;
            this.BroadcastFilter.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // UDPPortFilter
            // 
            this.UDPPortFilter.Location = new System.Drawing.Point(120, 75);
            this.UDPPortFilter.Name = "UDPPortFilter";
            this.UDPPortFilter.Size = new System.Drawing.Size(327, 20);
            this.UDPPortFilter.TabIndex = 2;
            this.UDPPortFilter.Text = "0";
            this.UDPPortFilter.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // TCPPortFilter
            // 
            this.TCPPortFilter.Location = new System.Drawing.Point(120, 50);
            this.TCPPortFilter.Name = "TCPPortFilter";
            this.TCPPortFilter.Size = new System.Drawing.Size(327, 20);
            this.TCPPortFilter.TabIndex = 1;
            this.TCPPortFilter.Text = "5060";
            this.TCPPortFilter.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // IPFilter
            // 
            this.IPFilter.Location = new System.Drawing.Point(120, 25);
            this.IPFilter.Name = "IPFilter";
            this.IPFilter.Size = new System.Drawing.Size(327, 20);
            this.IPFilter.TabIndex = 0;
            this.IPFilter.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // EncryptionBox
            // 
            this.EncryptionBox.Controls.Add(this.EncryptionPassword);
            this.EncryptionBox.Controls.Add(this.PasswordLabel);
            this.EncryptionBox.Controls.Add(this.UseEncryption);
            this.EncryptionBox.Controls.Add(this.UseEncryptionLabel);
            this.EncryptionBox.Location = new System.Drawing.Point(6, 96);
            this.EncryptionBox.Name = "EncryptionBox";
            this.EncryptionBox.Size = new System.Drawing.Size(484, 80);
            this.EncryptionBox.TabIndex = 1;
            this.EncryptionBox.TabStop = false;
            this.EncryptionBox.Text = "Encryption";
            // 
            // EncryptionPassword
            // 
            this.EncryptionPassword.Location = new System.Drawing.Point(120, 50);
            this.EncryptionPassword.Name = "EncryptionPassword";
            this.EncryptionPassword.PasswordChar = '*';
            this.EncryptionPassword.Size = new System.Drawing.Size(158, 20);
            this.EncryptionPassword.TabIndex = 3;
            this.EncryptionPassword.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(5, 50);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(53, 13);
            this.PasswordLabel.TabIndex = 2;
            this.PasswordLabel.Text = "Password";
            // 
            // UseEncryption
            // 
            this.UseEncryption.AutoSize = true;
            this.UseEncryption.Location = new System.Drawing.Point(120, 25);
            this.UseEncryption.Name = "UseEncryption";
            this.UseEncryption.Size = new System.Drawing.Size(15, 14);
            this.UseEncryption.TabIndex = 1;
            this.UseEncryption.UseVisualStyleBackColor = true;
            this.UseEncryption.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // UseEncryptionLabel
            // 
            this.UseEncryptionLabel.AutoSize = true;
            this.UseEncryptionLabel.Location = new System.Drawing.Point(5, 25);
            this.UseEncryptionLabel.Name = "UseEncryptionLabel";
            this.UseEncryptionLabel.Size = new System.Drawing.Size(79, 13);
            this.UseEncryptionLabel.TabIndex = 0;
            this.UseEncryptionLabel.Text = "Use Encryption";
            // 
            // DestinationBox
            // 
            this.DestinationBox.Controls.Add(this.tlsLabel);
            this.DestinationBox.Controls.Add(this.tlsBox);
            this.DestinationBox.Controls.Add(this.ServerPort);
            this.DestinationBox.Controls.Add(this.ServerPortLabel);
            this.DestinationBox.Controls.Add(this.ServerAddressLabel);
            this.DestinationBox.Controls.Add(this.ServerAddress);
            this.DestinationBox.Location = new System.Drawing.Point(6, 6);
            this.DestinationBox.Name = "DestinationBox";
            this.DestinationBox.Size = new System.Drawing.Size(484, 80);
            this.DestinationBox.TabIndex = 0;
            this.DestinationBox.TabStop = false;
            this.DestinationBox.Text = "Destination";
            // 
            // tlsLabel
            // 
            this.tlsLabel.AutoSize = true;
            this.tlsLabel.Location = new System.Drawing.Point(315, 25);
            this.tlsLabel.Name = "tlsLabel";
            this.tlsLabel.Size = new System.Drawing.Size(27, 13);
            this.tlsLabel.TabIndex = 5;
            this.tlsLabel.Text = "TLS";
            // 
            // tlsBox
            // 
            this.tlsBox.AutoSize = true;
            this.tlsBox.Location = new System.Drawing.Point(348, 25);
            this.tlsBox.Name = "tlsBox";
            this.tlsBox.Size = new System.Drawing.Size(15, 14);
            this.tlsBox.TabIndex = 4;
            this.tlsBox.UseVisualStyleBackColor = true;
            this.tlsBox.CheckedChanged += new System.EventHandler(this.tlsBox_CheckedChanged);
            // 
            // ServerPort
            // 
            this.ServerPort.Location = new System.Drawing.Point(120, 50);
            this.ServerPort.MaxLength = 5;
            this.ServerPort.Name = "ServerPort";
            this.ServerPort.Size = new System.Drawing.Size(158, 20);
            this.ServerPort.TabIndex = 3;
            this.ServerPort.Text = "2016";
            this.ServerPort.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // ServerPortLabel
            // 
            this.ServerPortLabel.AutoSize = true;
            this.ServerPortLabel.Location = new System.Drawing.Point(5, 50);
            this.ServerPortLabel.Name = "ServerPortLabel";
            this.ServerPortLabel.Size = new System.Drawing.Size(60, 13);
            this.ServerPortLabel.TabIndex = 2;
            this.ServerPortLabel.Text = "Server Port";
            // 
            // ServerAddressLabel
            // 
            this.ServerAddressLabel.AutoSize = true;
            this.ServerAddressLabel.Location = new System.Drawing.Point(5, 25);
            this.ServerAddressLabel.Name = "ServerAddressLabel";
            this.ServerAddressLabel.Size = new System.Drawing.Size(79, 13);
            this.ServerAddressLabel.TabIndex = 1;
            this.ServerAddressLabel.Text = "Server Address";
            // 
            // ServerAddress
            // 
            this.ServerAddress.Location = new System.Drawing.Point(120, 25);
            this.ServerAddress.Name = "ServerAddress";
            this.ServerAddress.Size = new System.Drawing.Size(158, 20);
            this.ServerAddress.TabIndex = 0;
            this.ServerAddress.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // applicationBox
            // 
            this.applicationBox.Controls.Add(this.IDLabel);
            this.applicationBox.Controls.Add(this.IDSelect);
            this.applicationBox.Location = new System.Drawing.Point(6, 316);
            this.applicationBox.Name = "applicationBox";
            this.applicationBox.Size = new System.Drawing.Size(484, 55);
            this.applicationBox.TabIndex = 5;
            this.applicationBox.TabStop = false;
            this.applicationBox.Text = "Application";
            // 
            // IDLabel
            // 
            this.IDLabel.AutoSize = true;
            this.IDLabel.Location = new System.Drawing.Point(5, 25);
            this.IDLabel.Name = "IDLabel";
            this.IDLabel.Size = new System.Drawing.Size(18, 13);
            this.IDLabel.TabIndex = 5;
            this.IDLabel.Text = "ID";
            // 
            // IDSelect
            // 
            this.IDSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IDSelect.FormattingEnabled = true;
            this.IDSelect.Location = new System.Drawing.Point(120, 25);
            this.IDSelect.Name = "IDSelect";
            this.IDSelect.Size = new System.Drawing.Size(121, 21);
            this.IDSelect.TabIndex = 4;
            this.IDSelect.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // DiskBufferTab
            // 
            this.DiskBufferTab.Controls.Add(this.ApplyButtonBuffer);
            this.DiskBufferTab.Controls.Add(this.BufferSettingsBox);
            this.DiskBufferTab.Location = new System.Drawing.Point(4, 22);
            this.DiskBufferTab.Name = "DiskBufferTab";
            this.DiskBufferTab.Padding = new System.Windows.Forms.Padding(3);
            this.DiskBufferTab.Size = new System.Drawing.Size(499, 417);
            this.DiskBufferTab.TabIndex = 4;
            this.DiskBufferTab.Text = "Disk buffer";
            this.DiskBufferTab.UseVisualStyleBackColor = true;
            // 
            // ApplyButtonBuffer
            // 
            this.ApplyButtonBuffer.Enabled = false;
            this.ApplyButtonBuffer.Location = new System.Drawing.Point(5, 206);
            this.ApplyButtonBuffer.Name = "ApplyButtonBuffer";
            this.ApplyButtonBuffer.Size = new System.Drawing.Size(75, 23);
            this.ApplyButtonBuffer.TabIndex = 4;
            this.ApplyButtonBuffer.Text = "Apply";
            this.ApplyButtonBuffer.UseVisualStyleBackColor = true;
            this.ApplyButtonBuffer.Click += new System.EventHandler(this.ApplyButtonBuffer_Click);
            // 
            // BufferSettingsBox
            // 
            this.BufferSettingsBox.Controls.Add(this.MBLabel);
            this.BufferSettingsBox.Controls.Add(this.BufferMaxFileSize);
            this.BufferSettingsBox.Controls.Add(this.MaxFileSizeLabel);
            this.BufferSettingsBox.Controls.Add(this.BufferMaxFiles);
            this.BufferSettingsBox.Controls.Add(this.MaxBufferFilesLabel);
            this.BufferSettingsBox.Controls.Add(this.BufferEnabled);
            this.BufferSettingsBox.Controls.Add(this.BufferEnabledLabel);
            this.BufferSettingsBox.Controls.Add(this.BrowseDirButton);
            this.BufferSettingsBox.Controls.Add(this.BufferDirectoryLabel);
            this.BufferSettingsBox.Controls.Add(this.BufferDirectory);
            this.BufferSettingsBox.Location = new System.Drawing.Point(6, 6);
            this.BufferSettingsBox.Name = "BufferSettingsBox";
            this.BufferSettingsBox.Size = new System.Drawing.Size(484, 190);
            this.BufferSettingsBox.TabIndex = 3;
            this.BufferSettingsBox.TabStop = false;
            this.BufferSettingsBox.Text = "Settings";
            // 
            // MBLabel
            // 
            this.MBLabel.AutoSize = true;
            this.MBLabel.Location = new System.Drawing.Point(215, 150);
            this.MBLabel.Name = "MBLabel";
            this.MBLabel.Size = new System.Drawing.Size(23, 13);
            this.MBLabel.TabIndex = 9;
            this.MBLabel.Text = "MB";
            // 
            // BufferMaxFileSize
            // 
            this.BufferMaxFileSize.Location = new System.Drawing.Point(85, 150);
            this.BufferMaxFileSize.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.BufferMaxFileSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BufferMaxFileSize.Name = "BufferMaxFileSize";
            this.BufferMaxFileSize.Size = new System.Drawing.Size(120, 20);
            this.BufferMaxFileSize.TabIndex = 8;
            this.BufferMaxFileSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.BufferMaxFileSize.ValueChanged += new System.EventHandler(this.BufferSettingValueChanged);
            // 
            // MaxFileSizeLabel
            // 
            this.MaxFileSizeLabel.AutoSize = true;
            this.MaxFileSizeLabel.Location = new System.Drawing.Point(5, 150);
            this.MaxFileSizeLabel.Name = "MaxFileSizeLabel";
            this.MaxFileSizeLabel.Size = new System.Drawing.Size(64, 13);
            this.MaxFileSizeLabel.TabIndex = 7;
            this.MaxFileSizeLabel.Text = "Max file size";
            // 
            // BufferMaxFiles
            // 
            this.BufferMaxFiles.Location = new System.Drawing.Point(85, 110);
            this.BufferMaxFiles.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.BufferMaxFiles.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.BufferMaxFiles.Name = "BufferMaxFiles";
            this.BufferMaxFiles.Size = new System.Drawing.Size(120, 20);
            this.BufferMaxFiles.TabIndex = 6;
            this.BufferMaxFiles.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.BufferMaxFiles.ValueChanged += new System.EventHandler(this.BufferSettingValueChanged);
            // 
            // MaxBufferFilesLabel
            // 
            this.MaxBufferFilesLabel.AutoSize = true;
            this.MaxBufferFilesLabel.Location = new System.Drawing.Point(5, 110);
            this.MaxBufferFilesLabel.Name = "MaxBufferFilesLabel";
            this.MaxBufferFilesLabel.Size = new System.Drawing.Size(48, 13);
            this.MaxBufferFilesLabel.TabIndex = 5;
            this.MaxBufferFilesLabel.Text = "Max files";
            // 
            // BufferEnabled
            // 
            this.BufferEnabled.AutoSize = true;
            this.BufferEnabled.Location = new System.Drawing.Point(85, 25);
            this.BufferEnabled.Name = "BufferEnabled";
            this.BufferEnabled.Size = new System.Drawing.Size(15, 14);
            this.BufferEnabled.TabIndex = 4;
            this.BufferEnabled.UseVisualStyleBackColor = true;
            this.BufferEnabled.CheckedChanged += new System.EventHandler(this.BufferSettingValueChanged);
            // 
            // BufferEnabledLabel
            // 
            this.BufferEnabledLabel.AutoSize = true;
            this.BufferEnabledLabel.Location = new System.Drawing.Point(5, 25);
            this.BufferEnabledLabel.Name = "BufferEnabledLabel";
            this.BufferEnabledLabel.Size = new System.Drawing.Size(46, 13);
            this.BufferEnabledLabel.TabIndex = 3;
            this.BufferEnabledLabel.Text = "Enabled";
            // 
            // BrowseDirButton
            // 
            this.BrowseDirButton.Location = new System.Drawing.Point(370, 85);
            this.BrowseDirButton.Name = "BrowseDirButton";
            this.BrowseDirButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseDirButton.TabIndex = 2;
            this.BrowseDirButton.Text = "Browse";
            this.BrowseDirButton.UseVisualStyleBackColor = true;
            this.BrowseDirButton.Click += new System.EventHandler(this.BrowseDirButton_Click);
            // 
            // BufferDirectoryLabel
            // 
            this.BufferDirectoryLabel.AutoSize = true;
            this.BufferDirectoryLabel.Location = new System.Drawing.Point(5, 55);
            this.BufferDirectoryLabel.Name = "BufferDirectoryLabel";
            this.BufferDirectoryLabel.Size = new System.Drawing.Size(49, 13);
            this.BufferDirectoryLabel.TabIndex = 1;
            this.BufferDirectoryLabel.Text = "Directory";
            // 
            // BufferDirectory
            // 
            this.BufferDirectory.Location = new System.Drawing.Point(85, 55);
            this.BufferDirectory.Name = "BufferDirectory";
            this.BufferDirectory.Size = new System.Drawing.Size(360, 20);
            this.BufferDirectory.TabIndex = 0;
            this.BufferDirectory.TextChanged += new System.EventHandler(this.BufferSettingValueChanged);
            // 
            // StartStopTab
            // 
            this.StartStopTab.Controls.Add(this.ApplyStartStop);
            this.StartStopTab.Controls.Add(this.StartStopSettingsBox);
            this.StartStopTab.Location = new System.Drawing.Point(4, 22);
            this.StartStopTab.Name = "StartStopTab";
            this.StartStopTab.Padding = new System.Windows.Forms.Padding(3);
            this.StartStopTab.Size = new System.Drawing.Size(499, 417);
            this.StartStopTab.TabIndex = 5;
            this.StartStopTab.Text = "Start/Stop";
            this.StartStopTab.UseVisualStyleBackColor = true;
            // 
            // ApplyStartStop
            // 
            this.ApplyStartStop.Enabled = false;
            this.ApplyStartStop.Location = new System.Drawing.Point(6, 110);
            this.ApplyStartStop.Name = "ApplyStartStop";
            this.ApplyStartStop.Size = new System.Drawing.Size(75, 23);
            this.ApplyStartStop.TabIndex = 1;
            this.ApplyStartStop.Text = "Apply";
            this.ApplyStartStop.UseVisualStyleBackColor = true;
            this.ApplyStartStop.Click += new System.EventHandler(this.ApplyStartStop_Click);
            // 
            // StartStopSettingsBox
            // 
            this.StartStopSettingsBox.Controls.Add(this.StaySystemTrayLabel);
            this.StartStopSettingsBox.Controls.Add(this.StartInSystemTrayLabel);
            this.StartStopSettingsBox.Controls.Add(this.StartsWithWindowsLabel);
            this.StartStopSettingsBox.Controls.Add(this.StayActiveInSystemTray);
            this.StartStopSettingsBox.Controls.Add(this.StartInSystemTray);
            this.StartStopSettingsBox.Controls.Add(this.StartWithWindows);
            this.StartStopSettingsBox.Location = new System.Drawing.Point(6, 6);
            this.StartStopSettingsBox.Name = "StartStopSettingsBox";
            this.StartStopSettingsBox.Size = new System.Drawing.Size(484, 100);
            this.StartStopSettingsBox.TabIndex = 0;
            this.StartStopSettingsBox.TabStop = false;
            this.StartStopSettingsBox.Text = "Settings";
            // 
            // StaySystemTrayLabel
            // 
            this.StaySystemTrayLabel.AutoSize = true;
            this.StaySystemTrayLabel.Location = new System.Drawing.Point(5, 75);
            this.StaySystemTrayLabel.Name = "StaySystemTrayLabel";
            this.StaySystemTrayLabel.Size = new System.Drawing.Size(126, 13);
            this.StaySystemTrayLabel.TabIndex = 5;
            this.StaySystemTrayLabel.Text = "Stay active in system tray";
            // 
            // StartInSystemTrayLabel
            // 
            this.StartInSystemTrayLabel.AutoSize = true;
            this.StartInSystemTrayLabel.Location = new System.Drawing.Point(5, 50);
            this.StartInSystemTrayLabel.Name = "StartInSystemTrayLabel";
            this.StartInSystemTrayLabel.Size = new System.Drawing.Size(95, 13);
            this.StartInSystemTrayLabel.TabIndex = 4;
            this.StartInSystemTrayLabel.Text = "Start in system tray";
            // 
            // StartsWithWindowsLabel
            // 
            this.StartsWithWindowsLabel.AutoSize = true;
            this.StartsWithWindowsLabel.Location = new System.Drawing.Point(5, 25);
            this.StartsWithWindowsLabel.Name = "StartsWithWindowsLabel";
            this.StartsWithWindowsLabel.Size = new System.Drawing.Size(98, 13);
            this.StartsWithWindowsLabel.TabIndex = 3;
            this.StartsWithWindowsLabel.Text = "Start with Windows";
            // 
            // StayActiveInSystemTray
            // 
            this.StayActiveInSystemTray.AutoSize = true;
            this.StayActiveInSystemTray.Location = new System.Drawing.Point(141, 75);
            this.StayActiveInSystemTray.Name = "StayActiveInSystemTray";
            this.StayActiveInSystemTray.Size = new System.Drawing.Size(15, 14);
            this.StayActiveInSystemTray.TabIndex = 2;
            this.StayActiveInSystemTray.UseVisualStyleBackColor = true;
            this.StayActiveInSystemTray.CheckedChanged += new System.EventHandler(this.StartStopSettingChange);
            // 
            // StartInSystemTray
            // 
            this.StartInSystemTray.AutoSize = true;
            this.StartInSystemTray.Location = new System.Drawing.Point(141, 50);
            this.StartInSystemTray.Name = "StartInSystemTray";
            this.StartInSystemTray.Size = new System.Drawing.Size(15, 14);
            this.StartInSystemTray.TabIndex = 1;
            this.StartInSystemTray.UseVisualStyleBackColor = true;
            this.StartInSystemTray.CheckedChanged += new System.EventHandler(this.StartStopSettingChange);
            // 
            // StartWithWindows
            // 
            this.StartWithWindows.AutoSize = true;
            this.StartWithWindows.Location = new System.Drawing.Point(141, 25);
            this.StartWithWindows.Name = "StartWithWindows";
            this.StartWithWindows.Size = new System.Drawing.Size(15, 14);
            this.StartWithWindows.TabIndex = 0;
            this.StartWithWindows.UseVisualStyleBackColor = true;
            this.StartWithWindows.CheckedChanged += new System.EventHandler(this.StartStopSettingChange);
            // 
            // LicensingTab
            // 
            this.LicensingTab.Controls.Add(this.activeLicenses);
            this.LicensingTab.Controls.Add(this.LicenseActivateBox);
            this.LicensingTab.Location = new System.Drawing.Point(4, 22);
            this.LicensingTab.Name = "LicensingTab";
            this.LicensingTab.Padding = new System.Windows.Forms.Padding(3);
            this.LicensingTab.Size = new System.Drawing.Size(499, 417);
            this.LicensingTab.TabIndex = 2;
            this.LicensingTab.Text = "Licensing";
            this.LicensingTab.UseVisualStyleBackColor = true;
            // 
            // activeLicenses
            // 
            this.activeLicenses.Controls.Add(this.PCActiveCount);
            this.activeLicenses.Controls.Add(this.ApresaActiveCount);
            this.activeLicenses.Controls.Add(this.PCActiveLabel);
            this.activeLicenses.Controls.Add(this.ApresaLicenseLabel);
            this.activeLicenses.Location = new System.Drawing.Point(6, 6);
            this.activeLicenses.Name = "activeLicenses";
            this.activeLicenses.Size = new System.Drawing.Size(484, 80);
            this.activeLicenses.TabIndex = 3;
            this.activeLicenses.TabStop = false;
            this.activeLicenses.Text = "Active Licenses";
            // 
            // PCActiveCount
            // 
            this.PCActiveCount.AutoSize = true;
            this.PCActiveCount.Location = new System.Drawing.Point(60, 50);
            this.PCActiveCount.Name = "PCActiveCount";
            this.PCActiveCount.Size = new System.Drawing.Size(13, 13);
            this.PCActiveCount.TabIndex = 3;
            this.PCActiveCount.Text = "0";
            // 
            // ApresaActiveCount
            // 
            this.ApresaActiveCount.AutoSize = true;
            this.ApresaActiveCount.Location = new System.Drawing.Point(60, 25);
            this.ApresaActiveCount.Name = "ApresaActiveCount";
            this.ApresaActiveCount.Size = new System.Drawing.Size(13, 13);
            this.ApresaActiveCount.TabIndex = 2;
            this.ApresaActiveCount.Text = "0";
            // 
            // PCActiveLabel
            // 
            this.PCActiveLabel.AutoSize = true;
            this.PCActiveLabel.Location = new System.Drawing.Point(5, 50);
            this.PCActiveLabel.Name = "PCActiveLabel";
            this.PCActiveLabel.Size = new System.Drawing.Size(24, 13);
            this.PCActiveLabel.TabIndex = 1;
            this.PCActiveLabel.Text = "PC:";
            // 
            // ApresaLicenseLabel
            // 
            this.ApresaLicenseLabel.AutoSize = true;
            this.ApresaLicenseLabel.Location = new System.Drawing.Point(5, 25);
            this.ApresaLicenseLabel.Name = "ApresaLicenseLabel";
            this.ApresaLicenseLabel.Size = new System.Drawing.Size(43, 13);
            this.ApresaLicenseLabel.TabIndex = 0;
            this.ApresaLicenseLabel.Text = "Apresa:";
            // 
            // LicenseActivateBox
            // 
            this.LicenseActivateBox.Controls.Add(this.NetworkInterfaceLicLabel);
            this.LicenseActivateBox.Controls.Add(this.LicNicSelect);
            this.LicenseActivateBox.Controls.Add(this.ActivateBKeyLabel);
            this.LicenseActivateBox.Controls.Add(this.CKeyActivate);
            this.LicenseActivateBox.Controls.Add(this.CKeyLabel);
            this.LicenseActivateBox.Controls.Add(this.CKeyBox);
            this.LicenseActivateBox.Controls.Add(this.BKeyBox);
            this.LicenseActivateBox.Controls.Add(this.BKeyLabel);
            this.LicenseActivateBox.Controls.Add(this.AkeyLabel);
            this.LicenseActivateBox.Controls.Add(this.AKeyActivate);
            this.LicenseActivateBox.Controls.Add(this.AKeyBox);
            this.LicenseActivateBox.Location = new System.Drawing.Point(6, 96);
            this.LicenseActivateBox.Name = "LicenseActivateBox";
            this.LicenseActivateBox.Size = new System.Drawing.Size(484, 250);
            this.LicenseActivateBox.TabIndex = 2;
            this.LicenseActivateBox.TabStop = false;
            this.LicenseActivateBox.Text = "New License";
            // 
            // NetworkInterfaceLicLabel
            // 
            this.NetworkInterfaceLicLabel.AutoSize = true;
            this.NetworkInterfaceLicLabel.Location = new System.Drawing.Point(5, 25);
            this.NetworkInterfaceLicLabel.Name = "NetworkInterfaceLicLabel";
            this.NetworkInterfaceLicLabel.Size = new System.Drawing.Size(95, 13);
            this.NetworkInterfaceLicLabel.TabIndex = 10;
            this.NetworkInterfaceLicLabel.Text = "Network Interface:";
            // 
            // LicNicSelect
            // 
            this.LicNicSelect.FormattingEnabled = true;
            this.LicNicSelect.Location = new System.Drawing.Point(105, 25);
            this.LicNicSelect.Name = "LicNicSelect";
            this.LicNicSelect.Size = new System.Drawing.Size(341, 21);
            this.LicNicSelect.TabIndex = 9;
            // 
            // ActivateBKeyLabel
            // 
            this.ActivateBKeyLabel.AutoSize = true;
            this.ActivateBKeyLabel.Location = new System.Drawing.Point(5, 150);
            this.ActivateBKeyLabel.Name = "ActivateBKeyLabel";
            this.ActivateBKeyLabel.Size = new System.Drawing.Size(155, 13);
            this.ActivateBKeyLabel.TabIndex = 8;
            this.ActivateBKeyLabel.TabStop = true;
            this.ActivateBKeyLabel.Text = "Activate B-Key at dallevik.example\r\n";
            this.ActivateBKeyLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ActivateBKeyLabel_LinkClicked);
            // 
            // CKeyActivate
            // 
            this.CKeyActivate.Location = new System.Drawing.Point(6, 200);
            this.CKeyActivate.Name = "CKeyActivate";
            this.CKeyActivate.Size = new System.Drawing.Size(75, 23);
            this.CKeyActivate.TabIndex = 6;
            this.CKeyActivate.Text = "Activate";
            this.CKeyActivate.UseVisualStyleBackColor = true;
            this.CKeyActivate.Click += new System.EventHandler(this.CKeyActivate_Click);
            // 
            // CKeyLabel
            // 
            this.CKeyLabel.AutoSize = true;
            this.CKeyLabel.Location = new System.Drawing.Point(6, 175);
            this.CKeyLabel.Name = "CKeyLabel";
            this.CKeyLabel.Size = new System.Drawing.Size(38, 13);
            this.CKeyLabel.TabIndex = 5;
            this.CKeyLabel.Text = "C-Key:";
            // 
            // CKeyBox
            // 
            this.CKeyBox.Location = new System.Drawing.Point(105, 175);
            this.CKeyBox.Name = "CKeyBox";
            this.CKeyBox.Size = new System.Drawing.Size(341, 20);
            this.CKeyBox.TabIndex = 4;
            // 
            // BKeyBox
            // 
            this.BKeyBox.Location = new System.Drawing.Point(105, 120);
            this.BKeyBox.Name = "BKeyBox";
            this.BKeyBox.ReadOnly = true;
            this.BKeyBox.Size = new System.Drawing.Size(341, 20);
            this.BKeyBox.TabIndex = 3;
            // 
            // BKeyLabel
            // 
            this.BKeyLabel.AutoSize = true;
            this.BKeyLabel.Location = new System.Drawing.Point(5, 120);
            this.BKeyLabel.Name = "BKeyLabel";
            this.BKeyLabel.Size = new System.Drawing.Size(38, 13);
            this.BKeyLabel.TabIndex = 2;
            this.BKeyLabel.Text = "B-Key:";
            // 
            // AkeyLabel
            // 
            this.AkeyLabel.AutoSize = true;
            this.AkeyLabel.Location = new System.Drawing.Point(5, 60);
            this.AkeyLabel.Name = "AkeyLabel";
            this.AkeyLabel.Size = new System.Drawing.Size(38, 13);
            this.AkeyLabel.TabIndex = 0;
            this.AkeyLabel.Text = "A Key:";
            // 
            // AKeyActivate
            // 
            this.AKeyActivate.Location = new System.Drawing.Point(5, 85);
            this.AKeyActivate.Name = "AKeyActivate";
            this.AKeyActivate.Size = new System.Drawing.Size(75, 23);
            this.AKeyActivate.TabIndex = 1;
            this.AKeyActivate.Text = "Submit";
            this.AKeyActivate.UseVisualStyleBackColor = true;
            this.AKeyActivate.Click += new System.EventHandler(this.AKeyActivate_Click);
            // 
            // AKeyBox
            // 
            this.AKeyBox.Location = new System.Drawing.Point(105, 60);
            this.AKeyBox.Name = "AKeyBox";
            this.AKeyBox.Size = new System.Drawing.Size(341, 20);
            this.AKeyBox.TabIndex = 0;
            // 
            // Info
            // 
            this.Info.Controls.Add(this.updateDownloadBar);
            this.Info.Controls.Add(this.downloadUpdateButton);
            this.Info.Controls.Add(this.updateLog);
            this.Info.Controls.Add(this.checkUpdate);
            this.Info.Controls.Add(this.logButton);
            this.Info.Controls.Add(this.AboutBox);
            this.Info.Location = new System.Drawing.Point(4, 22);
            this.Info.Name = "Info";
            this.Info.Padding = new System.Windows.Forms.Padding(3);
            this.Info.Size = new System.Drawing.Size(499, 417);
            this.Info.TabIndex = 3;
            this.Info.Text = "Info";
            this.Info.UseVisualStyleBackColor = true;
            // 
            // updateDownloadBar
            // 
            this.updateDownloadBar.Location = new System.Drawing.Point(301, 116);
            this.updateDownloadBar.Name = "updateDownloadBar";
            this.updateDownloadBar.Size = new System.Drawing.Size(189, 23);
            this.updateDownloadBar.Step = 100;
            this.updateDownloadBar.TabIndex = 7;
            this.updateDownloadBar.Visible = false;
            // 
            // downloadUpdateButton
            // 
            this.downloadUpdateButton.Enabled = false;
            this.downloadUpdateButton.Location = new System.Drawing.Point(192, 116);
            this.downloadUpdateButton.Name = "downloadUpdateButton";
            this.downloadUpdateButton.Size = new System.Drawing.Size(104, 23);
            this.downloadUpdateButton.TabIndex = 6;
            this.downloadUpdateButton.Text = "Download Update";
            this.downloadUpdateButton.UseVisualStyleBackColor = true;
            this.downloadUpdateButton.Click += new System.EventHandler(this.downloadUpdateButton_Click);
            // 
            // updateLog
            // 
            this.updateLog.CausesValidation = false;
            this.updateLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.updateLog.Location = new System.Drawing.Point(6, 149);
            this.updateLog.Multiline = true;
            this.updateLog.Name = "updateLog";
            this.updateLog.ReadOnly = true;
            this.updateLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.updateLog.Size = new System.Drawing.Size(484, 249);
            this.updateLog.TabIndex = 5;
            // 
            // checkUpdate
            // 
            this.checkUpdate.Location = new System.Drawing.Point(82, 116);
            this.checkUpdate.Name = "checkUpdate";
            this.checkUpdate.Size = new System.Drawing.Size(105, 23);
            this.checkUpdate.TabIndex = 4;
            this.checkUpdate.Text = "Check for Updates";
            this.checkUpdate.UseVisualStyleBackColor = true;
            this.checkUpdate.Click += new System.EventHandler(this.checkUpdate_Click);
            // 
            // logButton
            // 
            this.logButton.Location = new System.Drawing.Point(6, 116);
            this.logButton.Name = "logButton";
            this.logButton.Size = new System.Drawing.Size(75, 23);
            this.logButton.TabIndex = 3;
            this.logButton.Text = "Show Logs";
            this.logButton.UseVisualStyleBackColor = true;
            this.logButton.Click += new System.EventHandler(this.logButton_Click);
            // 
            // AboutBox
            // 
            this.AboutBox.Controls.Add(this.CopyrightLabel);
            this.AboutBox.Controls.Add(this.emailLabel);
            this.AboutBox.Controls.Add(this.WebsiteLabel);
            this.AboutBox.Controls.Add(this.AppNameLabel);
            this.AboutBox.Location = new System.Drawing.Point(6, 6);
            this.AboutBox.Name = "AboutBox";
            this.AboutBox.Size = new System.Drawing.Size(484, 100);
            this.AboutBox.TabIndex = 2;
            this.AboutBox.TabStop = false;
            this.AboutBox.Text = "About";
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Location = new System.Drawing.Point(355, 25);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(122, 13);
            this.CopyrightLabel.TabIndex = 3;
            this.CopyrightLabel.Text = "Copyright 2022 Dallevik";
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.emailLabel.Location = new System.Drawing.Point(5, 66);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(148, 16);
            this.emailLabel.TabIndex = 2;
            this.emailLabel.TabStop = true;
            this.emailLabel.Text = "support@dallevik.example";
            this.emailLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.emailLabel_LinkClicked);
            // 
            // WebsiteLabel
            // 
            this.WebsiteLabel.AutoSize = true;
            this.WebsiteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WebsiteLabel.Location = new System.Drawing.Point(5, 50);
            this.WebsiteLabel.Name = "WebsiteLabel";
            this.WebsiteLabel.Size = new System.Drawing.Size(158, 16);
            this.WebsiteLabel.TabIndex = 1;
            this.WebsiteLabel.TabStop = true;
            this.WebsiteLabel.Text = "https://www.dallevik.example";
            this.WebsiteLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.WebsiteLabel_LinkClicked);
            // 
            // AppNameLabel
            // 
            this.AppNameLabel.AutoSize = true;
            this.AppNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppNameLabel.Location = new System.Drawing.Point(5, 25);
            this.AppNameLabel.Name = "AppNameLabel";
            this.AppNameLabel.Size = new System.Drawing.Size(168, 20);
            this.AppNameLabel.TabIndex = 0;
            this.AppNameLabel.Text = "Virtual V-Tap - Version";
            // 
            // ServerPortErrorProvider
            // 
            this.ServerPortErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ServerPortErrorProvider.ContainerControl = this;
            // 
            // IpFilterErrorProvider
            // 
            this.IpFilterErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.IpFilterErrorProvider.ContainerControl = this;
            // 
            // TCPPortErrorProvider
            // 
            this.TCPPortErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.TCPPortErrorProvider.ContainerControl = this;
            // 
            // UDPPortErrorProvider
            // 
            this.UDPPortErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.UDPPortErrorProvider.ContainerControl = this;
            // 
            // AKeyErrorProvider
            // 
            this.AKeyErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.AKeyErrorProvider.ContainerControl = this;
            // 
            // CKeyErrorProvider
            // 
            this.CKeyErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.CKeyErrorProvider.ContainerControl = this;
            // 
            // helpLabel
            // 
            this.helpLabel.AutoSize = true;
            this.helpLabel.Location = new System.Drawing.Point(470, 1);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new System.Drawing.Size(29, 13);
            this.helpLabel.TabIndex = 1;
            this.helpLabel.TabStop = true;
            this.helpLabel.Text = "Help";
            this.helpLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLabel_LinkClicked);
            // 
            // BufferDirectoryBrowser
            // 
            this.BufferDirectoryBrowser.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // BufferDirectoryErrorProvider
            // 
            this.BufferDirectoryErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.BufferDirectoryErrorProvider.ContainerControl = this;
            // 
            // VVTNotifyIcon
            // 
            this.VVTNotifyIcon.ContextMenuStrip = this.VVTIconMenu;
            this.VVTNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("VVTNotifyIcon.Icon")));
            this.VVTNotifyIcon.Text = "Virtual V-Tap";
            this.VVTNotifyIcon.Visible = true;
            this.VVTNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.VVTNotifyIcon_MouseDoubleClick);
            // 
            // VVTIconMenu
            // 
            this.VVTIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowVVTMenuItem,
            this.CloseVVTMenuItem});
            this.VVTIconMenu.Name = "VVTIconMenu";
            this.VVTIconMenu.Size = new System.Drawing.Size(104, 48);
            // 
            // ShowVVTMenuItem
            // 
            this.ShowVVTMenuItem.Name = "ShowVVTMenuItem";
            this.ShowVVTMenuItem.Size = new System.Drawing.Size(103, 22);
            this.ShowVVTMenuItem.Text = "Show";
            this.ShowVVTMenuItem.Click += new System.EventHandler(this.ShowVVTMenuItem_Click);
            // 
            // CloseVVTMenuItem
            // 
            this.CloseVVTMenuItem.Name = "CloseVVTMenuItem";
            this.CloseVVTMenuItem.Size = new System.Drawing.Size(103, 22);
            this.CloseVVTMenuItem.Text = "Close";
            this.CloseVVTMenuItem.Click += new System.EventHandler(this.CloseVVTMenuItem_Click);
            // 
            // GUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(504, 435);
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.MainControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "GUI";
            this.Text = "Virtual V-Tap";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GUI_FormClosing);
            this.Load += new System.EventHandler(this.GUI_Load);
            this.Shown += new System.EventHandler(this.GUI_Shown);
            this.Resize += new System.EventHandler(this.GUI_Resize);
            this.MainControls.ResumeLayout(false);
            this.StatusTab.ResumeLayout(false);
            this.IDGroupBox.ResumeLayout(false);
            this.IDGroupBox.PerformLayout();
            this.ConnectionStatus.ResumeLayout(false);
            this.ConnectionStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImage)).EndInit();
            this.SettingsTab.ResumeLayout(false);
            this.FiltersBox.ResumeLayout(false);
            this.FiltersBox.PerformLayout();
            this.EncryptionBox.ResumeLayout(false);
            this.EncryptionBox.PerformLayout();
            this.DestinationBox.ResumeLayout(false);
            this.DestinationBox.PerformLayout();
            this.applicationBox.ResumeLayout(false);
            this.applicationBox.PerformLayout();
            this.DiskBufferTab.ResumeLayout(false);
            this.BufferSettingsBox.ResumeLayout(false);
            this.BufferSettingsBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BufferMaxFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BufferMaxFiles)).EndInit();
            this.StartStopTab.ResumeLayout(false);
            this.StartStopSettingsBox.ResumeLayout(false);
            this.StartStopSettingsBox.PerformLayout();
            this.LicensingTab.ResumeLayout(false);
            this.activeLicenses.ResumeLayout(false);
            this.activeLicenses.PerformLayout();
            this.LicenseActivateBox.ResumeLayout(false);
            this.LicenseActivateBox.PerformLayout();
            this.Info.ResumeLayout(false);
            this.Info.PerformLayout();
            this.AboutBox.ResumeLayout(false);
            this.AboutBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerPortErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IpFilterErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TCPPortErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UDPPortErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AKeyErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CKeyErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BufferDirectoryErrorProvider)).EndInit();
            this.VVTIconMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl MainControls;
        private System.Windows.Forms.TabPage StatusTab;
        private System.Windows.Forms.TabPage SettingsTab;
        private System.Windows.Forms.GroupBox DestinationBox;
        private System.Windows.Forms.Label ServerAddressLabel;
        private System.Windows.Forms.TextBox ServerAddress;
        private System.Windows.Forms.Label ServerPortLabel;
        private System.Windows.Forms.GroupBox EncryptionBox;
        private System.Windows.Forms.CheckBox UseEncryption;
        private System.Windows.Forms.Label UseEncryptionLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox EncryptionPassword;
        private System.Windows.Forms.GroupBox FiltersBox;
        private System.Windows.Forms.TextBox UDPPortFilter;
        private System.Windows.Forms.TextBox TCPPortFilter;
        private System.Windows.Forms.TextBox IPFilter;
        private System.Windows.Forms.Label BroadcastLabel;
        private System.Windows.Forms.Label UDPPortLabel;
        private System.Windows.Forms.Label TCPPortLabel;
        private System.Windows.Forms.Label IPFilterLabel;
        private System.Windows.Forms.CheckBox BroadcastFilter;
        private System.Windows.Forms.Button ApplySettingsButton;
        private System.Windows.Forms.TextBox ServerPort;
        private System.Windows.Forms.ErrorProvider ServerPortErrorProvider;
        private System.Windows.Forms.ErrorProvider IpFilterErrorProvider;
        private System.Windows.Forms.ErrorProvider TCPPortErrorProvider;
        private System.Windows.Forms.ErrorProvider UDPPortErrorProvider;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.GroupBox ConnectionStatus;
        private System.Windows.Forms.PictureBox StatusImage;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.TabPage LicensingTab;
        private System.Windows.Forms.ComboBox IDSelect;
        private System.Windows.Forms.GroupBox applicationBox;
        private System.Windows.Forms.Label IDLabel;
        private System.Windows.Forms.GroupBox IDGroupBox;
        private System.Windows.Forms.TextBox IDBox;
        private System.Windows.Forms.TabPage Info;
        private System.Windows.Forms.TextBox AKeyBox;
        private System.Windows.Forms.Button AKeyActivate;
        private System.Windows.Forms.GroupBox LicenseActivateBox;
        private System.Windows.Forms.Label AkeyLabel;
        private System.Windows.Forms.Label BKeyLabel;
        private System.Windows.Forms.TextBox BKeyBox;
        private System.Windows.Forms.TextBox CKeyBox;
        private System.Windows.Forms.Label CKeyLabel;
        private System.Windows.Forms.Button CKeyActivate;
        private System.Windows.Forms.LinkLabel ActivateBKeyLabel;
        private System.Windows.Forms.GroupBox activeLicenses;
        private System.Windows.Forms.Label ApresaLicenseLabel;
        private System.Windows.Forms.Label PCActiveLabel;
        private System.Windows.Forms.Label PCActiveCount;
        private System.Windows.Forms.Label ApresaActiveCount;
        private System.Windows.Forms.ErrorProvider AKeyErrorProvider;
        private System.Windows.Forms.ErrorProvider CKeyErrorProvider;
        private System.Windows.Forms.Label NetworkInterfaceLicLabel;
        private System.Windows.Forms.ComboBox LicNicSelect;
        private System.Windows.Forms.Label AppNameLabel;
        private System.Windows.Forms.GroupBox AboutBox;
        private System.Windows.Forms.LinkLabel WebsiteLabel;
        private System.Windows.Forms.LinkLabel emailLabel;
        private System.Windows.Forms.Button logButton;
        private System.Windows.Forms.Button checkUpdate;
        private System.Windows.Forms.TextBox updateLog;
        private System.Windows.Forms.Button downloadUpdateButton;
        private System.Windows.Forms.ProgressBar updateDownloadBar;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.LinkLabel helpLabel;
        private System.Windows.Forms.TabPage DiskBufferTab;
        private System.Windows.Forms.TextBox BufferDirectory;
        private System.Windows.Forms.Label BufferDirectoryLabel;
        private System.Windows.Forms.Button BrowseDirButton;
        private System.Windows.Forms.FolderBrowserDialog BufferDirectoryBrowser;
        private System.Windows.Forms.GroupBox BufferSettingsBox;
        private System.Windows.Forms.Label BufferEnabledLabel;
        private System.Windows.Forms.CheckBox BufferEnabled;
        private System.Windows.Forms.Label MaxBufferFilesLabel;
        private System.Windows.Forms.NumericUpDown BufferMaxFiles;
        private System.Windows.Forms.Label MaxFileSizeLabel;
        private System.Windows.Forms.NumericUpDown BufferMaxFileSize;
        private System.Windows.Forms.Label MBLabel;
        private System.Windows.Forms.Button ApplyButtonBuffer;
        private System.Windows.Forms.ErrorProvider BufferDirectoryErrorProvider;
        private System.Windows.Forms.NotifyIcon VVTNotifyIcon;
        private System.Windows.Forms.ContextMenuStrip VVTIconMenu;
        private System.Windows.Forms.ToolStripMenuItem ShowVVTMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseVVTMenuItem;
        private System.Windows.Forms.TabPage StartStopTab;
        private System.Windows.Forms.GroupBox StartStopSettingsBox;
        private System.Windows.Forms.CheckBox StartWithWindows;
        private System.Windows.Forms.CheckBox StartInSystemTray;
        private System.Windows.Forms.CheckBox StayActiveInSystemTray;
        private System.Windows.Forms.Label StaySystemTrayLabel;
        private System.Windows.Forms.Label StartInSystemTrayLabel;
        private System.Windows.Forms.Label StartsWithWindowsLabel;
        private System.Windows.Forms.Button ApplyStartStop;
        private System.Windows.Forms.CheckBox tlsBox;
        private System.Windows.Forms.Label tlsLabel;
    }
}
