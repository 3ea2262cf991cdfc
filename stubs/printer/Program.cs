/*
 * The printer stand-in: a console program that plays the thermal receipt/label printer (a device
 * that is not rebuilt here) for `tools`, since no printer is attached. It listens on TCP (several
 * connections at once, one shared printer state) and, with --pty, also on a pseudo-terminal whose
 * slave is linked at a serial-port path; it writes one line to standard output per command taken.
 *
 *   mono printer.exe [--ip 127.0.0.1] [--port 9100] [--pty /dev/ttyUSB9] [--jobs DIR] [--idle MS] [--lose-ack N]
 *
 * --lose-ack N drops the ack of the first pack numbered N once, as a noisy line would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PrinterStandIn
{
    static class Program
    {
        const string Usage = "usage: mono printer.exe [--ip ADDR] [--port N] [--pty PATH] [--jobs DIR] [--idle MS] [--lose-ack N]";
        static readonly Printer printer = new Printer();
        static readonly List<Session> sessions = new List<Session>();
        static string ptyPath;
        static int stopping;

        static int Main(string[] args)
        {
            string ip = "127.0.0.1";
            int port = 9100;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--ip": ip = value; break;
                    case "--port": port = int.TryParse(value, out int n) ? n : -1; break;
                    case "--pty": ptyPath = value; break;
                    case "--jobs": printer.JobsDir = value == null ? null : Path.GetFullPath(value); break;
                    case "--idle": Session.RawIdleMs = int.TryParse(value, out int ms) ? ms : -1; break;
                    case "--lose-ack": Session.LoseAck = uint.TryParse(value, out uint pack) ? (long)pack : -1; break;
                    case "-h":
                    case "--help": Console.WriteLine(Usage); return 0;
                    default: Console.Error.WriteLine("printer: unknown option " + args[i] + "\n" + Usage); return 2;
                }
                if (value == null || port < 0 || Session.RawIdleMs < 0)
                {
                    Console.Error.WriteLine("printer: bad value for " + args[i] + "\n" + Usage);
                    return 2;
                }
                i++;
            }
            if (printer.JobsDir != null)
                Directory.CreateDirectory(printer.JobsDir);
            Console.OutputEncoding = new UTF8Encoding(false);

            var listener = new TcpListener(IPAddress.Parse(ip), port);
            try
            {
                // a restarted stand-in binds again at once, past the old connections' TIME_WAIT
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("printer: cannot listen on " + ip + ":" + port + ": " + e.Message);
                return 1;
            }
            Printer.Log("listening on " + ip + ":" + ((IPEndPoint)listener.LocalEndpoint).Port);
            if (ptyPath != null)
            {
                try
                {
                    var pty = new PtyLink(ptyPath);
                    Printer.Log("pty " + pty.SlaveName + " linked at " + ptyPath);
                    StartSession(pty, pty.Read);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("printer: pty: " + e.Message);
                    return 1;
                }
            }
            WatchSignals();

            for (int number = 1; ; number++)
            {
                Socket s = listener.AcceptSocket();
                s.NoDelay = true;
                var tcp = new TcpLink(s, number);
                Printer.Log(tcp.Name + " opened from " + s.RemoteEndPoint);
                StartSession(tcp, tcp.Read);
            }
        }

        /// <summary>One thread per connection: data goes to the session, a quiet moment ticks it.</summary>
        static void StartSession(ILink link, Func<byte[], int, int> read)
        {
            var session = new Session(printer, link);
            lock (sessions)
                sessions.Add(session);
            var t = new Thread(() =>
            {
                byte[] chunk = new byte[65536];
                for (int n; (n = read(chunk, 50)) >= 0; )
                {
                    if (n > 0)
                        session.Feed(chunk, n);
                    else
                        session.Tick();
                }
                session.Close();
                lock (sessions)
                    sessions.Remove(session);
                Printer.Log(link.Name + " closed");
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>SIGINT, SIGTERM and SIGHUP end the stand-in cleanly (pending jobs logged, pty link
        /// removed). Mono.Posix is loaded at run time, so the build needs no Mono assembly.</summary>
        static void WatchSignals()
        {
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; Stop(); };
            try
            {
                Assembly posix = Assembly.Load("Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
                Type signal = posix.GetType("Mono.Unix.UnixSignal", true), signum = posix.GetType("Mono.Unix.Native.Signum", true);
                string[] names = { "SIGINT", "SIGTERM", "SIGHUP" };
                Array signals = Array.CreateInstance(signal, names.Length);
                for (int i = 0; i < names.Length; i++)
                    signals.SetValue(Activator.CreateInstance(signal, Enum.Parse(signum, names[i])), i);
                MethodInfo waitAny = signal.GetMethod("WaitAny", new[] { signals.GetType() });
                var t = new Thread(() => { waitAny.Invoke(null, new object[] { signals }); Stop(); });
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception e)
            {
                Printer.Log("signals: " + e.Message + " (only Ctrl+C ends the stand-in cleanly)");
            }
        }

        static void Stop()
        {
            if (Interlocked.Exchange(ref stopping, 1) != 0)
                return;
            Session[] all;
            lock (sessions)
                all = sessions.ToArray();
            foreach (Session s in all)
                s.Close();
            if (ptyPath != null)
                PtyLink.Unlink(ptyPath);
            Printer.Log("stopping");
            Environment.Exit(0);
        }
    }

    sealed class TcpLink : ILink
    {
        readonly Socket socket;

        public TcpLink(Socket s, int number)
        {
            socket = s;
            Name = "tcp connection " + number;
        }

        public string Name { get; }

        /// <summary>Bytes read, 0 when nothing came within the timeout, -1 when the peer closed.</summary>
        public int Read(byte[] chunk, int timeoutMs)
        {
            try
            {
                if (!socket.Poll(timeoutMs * 1000, SelectMode.SelectRead))
                    return 0;
                int n = socket.Receive(chunk);
                return n > 0 ? n : -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public void Write(byte[] data)
        {
            for (int done = 0; done < data.Length; )
                done += socket.Send(data, done, data.Length - done, SocketFlags.None);
        }
    }

    /// <summary>A pseudo-terminal in raw mode whose slave is linked at a serial-port path. The stand-in
    /// keeps a slave descriptor open itself, so the master never sees a hang-up (EIO) when the program
    /// closes and reopens the port; the session on it lasts as long as the stand-in.</summary>
    sealed class PtyLink : ILink
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0, EINTR = 4, EAGAIN = 11;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events, revents; }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int ptsname_r(int fd, byte[] name, IntPtr size);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, uint count, int timeoutMs);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] data, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] data, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string path);
        [DllImport("libc", SetLastError = true)] static extern int unlink(string path);
        [DllImport("libc", SetLastError = true)] static extern IntPtr readlink(string path, byte[] target, IntPtr size);

        readonly int master, slave;

        public string SlaveName { get; }
        public string Name => "pty " + SlaveName;

        public PtyLink(string path)
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            byte[] name = new byte[128];
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0 || ptsname_r(master, name, (IntPtr)name.Length) != 0)
                throw new IOException("cannot open a pseudo-terminal (errno " + Marshal.GetLastWin32Error() + ")");
            SlaveName = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            slave = open(SlaveName, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            if (slave < 0 || tcgetattr(slave, termios) != 0)
                throw new IOException("cannot open " + SlaveName);
            cfmakeraw(termios);
            tcsetattr(slave, TCSANOW, termios);
            Unlink(path);   // a link left by a stand-in that was killed; anything else stays and fails below
            if (symlink(SlaveName, path) != 0)
                throw new IOException("cannot link " + path + " (errno " + Marshal.GetLastWin32Error() + ")");
        }

        /// <summary>Removes path if it is a symbolic link.</summary>
        public static void Unlink(string path)
        {
            if ((long)readlink(path, new byte[256], (IntPtr)256) >= 0)
                unlink(path);
        }

        public int Read(byte[] chunk, int timeoutMs)
        {
            var fds = new[] { new PollFd { fd = master, events = 1 } };   // POLLIN
            if (poll(fds, 1, timeoutMs) <= 0)
                return 0;
            long n = (fds[0].revents & 1) != 0 ? (long)read(master, chunk, (IntPtr)chunk.Length) : -1;
            if (n > 0)
                return (int)n;
            Thread.Sleep(timeoutMs);   // hang-up, EIO or EINTR without data: wait and look again
            return 0;
        }

        public void Write(byte[] data)
        {
            lock (this)
            {
                for (int done = 0; done < data.Length; )
                {
                    byte[] part = new byte[data.Length - done];
                    Array.Copy(data, done, part, 0, part.Length);
                    long n = (long)write(master, part, (IntPtr)part.Length);
                    int err = n < 0 ? Marshal.GetLastWin32Error() : 0;
                    if (n < 0 && err != EINTR && err != EAGAIN)
                        throw new IOException("pty write failed (errno " + err + ")");
                    if (n < 0)
                        Thread.Sleep(10);
                    else
                        done += (int)n;
                }
            }
        }
    }
}
