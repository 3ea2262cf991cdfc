/*
 * Sends printer parameters and downloads font files over the connection held in io, and also sets
 * up the main window at startup. The parameter handlers build a set-variable command: a fixed
 * prefix, then the value in double quotes, then CR LF. The read handler instead sends a
 * get-variable command and shows the reply. Opening a font file loads it into sys_op.file_bin,
 * uses the header checksum to tell the 32-byte header layout from the 128-byte one, and stores the
 * result in sys_op.font_type. The download handler reads the file again and uses font_type to pick
 * between a raw chunked stream and a numbered, checksummed packet exchange. In the packet
 * exchange, font_data_pack, empty_pack and font_ack share the pack and ack buffers and sys_op's
 * offset, retry, state and mode fields, and the loop runs until mode is cleared.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using NativeIOCSharp;

namespace tools
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Writes the selected express mode to the printer. For example, if the combo index maps to
        /// 3, the bytes sent are the command prefix, a double quote, the digit 3, a double quote
        /// and CR LF, so i ends at the prefix length plus 5. Nothing is sent when the port check
        /// fails, when no item is selected, or when the mapping returns -1. No reply is read.
        /// </summary>
        private void button_express_mode_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            if(comboBox_express_mode.SelectedIndex >= 0)
            {
                byte[] data_buf = new byte[132];
                byte[] tmp_array = new byte[34];
                ShowStatusMessage(Properties.Resources.write_express_mode
                    ,Color.FromArgb(0,0,255));
                int i = 0,TMP_LENGTH;
                int select_index = comboBox_express_mode.SelectedIndex;
                // The combo index is not sent as is; it is first turned into the device's own
                // value, and -1 means no mapping exists.
                int express_mode_val = ParamApp.ExpressTranMap.DrasafenExpressToGarvanexApp(select_index);
                
                Console.WriteLine("express_mode:{0},{1}",select_index,express_mode_val);
                // This early return comes after the "writing" status has been shown, so that
                // status stays on screen.
                if (express_mode_val == -1)
                {
                    return;
                }
                Array.Clear(data_buf, 0, data_buf.Length);
                Array.Clear(tmp_array, 0, tmp_array.Length);

                i = 0;
                TMP_LENGTH = 0;
                Array.Copy(LorreRo.SetVarCmd.setvar_express_mode,
                    0, data_buf, i,LorreRo.SetVarCmd.setvar_express_mode.Length);
                i += LorreRo.SetVarCmd.setvar_express_mode.Length;

                // 0x22 is the ASCII double quote that opens the value.
                data_buf[i++] = 0x22;

                // The value is sent as ASCII decimal digits, not as a binary number.
                tmp_array = System.Text.Encoding.Default.GetBytes(express_mode_val.ToString());
                // Only the byte count that GetNonEmptyCount reports is copied into the frame, and
                // i moves forward by that count.
                TMP_LENGTH = PublicMethod.Method.GetNonEmptyCount(tmp_array);
                Array.Copy(tmp_array, 0, data_buf, i, TMP_LENGTH);
                i += TMP_LENGTH;

                data_buf[i++] = 0x22;
                // CR LF ends the command line.
                data_buf[i++] = 0x0D;
                data_buf[i++] = 0x0A;

                // The success status is set before the write and does not depend on any reply from
                // the device.
                ShowStatusMessage(Properties.Resources.write_express_mode_ok
                    , Color.FromArgb(0,128,0));
                io.SkipAvailable();
                io.Write(data_buf, 0, i, GARVANEX_WRITE_TIME_OUT);
            }

        }


        /// <summary>
        /// Asks the printer for its auto-feed setting and shows the reply text. It sends a fixed
        /// get-variable command, reads up to 66 bytes, and fills the text box only if at least one
        /// byte arrived and the CR LF check passes. Otherwise it shows the read-error status.
        /// </summary>
        private void button_auto_feed_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }

            int i = 0;
            byte[] dataRdAF = new byte[66];

            ShowStatusMessage(Properties.Resources.read_print_after_auto_feed
                ,Color.FromArgb(0,0,255));

            Array.Clear(dataRdAF, 0, dataRdAF.Length);
            io.SkipAvailable();
            io.Write(LorreRo.GetVarCmd.getvar_auto_feeds_cmd, 0, LorreRo.GetVarCmd.getvar_auto_feeds_cmd.Length,GARVANEX_WRITE_TIME_OUT);

            // i is the number of bytes io.Read returned within GARVANEX_READ_TIME_OUT. The buffer
            // was zeroed first, so any bytes not received stay NUL.
            i = io.Read(dataRdAF, 0, dataRdAF.Length, GARVANEX_READ_TIME_OUT);
            if (PublicMethod.Method.if_contains_0d0a(dataRdAF, dataRdAF.Length)
                && i > 0)
            {
                // The raw reply goes through format_para_anscii before it is decoded to text.
                PublicMethod.Method.format_para_anscii(dataRdAF, dataRdAF.Length);

                // TrimEnd removes the NUL padding left in the 66-byte buffer after the reply.
                textBox_auto_feed.Text = (System.Text.Encoding.Default.GetString(dataRdAF).TrimEnd('\0'));
                ShowStatusMessage(Properties.Resources.read_print_after_auto_feed_ok
                    , Color.FromArgb(0,128,0)); 
                Console.WriteLine("auot feed text len {0:}",textBox_auto_feed.Text.Length);
            }
            else
            {
                ShowStatusMessage(Properties.Resources.read_param_err
                    ,Color.FromArgb(255,0,0));
            }

        }


        /// <summary>
        /// Writes the auto-feed text, using the same framing as the express-mode write: command
        /// prefix, quoted text, CR LF. An empty text box sends nothing and shows no status.
        /// </summary>
        private void button_auto_feed_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] data_buf = new byte[132];
            byte[] tmp_array = new byte[34];
            if (textBox_auto_feed.Text != "")
            {
                ShowStatusMessage(Properties.Resources.write_print_after_auto_feed
                    ,Color.FromArgb(0,0,255));
                Array.Clear(data_buf, 0, data_buf.Length);
                Array.Clear(tmp_array, 0, tmp_array.Length);
                int i = 0;
                int TMP_LENGTH = 0;
                Array.Copy(LorreRo.SetVarCmd.setvar_auto_feeds_cmd, 0, data_buf, i,LorreRo.SetVarCmd.setvar_auto_feeds_cmd.Length);
                i += LorreRo.SetVarCmd.setvar_auto_feeds_cmd.Length;
                data_buf[i++] = 0x22;

                // The text is encoded with the system default encoding, so non-ASCII characters
                // depend on the machine's code page.
                tmp_array = System.Text.Encoding.Default.GetBytes(textBox_auto_feed.Text);
                TMP_LENGTH = PublicMethod.Method.GetNonEmptyCount(tmp_array);
                Array.Copy(tmp_array, 0, data_buf, i, TMP_LENGTH);
                i += TMP_LENGTH;

                data_buf[i++] = 0x22; ;
                data_buf[i++] = 0x0D;
                data_buf[i++] = 0x0A;
                Console.WriteLine("auot feed:" + textBox_auto_feed.Text);
                Console.WriteLine("auot feed text len {0:}", textBox_auto_feed.Text.Length);
                // As with the express mode, this status is shown before the write, not after any
                // device reply.
                ShowStatusMessage(Properties.Resources.write_print_after_auto_feed_ok, Color.FromArgb(0, 128, 0));
                io.SkipAvailable();
                io.Write(data_buf, 0, i, GARVANEX_WRITE_TIME_OUT);
            }

        }

        /// <summary>
        /// Lets the user pick a .bin or .yft font file, loads it into sys_op.file_bin, and
        /// validates it. Four checks run in this order: magic word, payload length, CRC and header
        /// checksum. Only when all four pass is the path put into textBox_font; any failure clears
        /// the path and shows the invalid-file message. The header layout chosen here is left in
        /// sys_op.font_type for the download handler.
        /// </summary>
        private void button_open_font_Click_action()
        {
            openFileDialog_font.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);

            openFileDialog_font.Title = "Select File";
            openFileDialog_font.Filter = "font file(*.bin;*.yft)|*.bin;*.yft";
            openFileDialog_font.FilterIndex = 1;
            openFileDialog_font.FileName = "";
            openFileDialog_font.DefaultExt = "yft";
            openFileDialog_font.RestoreDirectory = true;

            if (openFileDialog_font.ShowDialog() == DialogResult.OK)
            {
                string exName = System.IO.Path.GetExtension(openFileDialog_font.FileName);
                System.IO.Stream fileStream = openFileDialog_font.OpenFile();
                // The whole file is read into the shared sys_op.file_bin, and file_len becomes the
                // byte count used by the CRC and length checks below.
                sys_op.file_len = (uint)fileStream.Length;
                fileStream.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                fileStream.Close();

                uint head_tmp, len_tmp, len_true, crc_tmp, crc_true;
                uint data_off;
                ushort cksum_rd, cksum_true;
                int i;
                // The extension only gives a first guess at the header layout; the checksum test
                // below can switch it.
                if (exName == ".yft")
                {
                    data_off = 128;   //old font head 32 bytes + add ".yft" 96 bytes
                    sys_op.font_type = 1;
                }
                else
                {

                    data_off = 32;   //old font head 32 bytes
                    sys_op.font_type = 0;
                }

                // The magic word, payload length and stored CRC are little-endian uint32 values at
                // offsets 0, 4 and 8. For example, bytes 0x10 0x20 0x00 0x00 at offsets 4 to 7
                // give a length of 0x2010, which is 8208.
                head_tmp = (uint)((sys_op.file_bin[0])
                    + (sys_op.file_bin[1] << 8)
                    + (sys_op.file_bin[2] << 16)
                    + (sys_op.file_bin[3] << 24));

                len_tmp = (uint)((sys_op.file_bin[4])
                    + (sys_op.file_bin[5] << 8)
                    + (sys_op.file_bin[6] << 16)
                    + (sys_op.file_bin[7] << 24));

                crc_tmp = (uint)((sys_op.file_bin[8])
                    + (sys_op.file_bin[9] << 8)
                    + (sys_op.file_bin[10] << 16)
                    + (sys_op.file_bin[11] << 24));

                // The header checksum is a little-endian ushort in the last two bytes of the
                // header, at data_off-2 and data_off-1.
                cksum_rd = (ushort)(sys_op.file_bin[(int)data_off - 2]
                    + (sys_op.file_bin[(int)data_off - 1] << 8));

                crc_true = 0xFFFFFFFF;

                // The CRC16 covers everything after the header, from data_off to the end of the
                // file, and fills the low 16 bits of crc_true.
                crc_true = u16CRC_Calc16(0, sys_op.file_bin, (ushort)data_off, (int)(sys_op.file_len - data_off)); //data crc16
                if (sys_op.font_type == 0)
                {
                    // For the 32-byte layout, a second CRC16 over the eight bytes of
                    // Rand_Table_CopyRight goes into the high 16 bits. The stored 32-bit CRC must
                    // therefore match both halves.
                    crc_true |= (uint)(u16CRC_Calc16(0, this.Rand_Table_CopyRight, 0, 8) << 16); //count crc16
                }

                // The expected checksum is the byte sum of the header, excluding its last two
                // bytes, kept in a ushort so it wraps. For example, a sum of 70000 becomes 70000 -
                // 65536 = 4464.
                cksum_true = 0;
                for (i = 0; i < data_off - 2; i++)
                {
                    cksum_true += sys_op.file_bin[i];
                }

                // A .yft file whose 128-byte header checksum does not match is retried with the
                // 32-byte layout, recomputing the checksum and both CRC halves.
                if (sys_op.font_type == 1 && cksum_rd != cksum_true)
                {
                    //if it's old format...
                    data_off = 32;
                    sys_op.font_type = 0;
                    cksum_rd = (ushort)(sys_op.file_bin[(int)data_off - 2]
                    + (sys_op.file_bin[(int)data_off - 1] << 8));
                    crc_true = u16CRC_Calc16(0, sys_op.file_bin, (ushort)data_off, (int)(sys_op.file_len - data_off));
                    cksum_true = 0;
                    for (i = 0; i < data_off - 2; i++)
                    {
                        cksum_true += sys_op.file_bin[i];
                    }
                    crc_true |= (uint)(u16CRC_Calc16(0, this.Rand_Table_CopyRight, 0, 8) << 16); //count crc16
                    Console.WriteLine("yft old head:0x{0:X},rdcrc:0x{1:X}", crc_true, crc_tmp);
                }

                // A 32-byte header that still fails its checksum, whether it came from a .bin file
                // or from the fallback above, is retried with the 128-byte layout. This branch
                // leaves the high CRC half at zero, so in that case the stored CRC must equal the
                // plain data CRC16.
                if (sys_op.font_type == 0 && cksum_rd != cksum_true)
                {
                    data_off = 128;
                    sys_op.font_type = 1;
                    cksum_rd = (ushort)(sys_op.file_bin[(int)data_off - 2]
                        + (sys_op.file_bin[(int)data_off - 1] << 8));
                    crc_true = u16CRC_Calc16(0, sys_op.file_bin, (ushort)data_off, (int)(sys_op.file_len - data_off));
                    cksum_true = 0;
                    for (i = 0; i < data_off - 2; i++)
                    {
                        cksum_true += sys_op.file_bin[i];
                    }
                }

                if (head_tmp == FONT_HEAD)
                {
                    // The stored length must equal the file size minus the header. For example, an
                    // 8336-byte file with a 128-byte header needs a stored length of 8208.
                    if (len_tmp == sys_op.file_len - data_off)
                    {
                        if (crc_tmp == crc_true)
                        {
                            if (cksum_rd == cksum_true)
                            {
                                // Only a fully valid file gets its path stored here; the download
                                // handler reopens the file from this text box.
                                textBox_font.Text = openFileDialog_font.FileName;
                                StripStatus_info.Text = Properties.Resources.open_font_file_ok;
                                StripStatus_info.ForeColor = Color.Green;
                            }
                            else
                            {
                                Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", cksum_true, cksum_rd);
                                Console.WriteLine("crc:0x{0:X},rdcrc:0x{1:X}", crc_true, crc_tmp);
                                textBox_font.Text = "";
                                StripStatus_info.Text = Properties.Resources.font_file_invalid;
                                StripStatus_info.ForeColor = Color.Red;
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.font_file_invalid, "ERROR",
                                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error); 
                            }
                        }
                        else
                        {
                            Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", cksum_true, cksum_rd);
                            Console.WriteLine("crc:0x{0:X},rdcrc:0x{1:X}", crc_true, crc_tmp);
                            textBox_font.Text = "";
                            StripStatus_info.Text = Properties.Resources.font_file_invalid;
                            StripStatus_info.ForeColor = Color.Red;
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.font_file_invalid, "ERROR", 
                                System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", cksum_true, cksum_rd);
                        Console.WriteLine("crc:0x{0:X},rdcrc:0x{1:X}", crc_true, crc_tmp);
                        textBox_font.Text = "";
                        StripStatus_info.Text = Properties.Resources.font_file_invalid;
                        StripStatus_info.ForeColor = Color.Red;
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.font_file_invalid, "ERROR",
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", cksum_true, cksum_rd);
                    Console.WriteLine("crc:0x{0:X},rdcrc:0x{1:X}", crc_true, crc_tmp);
                    textBox_font.Text = "";
                    StripStatus_info.Text = Properties.Resources.font_file_invalid;
                    StripStatus_info.ForeColor = Color.Red;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.font_file_invalid, "ERROR",
                        System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// pack is the outgoing packet buffer shared by font_data_pack, empty_pack, font_ack and
        /// the download loop. Resends write its current contents again without rebuilding them.
        /// </summary>
        private byte[] pack = new byte[MAX_PACK_SIZE];
        /// <summary>
        /// ack receives each reply read by the download loop, and font_ack parses it.
        /// </summary>
        private byte[] ack = new byte[ACK_SIZE];

        /// <summary>
        /// Builds a data packet in pack with this layout: sync bytes DD CC BB AA, a 4-byte
        /// little-endian packet number, a 2-byte byte count, valid_bufsize payload bytes
        /// zero-padded after count, then a 16-bit sum. The payload is copied from sys_op.file_bin
        /// starting at offset. The count and packet number are saved in sys_op so font_ack can
        /// check the reply and advance.
        /// </summary>
        private void font_data_pack(byte[] buffer, uint offset, ushort count, uint valid_bufsize, uint packsize)
        {

            uint i, packnum, sum;

            pack[0] = 0xDD;
            pack[1] = 0xCC;
            pack[2] = 0xBB;
            pack[3] = 0xAA;

            // The packet number is the block index. For example, offset 3072 with 1024-byte blocks
            // gives packet 3, stored as 03 00 00 00.
            packnum = offset / valid_bufsize;
            pack[4] = (byte)packnum;
            pack[5] = (byte)(packnum >> 8);
            pack[6] = (byte)(packnum >> 16);
            pack[7] = (byte)(packnum >> 24);

            pack[8] = (byte)count;
            pack[9] = (byte)(count >> 8);

            // The whole payload area is zeroed first, so a short final block goes out padded to
            // full size.
            for (i = 0; i < valid_bufsize; i++)   //clear data
            {
                pack[10 + i] = 0;
            }
            for (i = 0; i < count; i++)
            {
                pack[10 + i] = sys_op.file_bin[i + offset];
            }
            // The checksum is the low 16 bits of the byte sum of everything before it. With
            // packsize 1036 that is bytes 0 to 1033, stored little-endian at 1034 and 1035.
            sum = 0;
            for (i = 0; i < packsize - 2; i++)
            {
                sum += pack[i];
            }

            pack[packsize - 2] = (byte)sum;
            pack[packsize - 1] = (byte)(sum >> 8);
            sys_op.current_len = count;
            sys_op.pack_num = packnum;

        }

        /// <summary>
        /// Builds a packet with the same framing as font_data_pack but a zero count and an all-zero
        /// payload. It marks the end of a file whose length is an exact multiple of the block size.
        /// current_len is set to 0, so acknowledging it does not move offset_len.
        /// </summary>
        private void empty_pack(uint offset, uint valid_bufsize, uint packsize)
        {
            uint i, packnum, sum;

            pack[0] = 0xDD;
            pack[1] = 0xCC;
            pack[2] = 0xBB;
            pack[3] = 0xAA;

            packnum = offset / valid_bufsize;
            pack[4] = (byte)packnum;
            pack[5] = (byte)(packnum >> 8);
            pack[6] = (byte)(packnum >> 16);
            pack[7] = (byte)(packnum >> 24);
            pack[8] = 0;
            pack[9] = 0;
            for (i = 0; i < valid_bufsize; i++) //clear data
            {
                pack[10 + i] = 0;
            }

            sum = 0;
            for (i = 0; i < packsize - 2; i++)
            {
                sum += pack[i];
            }
            pack[packsize - 2] = (byte)sum;
            pack[packsize - 1] = (byte)(sum >> 8);
            sys_op.current_len = 0;
            sys_op.pack_num = packnum;
        }
        /// <summary>
        /// Checks the reply in ack and advances the download. The reply layout is sync bytes at 0
        /// to 3, packet number at 4 to 7, status at 8 to 9, and a ushort sum of bytes 0 to 9 at 10
        /// to 11. A reply is accepted only when the packet number matches, the sum matches, the
        /// status is 0 and the sync bytes match. It then sends the next block, sends an empty end
        /// packet, or sets state to FontEnd. A rejected reply resends the same pack, or gives up
        /// after repeated failures.
        /// </summary>
        private void font_ack()
        {
            uint rd_rep_packnum, i;
            ushort rd_sum, sum, rd_rep_state;

            rd_rep_packnum = (uint)(ack[4] + (ack[5] << 8) + (ack[6] << 16) + (ack[7] << 24));
            rd_rep_state = (ushort)(ack[8] + (ack[9] << 8));
            rd_sum = (ushort)(ack[10] + (ack[11] << 8));

            sum = 0;
            for (i = 0; i < 10; i++)
            {
                sum += ack[i];
            }

            Console.WriteLine("rdpack:{0},{1}", rd_rep_packnum, sys_op.pack_num);
            Console.WriteLine("rdack:{0}", rd_rep_state);
            Console.WriteLine("rdhead:{0:x},{1:x}", ack[0], ack[3]);
            Console.WriteLine("rdsum:{0:x},{1:x}", rd_sum, sum);

            if ((rd_rep_packnum == sys_op.pack_num) && (rd_sum == sum) && (rd_rep_state == 0)
                   && ((ack[0] == 0xDD) && (ack[1] == 0xCC) && (ack[2] == 0xBB) && (ack[3] == 0xAA)))
            {
                // offset_len moves forward only on an accepted reply, so a retry resends the block
                // at the same offset.
                sys_op.offset_len += sys_op.current_len;
                if (sys_op.offset_len == sys_op.file_len)
                {
                    // For example, with file_len 2048 and 1024-byte blocks, the second ack brings
                    // offset_len to 2048 after a full block, so an empty packet number 2 follows.
                    // With file_len 2000, the last block holds 976 bytes and the state goes
                    // straight to FontEnd. Once the empty packet is acknowledged, current_len is
                    // 0, so the next pass takes the FontEnd branch.
                    if ((sys_op.offset_len % sys_op.valid_font_buf_size == 0)
                        && (sys_op.current_len == sys_op.valid_font_buf_size))
                    {
                        empty_pack(sys_op.offset_len, sys_op.valid_font_buf_size, sys_op.font_pack_size);

                        // Progress uses ceiling division. For example, offset 2048 and file_len
                        // 2048 with 1024-byte blocks shows 2/2.
                        StripStatus_info.Text = Properties.Resources.send_font_pack 
                            + System.Convert.ToString(System.Convert.ToUInt16((sys_op.offset_len + sys_op.valid_font_buf_size - 1) / sys_op.valid_font_buf_size))
                            + "/" + System.Convert.ToString(System.Convert.ToUInt16((sys_op.file_len + sys_op.valid_font_buf_size - 1) / sys_op.valid_font_buf_size));
                        StripStatus_info.ForeColor = Color.Black;
                        try
                        {
                            io.SkipAvailable();
                            io.Write(pack, 0, sys_op.font_pack_size, WRITE_TIME_OUT);
                        }
                        catch (Exception Ex)
                        {
                            System.Windows.Forms.MessageBox.Show(Ex.Message);
                        }
                        sys_op.retry = 0;
                        sys_op.state = "LastPack";
                        Console.WriteLine("Last font pack");
                    }
                    else
                    {
                        sys_op.state = "FontEnd";
                        Console.WriteLine("font pack end");
                    }
                }
                else
                {
                    // When less than a full block is left, the count is the remainder. For
                    // example, file_len 2500 at offset 2048 sends 452 bytes.
                    if ((sys_op.offset_len + sys_op.valid_font_buf_size) > sys_op.file_len)
                    {
                        font_data_pack(sys_op.file_bin, sys_op.offset_len, (ushort)(sys_op.file_len - sys_op.offset_len),
                            sys_op.valid_font_buf_size, sys_op.font_pack_size);
                    }
                    else
                    {
                        font_data_pack(sys_op.file_bin, sys_op.offset_len, sys_op.valid_font_buf_size,
                        sys_op.valid_font_buf_size, sys_op.font_pack_size);
                    }

                    Console.WriteLine("pack:{0},{1}", (int)((sys_op.offset_len + sys_op.valid_font_buf_size - 1) / sys_op.valid_font_buf_size), sys_op.current_len);

                    StripStatus_info.Text = Properties.Resources.send_font_pack 
                        + System.Convert.ToString(System.Convert.ToUInt16((sys_op.offset_len + sys_op.valid_font_buf_size - 1) / sys_op.valid_font_buf_size))
                        + "/" + System.Convert.ToString(System.Convert.ToUInt16((sys_op.file_len + sys_op.valid_font_buf_size - 1) / sys_op.valid_font_buf_size));
                    StripStatus_info.ForeColor = Color.Black;

                    try
                    {
                        io.SkipAvailable();

                        io.Write(pack, 0, sys_op.font_pack_size, WRITE_TIME_OUT);
                    }
                    catch (Exception Ex)
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.Message);
                    }
                    // Each accepted reply resets the retry count, so the retry limit applies per
                    // packet.
                    sys_op.retry = 0;
                }
            }
            else
            {
                // This counter is shared with the read-timeout path in the download loop, so bad
                // replies and missing replies add up toward the same limit.
                sys_op.retry++;
                // The fourth consecutive failure aborts the download. Clearing mode ends the
                // download loop, and the buttons are re-enabled through Invoke.
                if (sys_op.retry > 3)
                {
                    this.Invoke((EventHandler)(delegate
                    {
                    this.button_update.Enabled = true;
                    this.button_open_program.Enabled = true;
                    this.button_open_font.Enabled = true;
                    this.button_font_dw.Enabled = true;
                    }));

                    sys_op.state = "";
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.font_download_err;
                    StripStatus_info.ForeColor = Color.Red;
                }
                else
                {
                    try
                    {
                        // The resend uses pack unchanged, so the device receives the same packet
                        // number and checksum again.
                        Delay(20);
                        io.SkipAvailable();
                        io.Write(pack, 0, sys_op.font_pack_size, WRITE_TIME_OUT);
                    }
                    catch (Exception Ex)
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.Message);
                    }
                    Console.WriteLine("Retry Font Pack " + System.Convert.ToString(System.Convert.ToUInt16(sys_op.offset_len / sys_op.valid_font_buf_size)) + " Times " + System.Convert.ToString(sys_op.retry));
                    StripStatus_info.Text = Properties.Resources.retry_font_pack 
                        + System.Convert.ToString(System.Convert.ToUInt16(sys_op.offset_len / sys_op.valid_font_buf_size))
                        + Properties.Resources.retry_times + System.Convert.ToString(sys_op.retry);
                    StripStatus_info.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Downloads the font file named in textBox_font, using the sys_op.font_type left by the
        /// last font-file open. Type 1 sends a start command, then streams the raw file in chunks
        /// and waits for a single status byte. Any other type runs a packet handshake: send
        /// font_cmd, wait for a "PS" reply that gives the block size, then exchange numbered
        /// packets and replies until font_ack sets FontEnd. The open and download buttons are
        /// disabled while either path runs.
        /// </summary>
        private void button_font_dw_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }

            if (textBox_font.Text != "")
            {
                System.IO.Stream fileStream = new System.IO.FileStream(textBox_font.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                StripStatus_info.Text = Properties.Resources.load_font_file;
                StripStatus_info.ForeColor = Color.Black;

                sys_op.file_len = (uint)fileStream.Length;
                fileStream.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                fileStream.Close();

                if (sys_op.font_type == 1)
                {
                    // Raw chunks are 1024 bytes, or 64 bytes when sys_op.port_name is "COM".
                    ushort pack_size = 1024;
                    
                    if (sys_op.port_name == "COM")
                    {
                        pack_size = 64;
                    }
                    uint data_len;
                    byte[] cmd_download = { 0x12, 0xb9, 0xa4, 0xb3, 0xcc, 0xc3, 0xfc, 0xc1, 0xee, (byte)'\x66' };

                    Console.WriteLine("filelen:{0}", sys_op.file_len);

                    this.Invoke((EventHandler)(delegate
                    {
                    this.button_update.Enabled = false;
                    this.button_open_program.Enabled = false;
                    this.button_open_font.Enabled = false;
                    this.button_font_dw.Enabled = false;
                    }));

                    try
                    {
                        io.SkipAvailable();
                        io.Write(cmd_download, 0, cmd_download.Length, WRITE_TIME_OUT);
                    }
                    catch (Exception Ex)
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.Message);
                    }

                    // The file is written in chunks of at most pack_size bytes. For example, a
                    // 2500-byte file in 1024-byte chunks goes out as 1024, 1024 and 452 bytes.
                    for (uint i = 0; i < sys_op.file_len; )
                    {
                        data_len = sys_op.file_len - i;
                        if (data_len >= pack_size)
                        {
                            data_len = pack_size;
                        }
                        io.Write(sys_op.file_bin, (int)i, (int)data_len, WRITE_TIME_OUT);
                        i += data_len;
                        // Invoke runs the delegate synchronously, so the progress text uses the
                        // current i. After the first 1024-byte chunk of a 2500-byte file it shows
                        // 1/3.
                        this.Invoke((EventHandler)(delegate
                        {
                            StripStatus_info.Text = Properties.Resources.send_file + System.Convert.ToString((i + pack_size - 1) / pack_size) + "/" + System.Convert.ToString((sys_op.file_len + pack_size - 1) / pack_size);
                            StripStatus_info.ForeColor = Color.Black;
                        }));

                        Application.DoEvents();
                        Console.WriteLine("Send Pack:{0},{1}", i + pack_size - 1, data_len);
                    }

                    byte[] buffer_tmp = new byte[1];

                    StripStatus_info.Text = Properties.Resources.font_download_finish;

                    // The code waits up to 12000 ms for one status byte, where 0 means success and
                    // anything else means failure. If no byte arrives, the status text stays at
                    // "finished" and the sys_op fields are left as they were.
                    if (io.Read(buffer_tmp, 0, 1, 12000) >= 1)
                    {
                        if (buffer_tmp[0] == 0)
                        {
                            sys_op.state = "";
                            sys_op.mode = "";
                            sys_op.retry = 0;

                            StripStatus_info.Text = Properties.Resources.font_download_ok;
                            StripStatus_info.ForeColor = Color.Green;
                        }
                        else
                        {
                            sys_op.state = "";
                            sys_op.mode = "";
                            sys_op.retry = 0;
                            StripStatus_info.Text = Properties.Resources.font_download_err;
                            StripStatus_info.ForeColor = Color.Red;
                        }
                    }

                    this.Invoke((EventHandler)(delegate
                    {
                    this.button_update.Enabled = true;
                    this.button_open_program.Enabled = true;
                    this.button_open_font.Enabled = true;
                    this.button_font_dw.Enabled = true;
                    this.button_factory_update.Enabled = true;
                    this.button_factory_program_open.Enabled = true;
                    }));
                }
                else
                {
                    // The packet path starts by sending the 10-byte sys_op.font_cmd. The device is
                    // expected to answer with "PS" and the block size it wants.
                    try
                    {
                        io.SkipAvailable();
                        io.Write(sys_op.font_cmd, 0, 10, WRITE_TIME_OUT);
                    }
                    catch (Exception Ex)
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.Message);
                    }

                    // 1024 bytes per block, giving a 1036-byte packet (10 header bytes, 1024 data
                    // bytes, 2 checksum bytes), is only the default until the device's "PS" reply
                    // gives its own size.
                    sys_op.retry = 0;
                    sys_op.offset_len = 0;
                    sys_op.valid_font_buf_size = 1024;
                    sys_op.font_pack_size = (ushort)(10 + sys_op.valid_font_buf_size + 2);
                    // The loop runs while mode is "Font". state moves from Ready to Pack, possibly
                    // to LastPack, then to FontEnd. Clearing mode anywhere ends the loop.
                    sys_op.mode = "Font";
                    sys_op.state = "Ready";

                    button_update.Enabled = false;
                    button_open_program.Enabled = false;
                    button_open_font.Enabled = false;
                    button_font_dw.Enabled = false;

                    Console.WriteLine("Font Download Start");
                    while (sys_op.mode == "Font")
                    {
                        int setsiz;

                        if (sys_op.state == "Ready")
                        {
                            try
                            {
                                byte[] text_tmp = new byte[4];
                                // A read shorter than 4 bytes is treated as no answer. Four bytes
                                // that do not start with "PS" change nothing, and the loop reads
                                // again without counting a retry.
                                setsiz = io.Read(text_tmp, 0, 4, READ_TIME_OUT);
                                if (setsiz >= 4)
                                {
                                    if ((text_tmp[0] == 'P') && (text_tmp[1] == 'S'))    //Start Font Pack Tran
                                    {
                                        sys_op.state = "Pack";
                                        // The block size is little-endian in bytes 2 and 3. For
                                        // example, 0x00 0x04 gives 1024 and a 1036-byte packet.
                                        // font_data_pack writes that many bytes into pack, which
                                        // holds MAX_PACK_SIZE bytes.
                                        sys_op.valid_font_buf_size = (ushort)(text_tmp[3] << 8 | text_tmp[2]);
                                        sys_op.font_pack_size = (ushort)(10 + sys_op.valid_font_buf_size + 2);
                                        Console.WriteLine("pack size:{0}", sys_op.valid_font_buf_size);
                                        // On a COM port the link is reopened at 115200 baud for
                                        // the packet phase, and the rate chosen in comboBox_rate
                                        // is restored after the loop.
                                        if (sys_op.port_name == "COM")
                                        {
                                            try
                                            {
                                                io.Close();
                                                io.OpenCom(this.comboBox_port.Text, 115200, 8, NativeIO.PARITY_NONE, NativeIO.ONESTOPBIT, NativeIO.FLOWCONTROL_NONE);
                                                Console.WriteLine("Change Baudrate 115200");
                                            }
                                            catch (Exception Ex)
                                            {
                                                System.Windows.Forms.MessageBox.Show(Ex.Message);
                                            }
                                        }

                                        Delay(20);

                                        // The first packet is number 0, taken from the start of
                                        // file_bin. Later packets are built only by font_ack.
                                        font_data_pack(sys_op.file_bin, 0, sys_op.valid_font_buf_size, 
                                            sys_op.valid_font_buf_size, sys_op.font_pack_size);

                                        Console.WriteLine("Font Start");
                                        try
                                        {
                                            io.SkipAvailable();

                                            io.Write(pack, 0, sys_op.font_pack_size, WRITE_TIME_OUT);
                                        }
                                        catch (Exception Ex)
                                        {
                                            System.Windows.Forms.MessageBox.Show(Ex.Message);
                                        }
                                        sys_op.retry = 0;
                                        sys_op.offset_len = 0;
                                        StripStatus_info.Text = Properties.Resources.send_font_pack_0;
                                        StripStatus_info.ForeColor = Color.Black;
                                    }
                                }
                                else
                                {
                                    // The post-increment check allows three resends of font_cmd,
                                    // at retry values 0, 1 and 2. The fourth missing reply aborts
                                    // and breaks out of the loop.
                                    if (sys_op.retry++ < 3)
                                    {
                                        Delay(20);

                                        io.SkipAvailable();
                                        io.Write(sys_op.font_cmd, 0, 10, WRITE_TIME_OUT);
                                        StripStatus_info.Text = Properties.Resources.retry_font_cmd_times + System.Convert.ToString(sys_op.retry);
                                        StripStatus_info.ForeColor = Color.Black;

                                    }
                                    else
                                    {
                                        sys_op.state = "";
                                        sys_op.mode = "";
                                        sys_op.retry = 0;
                                        StripStatus_info.Text = Properties.Resources.font_download_err;
                                        StripStatus_info.ForeColor = Color.Red;
                                        break;
                                    }
                                }
                            }
                            catch (Exception Ex)
                            {
                                System.Windows.Forms.MessageBox.Show(Ex.Message);
                            }
                        }
                        else if (sys_op.state == "Pack" || sys_op.state == "LastPack")
                        {
                            try
                            {
                                // A full ACK_SIZE reply goes to font_ack. A short or timed-out
                                // read is handled here with the same shared retry counter.
                                setsiz = io.Read(ack, 0, ACK_SIZE, READ_TIME_OUT);
                                Console.WriteLine("pread:{0}", setsiz);
                                if (setsiz >= ACK_SIZE)
                                {
                                    font_ack();
                                }
                                else
                                {
                                    // Three resends of the current pack are allowed. The fourth
                                    // timeout aborts by clearing mode and re-enabling the buttons.
                                    if (sys_op.retry++ < 3)
                                    {
                                        Delay(20);

                                        io.SkipAvailable();
                                        io.Write(pack, 0, sys_op.font_pack_size, WRITE_TIME_OUT);
                                        Console.WriteLine("TM Retry Font Pack " + System.Convert.ToString(System.Convert.ToUInt16(sys_op.offset_len / sys_op.valid_font_buf_size)) + " Times " + System.Convert.ToString(sys_op.retry));
                                        StripStatus_info.Text = Properties.Resources.retry_font_pack + System.Convert.ToString(System.Convert.ToUInt16(sys_op.offset_len /
                                                                                                sys_op.valid_font_buf_size))
                                                                                                + Properties.Resources.retry_times + System.Convert.ToString(sys_op.retry);
                                        StripStatus_info.ForeColor = Color.Black;
                                    }
                                    else
                                    {
                                        this.Invoke((EventHandler)(delegate
                                        {
                                        this.button_update.Enabled = true;
                                        this.button_open_program.Enabled = true;
                                        this.button_open_font.Enabled = true;
                                        this.button_font_dw.Enabled = true;
                                        this.button_factory_update.Enabled = true;
                                        this.button_factory_program_open.Enabled = true;
                                        }));

                                        sys_op.state = "";
                                        sys_op.mode = "";
                                        sys_op.retry = 0;
                                        StripStatus_info.Text = Properties.Resources.font_download_err;
                                        StripStatus_info.ForeColor = Color.Red;
                                    }
                                }
                            }
                            catch (Exception Ex)
                            {
                                System.Windows.Forms.MessageBox.Show(Ex.Message);
                            }

                        }
                        else
                        {
                            // This branch is reached once font_ack sets state to FontEnd. It
                            // reports success and clears mode, which ends the loop.
                            this.Invoke((EventHandler)(delegate
                            {
                            this.button_update.Enabled = true;
                            this.button_open_program.Enabled = true;
                            this.button_open_font.Enabled = true;
                            this.button_font_dw.Enabled = true;
                            this.button_factory_update.Enabled = true;
                            this.button_factory_program_open.Enabled = true;
                            }));

                            sys_op.state = "";
                            sys_op.mode = "";
                            sys_op.retry = 0;

                            StripStatus_info.Text = Properties.Resources.font_download_ok;
                            StripStatus_info.ForeColor = Color.Green;
                        }

                        // DoEvents keeps the form responsive while the loop blocks on reads.
                        Application.DoEvents();
                        // The port is checked on every pass. If the check fails, mode is cleared
                        // and the download ends with an error.
                        if (SerialVailedCheck() == 0)
                        {
                            this.Invoke((EventHandler)(delegate
                            {
                            this.button_update.Enabled = true;
                            this.button_open_program.Enabled = true;
                            this.button_open_font.Enabled = true;
                            this.button_font_dw.Enabled = true;
                            this.button_factory_update.Enabled = true;
                            this.button_factory_program_open.Enabled = true;
                            }));
                            sys_op.state = "";
                            sys_op.mode = "";
                            sys_op.retry = 0;
                            StripStatus_info.Text = Properties.Resources.font_download_err;
                            StripStatus_info.ForeColor = Color.Red;
                        }
                    }
                    // This restores the baud rate after the packet phase changed it to 115200.
                    if (sys_op.port_name == "COM")
                    {
                        try
                        {
                            io.Close();
                            io.OpenCom(this.comboBox_port.Text, Convert.ToInt32(this.comboBox_rate.Text), 8, NativeIO.PARITY_NONE, NativeIO.ONESTOPBIT, NativeIO.FLOWCONTROL_NONE);
                        }
                        catch (Exception Ex)
                        {
                            System.Windows.Forms.MessageBox.Show(Ex.Message);
                        }

                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Font files is empty!", "ERROR",
                System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// io is the single connection used for every read and write in this form.
        /// </summary>
        public NativeIOHelper io = new NativeIOHelper();

        /// <summary>
        /// These eight bytes feed the high 16 bits of the expected CRC for the 32-byte font header
        /// layout, so changing them changes which files pass validation.
        /// </summary>
        readonly byte[] Rand_Table_CopyRight = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        private firmware_update.jl_upgrade jl = new firmware_update.jl_upgrade();

        System.Timers.Timer timer_tmout = new System.Timers.Timer();

        public Form1()
        {
            InitializeComponent();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 about = new AboutBox1();
            about.ShowDialog();
        }

        /// <summary>
        /// Waits ms milliseconds while pumping window messages, so UI handlers can run during the
        /// wait. The uint subtraction handles tick-count wraparound: for example, a start of
        /// 0xFFFFFFF0 and a current count of 0x00000010 differ by 0x20, which is 32 ms.
        /// </summary>
        private static void Delay(uint ms)
        {
            uint i = GetTickCount();
            while (GetTickCount() - i < ms)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 获取显示器缩放比例
        /// </summary>
        /// <returns></returns>
        private float GetScaleFactor()
        {
            // Reads the horizontal logical DPI of the screen's device context and divides it by
            // 96. For example, 144 DPI gives 1.5.
            var dc = GetDC(IntPtr.Zero);
            int scale = GetDeviceCaps(dc, Form1.LOGPIXELSX);
            ReleaseDC(IntPtr.Zero, dc);
            return scale / 96f;
        }

        /// <summary>
        /// Scales the designed client size by the DPI factor and limits each dimension to the
        /// working area of the current screen. For example, 800x600 at scale 1.5 becomes 1200x900;
        /// on a 1920x1040 working area it fits, but a scaled height of 1100 would be cut to 1040.
        /// AutoScroll lets controls beyond a reduced size still be reached.
        /// </summary>
        private void ShowAutoWinSize()
        {
            Size size = this.ClientSize;
            float scale = this.GetScaleFactor();
            Console.WriteLine("scale:{0:}", scale);
            int scaledWidth = (int)(size.Width * scale);
            int scaledHeight = (int)(size.Height * scale);


            Console.WriteLine("scaledWH:{0:}x{1:}", scaledWidth, scaledHeight);
            Rectangle ScreenWA = System.Windows.Forms.Screen.FromControl(this).WorkingArea;
            Console.WriteLine("workingWH:{0:}x{1:}", ScreenWA.Width, ScreenWA.Height);

            this.AutoScroll = true;
            if (scaledHeight > ScreenWA.Height
                || scaledWidth > ScreenWA.Width)
            {
                this.AutoScroll = true;
                scaledWidth = Math.Min(scaledWidth, ScreenWA.Width);
                scaledHeight = Math.Min(scaledHeight, ScreenWA.Height);
            }
            this.ClientSize = new System.Drawing.Size(scaledWidth, scaledHeight);
        }

        private void Main_Form_Start()
        {
            System.Version Main_Version = new System.Version(Application.ProductVersion);

            string Version_Major = Main_Version.Major.ToString();
            string Version_Revision = Main_Version.Revision.ToString();

            // The date comes from the executable file's last write time, not from the version
            // number.
            DateTime dt = System.IO.File.GetLastWriteTime(this.GetType().Assembly.Location);
            string date_fmt = String.Format("{0:yyyyMMdd}", dt);
            this.Text += " V" + Version_Major + "."
                + Version_Revision + "."+ date_fmt;

            this.ShowAutoWinSize();

            Console.WriteLine("Win:{0:}x{1:}", this.Width, this.Height);
            Console.WriteLine("Culture:{0:}", tools.Properties.Resources.Culture);
        }

        /// <summary>
        /// Fills comboBox_usbenum with one entry per device string from NativeIOHelper.EnumUsb.
        /// Each entry is the 17 characters starting at "vid", upper-cased, with "&amp;" and the
        /// port name added when there is one. For example, a string containing
        /// vid_1234&amp;pid_5678 gives VID_1234&amp;PID_5678. Each string must contain lowercase
        /// "vid" with at least 17 characters from there, or Substring throws.
        /// </summary>
        private void usb_enum_add()
        {
            EnumUsb = NativeIOCSharp.NativeIOHelper.EnumUsb();
            this.comboBox_usbenum.Items.Clear();
            if (EnumUsb != null)
            {
                foreach (string lpDevice in EnumUsb)
                {
                    int vid_pos = lpDevice.IndexOf("vid");
                    string Strport = NativeIOCSharp.NativeIOHelper.GetUsbPortName(lpDevice.ToString()).ToUpper();
                    string Strdev = lpDevice.Substring(vid_pos, 17).ToUpper();
                    if (Strport != string.Empty)
                    {
                        Strdev += ("&" + Strport);
                    }
                    this.comboBox_usbenum.Items.Add(Strdev);
                }
            }

        }

        /// <summary>
        /// 功能：检测是否支持打印的
        /// 前提：必须是已经做好了打印的固件。
        /// </summary>
        /// <returns>没有检测到任何符合的设备返回0，否则返回大于0的值</returns>
        private int usb_print_support_port_detect()
        {
            // Rebuilds the device list, selects the first entry and enables Connect only when at
            // least one device was found. The list is always left enabled, and the returned count
            // is 0 when nothing was found.
            usb_enum_add();
            if (this.comboBox_usbenum.Items.Count > 0)
            {
                this.comboBox_usbenum.SelectedIndex = 0;
                button_connect.Enabled = true;
            }
            else
            {
                button_connect.Enabled = false;

            }
            this.comboBox_usbenum.Enabled = true;
            return this.comboBox_usbenum.Items.Count;
        }

        /// <summary>
        /// 功能：匹配大卷升级设备 设备存储模式
        /// 前提：添加了大卷的boot设备
        /// 方式：得到连接设备的盘符或者 
        ///       设备的描述，暂定使用盘符
        ///       比较固定
        /// </summary>
        bool jl_usb_mass_detect_power_on()
        {
            // Checks for the boot device in mass-storage mode. Both a drive letter and a friendly
            // name are needed before the list is replaced with that one name and the drive letter
            // and connection state are stored. The list and Connect button are disabled either
            // way.
            UsbBootInfo inf = jl_usb_boot_mass_detect();

            if(inf.DriveLetter != null
                && inf.FriendlyName != null)
            {
                Console.WriteLine("update_state mass:{0}",inf.FriendlyName);
                comboBox_usbenum.Items.Clear();
                comboBox_usbenum.Items.Add(inf.FriendlyName);
                usb_mass = inf.DriveLetter;
                usb_connect_state = USB_CONNECT_MASS;
            }
            this.comboBox_usbenum.Enabled = false;
            // The item count is checked after the optional replacement, so entries left by an
            // earlier enumeration also lead to the true branch and set port_open to "MASS".
            if (this.comboBox_usbenum.Items.Count > 0)
            {
                this.comboBox_usbenum.SelectedIndex = 0;
                button_connect.Enabled = false;
                sys_op.port_open = "MASS";
                return true;
            }
            else
            {
                button_connect.Enabled = false;
                return false;
            }
        }
    }
}
