/*
 * The printer stand-in's printer: the state one thermal receipt/label printer keeps (parameter
 * block, info block, single parameters, getvar/setvar values, NV bitmaps, logo, queue settings,
 * dump files) and the byte-stream parser that answers the commands of `tools` on one connection.
 * It stands in for the printer, a device that is not rebuilt here, and answers exactly the byte
 * formats that src/tools sends and reads (shared/printer-protocol.md).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PrinterStandIn
{
    /// <summary>What a session answers through: a TCP socket or the pseudo-terminal's master side.</summary>
    public interface ILink
    {
        string Name { get; }
        void Write(byte[] data);
    }

    /// <summary>The printer's state, shared by every connection; sessions lock the instance.</summary>
    public sealed class Printer
    {
        public const uint ParamHead = 0x12345678, InfoHead = 0x454D414E; // "NAME"
        public const string Version = "V1.0.0 stand-in";
        public static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        static readonly object logLock = new object();

        public byte[] Param = DefaultParam(), Info = DefaultInfo();
        public readonly Dictionary<int, ushort> Singles = DefaultSingles();
        public readonly Dictionary<string, string> Vars = DefaultVars();
        public readonly List<byte[]> NvBitmaps = new List<byte[]>(), Dumps = DefaultDumps();
        public byte[] Logo, QueueMode, QueueClock, QueueTemplate, QueueHeadChar, Program, Font;
        public bool FactoryOpen, DumpMode;
        public int JobCount;
        public string JobsDir;

        /// <summary>One line on standard output per command taken, flushed at once.</summary>
        public static void Log(string line)
        {
            lock (logLock)
            {
                try
                {
                    Console.Out.WriteLine(line);
                    Console.Out.Flush();
                }
                catch (IOException)
                {
                    // nobody reads the log any more; the printer goes on
                }
            }
        }

        public static ushort Sum16(byte[] b, int start, int count)
        {
            int s = 0;
            for (int i = start; i < start + count; i++)
                s += b[i];
            return (ushort)s;
        }

        static void PutU16(byte[] b, int at, int v) { b[at] = (byte)v; b[at + 1] = (byte)(v >> 8); }

        static void PutText(byte[] b, int at, string text) => Encoding.ASCII.GetBytes(text).CopyTo(b, at);

        /// <summary>u32 head at 0, sum16 of everything before the last two bytes in them.</summary>
        static byte[] Seal(byte[] b, uint head)
        {
            PutU16(b, 0, (int)(head & 0xFFFF));
            PutU16(b, 2, (int)(head >> 16));
            PutU16(b, b.Length - 2, Sum16(b, 0, b.Length - 2));
            return b;
        }

        /// <summary>The 256-byte parameter block, fields where pass_param and the read path of Form1.Configuration
        /// put them. Every byte that selects a drop-down entry is 0 or 1, so it indexes any list.</summary>
        public static byte[] DefaultParam()
        {
            byte[] b = new byte[256];
            PutU16(b, 4, 240);          // max feed (160..8000)
            PutU16(b, 6, 0);            // black mark start printing
            // 8 baud, 9 code page, 10 international chars, 11 density, 12 flow control, 13 black mark
            // enable, 14 black mark direction, 15 BT baud, 16 BT always visible, 17 BT suffix
            b[11] = 1;
            PutText(b, 18, "BT-Printer");   // BT name (18 bytes)
            PutText(b, 36, "0000");         // BT PIN (4)
            PutText(b, 40, "040680");       // class of device, hex (6); 46..63 BT MAC left empty
            PutU16(b, 64, 60);          // standby time
            PutU16(b, 66, 300);         // sleep time (<= 60000)
            b[68] = 1;                  // speed; 69 USB type 0
            b[88] = 1;                  // multi-byte mode, so 89 is the multi-byte encoding index 0
            // 90 instruction set, 91 paper, 92/93 fonts (font type 0 = (0, 0)), 94 double mode: 0
            PutU16(b, 96, 576);         // max dots (72 mm at 8 dots/mm)
            b[108] = 1;                 // volume
            // 118 line height, 119 platen close action, 120 top margin, 121 bottom margin,
            // 122 line spacing, 123 line feeds, 124 barcode height, 142 start x: 0
            return Seal(b, ParamHead);
        }

        /// <summary>The 96-byte info block, fields as pass_info / pass_write_info read them.</summary>
        public static byte[] DefaultInfo()
        {
            byte[] b = new byte[96];
            PutText(b, 4, "SN20260801000001");  // SN, first 16 characters (64..79: the rest, empty)
            PutText(b, 20, "Stand-in");         // brand
            PutText(b, 36, "TP80-STUB");        // model
            b[52] = 1;                          // logo printing on
            b[53] = 1;                          // platen detection; 54 cutter, 55 paper near end,
            return Seal(b, InfoHead);           // 56 paper take-out, 57 BT type, 58 serial port: 0
        }

        public static int Key(int id, int group) => (id << 8) | group;

        static Dictionary<int, ushort> DefaultSingles() => new Dictionary<int, ushort>
        {
            { Key(3, 0), 203 },                                   // dpi
            { Key(1, 2), 8 },                                     // print offset, dots (1.0 mm)
            { Key(2, 2), unchecked((ushort)(short)-16) },         // tear offset, dots (-2.0 mm)
            { Key(3, 2), 0 }, { Key(4, 2), 0 }, { Key(5, 2), 30 }, { Key(6, 2), 0 }, { Key(7, 2), 0 },  // font, black mark, line height, paper, char space
            { Key(0, 5), 0 }, { Key(1, 5), 0 }, { Key(2, 5), 1 }, { Key(3, 5), 1 }, { Key(4, 5), 1 },  // margins, ratios
        };

        static Dictionary<string, string> DefaultVars() => new Dictionary<string, string>
        {
            { "LSG_PARA KP_APP", "0" }, { "LSG_PARA KP_AUTO_FEEDS", "20" }, { "LSG_PARA KP_SN", "SN20260801000001" },
            { "model", "TP80-STUB" }, { "model name", "TP80-STUB" },
            { "LSG_BT KB_NAME", "BT-Printer" }, { "LSG_BT KB_PIN", "0000" }, { "LSG_BT KB_SUFFIX", "0" },
            { "LSG_BT KB_ADDR", "00:11:22:33:44:56" },
            { "LSG_WLAN KW_MODE", "1" }, { "LSG_WLAN KW_DHCP", "0" }, { "LSG_WLAN KW_SUFFIX", "0" },
            { "LSG_WLAN KW_SSID", "standin-ap" }, { "LSG_WLAN KW_PWD", "12345678" },
            { "LSG_WLAN KW_IP", "192.168.1.100" }, { "LSG_WLAN KW_NETMASK", "255.255.255.0" },
            { "LSG_WLAN KW_GATEWAY", "192.168.1.1" }, { "LSG_WLAN KW_MAC", "00:11:22:33:44:55" },
        };

        static List<byte[]> DefaultDumps()
        {
            byte[] second = new byte[64];
            for (int i = 0; i < second.Length; i++)
                second[i] = (byte)i;
            return new List<byte[]> { Encoding.ASCII.GetBytes("dump file 1: stand-in receipt\r\n"), second };
        }

        /// <summary>Keeps a finished raw print job: as a file with --jobs, as a dump file in dump mode.</summary>
        public string KeepJob(byte[] job)
        {
            JobCount++;
            string note = "";
            if (JobsDir != null)
            {
                string path = Path.Combine(JobsDir, string.Format("job-{0:D4}.bin", JobCount));
                File.WriteAllBytes(path, job);
                note += " saved " + path;
            }
            if (DumpMode)
            {
                Dumps.Add(job);
                note += " (dump file " + Dumps.Count + ")";
            }
            return note;
        }
    }

    /// <summary>One connection's parser: a byte-stream state machine over a growing buffer, so that a
    /// command split across reads, or several commands in one read, parse the same. Feed and Tick
    /// run on the connection's thread under the printer lock; answers are written after it.</summary>
    public sealed class Session
    {
        enum Mode { Command, Raw, ProgramWait, Packs, Yft }

        static readonly byte[] PrefixA = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE };
        static readonly byte[] PrefixB = { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4 };
        static readonly byte[] TextEsc = Encoding.ASCII.GetBytes("\x1B\x1B! U1 ");
        static readonly byte[] TextBare = Encoding.ASCII.GetBytes("! U1 ");
        static readonly byte[] Queue = { 0x1F, 0x1B, 0x1F, 0x84 };
        static readonly byte[] RasterCmd = { 0x1D, 0x76, 0x30 };
        static readonly byte[] PackHead = { 0xDD, 0xCC, 0xBB, 0xAA };
        static readonly byte[] TemplateEnd = { 0x40, 0x65, 0x6E, 0x64, 0, 0, 0, 0 };  // "@end" 00 00 00 00
        static readonly byte[][] LongPrefixes = { PrefixA, PrefixB, TextEsc, Queue };

        const int NeedMore = -1, NotOurs = -2;
        const int FactoryRun = 8;            // 'A' bytes in a row that start the factory handshake
        const int CommandWaitMs = 10000;     // a started command whose data stops is dropped after this
        const int ProgramWaitMs = 20000;     // 'C' polling gives up after this
        const int PackIdleMs = 15000;        // a pack transfer whose data stops is abandoned after this
        const int YftIdleMs = 1000;          // a .yft stream has ended when nothing came for this long
        const int MaxCommand = 16 * 1024 * 1024;
        public static int RawIdleMs = 300;   // a raw print job has ended when nothing came for this long
        public static long LoseAck = -1;     // the pack number whose first ack is lost (--lose-ack)

        readonly Printer p;
        readonly ILink link;
        readonly MemoryStream outq = new MemoryStream();
        byte[] buf = new byte[4096];
        int len, zeros;
        Mode mode = Mode.Command;
        bool knownWait;                      // the buffer starts with a recognized, unfinished command
        DateTime lastRx = DateTime.UtcNow, modeStart, lastPoll;
        MemoryStream job, packBytes, yft;
        bool fontPacks, factory, pollC;      // pack transfer: font or program, after the handshake
        int packData, packCount, skipped;
        uint nextPack;

        public Session(Printer printer, ILink link)
        {
            p = printer;
            this.link = link;
        }

        static void Log(string line) => Printer.Log(line);

        public void Feed(byte[] data, int count)
        {
            lock (p)
            {
                if (len + count > buf.Length)
                    Array.Resize(ref buf, Math.Max(buf.Length * 2, len + count));
                Array.Copy(data, 0, buf, len, count);
                len += count;
                lastRx = DateTime.UtcNow;
                if (mode == Mode.ProgramWait)
                    pollC = false;           // the program answered the polling
                Process();
            }
            FlushOut();
        }

        /// <summary>Nothing came for a moment: ends raw jobs and streams, polls 'C', drops stale commands.</summary>
        public void Tick()
        {
            lock (p)
            {
                DateTime now = DateTime.UtcNow;
                double idle = (now - lastRx).TotalMilliseconds;
                if (mode == Mode.Command && len > 0 && !knownWait && idle >= RawIdleMs)
                    StartRaw();              // an unfinished prefix that never went on is print data
                else if (mode == Mode.Command && len > 0 && idle >= CommandWaitMs)
                    DropIncomplete();
                else if (mode == Mode.Command && len == 0 && idle >= RawIdleMs)
                    FlushPadding();
                else if (mode == Mode.ProgramWait && (now - modeStart).TotalMilliseconds >= ProgramWaitMs)
                {
                    Log("program download: no pack came, back to commands");
                    mode = Mode.Command;
                }
                else if (mode == Mode.ProgramWait && pollC && (now - lastPoll).TotalMilliseconds >= 1000)
                {
                    Send(new byte[] { (byte)'C', (byte)'C', (byte)'C' });
                    lastPoll = now;
                }
                else if (mode == Mode.Packs && idle >= PackIdleMs)
                    EndPacks("abandoned (no data)");
                else if (mode == Mode.Yft && idle >= YftIdleMs)
                    EndYft();
                if (mode == Mode.Raw && idle >= RawIdleMs)
                {
                    job.Write(buf, 0, len);
                    len = 0;
                    EndJob();
                }
                Process();
            }
            FlushOut();
        }

        /// <summary>The connection closed (or the stand-in stops): a raw job ends, a transfer is abandoned.</summary>
        public void Close()
        {
            lock (p)
            {
                if (mode == Mode.Command && len > 0 && !knownWait)
                    StartRaw();
                if (mode == Mode.Raw)
                {
                    job.Write(buf, 0, len);
                    EndJob();
                }
                else if (mode == Mode.Packs)
                    EndPacks("abandoned (connection closed)");
                else if (mode == Mode.Yft)
                    EndYft();
                else if (len > 0)
                    DropIncomplete();
                FlushPadding();
                mode = Mode.Command;
                len = 0;
                outq.SetLength(0);
            }
        }

        void Send(byte[] data) => outq.Write(data, 0, data.Length);

        void FlushOut()
        {
            byte[] data;
            lock (p)
            {
                if (outq.Length == 0) return;
                data = outq.ToArray();
                outq.SetLength(0);
            }
            try
            {
                link.Write(data);
            }
            catch (Exception e)
            {
                Log(link.Name + ": write failed: " + e.Message);
            }
        }

        /// <summary>Steps return the bytes they took, or NeedMore; a step may also switch the mode
        /// without taking bytes, and the next mode's step then sees the same buffer.</summary>
        void Process()
        {
            while (len > 0)
            {
                Mode before = mode;
                int used;
                switch (mode)
                {
                    case Mode.Raw: used = StepRaw(); break;
                    case Mode.ProgramWait: used = StepWait(); break;
                    case Mode.Packs: used = StepPacks(); break;
                    case Mode.Yft: used = StepYft(); break;
                    default: used = StepCommand(); break;
                }
                if (used > 0)
                {
                    Array.Copy(buf, used, buf, 0, len - used);
                    len -= used;
                    knownWait = false;
                }
                else if (used == NeedMore || mode == before)
                    break;
            }
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>1 when the buffer has pat at `at`, 0 when it ends inside a match of pat, -1 else.</summary>
        int Match(byte[] pat, int at = 0)
        {
            int n = Math.Min(pat.Length, len - at);
            for (int i = 0; i < n; i++)
                if (buf[at + i] != pat[i]) return -1;
            return n == pat.Length ? 1 : 0;
        }

        int Wait(bool known)
        {
            knownWait = known;
            return NeedMore;
        }

        int U16(int at) => buf[at] | (buf[at + 1] << 8);

        static uint U32(byte[] b, int at) => (uint)(b[at] | (b[at + 1] << 8) | (b[at + 2] << 16) | (b[at + 3] << 24));

        static string Hex(byte[] b, int start, int count) => BitConverter.ToString(b, start, count).Replace('-', ' ');

        static string Text(byte[] b, int start, int count)
        {
            int n = 0;
            while (n < count && b[start + n] != 0)
                n++;
            return Encoding.UTF8.GetString(b, start, n);
        }

        static string Shown(string latin1) => Encoding.UTF8.GetString(Printer.Latin1.GetBytes(latin1));

        byte[] Slice(int start, int count)
        {
            byte[] r = new byte[count];
            Array.Copy(buf, start, r, 0, count);
            return r;
        }

        void DropIncomplete()
        {
            Log(string.Format("incomplete command {0}: {1} bytes dropped", Hex(buf, 0, Math.Min(len, 12)), len));
            len = 0;
            knownWait = false;
        }

        /// <summary>Zero bytes before a command (the raster print sends 4 x 256 of them to wake the
        /// printer) are logged as padding; before raw data they become part of the job.</summary>
        void FlushPadding()
        {
            if (zeros > 0)
                Log("padding " + zeros + " zero bytes");
            zeros = 0;
        }

        void Cmd(string line)
        {
            FlushPadding();
            Log(line);
        }

        // ---------------------------------------------------------------- raw print data

        void StartRaw()
        {
            job = new MemoryStream();
            job.Write(new byte[zeros], 0, zeros);
            zeros = 0;
            mode = Mode.Raw;
            knownWait = false;
        }

        void EndJob()
        {
            byte[] data = job.ToArray();
            job = null;
            mode = Mode.Command;
            string note = p.KeepJob(data);
            Log("print job " + data.Length + " bytes" + note);
        }

        /// <summary>Raw data runs until the data stops; only the long, unmistakable command prefixes
        /// (prefix A, prefix B, ESC ESC "! U1 ", 1F 1B 1F 84) end a job early.</summary>
        int StepRaw()
        {
            for (int i = 0; i < len; i++)
            {
                foreach (byte[] pre in LongPrefixes)
                {
                    int m = Match(pre, i);
                    if (m < 0) continue;
                    if (m == 0 && i == 0) return Wait(false);
                    job.Write(buf, 0, i);
                    if (m == 1)
                        EndJob();
                    return i;
                }
            }
            job.Write(buf, 0, len);
            return len;
        }

        // ---------------------------------------------------------------- command level

        int StepCommand()
        {
            int m, n = 0;
            switch (buf[0])
            {
                case 0x00:
                    while (n < len && buf[n] == 0)
                        n++;
                    zeros += n;
                    return n;
                case 0x12:
                    if ((m = Match(PrefixA)) >= 0) return m == 0 ? Wait(false) : CommandA();
                    if ((m = Match(PrefixB)) >= 0) return m == 0 ? Wait(false) : CommandB();
                    if (len < 2) return Wait(false);
                    if (buf[1] == 0x54)
                    {
                        Cmd("test page");
                        return 2;
                    }
                    break;
                case 0x1B:
                case (byte)'!':
                    byte[] pre = buf[0] == 0x1B ? TextEsc : TextBare;
                    if ((m = Match(pre)) >= 0) return m == 0 ? Wait(false) : TextCommand(pre.Length);
                    break;
                case 0x1F:
                    if ((m = Match(Queue)) >= 0) return m == 0 ? Wait(false) : QueueCommand();
                    break;
                case 0x1C:
                    if (len < 2) return Wait(false);
                    int r = FsCommand();
                    if (r != NotOurs) return r;
                    break;
                case 0x1D:
                    if ((m = Match(RasterCmd)) >= 0) return m == 0 ? Wait(false) : Raster();
                    break;
                case (byte)'A':
                    while (n < len && buf[n] == (byte)'A')
                        n++;
                    if (n >= FactoryRun) return FactoryHandshake(n);
                    if (n == len) return Wait(false);
                    break;
            }
            StartRaw();
            return 0;
        }

        int CommandA()
        {
            if (len < 10) return Wait(true);
            byte sub = buf[9];
            switch (sub)
            {
                case 0x50:
                case 0x49:
                    if (len < 11) return Wait(true);
                    return sub == 0x50 ? ParamCommand(buf[10]) : InfoCommand(buf[10]);
                case 0x46:
                    Cmd("program download: polling C");
                    StartPacks(false, false);
                    mode = Mode.ProgramWait;
                    pollC = true;
                    lastPoll = DateTime.UtcNow;
                    Send(new byte[] { (byte)'C', (byte)'C', (byte)'C' });
                    return 10;
                case 0x4F:
                    Cmd("font download (.bin): answered PS 1024");
                    Send(new byte[] { (byte)'P', (byte)'S', 0x00, 0x04 });
                    StartPacks(true, false);
                    return 10;
                case 0x66:
                    Cmd("font download (.yft): receiving");
                    yft = new MemoryStream();
                    mode = Mode.Yft;
                    return 10;
                case 0x56: Cmd("font crc print"); return 10;
                case 0x4A: Cmd("usb upgrade mode"); return 10;
                default: Cmd("unknown command A " + sub.ToString("X2")); return 10;
            }
        }

        int ParamCommand(byte op)
        {
            switch (op)
            {
                case 0x52:
                    Cmd("read parameters");
                    Send((byte[])p.Param.Clone());
                    return 11;
                case 0x57:
                    if (len < 11 + 256) return Wait(true);
                    byte[] block = Slice(11, 256);
                    string why = CheckBlock(block, Printer.ParamHead);
                    if (why != null)
                    {
                        Cmd("write parameters: refused (" + why + ")");
                        return 11 + 256;
                    }
                    var changed = new StringBuilder();
                    int count = 0;
                    for (int i = 4; i < 254; i++)
                        if (block[i] != p.Param[i] && count++ < 48)
                            changed.AppendFormat(" {0}:{1}->{2}", i, p.Param[i], block[i]);
                    p.Param = block;
                    Cmd("write parameters: ok" + (count == 0 ? " (no change)" : " changed" + changed + (count > 48 ? " ..." : "")));
                    return 11 + 256;
                case 0x46:
                    p.Param = Printer.DefaultParam();
                    Cmd("factory parameters: block reset");
                    return 11;
                case 0x47:
                    if (len < 13) return Wait(true);
                    GetParameter(buf[11], buf[12]);
                    return 13;
                case 0x55:
                    if (len < 15) return Wait(true);
                    int id = buf[11], group = buf[12];
                    ushort value = (ushort)U16(13);
                    p.Singles[Printer.Key(id, group)] = value;
                    Cmd(string.Format("put parameter id={0} group={1} value={2}", id, group, IsOffset(id, group) ? (short)value : value));
                    return 15;
                default:
                    Cmd("unknown command A 50 " + op.ToString("X2"));
                    return 11;
            }
        }

        int InfoCommand(byte op)
        {
            switch (op)
            {
                case 0x52:
                    Cmd("read info");
                    Send((byte[])p.Info.Clone());
                    return 11;
                case 0x57:
                    if (len < 11 + 96) return Wait(true);
                    byte[] b = Slice(11, 96);
                    string why = CheckBlock(b, Printer.InfoHead);
                    if (why != null)
                    {
                        Cmd("write info: refused (" + why + ")");
                        return 11 + 96;
                    }
                    p.Info = b;
                    Cmd(string.Format("write info: ok sn=\"{0}{1}\" brand=\"{2}\" model=\"{3}\" logo={4} platen={5} cutter={6} nearend={7} takeout={8} bt={9} serial={10}",
                        Text(b, 4, 16), Text(b, 64, 16), Text(b, 20, 16), Text(b, 36, 16), b[52], b[53], b[54], b[55], b[56], b[57], b[58]));
                    return 11 + 96;
                case 0x46:
                    p.Info = Printer.DefaultInfo();
                    Cmd("printer reset: info block reset");
                    return 11;
                default:
                    Cmd("unknown command A 49 " + op.ToString("X2"));
                    return 11;
            }
        }

        static string CheckBlock(byte[] block, uint head)
        {
            int at = block.Length - 2;
            ushort want = Printer.Sum16(block, 0, at), got = (ushort)(block[at] | (block[at + 1] << 8));
            if (U32(block, 0) != head) return string.Format("head 0x{0:X8}, want 0x{1:X8}", U32(block, 0), head);
            return got == want ? null : string.Format("sum 0x{0:X4}, want 0x{1:X4}", got, want);
        }

        static bool IsOffset(int id, int group) => group == 2 && (id == 1 || id == 2);

        /// <summary>Answers u16 n, n data bytes, u16 sum16 of the data.</summary>
        void GetParameter(int id, int group)
        {
            byte[] data;
            string shown;
            p.Singles.TryGetValue(Printer.Key(3, 0), out ushort dpi);
            p.Singles.TryGetValue(Printer.Key(id, group), out ushort v);
            if (id == 1 && group == 0)
            {
                data = Encoding.ASCII.GetBytes(Printer.Version);
                shown = "\"" + Printer.Version + "\"";
            }
            else if (IsOffset(id, group))
            {
                data = new byte[] { (byte)dpi, (byte)(dpi >> 8), (byte)v, (byte)(v >> 8) };
                shown = "dpi " + dpi + " offset " + (short)v;
            }
            else
            {
                data = new byte[] { (byte)v, (byte)(v >> 8) };
                shown = v.ToString();
            }
            ushort sum = Printer.Sum16(data, 0, data.Length);
            Send(new byte[] { (byte)data.Length, (byte)(data.Length >> 8) });
            Send(data);
            Send(new byte[] { (byte)sum, (byte)(sum >> 8) });
            Cmd(string.Format("get parameter id={0} group={1} -> {2}", id, group, shown));
        }

        int CommandB()
        {
            if (len < 10) return Wait(true);
            byte sub = buf[9];
            switch (sub)
            {
                case 0x58:
                    if (len < 11) return Wait(true);
                    Cmd("label calibration " + buf[10].ToString("X2"));
                    return 11;
                case 0x42: Cmd("black level"); return 10;
                case 0x4C: Cmd("max width"); return 10;
                case 0x4D: Cmd("module"); return 10;
                case 0x31: Cmd("ratio 12.5"); return 10;
                case 0x54: return len < 11 ? Wait(true) : DumpCommand(buf[10]);
                default: Cmd("unknown command B " + sub.ToString("X2")); return 10;
            }
        }

        int DumpCommand(byte op)
        {
            switch (op)
            {
                case 0x10:
                    Send(new byte[] { (byte)p.Dumps.Count, (byte)(p.Dumps.Count >> 8) });
                    Cmd("dump count -> " + p.Dumps.Count);
                    return 11;
                case 0x12:
                    if (len < 12) return Wait(true);
                    int n = buf[11];
                    bool have = n >= 1 && n <= p.Dumps.Count;
                    byte[] file = have ? p.Dumps[n - 1] : new byte[0];
                    Send(BitConverter.GetBytes(file.Length));
                    Send(file);
                    Cmd("dump read " + n + " -> " + file.Length + " bytes" + (have ? "" : " (no such file)"));
                    return 12;
                case 0x13:
                    Cmd("dump delete: " + p.Dumps.Count + " files deleted");
                    p.Dumps.Clear();
                    return 11;
                case 0x14:
                    if (len < 12) return Wait(true);
                    p.DumpMode = buf[11] != 0;
                    Cmd("dump mode " + buf[11]);
                    return 12;
                default:
                    Cmd("unknown command B 54 " + op.ToString("X2"));
                    return 11;
            }
        }

        // ---------------------------------------------------------------- text commands

        int TextCommand(int start)
        {
            for (int i = start; i + 1 < len; i++)
            {
                if (buf[i] == '\r' && buf[i + 1] == '\n')
                {
                    RunText(Printer.Latin1.GetString(buf, start, i - start));
                    return i + 2;
                }
            }
            if (len <= 4096) return Wait(true);
            StartRaw();
            return 0;
        }

        /// <summary>The first quoted words of a text command, and what follows them.</summary>
        static string Quoted(string s, int words, out string rest)
        {
            var list = new List<string>();
            int i = 0;
            for (int a, b; list.Count < words && (a = s.IndexOf('"', i)) >= 0 && (b = s.IndexOf('"', a + 1)) >= 0; i = b + 1)
                list.Add(s.Substring(a + 1, b - a - 1));
            rest = s.Substring(Math.Min(i, s.Length)).Trim();
            return string.Join(" ", list);
        }

        /// <summary>getvar "G" "K" is answered with the value and CR LF; setvar "G" "K" "v" stores v
        /// (everything between the quotes after the key); KW_MAC only while FAC_PARA is OPEN.</summary>
        void RunText(string line)
        {
            int sp = line.IndexOf(' ');
            string verb = sp < 0 ? line : line.Substring(0, sp);
            string key = Quoted(sp < 0 ? "" : line.Substring(sp + 1), 2, out string rest);
            if (verb == "getvar")
            {
                bool known = p.Vars.TryGetValue(key, out string value);
                value = known ? value : "?";
                Send(Printer.Latin1.GetBytes(value + "\r\n"));
                Cmd(string.Format("getvar {0} -> \"{1}\"{2}", Shown(key), Shown(value), known ? "" : " (unknown)"));
            }
            else if (verb == "setvar" && (key == "FAC_PARA OPEN" || key == "FAC_PARA CLOSE"))
            {
                p.FactoryOpen = key == "FAC_PARA OPEN";
                Cmd("setvar " + key);
            }
            else if (verb == "setvar")
            {
                string value = rest.Length >= 2 && rest[0] == '"' && rest[rest.Length - 1] == '"' ? rest.Substring(1, rest.Length - 2) : rest.Trim('"');
                bool refused = key == "LSG_WLAN KW_MAC" && !p.FactoryOpen;
                if (!refused)
                    p.Vars[key] = value;
                Cmd(string.Format("setvar {0} \"{1}\"{2}", Shown(key), Shown(value), refused ? " refused (FAC_PARA closed)" : ""));
            }
            else if (verb == "do")
                Cmd("do " + Shown(key));
            else
                Cmd("unknown text command \"" + Shown(line) + "\"");
        }

        // ---------------------------------------------------------------- print commands

        /// <summary>The 1C commands; NotOurs when the bytes are none of them (they are print data).</summary>
        int FsCommand()
        {
            int need;
            switch (buf[1])
            {
                case 0x71:   // n, then n times: u16 row bytes, u16 bands of 8 dots, row * bands * 8 bytes
                    if (len < 3) return Wait(true);
                    int count = buf[2], pos = 3;
                    var parts = new StringBuilder();
                    var images = new List<byte[]>();
                    for (int i = 0; i < count; i++)
                    {
                        if (len < pos + 4) return Wait(true);
                        long size = (long)U16(pos) * U16(pos + 2) * 8;
                        if (size > MaxCommand) return NotOurs;
                        if (len < pos + 4 + size) return Wait(true);
                        parts.AppendFormat(" [{0}: row {1} bytes, {2} bands, {3} bytes]", i + 1, U16(pos), U16(pos + 2), size);
                        images.Add(Slice(pos, 4 + (int)size));
                        pos += 4 + (int)size;
                    }
                    p.NvBitmaps.Clear();
                    p.NvBitmaps.AddRange(images);
                    Cmd("nv bitmaps download n=" + count + parts);
                    return pos;
                case 0x70:
                    if (len < 4) return Wait(true);
                    bool stored = buf[2] >= 1 && buf[2] <= p.NvBitmaps.Count;
                    Cmd(string.Format("nv bitmap print n={0} m={1}{2}", buf[2], buf[3], stored ? "" : " (not stored)"));
                    return 4;
                case 0x73:   // m, u16 row bytes, u16 bands, row * bands * 8 bytes
                    if (len < 7) return Wait(true);
                    long logo = (long)U16(3) * U16(5) * 8;
                    if (logo > MaxCommand) return NotOurs;
                    if (len < (need = 7 + (int)logo)) return Wait(true);
                    p.Logo = Slice(3, need - 3);
                    Cmd(string.Format("logo download m={0} row {1} bytes, {2} bands, {3} bytes", buf[2], U16(3), U16(5), logo));
                    return need;
                case 0x74:
                    if (len < 4) return Wait(true);
                    Cmd(string.Format("logo print {0:X2} {1:X2}{2}", buf[2], buf[3], p.Logo == null ? " (no logo stored)" : ""));
                    return 4;
                default:
                    return NotOurs;
            }
        }

        /// <summary>1D 76 30 m, u16 row bytes x, u16 rows y, x * y bytes.</summary>
        int Raster()
        {
            if (len < 8) return Wait(true);
            long size = (long)U16(4) * U16(6);
            if (size > MaxCommand)
            {
                StartRaw();
                return 0;
            }
            if (len < 8 + size) return Wait(true);
            Cmd(string.Format("raster image m={0} x={1} y={2} {3} bytes", buf[3], U16(4), U16(6), size));
            return 8 + (int)size;
        }

        int QueueCommand()
        {
            if (len < 5) return Wait(true);
            if (buf[4] == 0x01)
            {
                if (len < 12) return Wait(true);
                p.QueueMode = Slice(4, 8);
                Cmd(string.Format("queue numeric mode func={0} initial={1} tail {2}", buf[5], U16(6), Hex(buf, 8, 4)));
                return 12;
            }
            if (buf[4] == 0x02)
            {
                for (int i = 5; i + TemplateEnd.Length <= len; i++)
                {
                    if (Match(TemplateEnd, i) == 1)
                    {
                        p.QueueTemplate = Slice(5, i - 5);
                        var logos = new List<int>();   // the NV bitmaps it prints: 0A 1C 70 n 30
                        for (int j = 5; j + 4 < i; j++)
                            if (buf[j] == 0x0A && buf[j + 1] == 0x1C && buf[j + 2] == 0x70 && buf[j + 4] == 0x30)
                                logos.Add(buf[j + 3]);
                        Cmd("queue template " + (i - 5) + " bytes, logos " + string.Join(" ", logos));
                        return i + TemplateEnd.Length;
                    }
                }
                return Wait(true);
            }
            if (buf[4] != 0x10)
            {
                Cmd("unknown queue command " + buf[4].ToString("X2"));
                return 5;
            }
            if (len < 6) return Wait(true);
            switch (buf[5])
            {
                case 0x01:
                    if (len < 13) return Wait(true);
                    p.QueueMode = Slice(4, 9);
                    Cmd(string.Format("queue single mode type={0} func={1} copies={2} initial={3} tail {4}", buf[6], buf[7], buf[8], U16(9), Hex(buf, 11, 2)));
                    return 13;
                case 0x04:   // format, yy mm dd, am/pm, hh mm ss (BCD), 00
                    if (len < 15) return Wait(true);
                    p.QueueClock = Slice(6, 9);
                    Cmd(string.Format("queue clock format={0} date={1:X2}-{2:X2}-{3:X2} ampm={4} time={5:X2}:{6:X2}:{7:X2}",
                        buf[6], buf[7], buf[8], buf[9], buf[10], buf[11], buf[12], buf[13]));
                    return 15;
                case 0x0C:
                    if (len < 10) return Wait(true);
                    p.QueueHeadChar = Slice(6, 4);
                    Cmd("queue head char " + Hex(buf, 6, 4));
                    return 10;
                default:
                    Cmd("unknown queue command 10 " + buf[5].ToString("X2"));
                    return 6;
            }
        }

        // ---------------------------------------------------------------- program and font packs

        /// <summary>The factory program streams 'A' bytes until it reads "CCCC"; packs follow, and the
        /// 'A' bytes still coming before the first pack header are skipped.</summary>
        int FactoryHandshake(int run)
        {
            Cmd("factory program handshake: answered CCCC");
            Send(new byte[] { (byte)'C', (byte)'C', (byte)'C', (byte)'C' });
            StartPacks(false, true);
            return run;
        }

        void StartPacks(bool font, bool fromFactory)
        {
            fontPacks = font;
            factory = fromFactory;
            packData = font ? 1024 : 2048;
            nextPack = 0;
            packCount = skipped = 0;
            packBytes = new MemoryStream();
            mode = Mode.Packs;
            modeStart = DateTime.UtcNow;
        }

        string Kind => fontPacks ? "font" : "program";

        /// <summary>Before the first program pack: 'C' is polled (in Tick) until the program sends; a
        /// repeated command (the program's retry) goes back to the command level.</summary>
        int StepWait()
        {
            int mh = Match(PackHead), ma = Match(PrefixA), mb = Match(PrefixB);
            if (mh == 0 || ma == 0 || mb == 0) return Wait(false);
            if (mh == 1 || ma == 1 || mb == 1)
            {
                mode = mh == 1 ? Mode.Packs : Mode.Command;
                return 0;
            }
            return 1;
        }

        /// <summary>Pack: DD CC BB AA, u32 number, u16 count, data (zero-padded), u16 sum16 of all
        /// before it. Ack: DD CC BB AA, u32 number, u16 state 0, u16 sum16 of those 10 bytes. A wrong
        /// sum gets no ack; a count below the data size ends the transfer.</summary>
        int StepPacks()
        {
            int mh = Match(PackHead), ma = Match(PrefixA), mb = Match(PrefixB);
            if (mh == 0 || ma == 0 || mb == 0) return Wait(mh == 0);
            if (ma == 1 || mb == 1)
            {
                EndPacks("abandoned (a command came)");
                return 0;
            }
            if (mh < 0)
            {
                int i = 1;
                while (i < len && buf[i] != PackHead[0] && buf[i] != PrefixA[0])
                    i++;
                skipped += i;
                return i;
            }
            int size = packData + 12;
            if (len < size) return Wait(true);
            if (skipped > 0 && !(factory && packCount == 0))
                Log("skipped " + skipped + " bytes before a pack");
            skipped = 0;
            uint num = U32(buf, 4);
            int count = U16(8);
            ushort want = Printer.Sum16(buf, 0, size - 2), got = (ushort)U16(size - 2);
            if (got != want)
            {
                Cmd(string.Format("{0} pack {1} count {2} bad sum (0x{3:X4}, want 0x{4:X4}): no ack", Kind, num, count, got, want));
                return size;
            }
            bool repeat = num + 1 == nextPack;
            if (!repeat)
            {
                if (num != nextPack)
                    Log(string.Format("{0} pack {1} out of order (want {2})", Kind, num, nextPack));
                packBytes.Write(buf, 10, Math.Min(count, packData));
                packCount++;
                nextPack = num + 1;
            }
            byte[] ack = new byte[12];
            Array.Copy(buf, 0, ack, 0, 8);
            ushort asum = Printer.Sum16(ack, 0, 10);
            ack[10] = (byte)asum;
            ack[11] = (byte)(asum >> 8);
            bool lost = num == LoseAck;
            if (lost)
                LoseAck = -1;
            else
                Send(ack);
            Cmd(string.Format("{0} pack {1} count {2} ok{3}", Kind, num, count, repeat ? " (repeat)" : lost ? " (ack lost)" : ""));
            if (count < packData)
            {
                byte[] data = packBytes.ToArray();
                if (fontPacks)
                    p.Font = data;
                else
                    p.Program = data;
                Log(string.Format("{0} download end: {1} packs, {2} bytes", Kind, packCount, data.Length));
                mode = Mode.Command;
            }
            return size;
        }

        void EndPacks(string how)
        {
            Log(string.Format("{0} download {1} after {2} packs", Kind, how, packCount));
            mode = Mode.Command;
        }

        /// <summary>A .yft font is streamed whole: "FONT", u32 length of the data after the head (128
        /// bytes; 32 in the old head), ... The answer, once the length is reached or the stream stops,
        /// is 0 when it starts with "FONT" and the length field matches what came, else 1.</summary>
        int StepYft()
        {
            long have = yft.Length;
            byte[] got = yft.GetBuffer();
            byte At(long k) => k < have ? got[k] : buf[k - have];
            int take = len;
            if (have + len >= 8 && At(0) == 'F' && At(1) == 'O' && At(2) == 'N' && At(3) == 'T')
            {
                long target = (uint)(At(4) | (At(5) << 8) | (At(6) << 16) | (At(7) << 24)) + 128L;
                if (have < target && have + len > target)
                    take = (int)(target - have);
            }
            yft.Write(buf, 0, take);
            if (YftFits(yft.GetBuffer(), yft.Length, 128))
                EndYft();
            return take;
        }

        static bool YftFits(byte[] f, long length, int head) =>
            length >= head && f[0] == 'F' && f[1] == 'O' && f[2] == 'N' && f[3] == 'T' && U32(f, 4) + (long)head == length;

        void EndYft()
        {
            byte[] f = yft.ToArray();
            bool ok = YftFits(f, f.Length, 128) || YftFits(f, f.Length, 32);
            if (ok)
                p.Font = f;
            Send(new byte[] { (byte)(ok ? 0 : 1) });
            Log(string.Format("font file (.yft) {0} bytes, head \"{1}\", length field {2}: result {3}", f.Length,
                Shown(Printer.Latin1.GetString(f, 0, Math.Min(4, f.Length))), f.Length >= 8 ? U32(f, 4).ToString() : "-", ok ? 0 : 1));
            yft = null;
            mode = Mode.Command;
        }
    }
}
