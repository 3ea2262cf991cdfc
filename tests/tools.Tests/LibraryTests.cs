/*
 * Exercises the library classes directly, without starting the program. NativeIOHelper is tested
 * over a loopback TCP socket and against ports this machine lacks. The remaining tests cover
 * TcpClientWrapper's disconnect event, both directions of ExpressTranMap, the byte-text parsers in
 * Method and the texts from jl_upgrade.GetErrorReason. Each test builds its own objects and peers,
 * and the class carries no program collection.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NativeIOCSharp;
using ParamApp;
using PublicMethod;
using Xunit;

namespace tools.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void NativeIOHelper_talks_tcp_to_a_listener()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var io = new NativeIOHelper();
            // OpenTcp connects before the peer is accepted; the listener's backlog holds the
            // connection until AcceptSocket takes it.
            Assert.True(io.OpenTcp("127.0.0.1", (ushort)port));
            using (var peer = listener.AcceptSocket())
            {
                // Offset 1 and count 3 skip the leading 9, so exactly bytes 1, 2 and 3 must reach
                // the peer.
                Assert.Equal(3, io.Write(new byte[] { 9, 1, 2, 3 }, 1, 3, 1000));
                var got = new byte[3];
                Assert.Equal(3, peer.Receive(got));
                Assert.Equal(new byte[] { 1, 2, 3 }, got);

                // a reply that comes in two pieces is read whole by one call
                peer.Send(new byte[] { 0x41, 0x42 });
                // The second pair arrives about 300 ms after the first, well inside the 3000 ms
                // timeout, so a Read that returned after the first piece would give 2, not 4.
                new Thread(() => { Thread.Sleep(300); peer.Send(new byte[] { 0x43, 0x44 }); }).Start();
                var buf = new byte[6];
                // Data is stored from offset 2 of the six-byte buffer, which is why the text check
                // reads from index 2.
                Assert.Equal(4, io.Read(buf, 2, 4, 3000));
                Assert.Equal("ABCD", Encoding.ASCII.GetString(buf, 2, 4));

                // nothing there: returns after the timeout
                var sw = Stopwatch.StartNew();
                // With no data, Read gives 0 only after its 500 ms wait; the 400 ms floor shows it
                // really waited, and the 3000 ms ceiling allows for a slow machine.
                Assert.Equal(0, io.Read(buf, 0, 1, 500));
                Assert.InRange(sw.ElapsedMilliseconds, 400, 3000);

                // SkipAvailable drops what has already come
                peer.Send(new byte[] { 1, 2, 3 });
                // The pause lets the three bytes arrive before SkipAvailable, which only drops
                // data already received.
                Thread.Sleep(300);
                io.SkipAvailable();
                Assert.Equal(0, io.Read(buf, 0, 1, 300));

                io.Close();
                // After Close a Read returns -1 rather than the 0 of a timeout, and the peer sees
                // the closed stream as a 0-byte Receive.
                Assert.Equal(-1, io.Read(buf, 0, 1, 100));
                Assert.Equal(0, peer.Receive(buf));
            }
            listener.Stop();
        }

        [Fact]
        public void NativeIOHelper_other_ports_and_usb_storage_report_what_is_there()
        {
            // this machine has no parallel port, no spooler and no USB storage device
            var io = new NativeIOHelper();
            // Each open fails here, and Write with no port open returns -1.
            Assert.False(io.OpenLpt("LPT9"));
            Assert.False(io.OpenPrn("Shared printer"));
            Assert.Equal(-1, io.Write(new byte[1], 0, 1, 100));
            Assert.Null(NativeIOHelper.EnumPrn());
            Assert.Null(NativeIOHelper.EnumNet());
            // EnumLpt must list as many ports as /dev has lp* entries; a null result counts as 0.
            Assert.Equal(System.IO.Directory.GetFiles("/dev", "lp*").Length, NativeIOHelper.EnumLpt()?.Length ?? 0);
            Assert.Empty(UsbDevice.GetUsbStorageDevices());
        }

        [Fact]
        public void TcpClientWrapper_raises_OnDisconnected_when_the_peer_closes()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpClientWrapper("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            var gone = new ManualResetEventSlim();
            client.OnDisconnected += () => gone.Set();
            Assert.True(client.Connect());
            var peer = listener.AcceptSocket();
            // The event must not fire while the peer still holds the socket open.
            Assert.False(gone.Wait(1000));
            peer.Close();
            listener.Stop();
            // Closing the peer ends the stream; the wrapper gets up to ten seconds to notice and
            // raise OnDisconnected.
            Assert.True(gone.Wait(10000));
            client.Dispose();
        }

        [Fact]
        public void ExpressTranMap_maps_both_ways()
        {
            Assert.Equal((int)GarvanexExpressType.GARVANEX_YUANTONGSUDI,
                ExpressTranMap.DrasafenExpressToGarvanexApp((int)ExpressType.YUANTONG));
            Assert.Equal((int)ExpressType.YOUZHENG,
                ExpressTranMap.GarvanexAppToDrasafenExpress((int)GarvanexExpressType.GARVANEX_EMS));
            // a mode with no counterpart
            Assert.Equal((int)GarvanexExpressType.GARVANEX_NO_DEFINE,
                ExpressTranMap.DrasafenExpressToGarvanexApp((int)ExpressType.JIAYUNMEI));
            // PINGANDA maps to 0 in this direction.
            Assert.Equal(0, ExpressTranMap.GarvanexAppToDrasafenExpress((int)GarvanexExpressType.GARVANEX_PINGANDA));
            // the plain generic mode, both ways
            Assert.Equal((int)GarvanexExpressType.GARVANEX_GENERC,
                ExpressTranMap.DrasafenExpressToGarvanexApp((int)ExpressType.GENERC_ID));
            Assert.Equal((int)ExpressType.GENERC_ID,
                ExpressTranMap.GarvanexAppToDrasafenExpress((int)GarvanexExpressType.GARVANEX_GENERC));
        }

        [Fact]
        public void Method_finds_0d0a_and_parses_ip_and_mac()
        {
            Assert.True(Method.if_contains_0d0a(Encoding.ASCII.GetBytes("ab\r\n"), 4));
            // Only the first 4 bytes, a, CR, b, LF, are searched; there CR and LF are not
            // adjacent, and the CRLF at the end lies past the length, so the result is false.
            Assert.False(Method.if_contains_0d0a(Encoding.ASCII.GetBytes("a\rb\n\r\n"), 4));

            byte[] a = new byte[3], b = new byte[3], c = new byte[3], d = new byte[3];
            // Each octet's digits land as ASCII in its own 3-byte array; shorter octets leave
            // trailing zero bytes, which the check trims.
            Assert.True(Method.ip_addr_convert(Encoding.ASCII.GetBytes("192.168.1.25\r\n"), 14, a, b, c, d));
            Assert.Equal("192 168 1 25", string.Join(" ", new[] { a, b, c, d }.Select(x => Encoding.ASCII.GetString(x).TrimEnd('\0'))));
            // Only three dotted parts, so the parse fails.
            Assert.False(Method.ip_addr_convert(Encoding.ASCII.GetBytes("10.0.1\r\n"), 8, new byte[3], new byte[3], new byte[3], new byte[3]));

            var m = new byte[6][];
            for (int i = 0; i < 6; i++) m[i] = new byte[2];
            // Each pair of hex digits goes into its own 2-byte array with its letter case kept.
            Assert.True(Method.mac_convert(Encoding.ASCII.GetBytes("0a:1B:2c:3D:4e:5F\r\n"), 19, m[0], m[1], m[2], m[3], m[4], m[5]));
            Assert.Equal("0a1B2c3D4e5F", string.Concat(m.Select(x => Encoding.ASCII.GetString(x))));

            // text that fills the buffer, with nothing after it
            a = new byte[3]; b = new byte[3]; c = new byte[3]; d = new byte[3];
            // Length 8 is the whole buffer with no CRLF after the text, and the last octet still
            // parses.
            Assert.True(Method.ip_addr_convert(Encoding.ASCII.GetBytes("10.0.0.7"), 8, a, b, c, d));
            Assert.Equal("10 0 0 7", string.Join(" ", new[] { a, b, c, d }.Select(x => Encoding.ASCII.GetString(x).TrimEnd('\0'))));
            Assert.True(Method.mac_convert(Encoding.ASCII.GetBytes("00:11:22:33:44:55"), 17, m[0], m[1], m[2], m[3], m[4], m[5]));
            Assert.Equal("001122334455", string.Concat(m.Select(x => Encoding.ASCII.GetString(x))));

            // Three of the five bytes count.
            Assert.Equal(3, Method.GetNonEmptyCount(new byte[] { 0x41, 0x20, 0x7E, 0x0D, 0x41 }));
        }

        [Fact]
        public void GetErrorReason_names_each_error()
        {
            // Codes 0, -5 and -99 each return their own fixed text.
            var jl = new firmware_update.jl_upgrade();
            Assert.Equal("成功", jl.GetErrorReason(0));
            Assert.Equal("打开设备失败", jl.GetErrorReason(-5));
            Assert.Equal("未定义的错误", jl.GetErrorReason(-99));
        }
    }
}
