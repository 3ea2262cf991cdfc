/*
 * Each handler sends a fixed command to the device through io, reads the reply into the shared
 * sys_op.file_bin buffer, checks it, and then either shows the decoded value in a form control or
 * reports failure in the status strip. Most reads expect a framed reply: a little-endian 16-bit
 * payload length, the payload, then a little-endian 16-bit sum of the payload bytes. Every such
 * handler repeats the same steps: read the length, read the rest, verify. The volume handlers
 * instead fetch a whole configuration block that read_param_check validates, and the volume write
 * patches one byte of that block and sends it all back. Single-value writes send a 15-byte command
 * whose last two bytes carry the value low byte first; the offset writes first query dpi so they
 * can convert millimetres to dots. All handlers use file_bin as the reply buffer and reset
 * sys_op.mode and sys_op.retry, so each exchange overwrites the previous reply.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using System.IO.Ports;
using NativeIOCSharp;



namespace tools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Queries the software version and shows the reply payload as text. The framed-reply steps
        /// here (read the length, read the rest, compare checksums) are the template the other
        /// single-parameter reads copy.
        /// </summary>
        private void button_soft_ver_read_Click_action()
        {
            // A result of 0 from SerialVailedCheck ends the handler before any I/O or UI change.
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            // The first 11 bytes are the same in every command this file sends; only the trailing
            // bytes differ between parameters.
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x01, 0x00 };
            // Clearing the box and calling Refresh before the blocking exchange repaints the empty
            // box while the read waits, so a stale version is not mistaken for the new one.
            textBox_soft_ver.Text = "";
            this.Refresh();
            // Discarding bytes already waiting keeps leftovers from an earlier reply from being
            // read as this reply's length field.
            io.SkipAvailable();
            // Only the COM port type gets ClearComError; other port kinds skip it.
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            // The handler judges the exchange only by the byte counts the following reads return.
            io.Write(cmd, 0, cmd.Length,WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            // The first read asks for just the two length bytes, so the handler learns how many
            // more bytes to wait for.
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            // Fewer than two bytes, for example after a timeout, falls through to the error branch
            // at the end.
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                // The length is little-endian: bytes 0x05, 0x00 give a dataCount of 5.
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                // Frame size is length field plus payload plus checksum. With dataCount 5,
                // total_count is 9, so the second read requests 7 more bytes at offset 2.
                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                // nBytesTotal stays 0 when the first read already covered the frame; the line
                // after it adds the first read's count back in either case.
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                // A short second read lands in the error branch instead of parsing a partial
                // payload.
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    // Payload size is the number of bytes actually received minus the four framing
                    // bytes. The payload is copied out of file_bin while it is summed, and payload
                    // byte 0 is file_bin[2].
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        // The local sum is a plain int over the payload bytes only; the length
                        // field is not included.
                        cksum += data[n];
                    }
                    // The stored checksum sits right after the payload, low byte first. A payload
                    // of 0x31, 0x2E, 0x30 sums to 0x8F, which must match trailer bytes 0x8F, 0x00.
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        // The payload bytes become the version string through Encoding.Default,
                        // whose code page depends on the runtime and system.
                        string soft_version = System.Text.Encoding.Default.GetString(data);
                        textBox_soft_ver.Text = soft_version;
                        // Success clears sys_op.mode but leaves sys_op.retry as it was; each
                        // failure branch also zeroes retry.
                        sys_op.mode = "";
                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;
                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // Reached when fewer bytes than the announced frame size arrived.
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
            else
            {
                // Reached when even the two length bytes did not arrive.
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Uses the same framed exchange as the version read with a different query. The first two
        /// payload bytes are read as an unsigned little-endian dpi and shown as a number.
        /// </summary>
        private void button_line_dpi_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            // The print-offset and tear-offset write handlers send this same query to obtain dpi
            // before converting millimetres to dots.
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x03, 0x00 };
            textBox_dpi.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length,WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt32 dpi;
                        // Only data[0] and data[1] are used, so this step needs a payload of at
                        // least two bytes; 0xCB, 0x00 yields 203.
                        dpi = (data[0] | ((UInt32)data[1] << 8));

                        // UInt32.ToString leaves a plain decimal number in the box.
                        textBox_dpi.Text = dpi.ToString();
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;

                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Validates a configuration block already in buf. It returns 1 only when count equals
        /// ACK_CFG_SIZE, the first four bytes form CFG_HEAD and the stored checksum matches; every
        /// other case returns -1.
        /// </summary>
        private Int32 read_param_check(byte[] buf, UInt16 count)
        {
            /*
     * | 4bytes CFG_HEAD | params | 2bytes cksum |
     * cksum-> add(CFG_HEAD+params)
     * */
            if (count != ACK_CFG_SIZE)
            {
                // Any count other than ACK_CFG_SIZE is rejected before buf is read.
                return -1;
            }
            UInt32 head;
            UInt16 cksum, total_cksum;
            int i;

            // The header is assembled little-endian, so buf[0] is the lowest byte of the 32-bit
            // value compared with CFG_HEAD.
            head = (buf[0] | ((UInt32)buf[1] << 8) | ((UInt32)buf[2] << 16) | ((UInt32)buf[3] << 24));
            // The fixed indices 254 and 255 put the checksum in the last two bytes of a 256-byte
            // block, low byte first.
            cksum = (UInt16)(buf[254] | (UInt16)(buf[255] << 8));
            total_cksum = 0;
            // total_cksum is a UInt16, so the sum over bytes 0 to 253 keeps only its low 16 bits;
            // a running total of 65535 plus 2 becomes 1. The four header bytes are part of the
            // sum.
            for (i = 0; i < 254; i++)
            {
                total_cksum += buf[i];
            }
            Console.WriteLine("read check cksum:0x{0:X},rdcksum:0x{1:X}", total_cksum, cksum);
            Console.WriteLine("read check head:0x{0:X},rdhead:0x{1:X}", CFG_HEAD, head);
            // Both the header and the checksum must match; either mismatch returns -1.
            if (head != CFG_HEAD || total_cksum != cksum)
            {
                Console.WriteLine("read err");
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// Fetches the whole configuration block with a different command from the framed reads,
        /// validates it with read_param_check, and shows block byte 108 as the volume combo box
        /// selection.
        /// </summary>
        private void button_read_volume_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            // Refresh repaints pending UI before the blocking exchange; this handler clears no
            // control first.
            this.Refresh();
            // 读参数区，使能量区数据放到file_bin里
            byte[] cmd_read_param = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x52 };
            // Stale input is discarded so the block starts at file_bin[0]. Unlike the framed
            // reads, no ClearComError call is made here.
            io.SkipAvailable();
            // The count of 11 is the full length of cmd_read_param.
            io.Write(cmd_read_param, 0, 11, WRITE_TIME_OUT);
            int nBytesReaded;
            // The block is read in one call of ACK_CFG_SIZE bytes, with no length prefix as in the
            // framed reads.
            nBytesReaded = io.Read(sys_op.file_bin, 0, ACK_CFG_SIZE, READ_TIME_OUT);
            // mode is set to ReadParam after the read and cleared again on every exit path below.
            sys_op.mode = "ReadParam";
            if (nBytesReaded >= ACK_CFG_SIZE)
            {
                /* retransfer full 256 byte  */
                Console.WriteLine("readparam :{0}", ACK_CFG_SIZE);
                // A rejected block stops the handler here, before any control changes.
                if (read_param_check(sys_op.file_bin, ACK_CFG_SIZE) == -1)
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                    return;
                }

                // The selection is set through Invoke so it runs on the control's UI thread. Byte
                // 108 must be a valid index for comboBox_param_volume, or the assignment throws
                // ArgumentOutOfRangeException.
                this.Invoke(new EventHandler(delegate
                {
                    comboBox_param_volume.SelectedIndex = sys_op.file_bin[108];
                }));
                // Logs the raw byte and the resulting selection to the console so they can be
                // compared.
                Console.WriteLine("file_bin 108 :{0}", sys_op.file_bin[108]);
                Console.WriteLine("comboBox_param_volume :{0}", comboBox_param_volume.SelectedIndex);
                

                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Performs a read-modify-write of the configuration block. It reads and validates the
        /// current block, replaces only byte 108 with the selected volume, recomputes the checksum,
        /// and sends a header command followed by 256 bytes, so the other bytes of the block go
        /// back as they were read.
        /// </summary>
        private void button_write_volume_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            // No selection (-1) means there is nothing to write, so the handler returns without
            // touching the device.
            if (comboBox_param_volume.SelectedIndex == -1)
            {
                return;
            }
            this.Refresh();
            // 写入参数要先读参数，再写
            // 读参数区，使能量区数据放到file_bin里
            byte[] cmd_read_param = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x52 };
            io.SkipAvailable();
            io.Write(cmd_read_param, 0, 11,WRITE_TIME_OUT);
            int nBytesReaded;
            // This read must succeed and pass read_param_check before anything is written, because
            // the bytes sent back come from this reply.
            nBytesReaded = io.Read(sys_op.file_bin, 0, ACK_CFG_SIZE, READ_TIME_OUT);
            sys_op.mode = "ReadParam";
            if (nBytesReaded >= ACK_CFG_SIZE)
            {
                /* retransfer full 256 byte  */
                Console.WriteLine("readparam :{0}", ACK_CFG_SIZE);
                if (read_param_check(sys_op.file_bin, ACK_CFG_SIZE) == -1)
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                    return;
                }
                /* here the file_bin is param */
                int i;
                // buf_head differs from cmd_read_param only in its last byte.
                byte[] buf_head = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x57 };

                /* fill data */
                sys_op.file_bin[108] = (byte)comboBox_param_volume.SelectedIndex;

                /* line cksum */
                i = 0;
                // The int sum of bytes 0 to 253 is stored low byte first in bytes 254 and 255.
                // Keeping those two bytes gives the same 16-bit value read_param_check computes,
                // so the block passes that check on a later read. A sum of 0x1A2B stores 0x2B,
                // then 0x1A.
                for ( int n = 0; n < 254; n++)
                {
                    i += sys_op.file_bin[n];
                }
                sys_op.file_bin[254] = (byte)(i & 0xff);
                sys_op.file_bin[255] = (byte)((i >> 8) & 0xff);
            
                try
                {
                    // The header and the block go out as two writes in that order. No reply is
                    // read afterwards, so success here only means both writes returned.
                    io.Write(buf_head, 0, 11,WRITE_TIME_OUT);
                    io.Write(sys_op.file_bin, 0, 256, WRITE_TIME_OUT);
                    StripStatus_info.Text = Properties.Resources.write_param_ok;
                    StripStatus_info.ForeColor = Color.Green;
                }
                catch (Exception ie)
                {
                    // A write exception is shown in a message box. mode and retry are still reset
                    // below, but the status strip keeps its earlier text.
                    MessageBox.Show(ie.Message);
                }
                sys_op.mode = "";
                sys_op.retry = 0;
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Queries a reply whose payload holds dpi in bytes 0–1 and a signed offset in dots in
        /// bytes 2–3. It shows dpi and the offset converted to millimetres with one decimal.
        /// </summary>
        private void button_print_offset_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x01, 0x02 };
            // Both boxes are cleared because this handler fills both.
            textBox_dpi.Text = "";
            textBox_print_offset.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length,WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt32 dpi;
                        Int16 print_offset_dots;
                        float print_offset;

                        dpi = (data[0] | ((UInt32)data[1] << 8));
                        // unchecked reinterprets the 16-bit pattern as signed: 0x18, 0x00 gives 24
                        // and 0xE8, 0xFF gives -24.
                        print_offset_dots = unchecked((Int16)(data[2] | (data[3] << 8)));
                        // Dots become millimetres as 25.4 × dots / dpi, computed in double: 24
                        // dots at 300 dpi is 2.032 mm. If dpi is 0, the division yields infinity
                        // or NaN instead of throwing.
                        print_offset = (float)(25.4 * print_offset_dots / dpi);
                        textBox_dpi.Text = dpi.ToString();
                        // Formatted with one decimal in the current culture (2.032 shows as 2.0),
                        // which matches the culture the write handler's float.TryParse expects on
                        // the same system.
                        textBox_print_offset.Text = print_offset.ToString("0.0");
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;

                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Converts the millimetre value in textBox_print_offset to dots using a freshly read dpi,
        /// then sends it as a 15-byte write command.
        /// </summary>
        private void button_print_offset_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            // An empty box returns before any I/O; non-numeric text is only caught later by
            // TryParse, after dpi has been read.
            if (textBox_print_offset.Text == "")
            {
                return;
            }
            
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x03, 0x00 };
            // Only the dpi box is cleared; the offset box keeps the user's input because it is the
            // value to write.
            textBox_dpi.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length, WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt32 dpi;
                        // Both locals are assigned before use below; the initial zeros only
                        // satisfy definite assignment.
                        Int16 print_offset_dots = 0;
                        float print_offset = 0;
                        dpi = (data[0] | ((UInt32)data[1] << 8));

                        textBox_dpi.Text = dpi.ToString();
                        sys_op.mode = "";

                        // The status briefly shows the dpi read as successful; the parse or write
                        // result below overwrites it.
                        StripStatus_info.Text =Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;

                        // float.TryParse uses the current culture, so the decimal separator typed
                        // must match the system settings.
                        if (!float.TryParse(textBox_print_offset.Text, out print_offset))
                        {
                            StripStatus_info.Text = Properties.Resources.write_param_err;
                            StripStatus_info.ForeColor = Color.Red;
                            return;
                        }
                        // Millimetres × dpi / 25.4, truncated toward zero by the Int16 cast: 2.0
                        // mm at 203 dpi is 15.98, sent as 15 dots.
                        print_offset_dots = (Int16)(print_offset * dpi / 25.4);

                        // Bytes 11 and 12 equal the trailing pair of the print-offset read query;
                        // bytes 13 and 14 are filled with the value below.
                        byte[] buf = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x55, 0x01, 0x02, 0x00, 0x00 };
                        // The value goes low byte first. -15 is 0xFFF1, so buf[13] is 0xF1 and
                        // buf[14] is 0xFF, because the shift keeps the sign and the mask keeps one
                        // byte.
                        buf[13] = (byte)(print_offset_dots & 0xff);
                        buf[14] = (byte)((print_offset_dots >> 8) & 0xff);
                        try
                        {
                            // No reply is read back, so the device does not confirm the new offset
                            // in this handler.
                            io.Write(buf, 0, buf.Length, WRITE_TIME_OUT);
                            sys_op.mode = "";
                            sys_op.retry = 0;
                            StripStatus_info.Text = Properties.Resources.write_param_ok;
                            StripStatus_info.ForeColor = Color.Green;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }
                    else
                    {
                        // Failures in this handler report write_param_err, because the dpi read is
                        // only a step toward the write.
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.write_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.write_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Same decoding as the print-offset read with a different query: dpi from payload bytes
        /// 0–1 and a signed dot count from bytes 2–3, converted to millimetres.
        /// </summary>
        private void button_tear_offset_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            // The trailing pair 0x02, 0x02 matches bytes 11 and 12 of the tear-offset write
            // command.
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x02, 0x02 };
            textBox_dpi.Text = "";
            textBox_tear_offset.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length, WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt32 dpi;
                        Int16 tear_offset;
                        float tear_offset_mm;

                        dpi = (data[0] | ((UInt32)data[1] << 8));
                        // 0x10, 0x00 gives 16 dots, which is 25.4 × 16 / 203 ≈ 2.0 mm at 203 dpi;
                        // 0xF0, 0xFF gives -16.
                        tear_offset = unchecked((Int16)(data[2] | (data[3] << 8)));
                        tear_offset_mm = (float)(25.4 * tear_offset / dpi);
                        textBox_dpi.Text = dpi.ToString();
                        textBox_tear_offset.Text = tear_offset_mm.ToString("0.0");
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;

                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Mirrors the print-offset write: it reads dpi, parses millimetres, converts to dots and
        /// sends them. It differs in the source box and in byte 11 of the write command.
        /// </summary>
        private void button_tear_offset_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            if (textBox_tear_offset.Text == "")
            {
                return;
            }

            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x03, 0x00 };
            // Only the dpi box is cleared; textBox_tear_offset keeps the value to be written.
            textBox_dpi.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length, WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt32 dpi;
                        Int16 tear_offset = 0;
                        float tear_offset_mm = 0;
                        dpi = (data[0] | ((UInt32)data[1] << 8));

                        textBox_dpi.Text = dpi.ToString();
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;

                        if (!float.TryParse(textBox_tear_offset.Text, out tear_offset_mm))
                        {
                            StripStatus_info.Text = Properties.Resources.write_param_err;
                            StripStatus_info.ForeColor = Color.Red;
                            return;
                        }
                        // 1.5 mm at 300 dpi is 1.5 × 300 / 25.4 = 17.7, truncated to 17 and sent
                        // as 0x11, 0x00.
                        tear_offset = (Int16)(tear_offset_mm * dpi / 25.4);

                        byte[] buf = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x55, 0x02, 0x02, 0x00, 0x00 };
                        buf[13] = (byte)(tear_offset & 0xff);
                        buf[14] = (byte)((tear_offset >> 8) & 0xff);
                        try
                        {
                            io.Write(buf, 0, buf.Length, WRITE_TIME_OUT);
                            sys_op.mode = "";
                            sys_op.retry = 0;
                            StripStatus_info.Text = Properties.Resources.write_param_ok;
                            StripStatus_info.ForeColor = Color.Green;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.write_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.write_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                // Unlike the other failure branches, this one shows a fixed message instead of a
                // resource string.
                StripStatus_info.Text = "读取DPI失败,写入撕纸偏移失败";
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Framed read of an unsigned 16-bit value from payload bytes 0–1, shown as a plain integer
        /// with no unit conversion.
        /// </summary>
        private void button_param_charspace_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x07, 0x02 };
            textBox_param_charspace.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length, WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt16 char_space;
                        // 0x02, 0x00 shows as 2; 0x00, 0x01 shows as 256.
                        char_space = (UInt16)(data[0] | (data[1] << 8));
                        textBox_param_charspace.Text = char_space.ToString();
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;
                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Sends the typed value directly, with no preceding query and no reply read; the whole
        /// exchange is one write.
        /// </summary>
        private void button_param_charspace_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }

            if (textBox_param_charspace.Text == "")
            {
                return;
            }
            UInt16 char_space = 0;
            // Bytes 11 and 12 match the trailing pair of the character-spacing read query.
            byte[] buf = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x55, 0x07, 0x02, 0x00, 0x00 };
            // UInt16.TryParse rejects negatives, fractions and values above 65535; any of these
            // reports write_param_err without sending.
            if (!UInt16.TryParse(textBox_param_charspace.Text, out char_space))
            {
                StripStatus_info.Text = Properties.Resources.write_param_err;
                StripStatus_info.ForeColor = Color.Red;
                return;
            }
            // Little-endian: 300 is 0x012C, so buf[13] is 0x2C and buf[14] is 0x01.
            buf[13] = (byte)(char_space & 0xff);
            buf[14] = (byte)((char_space >> 8) & 0xff);
            try
            {
                io.Write(buf, 0, buf.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Framed read whose 16-bit payload value becomes the selected index of
        /// comboBox_font_en_type.
        /// </summary>
        private void button_font_en_read_Click_action()
        {
            // 查询 双向打印  单向中英文 类型
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x03, 0x02 };

            // The combo box is reset to index 0 first, so a failed read leaves the first entry
            // selected rather than the previous value.
            comboBox_font_en_type.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length, WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt16 font_en_type;
                        font_en_type = (UInt16)(data[0] | (data[1] << 8));
                        // A value beyond the item count makes this assignment throw
                        // ArgumentOutOfRangeException. Unlike the volume read, it is assigned
                        // directly, without Invoke.
                        comboBox_font_en_type.SelectedIndex = font_en_type;
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;
                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Sends the selected index of comboBox_font_en_type as a 16-bit value. The index itself is
        /// the value, as in the read handler, so the item order in the box decides what is sent.
        /// </summary>
        private void button_font_en_write_Click_action()
        {
            // 设置 双 单  中英文类型
            if (SerialVailedCheck() == 0)
            {
                return;
            }

            // -1 means no item is selected, so nothing is sent.
            if (comboBox_font_en_type.SelectedIndex == -1)
            {
                return;
            }
            UInt16 font_en_type = 0;
            byte[] buf = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x55, 0x03, 0x02, 0x00, 0x00 };
            // The -1 check above means the cast here never sees a negative index; index 2 sends
            // 0x02, 0x00.
            font_en_type = ((UInt16)comboBox_font_en_type.SelectedIndex);
            buf[13] = (byte)(font_en_type & 0xff);
            buf[14] = (byte)((font_en_type >> 8) & 0xff);
            try
            {
                io.Write(buf, 0, buf.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Same framed read as the character-spacing read with a different query; the unsigned
        /// 16-bit payload value is shown unchanged in textBox_param_line_heigh.
        /// </summary>
        private void button_line_heigh_read_Click_action()
        {
            // 读行高
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50, 0x47, 0x05, 0x02 };
            textBox_param_line_heigh.Text = "";
            this.Refresh();
            io.SkipAvailable();
            if (sys_op.port_name == "COM")
            {
                io.ClearComError();
            }
            io.Write(cmd, 0, cmd.Length, WRITE_TIME_OUT);
            int first_read_count = 2;
            int nBytesReaded;
            nBytesReaded = io.Read(sys_op.file_bin, 0, first_read_count, READ_TIME_OUT);
            Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= first_read_count)
            {
                int dataCount;
                dataCount = 0;
                dataCount |= sys_op.file_bin[0];
                dataCount |= sys_op.file_bin[1] << 8;

                int total_count = 2 + dataCount + 2;
                int nBytesTotal = 0;
                if (nBytesReaded < total_count)
                {
                    nBytesTotal = io.Read(sys_op.file_bin, nBytesReaded, total_count - nBytesReaded, READ_TIME_OUT);
                }
                nBytesTotal += nBytesReaded;
                if (nBytesTotal >= total_count)
                {
                    int cksum, true_cksum;
                    int n;
                    byte[] data = new byte[nBytesTotal - 4];
                    cksum = 0;
                    for (n = 0; n < data.Length; n++)
                    {
                        data[n] = sys_op.file_bin[2 + n];
                        cksum += data[n];
                    }
                    true_cksum = (UInt16)(sys_op.file_bin[2 + data.Length] | (sys_op.file_bin[2 + data.Length + 1] << 8));
                    Console.WriteLine("cksum:{0:x},{1:x}", true_cksum, cksum);
                    if (true_cksum == cksum)
                    {
                        UInt16 line_heigh;
                        // 0x1E, 0x00 shows as 30; there is no unit conversion or dpi lookup.
                        line_heigh = (UInt16)(data[0] | (data[1] << 8));
                        textBox_param_line_heigh.Text = line_heigh.ToString();
                        sys_op.mode = "";

                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;
                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }
    }
    
}
