/*
 * Reads and writes single printer parameters over the form's io connection, and filters key
 * presses in the parameter text boxes. Each write handler fills a 15-byte command from a fixed
 * prefix, two selector bytes and a 16-bit little-endian value taken from a text box or a combo box
 * index, sends it without reading a reply, and reports on StripStatus_info. Each read handler
 * sends a 13-byte command and expects a reply in the shared sys_op.file_bin buffer: a 2-byte
 * length, the payload, then a 2-byte additive checksum. On success it selects the combo item whose
 * index is the first payload word. Every read and write handler returns at once when
 * SerialVailedCheck returns 0, and most of them clear sys_op.mode and sys_op.retry when they
 * finish. The express mode read uses a separate ASCII exchange whose number is mapped to a combo
 * index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace tools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends the number typed in textBox_param_line_heigh as a 16-bit parameter. No reply is
        /// read, so success only means the write call returned without throwing.
        /// </summary>
        private void button_line_heigh_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            // An empty box returns silently and leaves the status line unchanged, while unparsable
            // text reports write_param_err in red.
            if (textBox_param_line_heigh.Text == "")
                return;

            ushort param;

            // Bytes 0-9 are the same prefix that every command here uses, and byte 10 is 0x55 in
            // every write. Bytes 11-12 select the parameter, here 0x05 and 2, and bytes 13-14 are
            // placeholders that are overwritten with the value below.
            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  0x05,  2,        0x00,       0x00
            };

            // TryParse into ushort rejects anything above 65535, such as "70000", and any text the
            // KeyPress filter did not catch, because the box can get text without typing.
            if (!ushort.TryParse(textBox_param_line_heigh.Text, out param))
            {
                StripStatus_info.Text = Properties.Resources.write_param_err;
                StripStatus_info.ForeColor = Color.Red;
                return;
            }

            // Stores the value low byte first. For example, 300 (0x012C) gives op[13] = 0x2C and
            // op[14] = 0x01.
            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            // If the write throws, only a message box with the exception text appears, and the
            // status line, sys_op.mode and sys_op.retry keep their previous values.
            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the paper type index from the device and selects it in comboBox_param_papertype.
        /// The request carries the selector pair 0x06, 2, the same pair that
        /// button_param_papertype_write_Click_action writes to.
        /// </summary>
        private void button_param_papertype_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            // Byte 10 is 0x47 in every read command here, in contrast to 0x55 in the writes. Read
            // commands carry no value bytes, so they stop after the selector at index 12.
            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 0x06, 2
            };

            // The box is forced to item 0 and repainted before the blocking exchange. No failure
            // branch restores the old selection, so after any error the box shows item 0.
            comboBox_param_papertype.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            // The comparison is exact, so a port_name such as "COM3" skips ClearComError.
            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            // The first read asks only for the 2-byte length header, placed at the start of the
            // shared sys_op.file_bin. If fewer than 2 bytes come back, the final else reports the
            // error.
            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                // The header is little-endian. For example, the bytes 02 00 give a payload length
                // of 2.
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                // total counts the header, the payload and the 2 checksum bytes, so a payload of 2
                // gives a total of 6.
                total = 2 + payload + 2;
                count = 0;

                // The rest of the frame is read only when the whole frame fits in file_bin. If
                // total exceeds the buffer, nothing more is read and the next test fails, so an
                // oversized length ends as a read error.
                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                // Both the received count and the buffer-size bound must hold before any indexing
                // from the frame, which keeps every index below within file_bin.
                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    // When nBytesReaded equals total, payload_buf holds exactly the payload. A
                    // length of 0 gives an empty array, and the length check below then rejects
                    // it.
                    payload_buf = new byte[nBytesReaded - 4];

                    // The checksum is the plain int sum of the payload bytes. For example, the
                    // payload 03 00 sums to 3.
                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    // The tag is read little-endian from the two bytes right after the payload.
                    // For example, 03 00 gives 3, which matches the sum above.
                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // Accepts the frame only when the sums agree, at least one 16-bit word is
                    // present, and that word is a valid item index. For example, the full reply 02
                    // 00 03 00 03 00 selects item 3 when the box has four or more items. The bound
                    // check keeps SelectedIndex from throwing.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_param_papertype.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_param_papertype.SelectedIndex = index;
                        sys_op.mode = "";
                        StripStatus_info.Text = Properties.Resources.read_param_ok;
                        StripStatus_info.ForeColor = Color.Green;                       
                    }
                    else
                    {
                       
                        // A checksum mismatch, a payload shorter than 2 bytes and an index out of
                        // range all end up in this same error report.
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = Properties.Resources.read_param_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                else
                {
                    // Reached when the second read returned too few bytes or the announced frame
                    // is larger than file_bin.
                    sys_op.mode = "";
                    sys_op.retry = 0;
                    StripStatus_info.Text = Properties.Resources.read_param_err;
                    StripStatus_info.ForeColor = Color.Red;
                }
            }
            else
            {
                // Reached when the length header itself did not arrive.
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.read_param_err;
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Writes the selected paper type item index using the selector pair 6, 2, which is the
        /// pair the read above requests.
        /// </summary>
        private void button_param_papertype_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            // With nothing selected (-1), the handler returns without sending anything or touching
            // the status line.
            if (comboBox_param_papertype.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  6,    2,       0x00,       0x00
            };

            // The item index is the value sent. For example, item 2 gives op[13] = 2 and op[14] =
            // 0.
            param = (ushort)comboBox_param_papertype.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same request-and-frame sequence as the paper type read, but for comboBox_bm_setting with
        /// selector pair 4, 2.
        /// </summary>
        private void button_bm_setting_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 4, 2
            };

            // Forcing item 0 here means a failed read leaves comboBox_bm_setting showing its first
            // item.
            comboBox_bm_setting.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                // Frame parsing below is identical to the paper type read. Only the target combo
                // box differs.
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                total = 2 + payload + 2;
                count = 0;

                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    payload_buf = new byte[nBytesReaded - 4];

                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // The bound uses comboBox_bm_setting's own item count, so a valid checksum
                    // with a word beyond its list still reports an error.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_bm_setting.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_bm_setting.SelectedIndex = index;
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
        /// Writes the comboBox_bm_setting index with selector pair 4, 2. The Line Feeds write
        /// differs only in byte 12 (4, 5), so the two commands are not interchangeable.
        /// </summary>
        private void button_bm_setting_write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            // Returns silently when no item is selected.
            if (comboBox_bm_setting.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  4,    2,       0x00,       0x00
            };

            // The index must fit in 16 bits. It is split low byte first into op[13] and op[14].
            param = (ushort)comboBox_bm_setting.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the excessive top margin index with selector pair 0x00, 5, matching
        /// button_Excessive_Top_Margin_Write_Click_action.
        /// </summary>
        private void button_Excessive_Top_Margin_Read_Click_action()
        {

            if (SerialVailedCheck() == 0)
                return;

            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 0x00, 5
            };

            // After a failure the box stays at item 0, because no branch restores the previous
            // selection.
            comboBox_param_Excessive_Top_Margin.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                // A header of 02 00 gives a total of 6 bytes, and 4 of them are requested by the
                // second read.
                total = 2 + payload + 2;
                count = 0;

                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    payload_buf = new byte[nBytesReaded - 4];

                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // The bound uses the item count of comboBox_param_Excessive_Top_Margin.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_param_Excessive_Top_Margin.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_param_Excessive_Top_Margin.SelectedIndex = index;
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
        /// Writes the top margin item index with selector pair 0, 5.
        /// </summary>
        private void button_Excessive_Top_Margin_Write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            // Returns silently when nothing is selected.
            if (comboBox_param_Excessive_Top_Margin.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  0,   5,       0x00,       0x00
            };

            param = (ushort)comboBox_param_Excessive_Top_Margin.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the excessive bottom margin index with selector pair 0x01, 5.
        /// </summary>
        private void button_Excessive_Bottom_Margin_Read_Click_action()
        {

            if (SerialVailedCheck() == 0)
                return;

            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 0x01, 5
            };

            comboBox_param_Excessive_Bottom_Margin.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                // The length is taken from the first two bytes of file_bin, which the first read
                // of this call has just filled.
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                total = 2 + payload + 2;
                count = 0;

                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    payload_buf = new byte[nBytesReaded - 4];

                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // Applies the same three acceptance tests, bounded by
                    // comboBox_param_Excessive_Bottom_Margin.Items.Count.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_param_Excessive_Bottom_Margin.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_param_Excessive_Bottom_Margin.SelectedIndex = index;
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
        /// Writes the bottom margin item index with selector pair 1, 5. Its name lacks the button_
        /// prefix that the other handlers have.
        /// </summary>
        private void Excessive_Bottom_Margin_Write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            if (comboBox_param_Excessive_Bottom_Margin.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  1,   5,       0x00,       0x00
            };

            // For example, item 1 gives op[13] = 1 and op[14] = 0.
            param = (ushort)comboBox_param_Excessive_Bottom_Margin.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the barcode height index with selector pair 0x02, 5.
        /// </summary>
        private void button_Barcode_Height_Read_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 0x02, 5
            };

            comboBox_param_Barcode_Height.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                total = 2 + payload + 2;
                count = 0;

                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    payload_buf = new byte[nBytesReaded - 4];

                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // Applies the same acceptance tests, bounded by
                    // comboBox_param_Barcode_Height.Items.Count.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_param_Barcode_Height.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_param_Barcode_Height.SelectedIndex = index;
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
                // Only this branch of this handler uses a literal string instead of
                // Properties.Resources.read_param_err, so its text does not follow the resource
                // strings.
                StripStatus_info.Text = "读取条码高度削减失败";
                StripStatus_info.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Writes the barcode height item index with selector pair 2, 5.
        /// </summary>
        private void button_Barcode_Height_Write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            if (comboBox_param_Barcode_Height.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  2,   5,       0x00,       0x00
            };

            param = (ushort)comboBox_param_Barcode_Height.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the line spacing index with selector pair 0x03, 5.
        /// </summary>
        private void button_Line_Spacing_Read_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 0x03, 5
            };

            comboBox_param_Line_Spacing.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                total = 2 + payload + 2;
                count = 0;

                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    payload_buf = new byte[nBytesReaded - 4];

                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // Applies the same acceptance tests, bounded by
                    // comboBox_param_Line_Spacing.Items.Count.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_param_Line_Spacing.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_param_Line_Spacing.SelectedIndex = index;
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
        /// Writes the line spacing item index with selector pair 3, 5.
        /// </summary>
        private void button_Line_Spacing_Write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            if (comboBox_param_Line_Spacing.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  3,   5,       0x00,       0x00
            };

            param = (ushort)comboBox_param_Line_Spacing.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the line feeds index with selector pair 0x04, 5.
        /// </summary>
        private void button_Line_Feeds_Read_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            byte[] op = new byte[]
            {
                0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x50,
                0x47, 0x04, 5
            };

            comboBox_Param_Line_Feeds.SelectedIndex = 0;
            this.Refresh();
            io.SkipAvailable();

            if (sys_op.port_name == "COM")
                io.ClearComError();


            io.Write(op, 0, op.Length, WRITE_TIME_OUT);

            int nBytesReaded = io.Read(sys_op.file_bin, 0, 2, READ_TIME_OUT);
            System.Console.WriteLine("first_nBytesReaded:{0:x}", nBytesReaded);
            if (nBytesReaded >= 2)
            {
                int payload;
                int total;
                int count;
                byte[] payload_buf;
                payload = (ushort)(sys_op.file_bin[0] | (sys_op.file_bin[1] << 8));
                total = 2 + payload + 2;
                count = 0;

                if (nBytesReaded < total && total <= sys_op.file_bin.Length)
                    count = io.Read(sys_op.file_bin, nBytesReaded, total - nBytesReaded, READ_TIME_OUT);
                nBytesReaded = count + nBytesReaded;

                if (nBytesReaded >= total && total <= sys_op.file_bin.Length)
                {
                    int cksum_cal = 0, cksum_tag;
                    payload_buf = new byte[nBytesReaded - 4];

                    for (var i = 0; i < payload_buf.Length; i++)
                    {
                        payload_buf[i] = sys_op.file_bin[2 + i];
                        cksum_cal += payload_buf[i];
                    }

                    cksum_tag = sys_op.file_bin[2 + payload_buf.Length] | sys_op.file_bin[2 + payload_buf.Length + 1] << 8;
                    System.Console.WriteLine("cksum:{0:x},{1:x}", cksum_tag, cksum_cal);
                    // Applies the same acceptance tests, bounded by
                    // comboBox_Param_Line_Feeds.Items.Count.
                    if (cksum_tag == cksum_cal && payload_buf.Length >= 2
                        && (payload_buf[0] | (payload_buf[1] << 8)) < comboBox_Param_Line_Feeds.Items.Count)
                    {
                        ushort index = (ushort)(payload_buf[0] | (ushort)(payload_buf[1] << 8));
                        comboBox_Param_Line_Feeds.SelectedIndex = index;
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
        /// Writes the line feeds item index with selector pair 4, 5.
        /// </summary>
        private void button_Line_Feeds_Write_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            if (comboBox_Param_Line_Feeds.SelectedIndex == -1)
                return;

            ushort param = 0;

            byte[] op = new byte[]
            {
               
                0x12,  0xB9,  0xA4,  0xB3,  0xCC,  0xC3,  0xFC,  0xC1,  0xEE,  0x50,
                0x55,  4,   5,       0x00,       0x00
            };

            param = (ushort)comboBox_Param_Line_Feeds.SelectedIndex;

            op[13] = (byte)(param);
            op[14] = (byte)(param >> 8);

            try
            {
                io.Write(op, 0, op.Length, WRITE_TIME_OUT);
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = Properties.Resources.write_param_ok;
                StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lets through digits and backspace (0x8) only. Every other character, including other
        /// control characters, is marked Handled and dropped, so "12a" can only be typed as "12".
        /// </summary>
        private void textBox_line_height_KeyPress_action(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar != 0x8)
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same digit-and-backspace filter as the line height box.
        /// </summary>
        private void textBox_start_x_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 0x8)
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts keys only if the text they would produce still parses as a double, and toggles a
        /// leading minus sign separately. For example, "1.5" followed by '.' would give "1.5.",
        /// which fails to parse, so the key is dropped.
        /// </summary>
        private void textBox_print_offset_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (null == textBox)
            {
                // 如果 sender 转换失败
                e.Handled = true;
                return;
            }

            //确定输入字符合法性（只允许输入数字、小数点和退格键，负号单独处理）
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '.')
            {
                // text is a working copy used to test the result before the key is actually
                // inserted.
                string text = textBox.Text;

                //     确定字符串的合法性（按 Backspace 键不做验证）
                if (e.KeyChar != 8)
                {
                    //     正确动态地验证字符串合法性
                    int index;
                    int selectionLength;
                    index = textBox.SelectionStart;
                    selectionLength = textBox.SelectionLength;
                    // A selection is replaced by the typed key, so the selected range is removed
                    // before the key is inserted at SelectionStart.
                    if (selectionLength > 0)
                    {
                        text = text.Remove(index, selectionLength);
                        textBox.Text = text;
                        textBox.SelectionLength = 0;
                        textBox.SelectionStart = index;
                    }
                    // The key is inserted at the caret rather than appended, so typing '5' with
                    // the caret after '1' in "12" tests "152".
                    text = text.Insert(index, e.KeyChar.ToString());

                    //     确定浮点数的合法性
                    try
                    {
                        // On an empty box, '.' tests ".", which fails to parse and is rejected. A
                        // digit tests, for example, "5", which is accepted.
                        double.Parse(text);
                    }
                    catch (Exception)
                    {
                        //     输入值不合法
                        e.Handled = true;
                        return;
                    }
                }

                // Handled = false lets the control insert the character itself, so the box text is
                // not set here.
                e.Handled = false;
            }
            else
            {
                // '-' never reaches the control as a typed character; it only flips the sign of
                // the whole text.
                if (e.KeyChar == '-')
                {
                    // If the text contains '-', every '-' is removed; otherwise one is prepended.
                    // So "12.5" becomes "-12.5", and a second press returns "12.5".
                    if (textBox.Text.Contains("-"))
                    {
                        textBox.Text = textBox.Text.Replace("-", "");
                    }
                    else
                    {
                        textBox.Text = textBox.Text.Insert(0, "-");
                    }
                    // Because the whole Text was replaced, the caret is moved to the end.
                    textBox.Select(textBox.Text.Length, 0);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same validation as textBox_print_offset_KeyPress_action: double-parse checks
        /// for digits and '.', no check for backspace, and a '-' toggle.
        /// </summary>
        private void textBox_tear_offset_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (null == textBox)
            {
                // 如果 sender 转换失败
                e.Handled = true;
                return;
            }

            //确定输入字符合法性（只允许输入数字、小数点和退格键，负号单独处理）
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '.')
            {
                string text = textBox.Text;

                //     确定字符串的合法性（按 Backspace 键不做验证）
                if (e.KeyChar != 8)
                {
                    //     正确动态地验证字符串合法性
                    int index;
                    int selectionLength;
                    index = textBox.SelectionStart;
                    selectionLength = textBox.SelectionLength;
                    if (selectionLength > 0)
                    {
                        text = text.Remove(index, selectionLength);
                        textBox.Text = text;
                        textBox.SelectionLength = 0;
                        textBox.SelectionStart = index;
                    }
                    // The character is inserted at the caret position before parsing, as in the
                    // print offset filter.
                    text = text.Insert(index, e.KeyChar.ToString());

                    //     确定浮点数的合法性
                    try
                    {
                        double.Parse(text);
                    }
                    catch (Exception)
                    {
                        //     输入值不合法
                        e.Handled = true;
                        return;
                    }
                }

                e.Handled = false;
            }
            else
            {
                if (e.KeyChar == '-')
                {
                    // For example, "-3" becomes "3", and "3" becomes "-3".
                    if (textBox.Text.Contains("-"))
                    {
                        textBox.Text = textBox.Text.Replace("-", "");
                    }
                    else
                    {
                        textBox.Text = textBox.Text.Insert(0, "-");
                    }
                    textBox.Select(textBox.Text.Length, 0);
                }
                e.Handled = true;
            }
        }


        /// <summary>
        /// Uses the same digit-and-backspace filter. Text that bypasses it is still caught by
        /// ushort.TryParse in the line height write.
        /// </summary>
        private void textBox_param_line_heigh_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 0x8)
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same digit-and-backspace filter as the other integer boxes.
        /// </summary>
        private void textBox_param_charspace_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 0x8)
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Reads the express mode as ASCII text into a 6-byte buffer, converts it to a number, maps
        /// that number with ParamApp.ExpressTranMap to a combo index, and selects it. Unlike the
        /// framed reads, this handler does not call ClearComError and does not clear sys_op.mode or
        /// sys_op.retry.
        /// </summary>
        private void button_express_mode_read_Click_action()
        {
            if (SerialVailedCheck() == 0)
                return;

            int len;
            // The whole 6-byte buffer, not just len bytes, is passed to the check and the
            // formatting below. Only one read is made, so the reply is expected to fit in one
            // read.
            byte[] param = new byte[6];
            ShowStatusMessage(Properties.Resources.read_express_mode, Color.FromArgb(0x00, 0x00, 0xFF));

            io.SkipAvailable();
            // The request bytes come from LorreRo.GetVarCmd.getvar_express_mode, and this exchange
            // uses the GARVANEX time-outs instead of WRITE_TIME_OUT and READ_TIME_OUT.
            io.Write(
                LorreRo.GetVarCmd.getvar_express_mode,
                0,
                LorreRo.GetVarCmd.getvar_express_mode.Length,
                GARVANEX_WRITE_TIME_OUT
                );
            len = io.Read(param, 0, param.Length, GARVANEX_READ_TIME_OUT);

            // The if_contains_0d0a test runs first, and the result is accepted only if it passes
            // and at least one byte was read. Otherwise read_param_err is shown in red.
            if (PublicMethod.Method.if_contains_0d0a(param, param.Length) && (len > 0))
            {
                int express_mode_val;
                int mode_index;
                {
                    PublicMethod.Method.format_para_anscii(param, param.Length);
                    // The buffer is decoded as ASCII and NUL characters are trimmed from both ends
                    // before parsing. For example, bytes for "3" followed by NUL padding become
                    // the string "3" and then 3.
                    express_mode_val = int.Parse(Encoding.ASCII.GetString(param).Trim('\0'));
                    // The device value and the combo index can differ, so the mapping result, not
                    // express_mode_val, selects the item.
                    mode_index = ParamApp.ExpressTranMap.GarvanexAppToDrasafenExpress(express_mode_val);

                    comboBox_express_mode.SelectedIndex = mode_index;
                    System.Console.WriteLine("read express_mode:{0},{1}", express_mode_val, mode_index);
                    ShowStatusMessage(Properties.Resources.read_express_mode_ok, Color.FromArgb(0x00, 0x80, 0x00));
                }
            }
            else
            {
                ShowStatusMessage(Properties.Resources.read_param_err, Color.FromArgb(0xFF, 0x00, 0x00));
            }
        }
    }
}
