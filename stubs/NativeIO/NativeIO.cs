// Stand-in for the printer-port SDK (NativeIO) that NativeIOCSharp.NativeIOHelper calls:
// a managed rebuild of the members it uses, for Mono on Linux.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace NativeIOCSharp
{
    public static class NativeIO
    {
        public const int PARITY_NONE = 0;       // values as System.IO.Ports.Parity
        public const int ONESTOPBIT = 0;        // Win32 numbering: 0 one, 1 one and a half, 2 two
        public const int FLOWCONTROL_NONE = 0;  // values as System.IO.Ports.Handshake

        // USB printers (usblp) appear as /sys/class/usbmisc/lpN and /dev/usb/lpN.
        static readonly string SysUsbMisc = "/sys/class/usbmisc";
        static readonly string DevUsb = "/dev/usb";
        const string UsbPrintGuid = "{28d78fad-5a12-11d1-ae5b-0000f803a8c2}";
        const int TcpConnectTimeout = 3000;

        static readonly Dictionary<int, Port> ports = new Dictionary<int, Port>();
        static int lastHandle = 0;

        #region Open / Close

        public static int Port_OpenCom(string pName, int dwBaudrate, int dwDataBits, int dwParity,
            int dwStopBits, int dwFlowControl)
        {
            var stop = dwStopBits == 2 ? StopBits.Two : dwStopBits == 1 ? StopBits.OnePointFive : StopBits.One;
            // Mono 6.8's SerialPort.Open fails on a line without modem-control signals (a pseudo-terminal:
            // its DTR/RTS ioctl gets ENOTTY on kernels >= 5.13), so such a line is set up the way
            // SerialPort does it (Mono's own set_attributes) and used through its descriptor.
            int fd = open(pName, O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (fd < 0)
                return 0;
            int bits;
            if (ioctl(fd, TIOCMGET, out bits) != 0)
            {
                if (set_attributes(fd, dwBaudrate, dwParity, dwDataBits, (int)stop, dwFlowControl))
                    return Add(new FdPort(fd));
                close(fd);
                return 0;
            }
            close(fd);
            try
            {
                var sp = new SerialPort(pName, dwBaudrate, (Parity)dwParity, dwDataBits, stop);
                sp.Handshake = (Handshake)dwFlowControl;
                sp.Open();
                return Add(new ComPort(sp));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int Port_OpenTcp(string szIp, ushort nPort)
        {
            Socket s = null;
            try
            {
                IPAddress addr;
                if (!IPAddress.TryParse(szIp, out addr))
                    addr = Dns.GetHostAddresses(szIp)[0];
                s = new Socket(addr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                s.NoDelay = true;
                var ar = s.BeginConnect(addr, nPort, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(TcpConnectTimeout))
                    throw new TimeoutException();
                s.EndConnect(ar);
                return Add(new TcpPort(s));
            }
            catch (Exception)
            {
                if (s != null)
                    s.Close();
                return 0;
            }
        }

        /// <summary>pName: a name from Port_EnumUsb (…#lpN#…), or a device path.</summary>
        public static int Port_OpenUsb(string pName)
        {
            var m = Regex.Match(pName ?? "", @"#(lp\d+)#");
            return OpenDevice(m.Success ? DevUsb + "/" + m.Groups[1].Value : pName);
        }

        /// <summary>pName: "LPTn" (/dev/lp(n-1)), or a device path.</summary>
        public static int Port_OpenLpt(string pName)
        {
            var m = Regex.Match(pName ?? "", @"^LPT(\d+)$", RegexOptions.IgnoreCase);
            return OpenDevice(m.Success ? "/dev/lp" + (int.Parse(m.Groups[1].Value) - 1) : pName);
        }

        /// <summary>The Windows print spooler's shared printers are not rebuilt here.</summary>
        public static int Port_OpenPrn(string pName)
        {
            return 0;
        }

        public static void Port_Close(int handle)
        {
            Port p;
            lock (ports)
            {
                if (!ports.TryGetValue(handle, out p))
                    return;
                ports.Remove(handle);
            }
            p.Close();
        }

        #endregion

        #region Write / Read

        /// <returns>bytes written, 0 on timeout, -1 on error</returns>
        public static int Port_Write(int handle, byte[] data, uint count, uint timeout)
        {
            var p = Get(handle);
            if (p == null || data == null)
                return -1;
            try
            {
                return p.Write(data, (int)Math.Min(count, (uint)data.Length), (int)Math.Min(timeout, int.MaxValue));
            }
            catch (TimeoutException)
            {
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>Waits until count bytes have come or timeout ms have passed.</summary>
        /// <returns>bytes read (0 when nothing came), -1 on error with nothing read</returns>
        public static int Port_Read(int handle, byte[] data, uint count, uint timeout)
        {
            var p = Get(handle);
            if (p == null || data == null)
                return -1;
            int want = (int)Math.Min(count, (uint)data.Length);
            long limit = Math.Min(timeout, int.MaxValue);
            var sw = Stopwatch.StartNew();
            int got = 0;
            while (got < want)
            {
                int wait = (int)Math.Max(0, limit - sw.ElapsedMilliseconds);
                int n;
                try
                {
                    n = p.ReadSome(data, got, want - got, wait);
                }
                catch (Exception)
                {
                    n = -1;
                }
                if (n < 0)
                    return got > 0 ? got : -1;
                got += n;
                if (n == 0 && wait == 0)
                    break;
            }
            return got;
        }

        /// <summary>Discards whatever has already come in.</summary>
        public static void Port_SkipAvailable(int handle)
        {
            var p = Get(handle);
            if (p == null)
                return;
            try
            {
                p.Skip();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Serial lines keep no sticky error state here: succeeds for any open COM port.</summary>
        public static int Com_ClearError(int handle)
        {
            var p = Get(handle);
            return p is ComPort || p is FdPort && ((FdPort)p).IsTty ? 1 : 0;
        }

        #endregion

        #region Enumeration

        // Two-call pattern: with a null (or short) buffer only nDataLen (bytes needed) and nTotal are set;
        // otherwise the buffer gets the names, each ended by '\0'. Returns the number of names.

        public static int Port_EnumCom(byte[] pBuf, int cbBuf, ref int nDataLen, ref int nTotal)
        {
            string[] names;
            try
            {
                names = SerialPort.GetPortNames();
                Array.Sort(names, StringComparer.Ordinal);
            }
            catch (Exception)
            {
                names = new string[0];
            }
            return Fill(names, pBuf, cbBuf, ref nDataLen, ref nTotal);
        }

        /// <summary>USB printers, named like Windows device interfaces: \\?\usb#vid_xxxx&amp;pid_xxxx#lpN#{guid}.</summary>
        public static int Port_EnumUsb(byte[] pBuf, int cbBuf, ref int nDataLen, ref int nTotal)
        {
            var names = new List<string>();
            try
            {
                foreach (var dir in Directory.GetFileSystemEntries(SysUsbMisc))
                {
                    string lp = Path.GetFileName(dir);
                    if (!Regex.IsMatch(lp, @"^lp\d+$"))
                        continue;
                    // The interface's uevent carries PRODUCT=vid/pid/bcd (hex). Reading device/../idVendor
                    // does not work: Mono folds "device/.." away before the kernel follows the link.
                    string uevent = Path.Combine(dir, "device/uevent");
                    if (!File.Exists(uevent))
                        continue;
                    foreach (var line in File.ReadAllLines(uevent))
                    {
                        var m = Regex.Match(line, @"^PRODUCT=([0-9a-fA-F]+)/([0-9a-fA-F]+)/");
                        if (m.Success)
                            names.Add(string.Format(@"\\?\usb#vid_{0:x4}&pid_{1:x4}#{2}#{3}",
                                Convert.ToInt32(m.Groups[1].Value, 16), Convert.ToInt32(m.Groups[2].Value, 16), lp, UsbPrintGuid));
                    }
                }
            }
            catch (Exception)
            {
            }
            names.Sort(StringComparer.Ordinal);
            return Fill(names.ToArray(), pBuf, cbBuf, ref nDataLen, ref nTotal);
        }

        /// <summary>Parallel ports /dev/lpN, named LPT(N+1).</summary>
        public static int Port_EnumLpt(byte[] pBuf, int cbBuf, ref int nDataLen, ref int nTotal)
        {
            var nums = new List<int>();
            try
            {
                foreach (var f in Directory.GetFileSystemEntries("/dev", "lp*"))
                {
                    var m = Regex.Match(Path.GetFileName(f), @"^lp(\d+)$");
                    if (m.Success)
                        nums.Add(int.Parse(m.Groups[1].Value));
                }
            }
            catch (Exception)
            {
            }
            nums.Sort();
            return Fill(nums.ConvertAll(n => "LPT" + (n + 1)).ToArray(), pBuf, cbBuf, ref nDataLen, ref nTotal);
        }

        /// <summary>The Windows print spooler's shared printers are not rebuilt here: none.</summary>
        public static int Port_EnumPrn(byte[] pBuf, int cbBuf, ref int nDataLen, ref int nTotal)
        {
            return Fill(new string[0], pBuf, cbBuf, ref nDataLen, ref nTotal);
        }

        /// <summary>Network-printer discovery is not rebuilt here: none.</summary>
        public static int Port_EnumNet(byte[] pBuf, int cbBuf, ref int nDataLen, ref int nTotal)
        {
            return Fill(new string[0], pBuf, cbBuf, ref nDataLen, ref nTotal);
        }

        static int Fill(string[] names, byte[] pBuf, int cbBuf, ref int nDataLen, ref int nTotal)
        {
            var all = new List<byte>();
            foreach (var n in names)
            {
                all.AddRange(Encoding.Default.GetBytes(n));
                all.Add(0);
            }
            nDataLen = all.Count;
            nTotal = names.Length;
            if (pBuf == null || Math.Min(cbBuf, pBuf.Length) < all.Count)
                return 0;
            all.CopyTo(pBuf);
            return names.Length;
        }

        #endregion

        #region Ports

        static int Add(Port p)
        {
            lock (ports)
            {
                do
                    lastHandle = lastHandle == int.MaxValue ? 1 : lastHandle + 1;
                while (ports.ContainsKey(lastHandle));
                ports[lastHandle] = p;
                return lastHandle;
            }
        }

        static Port Get(int handle)
        {
            Port p;
            lock (ports)
                return ports.TryGetValue(handle, out p) ? p : null;
        }

        static int OpenDevice(string path)
        {
            if (string.IsNullOrEmpty(path) || !path.StartsWith("/"))
                return 0;
            int fd = open(path, O_RDWR | O_NOCTTY | O_NONBLOCK);
            return fd < 0 ? 0 : Add(new FdPort(fd));
        }

        abstract class Port
        {
            /// <returns>bytes written; throws TimeoutException or IOException</returns>
            public abstract int Write(byte[] data, int count, int timeout);
            /// <returns>bytes read (at least one unless wait ms passed first), -1 when the port is gone</returns>
            public abstract int ReadSome(byte[] buf, int offset, int count, int wait);
            public abstract void Skip();
            public abstract void Close();
        }

        class ComPort : Port
        {
            readonly SerialPort sp;
            public ComPort(SerialPort sp) { this.sp = sp; }

            public override int Write(byte[] data, int count, int timeout)
            {
                sp.WriteTimeout = timeout > 0 ? timeout : SerialPort.InfiniteTimeout;
                sp.Write(data, 0, count);
                return count;
            }

            public override int ReadSome(byte[] buf, int offset, int count, int wait)
            {
                if (!sp.IsOpen)
                    return -1;
                sp.ReadTimeout = wait;
                try
                {
                    return sp.Read(buf, offset, count);
                }
                catch (TimeoutException)
                {
                    return 0;
                }
            }

            public override void Skip() { sp.DiscardInBuffer(); }
            public override void Close() { sp.Close(); }
        }

        class TcpPort : Port
        {
            readonly Socket s;
            public TcpPort(Socket s) { this.s = s; }

            public override int Write(byte[] data, int count, int timeout)
            {
                s.SendTimeout = timeout;
                try
                {
                    return s.Send(data, 0, count, SocketFlags.None);
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock)
                {
                    throw new TimeoutException();
                }
            }

            public override int ReadSome(byte[] buf, int offset, int count, int wait)
            {
                if (!s.Poll((int)Math.Min(wait * 1000L, int.MaxValue), SelectMode.SelectRead))
                    return 0;
                int n = s.Receive(buf, offset, count, SocketFlags.None);
                return n > 0 ? n : -1;   // readable with nothing to read: the peer closed
            }

            public override void Skip()
            {
                var scratch = new byte[4096];
                while (s.Available > 0)
                    s.Receive(scratch, 0, Math.Min(s.Available, scratch.Length), SocketFlags.None);
            }

            public override void Close() { s.Close(); }
        }

        /// <summary>A device file (USB or parallel printer, pseudo-terminal) used through a non-blocking
        /// descriptor, so that reads and writes can time out (a blocking FileStream read on usblp would
        /// hang and keep the device busy).</summary>
        class FdPort : Port
        {
            readonly int fd;
            public readonly bool IsTty;
            public FdPort(int fd) { this.fd = fd; IsTty = isatty(fd) == 1; }

            public override int Write(byte[] data, int count, int timeout)
            {
                var sw = Stopwatch.StartNew();
                int done = 0;
                while (done < count)
                {
                    int wait = timeout > 0 ? (int)Math.Max(0, timeout - sw.ElapsedMilliseconds) : -1;
                    if (Poll(POLLOUT, wait) == 0)
                    {
                        if (done > 0)
                            return done;
                        throw new TimeoutException();
                    }
                    var chunk = new byte[count - done];
                    Buffer.BlockCopy(data, done, chunk, 0, chunk.Length);
                    long n = (long)write(fd, chunk, (IntPtr)chunk.Length);
                    if (n > 0)
                        done += (int)n;
                    else if (n < 0 && !Again())
                        throw new IOException("write failed, errno " + Marshal.GetLastWin32Error());
                }
                return done;
            }

            public override int ReadSome(byte[] buf, int offset, int count, int wait)
            {
                if (Poll(POLLIN, wait) == 0)
                    return 0;
                var chunk = new byte[count];
                long n = (long)read(fd, chunk, (IntPtr)count);
                if (n < 0 && Again())
                {
                    Thread.Sleep(1);   // e.g. the parallel-port driver, whose poll always says ready
                    return 0;
                }
                if (n <= 0)
                    return -1;   // error, or end of file: the device is gone
                Buffer.BlockCopy(chunk, 0, buf, offset, (int)n);
                return (int)n;
            }

            public override void Skip()
            {
                var scratch = new byte[4096];
                for (int i = 0; i < 256 && (long)read(fd, scratch, (IntPtr)scratch.Length) > 0; i++)
                {
                }
            }

            public override void Close() { close(fd); }

            int Poll(short events, int wait)
            {
                var pfd = new PollFd { fd = fd, events = events };
                int r = poll(ref pfd, (UIntPtr)1, wait);
                if (r < 0 && Marshal.GetLastWin32Error() != EINTR)
                    throw new IOException("poll failed");
                if (r > 0 && (pfd.revents & (POLLERR | POLLNVAL)) != 0 && (pfd.revents & events) == 0)
                    throw new IOException("device gone");
                return r > 0 ? 1 : 0;
            }

            static bool Again()
            {
                int e = Marshal.GetLastWin32Error();
                return e == EAGAIN || e == EINTR;
            }
        }

        #endregion

        #region libc / Mono helper

        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        const int EINTR = 4, EAGAIN = 11;
        const short POLLIN = 1, POLLOUT = 4, POLLERR = 8, POLLNVAL = 0x20;
        const ulong TIOCMGET = 0x5415;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)]
        static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        static extern int poll(ref PollFd fds, UIntPtr nfds, int timeout);
        [DllImport("libc", SetLastError = true)]
        static extern int ioctl(int fd, ulong request, out int arg);
        [DllImport("libc")]
        static extern int isatty(int fd);

        // What Mono's SerialPort itself calls to set speed, framing and flow control
        // (parity, stop bits and handshake as the System.IO.Ports enums).
        [DllImport("MonoPosixHelper")]
        static extern bool set_attributes(int fd, int baudRate, int parity, int dataBits, int stopBits, int handshake);

        #endregion
    }
}
