/*
 * Drives a printer-side device from the form over the shared `io` connection, mostly by writing
 * fixed command byte sequences after `SerialVailedCheck` confirms a usable port. Raster images are
 * loaded as bitmaps, packed by `ReadBMPFileToBufferDirect`, and either streamed to the device in
 * chunks or dumped as hex text. Send-file uses `sys_op.file_bin` and `sys_op.file_len`, filled
 * from disk and then written in 64-byte blocks; dump-file read reuses the same buffer as its
 * receive buffer. USB device arrival and removal messages, after window-handle registration, drive
 * `usb_port_change_action`, which refreshes port lists and closes `io` when the open device
 * disappears. Small key and focus handlers restrict and pad text box input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using JL_UsbBootDetectorApi; // USB boot detector API;
using static System.Collections.Specialized.BitVector32;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Versioning;
namespace tools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Prints the bitmap named in `textBox_raster`: wakes the device, sends the command, sends
        /// a 4-byte size header, then streams the packed image in 512-byte chunks, showing progress
        /// in the status strip.
        /// </summary>
        private void button_rastar_print_Click_action()
        {

            byte[] rastar_cmd = new byte[] { 0x1d, 0x76, 0x30, 0x00 }; //打印
            // The fourth command byte is taken from the selected raster mode index, so the combo
            // box order must match the mode values the device expects.
            rastar_cmd[3] = (byte)(this.comboBox_raster_mode.SelectedIndex);

            // A return value of 0 means no usable port; nothing is written in that case.
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            
            // The wake frames are 256 zero bytes each, four frames in all, written before the
            // command.
            byte[] temp = new byte[256];
            for (int i = 0; i < 4; i++) //先发送一个空帧来唤醒机器
            {
                io.Write(temp, 0, 256,WRITE_TIME_OUT);
            }

            try
            {
                io.Write(rastar_cmd, 0, 4,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }

            // The bitmap is opened from the path typed in the text box; a missing or unreadable
            // file raises here, after the command has already been sent.
            System.Drawing.Bitmap map = new System.Drawing.Bitmap(this.textBox_raster.Text, true);
            byte[] cmd_head = new byte[4];
            UInt16 x;
            UInt16 y;

            int bufsize;
            // Row width in bytes, with the pixel width rounded up to a multiple of 32 (the `*8/8`
            // cancels out). Example: width 100 gives (131/32)*4 = 16 bytes per row; width 384
            // gives 48.
            x = (UInt16)((map.Width + 31) / 32 * 4 * 8 / 8);
            y = (UInt16)map.Height;
            // One bit per pixel, so the buffer is row bytes times rows; a 100x50 image gives 16*50
            // = 800 bytes.
            bufsize = x * y;

            // `bufsize` counts down as chunks go out, so the total is kept here for the progress
            // text.
            int send_len = bufsize;

            // Header is little-endian width-in-bytes then height: x = 16, y = 50 gives 10 00 32
            // 00.
            cmd_head[0] = (byte)(x);
            cmd_head[1] = (byte)(x >> 8);
            cmd_head[2] = (byte)(y);
            cmd_head[3] = (byte)(y >> 8);

            System.Console.WriteLine("0:{0:X},{1:X},{2:X},{3:X}", cmd_head[0], cmd_head[1], cmd_head[2], cmd_head[3]);

            byte[] temp_data = new byte[bufsize];
           
            // Fills `temp_data` with the packed rows; the buffer length must match the x*y
            // computed above.
            ReadBMPFileToBufferDirect(map, temp_data);
            // The bitmap holds the image file open until disposed, so it is released before the
            // long send loop.
            map.Dispose();


            try
            {
                io.Write(cmd_head, 0, 4,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            
            // Zero-size images skip the send loop and the "OK" status entirely.
            if (bufsize > 0)
            {
                int offset = 0;
                while (bufsize > 0)
                {
                    int pull_len;
                    // Chunks are capped at 512 bytes. Example: 1300 bytes go as 512, 512, then
                    // 276.
                    if (bufsize > 512)
                    {
                        pull_len = 512;
                    }
                    else
                    {
                        pull_len = bufsize;

                    }



                    try
                    {
                        // A failed chunk write stops the whole transfer; the status stays at the
                        // last progress value.
                        io.Write(temp_data, offset, pull_len,WRITE_TIME_OUT);
                    }
                    catch (Exception er)
                    {
                        MessageBox.Show(er.Message);
                        return;
                    }

                    offset += pull_len;
                    bufsize -= pull_len;
                    StripStatus_info.Text = "Image(" + Convert.ToUInt32(send_len) + "Bytes):" + Convert.ToUInt32(offset) + "/" + Convert.ToUInt32(send_len);
                    StripStatus_info.ForeColor = Color.Black;

                    // The port is rechecked after every chunk so an unplugged device ends the
                    // loop; the status still ends as "Send Image OK" after such a break.
                    if (this.SerialVailedCheck() == 0)
                    {
                        break;
                    }
                }
                StripStatus_info.Text = "Send Image OK";
                StripStatus_info.ForeColor = Color.Green;
            }


        }

        /// <summary>
        /// Builds the same command, header and packed image as the print path but writes them as
        /// space-separated hex text to a file instead of the device.
        /// </summary>
        private void button_rastar_save_Click_action()
        {

            byte[] rastar_cmd = new byte[] { 0x1d, 0x76, 0x30, 0x00 }; //打印
            rastar_cmd[3] = (byte)this.comboBox_raster_mode.SelectedIndex;
             int buf_size;
            System.Drawing.Bitmap map = new System.Drawing.Bitmap(this.textBox_raster.Text);
            byte[] cmd_head = new byte[4];
            UInt16 x;
            UInt16 y;

            
            // Same row-width rule as the print path: pixel width rounded up to 32, expressed in
            // bytes.
            x = (UInt16)((map.Width + 31) / 32 * 4 * 8 / 8);
            y = (UInt16)map.Height;
            buf_size = x * y;


            System.Console.WriteLine("bufsize:{0}", buf_size);

            cmd_head[0] = (byte)(x);
            cmd_head[1] = (byte)(x >> 8);
            cmd_head[2] = (byte)(y);
            cmd_head[3] = (byte)(y >> 8);

            Console.WriteLine("0:{0:X},{1:X},{2:X},{3:X}", cmd_head[0], cmd_head[1], cmd_head[2], cmd_head[3]);

            byte[] temp_data = new byte[buf_size];
            ReadBMPFileToBufferDirect(map, temp_data);
            map.Dispose();


            try
            {
                // The file is deleted first because `FileMode.OpenOrCreate` does not truncate, so
                // a shorter new dump would otherwise leave old bytes at its end.
                if (File.Exists("raster bit image.txt") == true)
                {
                    File.Delete("raster bit image.txt"); //保存记录用
                }
                // The relative name puts the file in the process's current working directory.
                FileStream fs = new FileStream("raster bit image.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                StreamWriter sdr = new StreamWriter(fs, Encoding.ASCII);
                // Each byte becomes "XX " (three characters), which sets the builder's initial
                // capacity.
                StringBuilder sb = new StringBuilder(rastar_cmd.Length * 3);
                foreach (byte b in rastar_cmd)
                {
                    sb.AppendFormat("{0:X2} ", b);
                }
                // Output is command hex, then header hex, then image hex, all on one line with no
                // separators between sections beyond the trailing spaces.
                sdr.Write(sb.ToString(), Encoding.ASCII);

                sb = new StringBuilder(cmd_head.Length * 3);
                foreach (byte b in cmd_head)
                {
                    sb.AppendFormat("{0:X2} ", b);
                }
                sdr.Write(sb.ToString(), Encoding.ASCII);


                sb = new StringBuilder(temp_data.Length * 3);
                foreach (byte b in temp_data)
                {
                    sb.AppendFormat("{0:X2} ", b);
                }
                sdr.Write(sb.ToString(), Encoding.ASCII);

                sdr.Close();
                fs.Close();
                MessageBox.Show("Image Save OK!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }

            // This status is set even when the save failed and an error box was shown.
            StripStatus_info.Text = "Image Logo OK";
            StripStatus_info.ForeColor = Color.Green;
        }

        /// <summary>
        /// Lets the user pick a file and loads it into `sys_op.file_bin`, recording its length in
        /// `sys_op.file_len`.
        /// </summary>
        private void button_openfile_Click_action()
        {




            // Starts the dialog at the "My Computer" special folder; `RestoreDirectory` puts the
            // process's working directory back after the dialog closes.
            this.openFileDialog_send.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            this.openFileDialog_send.Title = "Select File";
            this.openFileDialog_send.Filter = "all file(*.*)|*.*";
            this.openFileDialog_send.FileName = "";
            this.openFileDialog_send.RestoreDirectory = true;
            if (this.openFileDialog_send.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Stream stream = this.openFileDialog_send.OpenFile();
            this.sys_op.file_len = (uint)stream.Length;
            // Only files strictly smaller than `FILE_TEMP_SIZE` are read; a file of exactly that
            // size counts as too large.
            if (this.sys_op.file_len < FILE_TEMP_SIZE)
            {

                // A single `Read` call copies the file into the shared buffer; `file_len` still
                // holds the stream length whichever branch runs.
                stream.Read(this.sys_op.file_bin, 0, (int)this.sys_op.file_len);
                this.StripStatus_info.Text = "Open Send File OK";
                this.StripStatus_info.ForeColor = Color.Green;
                this.textBox_sendfile.Text = this.openFileDialog_send.FileName;


            }
            else
            {
                this.StripStatus_info.Text = "The Send file is too large";
                this.StripStatus_info.ForeColor = Color.Red;
            }
            stream.Close();
        }

        /// <summary>
        /// Re-reads the file named in `textBox_sendfile` into the shared buffer and writes it to
        /// the device in 64-byte blocks plus a final partial block.
        /// </summary>
        private void button_sendfile_Click_action()
        {
            uint i;
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            if (this.textBox_sendfile.Text != "")
            {
                // The file is reopened from its path rather than reusing what the open dialog
                // loaded, so edits to the path text are honoured.
                Stream stream = new FileStream(this.textBox_sendfile.Text, FileMode.Open);
                this.StripStatus_info.Text = "Load Send File";
                this.StripStatus_info.ForeColor = Color.Black;
                this.sys_op.file_len = (uint)stream.Length;
                // Same strict size limit as when opening; oversize files are rejected before any
                // bytes are sent.
                if (this.sys_op.file_len < FILE_TEMP_SIZE)
                {

                    stream.Read(this.sys_op.file_bin, 0, (int)this.sys_op.file_len);
                }
                else
                {
                    this.StripStatus_info.Text = "The Send file is too large";
                    this.StripStatus_info.ForeColor = Color.Red;
                    stream.Close();
                    return;
                }
                stream.Close();


                try
                {

                    // The mode string marks a transfer in progress, and the listed buttons stay
                    // disabled until the loop ends or throws, then are re-enabled below either
                    // way.
                    this.sys_op.mode = "SendFile";
                    this.button_update.Enabled = false;
                    this.button_open_program.Enabled = false;
                    this.button_open_font.Enabled = false;
                    this.button_font_dw.Enabled = false;
                    this.button_openfile.Enabled = false;
                    this.button_sendfile.Enabled = false;
                    this.button_usb_program.Enabled = false;
                    this.button_usb_update.Enabled = false;
                    Console.WriteLine("filelen:{0}", this.sys_op.file_len);
                    // Whole blocks first. Example: 130 bytes give two 64-byte writes at offsets 0
                    // and 64.
                    for (i = 0; i < this.sys_op.file_len / 64; i++)
                    {
                        this.io.Write(this.sys_op.file_bin, (int)(i * 64), 64,WRITE_TIME_OUT);
                        // The status shows the block counter `i` against the total byte length;
                        // the lambda reads `i` when it runs, which is immediately since `Invoke`
                        // blocks.
                        this.Invoke(new EventHandler((e, m) =>
                        {
                            this.StripStatus_info.Text = "Send File: " + Convert.ToString(i) + "/" + Convert.ToString(this.sys_op.file_len);
                            this.StripStatus_info.ForeColor = Color.Black;
                        }));
                        // Lets the window repaint and process input between blocks while the loop
                        // runs on the UI thread.
                        Application.DoEvents();
                    }
                    // The remainder goes last from offset `file_len/64*64`; for 130 bytes that is
                    // 2 bytes at offset 128. A length that divides evenly sends nothing here.
                    i = this.sys_op.file_len % 64;
                    if (i != 0u)
                    {
                        this.io.Write(this.sys_op.file_bin, (int)(this.sys_op.file_len / 64u * 64u), (int)i,WRITE_TIME_OUT);
                    }
                    this.sys_op.mode = "";
                    this.StripStatus_info.Text = "Send file OK";
                    this.StripStatus_info.ForeColor = Color.Green;
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                    this.StripStatus_info.Text = "Send file ERROR";
                    this.StripStatus_info.ForeColor = Color.Red;
                }
                this.button_update.Enabled = true;
                this.button_open_program.Enabled = true;
                this.button_open_font.Enabled = true;
                this.button_font_dw.Enabled = true;
                this.button_openfile.Enabled = true;
                this.button_sendfile.Enabled = true;
                this.button_usb_program.Enabled = true;
                this.button_usb_update.Enabled = true;
            }
            else
            {
                MessageBox.Show("Send files is empty!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sends a fixed two-byte command; no reply is read.
        /// </summary>
        private void button_testpage_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] testpage = new byte[]
            {
                0x12, 0x54
            };

            try
            {
                this.io.Write(testpage, 0, 2,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Sends a fixed ten-byte command; any response is not read here.
        /// </summary>
        private void button_fontcrc_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            // The first nine bytes are a prefix shared with the calibration, level, width, module,
            // ratio and dump commands below, which differ only in their trailing bytes.
            byte[] fontcrc = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x56 };

            try
            {
                this.io.Write(fontcrc, 0, 10,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Sends the shared prefix followed by two trailing bytes, eleven bytes in all.
        /// </summary>
        private void button_label_calibration_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] label_calibration = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x58, 0x00 };

            try
            {
                this.io.Write(label_calibration, 0, 11,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Sends the shared prefix plus one trailing byte; the byte count passed to `Write` must
        /// match the array length.
        /// </summary>
        private void button_black_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] black_level = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x42 };

            try
            {
                this.io.Write(black_level, 0, 10,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Same shape as the other single-suffix commands: prefix plus one byte, ten bytes written.
        /// </summary>
        private void button_max_width_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] max_width = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x4C };

            try
            {
                this.io.Write(max_width, 0, 10,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Ten-byte command built from the shared prefix and one suffix byte.
        /// </summary>
        private void button_module_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] module = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x4D };

            try
            {
                this.io.Write(module, 0, 10,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Ten-byte command built from the shared prefix and one suffix byte; nothing is read back.
        /// </summary>
        private void button_ratio_12_5_Click_action()
        {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] ratio_12_5 = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x31 };

            try
            {
                this.io.Write(ratio_12_5, 0, 10,WRITE_TIME_OUT);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Chooses the folder where dump files are saved; reading dumps is only enabled once a
        /// folder is chosen and the port is already open.
        /// </summary>
        private void button_select_path_Click_action()
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "请选择文件路径";
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                string foldPath = fbd.SelectedPath;
                this.textBox_save_path.Text = foldPath;
                if (this.sys_op.port_open == "OPEN")
                {
                    this.button_dump_file_read.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sends the dump command with sub-byte 0x13; the status text is the same either way, with
        /// red marking a write failure.
        /// </summary>
        private void button_del_dump_Click_action() {

            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] dump_op = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x54,0x13 };
            try
            {
                this.io.Write(dump_op, 0, dump_op.Length,WRITE_TIME_OUT);
                this.StripStatus_info.Text = "send del cmd  ok";
                this.StripStatus_info.ForeColor = Color.Green;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                this.StripStatus_info.Text = "send del cmd  ok";
                this.StripStatus_info.ForeColor = Color.Red;
            }


        }

        /// <summary>
        /// Asks the device how many dump files it holds, then requests each by index and saves
        /// every file whose full length arrives to the chosen folder.
        /// </summary>
        private void button_dump_file_read_Click_action() {
            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] dump_op = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x54, 0x10 };
            byte[] dump1_op = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x54, 0x12, 0x00 };
            try
            {
                this.io.Write(dump_op, 0, dump_op.Length,WRITE_TIME_OUT);

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return;
            }

            // The count reply is two bytes into the shared buffer; fewer than two bytes read ends
            // the method silently.
            int read_size = this.io.Read(this.sys_op.file_bin, 0, 2,READ_TIME_OUT);
            if (read_size >= 2) {
                // Little-endian count: bytes 03 00 give 3 files.
                UInt16 num_of_file = (UInt16)(this.sys_op.file_bin[0] | (UInt16)(this.sys_op.file_bin[1] << 8));
                this.textBox_file_num.Text = Convert.ToString(num_of_file);
                Console.WriteLine("file_num:{0}", num_of_file);
                this.StripStatus_info.Text = "dump files:"+this.textBox_file_num.Text;
                this.StripStatus_info.ForeColor = Color.Green;
                if (num_of_file > 0)
                {
                    UInt16 i;
                    DateTime now_time = DateTime.Now;
                    // One timestamp is taken before the loop, so every file saved in this run
                    // shares it and differs only by the index suffix; the year prints as four
                    // digits.
                    string time_str = string.Format("{0:D2}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}", now_time.Year, now_time.Month, now_time.Day, now_time.Hour, now_time.Minute, now_time.Second);
                    for (i = 0; i < num_of_file; i++)
                    {
                        // Files are numbered from 1, and `nth` goes into the last command byte, so
                        // only its low 8 bits reach the device.
                        UInt16 nth = (UInt16)(i+1);
                        this.StripStatus_info.Text = "read dump file " + Convert.ToString(nth);
                        this.StripStatus_info.ForeColor = Color.Green;
                        Application.DoEvents();

                        dump1_op[dump1_op.Length - 1] = (Byte)nth;
                        try
                        {
                            this.io.Write(dump1_op, 0, dump1_op.Length,WRITE_TIME_OUT);

                        }
                        catch (Exception er)
                        {
                            MessageBox.Show(er.Message);

                        }
                        // Each file reply starts with a 4-byte length; a short read marks that
                        // file failed and moves on.
                        read_size = this.io.Read(this.sys_op.file_bin, 0, 4,READ_TIME_OUT);

                        if (read_size >= 4) {

                            
                            UInt32 file_len = this.sys_op.file_bin[0] | (UInt32)(this.sys_op.file_bin[1] << 8) | (UInt32)(this.sys_op.file_bin[2] << 16) | (UInt32)(this.sys_op.file_bin[3] << 24);//bin文件长度

                            // The read timeout grows by one `READ_TIME_OUT` per full 10 KiB.
                            // Example: 25,000 bytes give 2, so the wait is 3*READ_TIME_OUT.
                            UInt32 time_out = file_len / (10 * 1024);


                            Console.WriteLine("file_{0}:{1}", nth, file_len);

                            this.StripStatus_info.Text = "read dump file " + Convert.ToString(nth) + " ...";
                            this.StripStatus_info.ForeColor = Color.Green;
                            Application.DoEvents();

                            // Lengths larger than the shared buffer are not read and the file is
                            // marked failed, using -1 so the length comparison below fails.
                            if (file_len <= (UInt32)this.sys_op.file_bin.Length)
                            {
                                read_size = this.io.Read(this.sys_op.file_bin, 0, (int)file_len, (int)(READ_TIME_OUT*(time_out + 1)));
                            }
                            else
                            {
                                read_size = -1;
                            }
                            Console.WriteLine("file_{0} read :{1}", nth, read_size);

                           
                            // Only a read that returns exactly the announced length is saved.
                            if (read_size == file_len)
                            {

                                // Path is folder + separator + "dump_file" + timestamp + "_" +
                                // index + ".dat", e.g. dump_file20240101120000_2.dat for file 2.
                                string savepath = this.textBox_save_path.Text + Path.DirectorySeparatorChar + "dump_file" + time_str + "_" + Convert.ToString(nth)+".dat";
                                if (File.Exists(savepath) == true)
                                {
                                    File.Delete(savepath); //保存记录用
                                }
                                Console.WriteLine("file_write:" + savepath);
                                Int64 num;
                                FileStream fs = new FileStream(savepath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                BinaryWriter sdr = new BinaryWriter(fs);

                                // Writes the bytes one at a time from the shared buffer,
                                // `file_len` bytes in all.
                                for (num = 0; num < file_len; num++)
                                {
                                    sdr.Write(this.sys_op.file_bin[num]);
                                }
                                sdr.Close();
                                fs.Close();

                                this.StripStatus_info.Text = "read dump file " + Convert.ToString(nth) + " ok";
                                this.StripStatus_info.ForeColor = Color.Green;
                            }
                            else {
                                this.StripStatus_info.Text = "read dump file " + Convert.ToString(nth) + " failed";
                                this.StripStatus_info.ForeColor = Color.Red;
                            }


                        }
                        else
                        {
                            this.StripStatus_info.Text = "read dump file " + Convert.ToString(nth) + " failed";
                            this.StripStatus_info.ForeColor = Color.Red;
                        }
                        // Pauses between file requests before asking for the next index.
                        Delay(100);

                    }

                }
            }

        }
        /// <summary>
        /// Sends the dump command with sub-byte 0x14 and argument 0x01; no reply is read.
        /// </summary>
        private void button_into_dump_mode_Click_action()
        {

            if (this.SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] dump_op = new byte[] { 0x12, 0xB9, 0xA4, 0xB3, 0xA7, 0xB2, 0xE2, 0xCA, 0xD4, 0x54, 0x14 ,0x01};
            try
            {
                this.io.Write(dump_op, 0, dump_op.Length,WRITE_TIME_OUT);

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);

            }
        }

        /// <summary>
        /// Registration needs a valid window handle, so it is done once the handle exists; each
        /// time the handle is created a new registration is made.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            RegisterUsbPrinterNotification();
        }

        /// <summary>
        /// Registers this window for Win32 device-interface notifications filtered to the USB
        /// printer interface class, storing the handle in `deviceNotifyHandle`.
        /// </summary>
        private void RegisterUsbPrinterNotification()
        {

            DEV_BROADCAST_DEVICEINTERFACE deviceInterface = new DEV_BROADCAST_DEVICEINTERFACE();

            // `dbcc_size` must equal the marshalled size of the structure for the filter to be
            // accepted.
            deviceInterface.dbcc_size = Marshal.SizeOf<DEV_BROADCAST_DEVICEINTERFACE>(deviceInterface);

            deviceInterface.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            deviceInterface.dbcc_classguid = GUID_DEVINTERFACE_USBPRINT;


            // The filter is copied to unmanaged memory because the call takes a pointer; the
            // buffer is freed once the call returns.
            IntPtr buffer = Marshal.AllocHGlobal(deviceInterface.dbcc_size);
            Marshal.StructureToPtr(deviceInterface, buffer, false);

            // Flag 0 asks for notifications to be posted to this window's handle as window
            // messages.
            deviceNotifyHandle = RegisterDeviceNotification(Handle, buffer, 0);

            Marshal.FreeHGlobal(buffer);

        }
        /// <summary>
        /// Handles a device arrival (`in_out` 1) or removal (`in_out` 0): the header in `LParam`
        /// gives the device type, then the port lists are refreshed and an open connection is
        /// closed if its device is gone.
        /// </summary>
        private void usb_port_change_action(ref Message m, int in_out) {

            DEV_BROADCAST_HDR hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
            if (in_out == 0)
            {
                Console.WriteLine("usb拔出设备:{0}", hdr.dbch_devicetype);
            }
            else {
                Console.WriteLine("usb插入设备:{0}", hdr.dbch_devicetype);
            }
            if (this.sys_op.port_name == "USB")
            {
                Console.WriteLine("usb port");

                // Volume arrivals and removals relate to the mass-storage mode: if the
                // mass-storage check finds the device, nothing else is done.
                if (hdr.dbch_devicetype == DBT_DEVTYP_VOLUME)
                {
                    if (jl_usb_mass_detect(false)) {
                        return;
                    }
                    Console.WriteLine("sys_op port open:{0}", this.sys_op.port_open);

                    // When the connection was in "MASS" mode and that device is no longer found,
                    // the port is marked closed and the form goes back to waiting for a port.
                    if (this.sys_op.port_open == "MASS") {
                        this.sys_op.port_open = "CLOSE";
                        this.usb_connect_state = USB_DISCONNECTED;
                        this.WaitOpenPortAction();
                    }
                }
                else if (this.update_state == UPDATE_SEND_CMD)
                {
                    return;
                }
                if (this.sys_op.port_open == "OPEN")
                {
                    Console.WriteLine("usb port open");
                    int usb_detect_exist = 0;

                    // Each enumerated entry is cut to the 17 characters starting at "vid" and
                    // upper-cased so it compares with `open_name`, which must be stored in that
                    // same form.
                    string[] temp_usb =  NativeIOCSharp.NativeIOHelper.EnumUsb();
                    if (temp_usb != null) {
                        Console.WriteLine("find usb enum:" + sys_op.open_name);
                        foreach (var vidpid in temp_usb)
                        {
                            int findvidpid = vidpid.IndexOf("vid");
                            string cut_vidpid = vidpid.Substring(findvidpid, 17).ToUpper();
                            Console.WriteLine("usb enum:" + cut_vidpid);

                            if (this.sys_op.open_name == cut_vidpid)
                            {
                                Console.WriteLine("usb enum find");
                                usb_detect_exist = 1;
                            }

                        }

                    }

                    // The open device was not found among the current USB entries, so the
                    // connection is closed and the device list rebuilt.
                    if (usb_detect_exist == 0) {
                        Console.WriteLine("stillalive 0");
                        try
                        {

                            this.io.Close();
                        }
                        catch (Exception er)
                        {
                            MessageBox.Show(er.Message);
                        }
                        this.WaitOpenPortAction();

                        usb_enum_add();//查询USB打印机
                        // The first listed device is selected and connect enabled; an empty list
                        // disables connecting.
                        if (this.comboBox_usbenum.Items.Count > 0)
                        {
                            this.button_connect.Enabled = true;
                            this.comboBox_usbenum.SelectedIndex = 0;
                        }
                        else {
                            this.button_connect.Enabled = false;
                        }
                    }
                }
                else {
              
                        // With no open connection any USB change just resets the state, refreshes
                        // the shown text and rebuilds the device list.
                        this.usb_connect_state = USB_DISCONNECTED;
                        
                        this.update_language_show_update();
                        usb_enum_add();
                    Console.WriteLine("usn item:{0}", this.comboBox_usbenum.Items.Count);

                        if (this.comboBox_usbenum.Items.Count > 0)
                        {
                            this.button_connect.Enabled = true;
                            this.comboBox_usbenum.SelectedIndex = 0;

                        }
                    else
                    {

                        this.button_connect.Enabled = false;
                    }



                }
            }
            else if (this.sys_op.port_name == "COM")
            {

                // For serial mode, an open port is checked against the system's current port
                // names; only if its name vanished is `io` closed.
                if (this.sys_op.port_open == "OPEN")
                {

                    int serial_detect_exist = 0;
                    foreach (string s in SerialPort.GetPortNames())
                    {
                        Console.WriteLine("Port '" + s + "' in.");
                        if (sys_op.open_name == s)
                        {
                            
                            serial_detect_exist = 1;

                        }
                    }

                    if (serial_detect_exist == 0)
                    {
                        try
                        {

                            this.io.Close();
                        }
                        catch (Exception er)
                        {
                            MessageBox.Show(er.Message);
                        }
                        this.WaitOpenPortAction();

                        // The port list is rebuilt and its count kept in `serialcnts` (stored as a
                        // byte); the first port and first baud rate are selected when any exist.
                        this.comboBox_port.Items.Clear();
                        foreach (string s in SerialPort.GetPortNames())
                        {
                            this.comboBox_port.Items.Add(s);

                        }
                        if (this.comboBox_port.Items.Count == 0)
                        {
                            this.sys_op.serialcnts = 0;
                            this.button_connect.Enabled = false;
                        }
                        else
                        {
                            this.sys_op.serialcnts = (byte)this.comboBox_port.Items.Count;
                            this.comboBox_port.SelectedIndex = 0;
                            this.comboBox_rate.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // When no port is open, any device change simply rebuilds the port list the
                    // same way.
                    this.comboBox_port.Items.Clear();
                    foreach (string s in SerialPort.GetPortNames())
                    {
                        this.comboBox_port.Items.Add(s);

                    }
                    if (this.comboBox_port.Items.Count == 0)
                    {
                        this.sys_op.serialcnts = 0;
                        this.button_connect.Enabled = false;
                    }
                    else
                    {
                        this.sys_op.serialcnts = (byte)this.comboBox_port.Items.Count;
                        this.comboBox_port.SelectedIndex = 0;
                        this.comboBox_rate.SelectedIndex = 0;
                    }
                }
            }



        }

        private void DBT_DEVNODES_CHANGED_ACTION(ref Message m) {


         }

        /// <summary>
        /// Arrival passes 1 to the shared handler.
        /// </summary>
        private void DBT_DEVICEARRIVAL_ACTION(ref Message m) {
            this.usb_port_change_action(ref m,1);
        }

        /// <summary>
        /// Removal-complete passes 0 to the shared handler.
        /// </summary>
        private void DBT_DEVICE_REMOVE_COMPLETE_ACTION(ref Message m) {
            this.usb_port_change_action(ref m, 0);
        }

        // U盘升级包信息；
        public class UsbBootInfo
        {
            /// <summary>
            /// Null when no mapped drive was found.
            /// </summary>
            public string DriveLetter { get; set; }        // 分配的盘符
            /// <summary>
            /// Filled from the mapping name of the first result.
            /// </summary>
            public string FriendlyName { get; set; }       // 设备友好名称  
        }
        /// <summary>
        /// Queries the USB boot detector for mapped drives, logs each one, and returns the first;
        /// an empty result gives an object with both fields null.
        /// </summary>
        public UsbBootInfo jl_usb_boot_mass_detect()
        {

            string foundDriveLetter = "";
            string foundFriendly = "";

            List<UsbMappingResult> allUsbMappingResults = JL_UsbBootDetectorApi.UsbManager.GetUsbMappingMatrix();

            if (allUsbMappingResults.Count == 0)
            {
                Console.WriteLine("没有检测到映射表中的U盘设备。");
                return new UsbBootInfo( // 返回一个空的UsbBootInfo对象，表示没有找到映射。
                ) { DriveLetter = null, FriendlyName = null };
            }
            else
            {
                foreach (var result in allUsbMappingResults)
                {
                    Console.WriteLine(string.Format("映射名: {0,-20} 盘符: {1}",
                                                      result.MappingName,
                                                      result.DriveLetter));
                }
                // Only the first mapping is used when several drives match.
                foundDriveLetter = allUsbMappingResults[0].DriveLetter;
                foundFriendly = allUsbMappingResults[0].MappingName;
            }
            return new UsbBootInfo { DriveLetter = foundDriveLetter , FriendlyName = foundFriendly };

        }
        /// <summary>
        /// Accepts only digits and backspace (character 8); setting `Handled` drops any other key
        /// before it reaches the text box.
        /// </summary>
        private void textBox_OnlyDigit_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            //验证是否为数字，不为数字，则不显示
            if (e.KeyChar != 8)
            {
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Keeps the value within 0–255: larger numbers become "255", and text that does not parse
        /// as an int (such as a value too large for int) is cleared.
        /// </summary>
        private void textBox_OnlyDigit_MaxValue255_TextChanged_action(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (string.IsNullOrEmpty(tb.Text))
                return;
            int input;
            if (int.TryParse(tb.Text, out input))
            {
                if (input > 255)
                {
                    // Setting `Text` raises this handler again, but "255" passes unchanged, so it
                    // stops there.
                    tb.Text = "255";
                    // Without this the caret would jump to the start after the text is replaced.
                    tb.SelectionStart = tb.Text.Length;//将光标定位至文本后
                }
            }
            else
            {
                tb.Text = "";
            }
        }

        //只能输入16进制
        private void textBox_OnlyHex_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            // Backspace (character 8) is always let through.
            if (e.KeyChar == 8)
            {
                return;
            }

            bool isValid = (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar >= 'A' && e.KeyChar <= 'F' || e.KeyChar >= 'a' && e.KeyChar <= 'f');

            if (!isValid)
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar >= 'a' && e.KeyChar <= 'f')
            {
                // Lower-case hex letters are replaced with upper case before the text box receives
                // them, so the text is always upper-case hex.
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }
        /// <summary>
        /// On leaving the box, pads the text to two characters: "5" becomes "05" and empty becomes
        /// "00"; longer text is left as is.
        /// </summary>
        private void textBox_MacNode_Leave_action(object sender, EventArgs e)
        {
            var tmp = sender as TextBox;
            if (tmp != null)
            {
                if (tmp.Text.Length == 1)
                {
                    tmp.Text = "0" + tmp.Text;
                }
                else if (tmp.Text.Length == 0)
                {
                    tmp.Text = "00";
                }

            }
        }
        /// <summary>
        /// Fills an empty box with `default_num` on leaving it; a null default leaves it empty and
        /// non-empty text is untouched.
        /// </summary>
        private void textBox_IPNode_Leave_default_action(object sender, EventArgs e ,string default_num)
        {
            var tmp = sender as TextBox;

            if (tmp != null&&tmp.Text.Length == 0 && default_num != null)
            {
                tmp.Text = default_num;
            }
        }
    }
}
