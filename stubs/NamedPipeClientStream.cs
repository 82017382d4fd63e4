// Stand-in for System.IO.Pipes.NamedPipeClientStream: Mono's own refuses the message read mode
// (PlatformNotSupportedException). Compiled into the program on non-Windows builds only (see
// README). It connects to the Unix socket that Mono's pipes use, the temp folder plus
// "CoreFxPipe_" plus the pipe's name, and reads in byte mode; setting ReadMode to Message is
// accepted.
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using Mono.Unix;

namespace System.IO.Pipes
{
    internal class NamedPipeClientStream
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
                Socket s = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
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

        private Socket Connected()
        {
            if (socket == null)
                throw new InvalidOperationException("Pipe hasn't been connected yet.");
            return socket;
        }
    }
}
