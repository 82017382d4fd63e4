// Stand-in for System.IO.Pipes.NamedPipeClientStream: Mono's own refuses the message read mode
// (PlatformNotSupportedException). Compiled into the program on non-Windows builds only (see
// README). It connects to a Unix socket at the path Mono's pipes use, the temp folder plus
// "CoreFxPipe_" plus the pipe's name. The socket is a sequenced-packet one, so that each Read
// returns one message, as in the message read mode that the program sets.
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using Mono.Unix;

namespace System.IO.Pipes
{
    internal class NamedPipeClientStream : IDisposable
    {
        private readonly string path;
        private Socket socket;

        public NamedPipeClientStream(string serverName, string pipeName, PipeDirection direction, PipeOptions options)
        {
            path = Path.GetTempPath() + "CoreFxPipe_" + pipeName;
        }

        public PipeTransmissionMode ReadMode { get; set; }

        /// <summary>Tries until the timeout, as a pipe client waits for a busy or absent server.</summary>
        public void Connect(int timeout)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                Socket s = new Socket(AddressFamily.Unix, SocketType.Seqpacket, ProtocolType.Unspecified);
                try
                {
                    s.Connect(new UnixEndPoint(path));
                    socket = s;
                    return;
                }
                catch (SocketException)
                {
                    s.Close();
                    if (watch.ElapsedMilliseconds >= timeout)
                        throw new TimeoutException("The operation has timed out.");
                    Thread.Sleep(100);
                }
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return Connected().Receive(buffer, offset, count, SocketFlags.None);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            Connected().Send(buffer, offset, count, SocketFlags.None);
        }

        public void Dispose()
        {
            if (socket != null)
                socket.Close();
        }

        private Socket Connected()
        {
            if (socket == null)
                throw new InvalidOperationException("Pipe hasn't been connected yet.");
            return socket;
        }
    }
}
