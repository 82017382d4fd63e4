/*
 * Drives the status label and the Start and Stop buttons, first against a real remote server and
 * then through hand-sent pipe messages. The first test uses a loopback TcpListener as the remote
 * server and stops it to make the service lose that server. The second test binds a Unix seqpacket
 * socket at the temp path plus "CoreFxPipe_" plus the pipe name, which is where the program's
 * NamedPipeClientStream connects. This lets the test send the service's status messages itself.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mono.Unix;
using Virtual_V_Tap_GUI;
using Xunit;

namespace VirtualVTapGUI.Tests
{
    public class StatusTests
    {
        /// <summary>
        /// {0} takes the server port, which each test fills in.
        /// </summary>
        private const string Config = "[server]\r\naddress=127.0.0.1\r\nport={0}\r\n[guistartstop]\r\nminimizesystemtray=false\r\n";

        [Fact]
        public void StartConnectsTheServiceApplyReportsTheLostServerAndStopStopsIt()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Ui.Install(string.Format(Config, ((IPEndPoint)server.LocalEndpoint).Port));
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Label status = Ui.Find<Label>(gui, "StatusLabel");
                List<string> shown = new List<string>();
                // Every text the label passes through is recorded, because "Service is running"
                // can be replaced before the connection wait ends.
                status.TextChanged += (sender, e) => shown.Add(status.Text);
                Ui.Click(gui, "StartButton");
                Ui.WaitFor(() => status.Text == "Service has connected to remote server", "the connection");

                Assert.Contains("Service is running", shown);
                Assert.True(Ui.Find<Button>(gui, "StopButton").Enabled);
                Assert.False(Ui.Find<Button>(gui, "StartButton").Enabled);

                // The server is gone, and a changed setting gives Apply something to apply, which
                // leads to a failed reconnect. A fresh form has its Apply buttons disabled.
                server.Stop();
                Ui.ShowTab(gui, "SettingsTab");
                CheckBox broadcast = Ui.Find<CheckBox>(gui, "BroadcastFilter");
                broadcast.Checked = !broadcast.Checked;
                Ui.Click(gui, "ApplySettingsButton");
                Ui.WaitFor(() => status.Text.StartsWith("Service cannot connect"), "the lost server");

                // The reason follows a CRLF after the colon and a space.
                Assert.Equal("Service cannot connect to remote server: \r\nConnection refused", status.Text);

                Ui.ShowTab(gui, "StatusTab");
                Ui.Click(gui, "StopButton");
                Ui.WaitFor(() => status.Text == "Service has stopped", "the stop");
                Assert.True(Ui.Find<Button>(gui, "StartButton").Enabled);
            });
        }

        /// <summary>The test serves the pipe itself; the service is a process that only idles.</summary>
        [Fact]
        public void ALineWithTwoColonsIsDroppedAndAMessageOfAnotherTypeIgnored()
        {
            string pipe = Path.GetTempPath() + "CoreFxPipe_VVTapSG";
            // A socket file left by an earlier run would make Bind fail.
            File.Delete(pipe);
            Socket listener = new Socket(AddressFamily.Unix, SocketType.Seqpacket, ProtocolType.Unspecified);
            listener.Bind(new UnixEndPoint(pipe));
            listener.Listen(5);
            List<Socket> clients = new List<Socket>();
            // Accepts every connection and keeps each one, so that Send reaches whichever client
            // the program has opened. When Accept fails, for example after the listener is closed,
            // the catch ends the thread.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Socket client = listener.Accept();
                        lock (clients) clients.Add(client);
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            // The service command only sleeps, so every status change in this test comes from the
            // messages sent here.
            Ui.Install(string.Format(Config, 2016), "exec sleep 600");
            Ui.Run(() =>
            {
                GUI gui = Ui.Open();
                Label status = Ui.Find<Label>(gui, "StatusLabel");
                Ui.Click(gui, "StartButton");
                Ui.WaitFor(() => status.Text == "Connected to service, querying status", "the pipe");
                Ui.Pump(300);
                // Messages are CRLF-separated key:value lines. "status:connected:now" has two
                // colons and is dropped, so "connecting" is the status that takes effect.
                Send(clients, "type:connection_status\r\nstatus:connecting\r\nstatus:connected:now");
                Ui.WaitFor(() => status.Text == "Service is setting up connection to remote server", "the status");

                // This message carries status:connected, but its type is license_status, so the
                // label must stay as it was.
                Send(clients, "type:license_status\r\nstatus:connected");
                Ui.Pump(1000);
                Assert.Equal("Service is setting up connection to remote server", status.Text);

                Send(clients, "type:connection_status\r\nstatus:connected");
                Ui.WaitFor(() => status.Text == "Service has connected to remote server", "the next message");
                Ui.Click(gui, "StopButton");
                Ui.WaitFor(() => status.Text == "Service has stopped", "the stop");
            });
            listener.Close();
            lock (clients) clients.ForEach(client => client.Close());
            File.Delete(pipe);
        }

        /// <summary>
        /// Each Send is one seqpacket message, so the program reads it as a single Read.
        /// Encoding.Unicode writes UTF-16 little-endian.
        /// </summary>
        private static void Send(List<Socket> clients, string message)
        {
            lock (clients) clients.ForEach(client => client.Send(Encoding.Unicode.GetBytes(message)));
        }
    }
}
