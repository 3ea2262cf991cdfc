/*
 * Drives firmware downloads over a serial port, builds queue-setting and clock-setting command
 * frames, tracks a USB mass-storage boot device, and loads monochrome bitmaps for raster printing.
 * The two download handlers share the sys_op record. Each loads the program file into
 * sys_op.file_bin, reopens the port at 115200 baud and waits for a 'CCC' handshake. It then sends
 * packs built by program_data_pack and passes acknowledgements to program_ack while sys_op.mode
 * stays "Program". Each download ends by clearing sys_op.mode and state, re-enabling the disabled
 * buttons and reopening the port at the rate chosen in comboBox_rate. A factory .key file is
 * checked against two stored values and two tag words when it is opened, before its path is
 * accepted, and the queue and time handlers each write one fixed-header frame after discarding
 * pending input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Timers;

using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace tools
{ 
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs the whole normal download inside the click action, pumping messages with
        /// Application.DoEvents, and returns only once sys_op.mode is no longer "Program". Nothing
        /// is sent unless SerialVailedCheck passes, sys_op.port_name is "COM" and a program path
        /// has been chosen.
        /// </summary>
        private void button_update_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }

            // Only a port of type "COM" takes part; any other kind returns silently without a
            // message.
            if (sys_op.port_name != "COM") return;
            if ((textBox_program.Text != ""))
            { 

                // The whole file is read into the shared sys_op.file_bin and its length is kept in
                // sys_op.file_len. program_data_pack later slices packs out of this buffer, so the
                // file must fit in it.
                using (Stream rdStream = new FileStream(textBox_program.Text, FileMode.Open))
                {
                    StripStatus_info.Text = "Load Program File";
                    StripStatus_info.ForeColor = Color.Black;
                    sys_op.file_len = (uint)rdStream.Length;
                    rdStream.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                    rdStream.Close();
                }
                try
                {
                    // Pending input is discarded before the 10-byte sys_op.program_cmd is sent at
                    // the current port settings, so stale bytes can't be taken for the handshake
                    // reply.
                    io.SkipAvailable();
                    io.Write(sys_op.program_cmd, 0, 10, WRITE_TIME_OUT);

                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                // The "Ready" state makes the loop below wait for the handshake. offset_len starts
                // at INF_OFFSET, the same offset the first pack is built from.
                sys_op.retry = 0;
                sys_op.offset_len = INF_OFFSET;
                sys_op.mode = "Program";
                sys_op.state = "Ready";

                try
                {
                    // The port is reopened at a fixed 115200 baud after the command, so the
                    // handshake and every pack travel at that rate whatever comboBox_rate says.
                    // The chosen rate is restored after the loop.
                    io.Close();
                    io.OpenCom(comboBox_port.Text, 115200, 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                // Every download and open button is disabled for the duration, so no second
                // transfer can start while this loop pumps messages. Each exit path below
                // re-enables the same eight buttons.
                button_update.Enabled = false;
                button_open_program.Enabled = false;
                button_open_font.Enabled = false;
                button_font_dw.Enabled = false;
                button_usb_program.Enabled = false;
                button_usb_update.Enabled = false;
                button_factory_update.Enabled = false;
                button_factory_program_open.Enabled = false;
                int index = 0;

                // rd_data collects handshake bytes one at a time and index counts how many have
                // arrived. TickCount marks the start of the current 1000 ms wait.
                byte[] rd_data = new byte[4];
                uint TickCount = GetTickCount();
                // The loop is a small state machine on sys_op.state: "Ready" waits for the
                // handshake, "Pack" waits for an acknowledgement, and any other state means the
                // transfer finished and is reported as success. It ends once a branch clears
                // sys_op.mode.
                while (sys_op.mode == "Program")
                {
                    if (sys_op.state == "Ready")
                    {
                        try
                        {
                            int len1 = 0;
                            // Reads at most one byte into rd_data[index]. On a timeout len1 is 0
                            // and index stays put, so the timeout check below gets its chance to
                            // run.
                            len1 = io.Read(rd_data, index, 1, READ_TIME_OUT);
                            index += len1;
                            // After three bytes the group is judged as a whole: 'C','C','C' starts
                            // the transfer, and anything else is dropped by resetting index to 0
                            // so the next three bytes are tried. TickCount is not reset here, so
                            // the 1000 ms window keeps running.
                            if (index >= 3)
                            {
                                if (rd_data[0] == (byte)'C' && rd_data[1] == (byte)'C' && rd_data[2] == (byte)'C')
                                {
                                    sys_op.state = "Pack";

                                    // Pack 0 is built from file_bin at INF_OFFSET with
                                    // VALID_PROGRAM_BUF_SIZE bytes into the shared pack buffer.
                                    // The retry path below resends that buffer unchanged.
                                    program_data_pack(sys_op.file_bin, INF_OFFSET, VALID_PROGRAM_BUF_SIZE);
                                    Console.WriteLine("Start");
                                    try
                                    {
                                        io.SkipAvailable();
                                        io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                                    }
                                    catch (Exception excep)
                                    {
                                        MessageBox.Show(excep.Message);
                                    }
                                    sys_op.retry = 0;
                                    sys_op.offset_len = INF_OFFSET;
                                    StripStatus_info.Text = "Send Program pack 0";
                                    StripStatus_info.ForeColor = Color.Black;

                                }

                                index = 0;
                            }
                            else
                            {
                                // With fewer than three bytes gathered and more than 1000 ms
                                // elapsed, the command is resent. retry++ tests the old value, so
                                // old values 0, 1 and 2 give three resends, and the fourth timeout
                                // (old value 3) gives up.
                                if ((GetTickCount() - TickCount) > 1000)// 1000ms retry
                                {
                                    if (sys_op.retry++ >= 3)
                                    {
                                        // Button re-enabling goes through Invoke so that it runs
                                        // on the thread that owns the form's controls.
                                        this.Invoke(new EventHandler((sender, e) =>
                                        {
                                            button_update.Enabled = true;
                                            button_open_program.Enabled = true;
                                            button_open_font.Enabled = true;
                                            button_font_dw.Enabled = true;
                                            button_usb_program.Enabled = true;
                                            button_usb_update.Enabled = true;
                                            button_factory_update.Enabled = true;
                                            button_factory_program_open.Enabled = true;
                                        }));
                                        sys_op.state = "";
                                        sys_op.mode = "";
                                        sys_op.retry = 0;
                                        StripStatus_info.Text = "Progrmma Download ERROR";
                                        StripStatus_info.ForeColor = Color.Black;
                                    }
                                    else
                                    {
                                        // Each resend reopens the port at the rate chosen in
                                        // comboBox_rate and sends program_cmd again. It then
                                        // returns to 115200 for the handshake, with 20 ms pauses
                                        // around the first reopen.
                                        Delay(20);
                                        try
                                        {
                                            io.Close();
                                            io.OpenCom(comboBox_port.Text, Convert.ToInt32(comboBox_rate.Text), 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                                        }
                                        catch (Exception excep)
                                        {
                                            MessageBox.Show(excep.Message);
                                        }
                                        Delay(20);
                                        try
                                        {
                                            io.SkipAvailable();
                                            io.Write(sys_op.program_cmd, 0, 10, WRITE_TIME_OUT);
                                        }
                                        catch (Exception excep)
                                        {
                                            MessageBox.Show(excep.Message);
                                        }
                                        try
                                        {
                                            io.Close();
                                            io.OpenCom(comboBox_port.Text, 115200, 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                                        }
                                        catch (Exception excep)
                                        {
                                            MessageBox.Show(excep.Message);
                                        }
                                        // The wait window and the partial handshake are both
                                        // restarted, so the next 1000 ms is measured from this
                                        // resend.
                                        TickCount = GetTickCount();
                                        index = 0;
                                        StripStatus_info.Text = "Retry Progrmma Cmd Times:" + Convert.ToString(sys_op.retry);
                                        StripStatus_info.ForeColor = Color.Black;
                                    }

                                }

                            }
                        }
                        catch (Exception excep)
                        {
                            MessageBox.Show(excep.Message);
                        }

                    }
                    else if (sys_op.state == "Pack")
                    {
                        try
                        {
                            // A reply shorter than ACK_SIZE within READ_TIME_OUT counts as a lost
                            // acknowledgement, and a full one is handed to program_ack. Success is
                            // reported only once sys_op.state is neither "Ready" nor "Pack", and
                            // nothing in this branch moves it off "Pack" except the give-up path.
                            int len1 = io.Read(ack, 0, ACK_SIZE, READ_TIME_OUT);
                            if (len1 >= ACK_SIZE)
                            {
                                program_ack();
                            }
                            else
                            {
                                // The same pack is resent up to three times. The status shows its
                                // number as offset_len divided by VALID_PROGRAM_BUF_SIZE, so an
                                // offset of 3 × VALID_PROGRAM_BUF_SIZE reads as pack 3. A fourth
                                // short reply aborts the download with the error resource text in
                                // red.
                                if (sys_op.retry++ < 3)
                                {
                                    try
                                    {
                                        io.SkipAvailable();
                                        io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                                    }
                                    catch (Exception excep)
                                    {
                                        MessageBox.Show(excep.Message);
                                    }
                                    StripStatus_info.Text = "Retry Program Pack " + Convert.ToString(Convert.ToUInt16(sys_op.offset_len / VALID_PROGRAM_BUF_SIZE)) + " Times " + Convert.ToString(sys_op.retry);
                                    StripStatus_info.ForeColor = Color.Black;
                                }
                                else
                                {

                                    this.Invoke(new EventHandler((sender, e) =>
                                    {
                                        button_update.Enabled = true;
                                        button_open_program.Enabled = true;
                                        button_open_font.Enabled = true;
                                        button_font_dw.Enabled = true;
                                        button_usb_program.Enabled = true;
                                        button_usb_update.Enabled = true;
                                        button_factory_update.Enabled = true;
                                        button_factory_program_open.Enabled = true;
                                    }));
                                    sys_op.state = "";
                                    sys_op.mode = "";
                                    sys_op.retry = 0;
                                    StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                                    StripStatus_info.ForeColor = Color.Red;
                                }
                            }
                        }
                        catch (Exception excep)
                        {
                            MessageBox.Show(excep.Message);
                        }
                    }
                    else
                    {
                        // Reached when the state is neither "Ready" nor "Pack", which is how a
                        // completed transfer shows up here. The loop ends with a green success
                        // message.
                        this.Invoke(new EventHandler((sender, e) =>
                        {
                            button_update.Enabled = true;
                            button_open_program.Enabled = true;
                            button_open_font.Enabled = true;
                            button_font_dw.Enabled = true;
                            button_usb_program.Enabled = true;
                            button_usb_update.Enabled = true;
                            button_factory_update.Enabled = true;
                            button_factory_program_open.Enabled = true;
                        }));
                        sys_op.state = "";
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = "Program Download OK";
                        StripStatus_info.ForeColor = Color.Green;
                    }

                    // DoEvents keeps the form painting and responsive between reads. The serial
                    // check right after it stops the download with an error if the port becomes
                    // unusable mid-transfer.
                    Application.DoEvents();
                    if(SerialVailedCheck() == 0)
                    {
                        this.Invoke(new EventHandler((sender, e) =>
                        {
                            button_update.Enabled = true;
                            button_open_program.Enabled = true;
                            button_open_font.Enabled = true;
                            button_font_dw.Enabled = true;
                            button_usb_program.Enabled = true;
                            button_usb_update.Enabled = true;
                            button_factory_update.Enabled = true;
                            button_factory_program_open.Enabled = true;
                        }));
                        sys_op.state = "";
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }
                
                // Whatever the outcome, the port goes back to the baud rate chosen in
                // comboBox_rate.
                try
                {
                    io.Close();
                    io.OpenCom(comboBox_port.Text, Convert.ToInt32(comboBox_rate.Text), 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
            }
            else
            {
                // Reached when no program path has been chosen.
                MessageBox.Show("Program files is empty!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets the user pick a .key file and loads it into sys_op.file_bin. Its path goes into
        /// textBox_factory_program only if both embedded tag words equal TAG_FLAG_DATA and both
        /// stored 32-bit values match the ones computed here; otherwise the path is cleared.
        /// </summary>
        private void button_factory_program_open_Click_action()
        {
            
            openFileDialog_program.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog_program.Title = "Select File";
            openFileDialog_program.Filter = "key file(*.key)|*.key";
            openFileDialog_program.FileName = "";
            openFileDialog_program.RestoreDirectory = true;
            if (openFileDialog_program.ShowDialog() == DialogResult.OK)
            {
                //handle open file call;
                uint rdcrc = 0;
                // OpenFile returns a read-only stream on the chosen file. The whole file lands at
                // the start of sys_op.file_bin, overwriting whatever a previous load left there.
                using (Stream file_stream = openFileDialog_program.OpenFile())
                {
                    sys_op.file_len = (uint)file_stream.Length;
                    file_stream.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                    file_stream.Close();
                }
                // Files shorter than 0x432 bytes are rejected with only a red status message,
                // without a message box.
                if (sys_op.file_len >= 0x432)
                {
                    uint tag_flag = 0;
                    uint pcrc = 0;
                    uint crc = 0;
                    // The tag word and the stored value are assembled little-endian from bytes
                    // 0x42A–0x42D and 0x432–0x435, so bytes 0x78, 0x56, 0x34, 0x12 give
                    // 0x12345678. The masks keep each shifted byte in its own lane.
                    tag_flag = (uint)(sys_op.file_bin[0x42A] & 0xff);
                    tag_flag |= (uint)((sys_op.file_bin[0x42B] << 8) & 0xff00);
                    tag_flag |= (uint)((sys_op.file_bin[0x42C] << 16) & 0xff0000);
                    tag_flag |= (uint)((sys_op.file_bin[0x42D] << 24) & 0xff000000);
                    Console.WriteLine("flag:0x{0:x}", tag_flag);
                    Console.WriteLine("len:0x{0:x}", sys_op.file_len);
                    rdcrc = (uint)(sys_op.file_bin[0x432] & 0xff);
                    rdcrc |= (uint)((sys_op.file_bin[0x433] << 8) & 0xff00);

                    rdcrc |= (uint)((sys_op.file_bin[0x434] << 16) & 0xff0000);
                    rdcrc |= (uint)((sys_op.file_bin[0x435] << 24) & 0xff000000);
                    // The expected value starts with u16CRC_Calc16 over 0x400 bytes from
                    // INF_OFFSET, XORed with the same over the bytes from 0x43A to the end of the
                    // file. It is then ORed with the checksum of the first 8 bytes of
                    // Rand_Table_CopyRight, shifted into the upper 16 bits.
                    crc = 0xffffffff;
                    crc = u16CRC_Calc16(0, sys_op.file_bin, (int)INF_OFFSET, 0x400);
                    crc ^= u16CRC_Calc16(0, sys_op.file_bin, 0x43A, (int)sys_op.file_len - 0x43A);
                    crc |= (uint)((u16CRC_Calc16(0, this.Rand_Table_CopyRight, 0, 8) << 16));
                    Console.WriteLine("crc:0x{0:X},rdcrc:0x{1:X}", crc, rdcrc);
                    pcrc = 0xffffffff;
                    // The second check covers everything from INF_OFFSET to the end in one pass,
                    // and its upper half is mixed in with XOR rather than the OR used above. It is
                    // compared with the value stored at 0x0E–0x11, next to the second tag word at
                    // 0x0A–0x0D.
                    pcrc = u16CRC_Calc16(0, sys_op.file_bin, (int)INF_OFFSET, (int)sys_op.file_len - (int)INF_OFFSET);
                    uint ptag_flag = 0;
                    uint rdcrc_inf = 0;
                    ptag_flag = (uint)(sys_op.file_bin[0x0A] & 0xff);
                    ptag_flag |= (uint)((sys_op.file_bin[0x0B] << 8) & 0xff00);
                    ptag_flag |= (uint)((sys_op.file_bin[0x0C] << 16) & 0xff0000);
                    ptag_flag |= (uint)((sys_op.file_bin[0x0D] << 24) & 0xff000000);
                    rdcrc_inf = (uint)(sys_op.file_bin[0x0E] & 0xff);
                    rdcrc_inf |= (uint)((sys_op.file_bin[0x0F] << 8) & 0xff00);

                    rdcrc_inf |= (uint)((sys_op.file_bin[0x10] << 16) & 0xff0000);
                    rdcrc_inf |= (uint)((sys_op.file_bin[0x11] << 24) & 0xff000000);

                    pcrc ^= (uint)((u16CRC_Calc16(0, this.Rand_Table_CopyRight, 0, 8) << 16));
                    Console.WriteLine("crc_inf:0x{0:X},rdcrc_inf:0x{1:X}", pcrc, rdcrc_inf);


                    // All four conditions must hold. A single mismatch clears the path, so the
                    // factory download reports an empty file until a valid one is picked.
                    if ((rdcrc == crc) && (tag_flag == TAG_FLAG_DATA) && (rdcrc_inf == pcrc) && (ptag_flag == TAG_FLAG_DATA))
                    {
                        textBox_factory_program.Text = openFileDialog_program.FileName;
                        StripStatus_info.Text = "Open Program File OK";
                        StripStatus_info.ForeColor = Color.Green;
                    }
                    else
                    {
                        textBox_factory_program.Text = "";
                        StripStatus_info.Text = "Program file is invalid";
                        StripStatus_info.ForeColor = Color.Red;
                        MessageBox.Show("Program file is invalid!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    textBox_factory_program.Text = "";
                    StripStatus_info.Text = "Program file is invalid";
                    StripStatus_info.ForeColor = Color.Red;
                }

            }
        }

        /// <summary>
        /// Runs the factory download on the caller's thread. It loads the file accepted earlier and
        /// waits up to 10 seconds for a 'CCC' reply while ComHandshakeThread runs. It then sends
        /// packs and handles acknowledgements as the normal download does, but without the "Ready"
        /// state or command resends.
        /// </summary>
        private void button_factory_update_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }

            if (sys_op.port_name != "COM") return;
            if ((textBox_factory_program.Text != ""))
            {
                // offset_len starts at 0 here and is set to INF_OFFSET only after the first pack
                // has gone out.
                sys_op.retry = 0;
                sys_op.offset_len = 0;
                sys_op.mode = "Program";
                sys_op.state = "";


                button_update.Enabled = false;
                button_open_program.Enabled = false;
                button_open_font.Enabled = false;
                button_font_dw.Enabled = false;
                button_factory_update.Enabled = false;
                button_factory_program_open.Enabled = false;
                button_usb_program.Enabled = false;
                button_usb_update.Enabled = false;
                try
                {
                    // The port is switched to 115200 before the handshake. The file is read only
                    // after that, from the path accepted by the open action.
                    io.Close();
                    io.OpenCom(comboBox_port.Text, 115200, 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                using (Stream rdStream = new FileStream(textBox_factory_program.Text, FileMode.Open))
                {
                    StripStatus_info.Text = "Load Program File";
                    StripStatus_info.ForeColor = Color.Black;
                    sys_op.file_len = (uint)rdStream.Length;
                    rdStream.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                    rdStream.Close();
                }


                try
                {
                    // tmout_flag stays 1 until the handshake is seen or the wait fails, and len
                    // counts the bytes gathered into rd_data.
                    byte tmout_flag = 1;
                    StripStatus_info.Text = "Send Fatory Progrom Cmd...";
                    StripStatus_info.ForeColor = Color.Black;

                    uint TickCount = GetTickCount();
                    int len = 0;

                    byte[] rd_data = new byte[5];

                    // ComHandshakeThread runs alongside the read loop while write_thread is true.
                    // The flag is cleared on both exits, and the thread is aborted once the
                    // handshake arrives.
                    Thread t0 = new Thread(this.ComHandshakeThread);


                    io.SkipAvailable();
                    write_thread = true;
                    t0.Start();
                    Delay(10);
                    while (tmout_flag != 0)
                    {
                        // Reads one byte with a 100 ms timeout. Every four bytes are judged
                        // together, and only positions 1 to 3 must be 'C', so the first byte of
                        // the group can be anything; any other group is discarded.
                        int len1 = io.Read(rd_data, len, 1, 100);
                        len += len1;
                        if (len >= 4)
                        {
                            if (rd_data[1] == (byte)'C' && rd_data[2] == (byte)'C' && rd_data[3] == (byte)'C')
                            {
                                tmout_flag = 0; //ok move on
                            }
                            len = 0;
                        }
                        // More than 10000 ms without a handshake, or a failed serial check,
                        // restores the buttons and state, reopens the port at the comboBox_rate
                        // speed and returns before any pack is sent. The controls are changed
                        // directly here, not through Invoke.
                        if (((GetTickCount() - TickCount) > 10000) || (SerialVailedCheck() == 0))
                        {
                            tmout_flag = 0;
                            sys_op.retry = 0;
                            sys_op.offset_len = 0;
                            sys_op.mode = "";
                            sys_op.state = "";
                            button_update.Enabled = true;
                            button_open_program.Enabled = true;
                            button_open_font.Enabled = true;
                            button_font_dw.Enabled = true;
                            button_factory_update.Enabled = true;
                            button_factory_program_open.Enabled = true;
                            button_usb_program.Enabled = true;
                            button_usb_update.Enabled = true;
                            write_thread = false;
                            StripStatus_info.Text = "Factory Program Timeout,Download ERROR";
                            StripStatus_info.ForeColor = Color.Red;
                            io.Close();
                            io.OpenCom(comboBox_port.Text, Convert.ToInt32(comboBox_rate.Text), 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                            return;
                        }
                        // DoEvents lets the form repaint during the wait of up to ten seconds.
                        Application.DoEvents();
                    }
                    write_thread = false;
                    if (t0 != null)
                    {
                        t0.Abort();
                    }
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                // From here on the flow matches the Pack half of the normal download: pack 0 is
                // built from INF_OFFSET and sent, and offset_len is set to INF_OFFSET.
                sys_op.state = "Pack";
                program_data_pack(sys_op.file_bin, INF_OFFSET, VALID_PROGRAM_BUF_SIZE);
                try
                {
                    io.SkipAvailable();
                    io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                sys_op.retry = 0;
                sys_op.offset_len = INF_OFFSET;
                StripStatus_info.Text = "Send Program pack 0";
                StripStatus_info.ForeColor = Color.Black;
                Console.WriteLine("Start");
                while (sys_op.mode == "Program")
                {
                    // Only "Pack" is handled in this loop; any other state is taken as a completed
                    // transfer and reported as success.
                    if (sys_op.state == "Pack")
                    {
                        try
                        {

                            int len1 = io.Read(ack, 0, ACK_SIZE, READ_TIME_OUT);
                            // Logs the retry count and the number of acknowledgement bytes that
                            // arrived on each read.
                            Console.WriteLine("pack:{0},{1}", sys_op.retry, len1);
                            if (len1 >= ACK_SIZE)
                            {
                                program_ack();
                            }
                            else
                            {
                                // Same rule as in the normal download: the current pack is resent
                                // three times, and a fourth short reply ends the transfer with the
                                // error resource text in red.
                                if (sys_op.retry++ < 3)
                                {
                                    try
                                    {
                                        io.SkipAvailable();
                                        io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                                    }
                                    catch (Exception excep)
                                    {
                                        MessageBox.Show(excep.Message);
                                    }
                                    StripStatus_info.Text = "Retry Program Pack " + Convert.ToString(Convert.ToUInt16(sys_op.offset_len / VALID_PROGRAM_BUF_SIZE)) + " Times " + Convert.ToString(sys_op.retry);
                                    StripStatus_info.ForeColor = Color.Black;
                                }
                                else
                                {

                                    this.Invoke(new EventHandler((sender, e) =>
                                    {
                                        button_update.Enabled = true;
                                        button_open_program.Enabled = true;
                                        button_open_font.Enabled = true;
                                        button_font_dw.Enabled = true;
                                        button_usb_program.Enabled = true;
                                        button_usb_update.Enabled = true;
                                        button_factory_update.Enabled = true;
                                        button_factory_program_open.Enabled = true;
                                    }));
                                    sys_op.state = "";
                                    sys_op.mode = "";
                                    sys_op.retry = 0;
                                    StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                                    StripStatus_info.ForeColor = Color.Red;
                                }
                            }
                        }
                        catch (Exception excep)
                        {
                            MessageBox.Show(excep.Message);
                        }

                    }
                    else
                    {
                        this.Invoke(new EventHandler((sender, e) =>
                        {
                            button_update.Enabled = true;
                            button_open_program.Enabled = true;
                            button_open_font.Enabled = true;
                            button_font_dw.Enabled = true;
                            button_usb_program.Enabled = true;
                            button_usb_update.Enabled = true;
                            button_factory_update.Enabled = true;
                            button_factory_program_open.Enabled = true;
                        }));
                        sys_op.state = "";
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = "Program Download OK";
                        StripStatus_info.ForeColor = Color.Green;
                    }
                    Application.DoEvents();
                    // Losing the serial port during the transfer ends the loop with an error.
                    if(SerialVailedCheck() == 0)
                    {
                        this.Invoke(new EventHandler((sender, e) =>
                        {
                            button_update.Enabled = true;
                            button_open_program.Enabled = true;
                            button_open_font.Enabled = true;
                            button_font_dw.Enabled = true;
                            button_usb_program.Enabled = true;
                            button_usb_update.Enabled = true;
                            button_factory_update.Enabled = true;
                            button_factory_program_open.Enabled = true;
                        }));
                        sys_op.state = "";
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                        StripStatus_info.ForeColor = Color.Red;
                    }
                }

                // Restores the baud rate chosen in comboBox_rate after the loop.
                try
                {
                    io.Close();
                    io.OpenCom(comboBox_port.Text, Convert.ToInt32(comboBox_rate.Text), 8, NativeIOCSharp.NativeIO.PARITY_NONE, NativeIOCSharp.NativeIO.ONESTOPBIT, NativeIOCSharp.NativeIO.FLOWCONTROL_NONE);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }

            }
            else
            {
                MessageBox.Show("Program files is empty!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the USB connection state in label_connect using resource strings, so the text
        /// follows the current UI language. Any state other than USB_DISCONNECTED and
        /// USB_CONNECT_MASS is shown as connected in green.
        /// </summary>
        private void update_language_show_update()
        {
            if (usb_connect_state == USB_DISCONNECTED)
            {
                Console.WriteLine("update_language_show_update disconnect");
                label_connect.Text = tools.Properties.Resources.label_connect_disconnect;
                label_connect.ForeColor = Color.Red;
                Console.WriteLine("usb disconnect");
            }
            else if (usb_connect_state == USB_CONNECT_MASS)
            {
                Console.WriteLine("update_language_show_update connect_mass");
                label_connect.Text = tools.Properties.Resources.label_connect_mass;
                label_connect.ForeColor = Color.Green;
                Console.WriteLine("usb mass");
            }
            else
            {
                Console.WriteLine("update_language_show_update connect");
                label_connect.Text = tools.Properties.Resources.label_connect_connect;
                label_connect.ForeColor = Color.Green;
                Console.WriteLine("usb connect");
            }
            // DoEvents makes the label repaint at once, even when this is called from inside a
            // long-running handler.
            Application.DoEvents();
        }




        /// <summary>
        /// Returns true and switches the form into mass-storage mode when jl_usb_boot_mass_detect
        /// reports a device with both a drive letter and a friendly name. Otherwise it returns
        /// false and changes nothing. When is_poweron is false, a detection that follows a sent
        /// update command continues that update on its own.
        /// </summary>
        private bool jl_usb_mass_detect(bool is_poweron)
        {
            Console.WriteLine("jl_usb_mass_detect:{0}", is_poweron);
            UsbBootInfo inf = jl_usb_boot_mass_detect();
            if ((inf.DriveLetter != null) && (inf.FriendlyName != null))
            {

                Console.WriteLine("update_state:{0}", update_state);
                Console.WriteLine("update_state mass:{0},{1}", inf.DriveLetter, inf.FriendlyName);
                // The drive letter is kept in usb_mass, and the friendly name becomes the only
                // entry of comboBox_usbenum.
                usb_mass = inf.DriveLetter;
                comboBox_usbenum.Items.Clear();
                comboBox_usbenum.Items.Add(inf.FriendlyName);
                comboBox_usbenum.SelectedIndex = 0;
                // Only a detection that arrives after the update command was sent moves
                // update_state on; any other state is left alone.
                if (update_state == UPDATE_SEND_CMD)
                {
                    update_state = UPDATE_SEND_MASS_DATA;//检测到进入mass状态
                }
                // Marks the port as "MASS" before WaitClosePortAction and locks the connection
                // controls, since the device is now reached as a drive.
                sys_op.port_open = "MASS";
                WaitClosePortAction();
                comboBox_usbenum.Enabled = false;
                radioButton_usb.Enabled = false;
                button_connect.Enabled = false;

                usb_connect_state = USB_CONNECT_MASS;
                update_language_show_update();
                // Stops timer_tmout, enables the USB update button and clicks it through code, so
                // its handler runs right away.
                if (is_poweron == false && update_state == UPDATE_SEND_MASS_DATA)//找到MASS状态升级
                {
                    timer_tmout.Stop();
                    button_usb_update.Enabled = true;
                    Console.WriteLine("button_usb_update PerformClick");
                    button_usb_update.PerformClick();

                }
                // With a file already named in textBox_usb, the update button is enabled so the
                // update can be started by hand.
                if (textBox_usb.Text != "")
                {
                    button_usb_update.Enabled = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts only digits and control characters such as Backspace. Any other key is marked
        /// handled so it never reaches the text box.
        /// </summary>
        private void textBox_queue_initial_KeyPress_action(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds one command frame in a zeroed 32-byte buffer and writes only the first len bytes.
        /// Every frame starts with the same four header bytes, and what follows depends on
        /// comboBox_queue_type.
        /// </summary>
        private void Button_queue_setting_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] cmd1 = new byte[32];
            Array.Clear(cmd1, 0, cmd1.Length);
            int len = 0;
            cmd1[len] = 0x1F;
            len++;
            cmd1[len] = 0x1B;
            len++;
            cmd1[len] = 0x1F;
            len++;
            cmd1[len] = 0x84;
            len++;

            int num;

            // Index 0 gives 12 bytes: the header, 0x01, the function index, the initial number's
            // low byte then high byte, and four fixed trailing bytes. For an initial value of 258
            // the number bytes are 0x02, 0x01.
            if (comboBox_queue_type.SelectedIndex == 0)//Numerical mode
            {
                cmd1[len] = 0x01;
                len++;
                cmd1[len] = (byte)(comboBox_queue_function.SelectedIndex);//ok = 0;next = 1;previous = 2
                len++;
                // An empty or non-numeric initial value sends 0, and values above 65535 keep only
                // their low 16 bits.
                if (int.TryParse(textBox_queue_initial.Text, out num))
                {
                    cmd1[len] = (byte)(num & 0xff);
                    len++;
                    cmd1[len] = (byte)((num >> 8) & 0xff);
                    len++;
                }
                else
                {
                    cmd1[len] = 0;
                    len++;
                    cmd1[len] = 0;
                    len++;
                }
                cmd1[len] = 0x00;
                len++;
                cmd1[len] = 0x26;
                len++;
                cmd1[len] = 0x03;
                len++;
                cmd1[len] = 0x25;
                len++;

            }
            else if (comboBox_queue_type.SelectedIndex > 0)//single,Table 1
            {
                // Any index above 0 gives 13 bytes: the header, 16, 0x01, the type index minus
                // one, the function index, a copies byte, the two initial-number bytes and two
                // zero bytes. With no type selected (index -1), neither branch runs and only the
                // 4-byte header is sent.
                cmd1[len] = 16;
                len++;
                cmd1[len] = 0x01;
                len++;
                cmd1[len] = (byte)(comboBox_queue_type.SelectedIndex - 1);
                len++;
                cmd1[len] = (byte)(comboBox_queue_function.SelectedIndex);//ok = 0;next = 1;previous = 2
                len++;

                // Copies index 0 sends 0. Otherwise the selected item's text is parsed and only
                // its low byte is kept, so 300 would become 0x2C.
                if (comboBox_queue_copies.SelectedIndex > 0)
                {
                    if (int.TryParse(comboBox_queue_copies.SelectedItem.ToString(), out num))
                    {
                        cmd1[len] = (byte)(num & 0xff);
                    }
                    else
                    {
                        cmd1[len] = 0;
                    }
                    len++;
                }
                else
                {
                    cmd1[len] = 0;
                    len++;
                }
                if (int.TryParse(textBox_queue_initial.Text, out num))
                {
                    cmd1[len] = (byte)(num & 0xff);
                    len++;
                    cmd1[len] = (byte)((num >> 8) & 0xff);
                    len++;
                }
                else
                {
                    cmd1[len] = 0;
                    len++;
                    cmd1[len] = 0;
                    len++;
                }
                cmd1[len] = 0;
                len++;
                cmd1[len] = 0;
                len++;
            }
            // Unread input is discarded before the frame is written with GARVANEX_WRITE_TIME_OUT.
            io.SkipAvailable();
            io.Write(cmd1, 0, len, GARVANEX_WRITE_TIME_OUT);
        }
        /// <summary>
        /// Packs a two-digit decimal into BCD with the tens in the high nibble, so 59 becomes 0x59.
        /// Only 0–99 fits, which is why the year is passed modulo 100.
        /// </summary>
        private byte IntToBcd(int value)
        {
            return (byte)(((value / 10) << 4) | (value % 10));
        }

        /// <summary>
        /// Builds a 15-byte clock-setting frame: the header, 16, 4, a date-order byte, BCD year,
        /// month and day, a flag byte, BCD hour, minute and second, and a final 0x00.
        /// </summary>
        private void button_queue_set_time_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] cmd1 = new byte[32];
            Array.Clear(cmd1, 0, cmd1.Length);
            int len = 0;
            cmd1[len] = 0x1F;
            len++;
            cmd1[len] = 0x1B;
            len++;
            cmd1[len] = 0x1F;
            len++;
            cmd1[len] = 0x84;
            len++;
            cmd1[len] = 16;
            len++;
            cmd1[len] = 4;
            len++;

            // Each case writes the date-order byte at index 6 and ORs the flag into index 10,
            // which is len + 3 after the increment and lies beyond the date bytes. Indexes 0 and 2
            // give order 0 and indexes 1 and 3 give order 1, while 2 and 3 set the flag to 1. Any
            // other index, including -1, behaves like 0.
            switch (comboBox_time_format.SelectedIndex)
            {
                case 0://year/month/day   MM/dd/yyyy
                    cmd1[len] = 0x00;
                    len++;
                    cmd1[len + 3] |= 0x00;
                    break;
                case 1://day/month/year    dd/mm/yyyy
                    cmd1[len] = 0x01;
                    len++;
                    cmd1[len + 3] |= 0x00;
                    break;
                case 2://day/month/year AM|day/month/year PM   dd/mm/yyyy AM|dd/mm/yyyy PM
                    cmd1[len] = 0x00;
                    len++;
                    cmd1[len + 3] |= 0x01;
                    break;
                case 3:
                    cmd1[len] = 0x01;
                    len++;
                    cmd1[len + 3] |= 0x01;
                    break;
                default:
                    cmd1[len] = 0x00;
                    len++;
                    cmd1[len + 3] |= 0x00;
                    break;
            }
            DateTime dt = dateTimePicker_queue_date.Value.Date;
            cmd1[len] = IntToBcd(dt.Year % 100);//year
            len++;
            cmd1[len] = IntToBcd(dt.Month);//mon
            len++;
            cmd1[len] = IntToBcd(dt.Day);//day
            len++;
            // This extra step skips index 10, leaving the flag byte set by the switch between the
            // date and the time.
            len++;
            // The time comes from dateTimePicker_time, separately from the date picker.
            cmd1[len] = IntToBcd(this.dateTimePicker_time.Value.Hour);
            len++;
            cmd1[len] = IntToBcd(this.dateTimePicker_time.Value.Minute);
            len++;
            cmd1[len] = IntToBcd(this.dateTimePicker_time.Value.Second);
            len++;
            cmd1[len] = 0x00;
            len++;

            io.SkipAvailable();
            io.Write(cmd1, 0, len, GARVANEX_WRITE_TIME_OUT);
        }

        /// <summary>
        /// Opens the queue editor as a modal dialog and passes this form to it. The call returns
        /// when the dialog closes.
        /// </summary>
        private void Button_queue_edit_Click_action()
        {
            queue_edit tmp = new tools.queue_edit(this);
            tmp.ShowDialog();
        }

        #region  raster

        /// <summary>
        /// Copies a bitmap's pixels at 1 bit per pixel into buf with every bit inverted, clearing
        /// the unused low bits of each row's last partial byte. buf must hold at least Height rows
        /// at the 4-byte-aligned row width.
        /// </summary>
        void ReadBMPFileToBufferDirect(Bitmap bmp, byte[] buf)
        {
            // LockBits asks for Format1bppIndexed, and the copied block is Stride × Height bytes.
            // The lock is released before any processing.
            BitmapData Data = bmp.LockBits(new Rectangle(System.Drawing.Point.Empty, bmp.Size), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            int bytes = Data.Stride * Data.Height;
            byte[] rgbValues = new byte[bytes];
            Marshal.Copy(Data.Scan0, rgbValues, 0, rgbValues.Length);
            bmp.UnlockBits(Data);

            Console.WriteLine("bufsize1:{0}", bytes);
            int m;
            for (m = 0; m < bytes; m++)
            {
                // Inverting flips each pixel bit, so a 0 bit in the bitmap becomes 1 in buf.
                // Padding bits are flipped too, which is why the last byte of a row is masked
                // below.
                rgbValues[m] = (byte)~rgbValues[m];
            }
            int j, i;
            // wdp is the width rounded up to a multiple of 32 bits, counted in bytes: a width of
            // 100 gives ((100 + 31) / 32) × 4 = 16 bytes per row. Both the source and the
            // destination are indexed with this pitch.
            int wdp = ((Data.Width + 31) / 32) * 4;


            byte drxor;
            // drxor keeps the top Width % 8 bits of the last byte, so for width 100, 100 % 8 = 4
            // gives 0xf0. When the width is a multiple of 8 there is no partial byte and the mask
            // is never applied.
            switch (Data.Width % 8)
            {
                case 0:
                    drxor = 0xff;
                    break;
                case 1:
                    drxor = 0x80;
                    break;
                case 2:
                    drxor = 0xc0;
                    break;
                case 3:
                    drxor = 0xe0;
                    break;
                case 4:
                    drxor = 0xf0;
                    break;
                case 5:
                    drxor = 0xf8;
                    break;
                case 6:
                    drxor = 0xfc;
                    break;
                case 7:
                    drxor = 0xfe;
                    break;
                default:
                    drxor = 0xff;
                    break;
            }
            // For width 100 each row copies (100 + 7) / 8 = 13 bytes: the first 12 unchanged and
            // the 13th ANDed with 0xf0. Bytes 13–15 of each row in buf are left untouched.
            for (j = 0; j < Data.Height; j++)
            {
                for (i = 0; i < (Data.Width + 7) / 8; i++)
                {

                    if (i < Data.Width / 8)
                    {
                        buf[j * wdp + i] = rgbValues[j * wdp + i];
                    }
                    else
                    {
                        buf[j * wdp + i] = (byte)(rgbValues[j * wdp + i] & drxor);
                    }
                }
            }

        }

        /// <summary>
        /// Lets the user pick a .bmp and shows it in pictureBox_raster. Only 1-bpp images no wider
        /// than MAX_PRINT_WIDTH are taken; others are disposed and rejected with a message box.
        /// </summary>
        private void button_rastar_open_Click_action()
        {
            openFileDialog_bitmap.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog_bitmap.Title = "Select File";
            openFileDialog_bitmap.Filter = "bmp file(*.bmp)|*.bmp";
            openFileDialog_bitmap.FileName = "";
            openFileDialog_bitmap.RestoreDirectory = true;
            if (openFileDialog_bitmap.ShowDialog() == DialogResult.OK)
            {
                // Logo download needs an open port, while logo save is enabled for any picked
                // file, before the bitmap has been checked.
                if (sys_op.port_open == "OPEN")
                {
                    button_logo_down.Enabled = true;
                }

                button_logo_save.Enabled = true;
                Bitmap bp = new Bitmap(openFileDialog_bitmap.FileName, true);
                if (bp.PixelFormat != PixelFormat.Format1bppIndexed)
                {
                    MessageBox.Show("Support only monochrome bitmap!");
                    bp.Dispose();
                    return;
                }
                
                Console.WriteLine("bitmap size:{0},{1}", bp.Height,bp.Width);
                if(bp.Width > MAX_PRINT_WIDTH)
                {
                    MessageBox.Show("Bitmap Width too large!");
                    bp.Dispose();
                    return;
                }

                // The old image is disposed before it is replaced, so its GDI+ resources are
                // released.
                if (this.pictureBox_raster.Image != null)
                    this.pictureBox_raster.Image.Dispose();
                textBox_raster.Text = openFileDialog_bitmap.FileName;
                // The HBITMAP from GetHbitmap is a GDI handle that FromHbitmap does not take over,
                // so DeleteObject frees it right after the copy.
                IntPtr hbitmap = bp.GetHbitmap();
                pictureBox_raster.Image = Image.FromHbitmap(hbitmap);
                DeleteObject(hbitmap);


                bp.Dispose();



                // The shown image is then replaced by a copy of the file's own contents. Loading
                // with FromFile inside using and copying into a new Bitmap releases the file,
                // instead of keeping it locked for as long as the image is shown.
                this.pictureBox_raster.Image.Dispose();
                using (Image file = Image.FromFile(openFileDialog_bitmap.FileName))
                    this.pictureBox_raster.Image = new Bitmap(file);

                button_rastar_save.Enabled = true;
                button_rastar_det.Enabled = true;
                // Printing is offered only while the serial port is open.
                if ((sys_op.port_open == "OPEN") && (textBox_raster.Text != null))
                {
                    button_rastar_print.Enabled = true;
                }
                else
                {
                    button_rastar_print.Enabled = false;
                }
                StripStatus_info.Text = "Open Image File OK";
                StripStatus_info.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Clears the shown raster image and its path, disposing the image first. The save, clear
        /// and print buttons are disabled until another file is opened.
        /// </summary>
        private void button_rastar_det_Click_action()
        {
            if (this.pictureBox_raster.Image != null)
                this.pictureBox_raster.Image.Dispose();
            this.pictureBox_raster.Image = null;
            this.pictureBox_raster.Refresh();

            this.textBox_raster.Text = null;
            this.textBox_raster.Refresh();

            button_rastar_save.Enabled = false;
            button_rastar_det.Enabled = false;
            button_rastar_print.Enabled = false;
            StripStatus_info.Text = "Image File Clear.";
            StripStatus_info.ForeColor = Color.Black;
        }

        #endregion
    }
}
