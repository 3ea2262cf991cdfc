/*
 * Reads, edits and writes two checksummed blocks on a device over the io port: a 256-byte
 * configuration block and a 96-byte information block. Each action sends an 11-byte command and
 * reads the reply into the shared sys_op.file_bin buffer. It then checks a 4-byte little-endian
 * header and a 16-bit byte sum. After that it either shows the fields in the controls, or lays the
 * control values over the same buffer, recomputes the sum and sends it back after a write command.
 * An empty text box or a combo box at index -1 leaves the device's byte unchanged. KeyPress
 * handlers limit what the boxes accept.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using tools.Properties;

namespace tools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Takes a configuration block just read from the device, checks it, lays every filled-in
        /// control over it and writes it back. Multi-byte fields are little-endian: bytes 4 and 5
        /// holding 0x40 and 0x01 give max_feed 0x0140 = 320. st_para is only a decoded copy used
        /// for the header and checksum test. All edits go into buf, and buf is what gets sent.
        /// </summary>
        private void pass_param(byte[] buf, UInt16 count)
        {
            UInt16 data;
            PARA_T st_para = new PARA_T
            {
                bt_name = new byte[18],
                bt_pwd = new byte[4],
                bt_deviceclass = new byte[6],
                bt_mac = new byte[18],
                reserved = new byte[ACK_CFG_RESERVED_SIZE]
            };
            // The header is bytes 0 to 3 with the low byte first, and is compared with CFG_HEAD
            // below.
            st_para.id_head = (UInt32)((buf[0] << 0) | (buf[1] << 8) | (buf[2] << 16) | (buf[3] << 24));
            st_para.max_feed = (UInt16)((buf[4] << 0) | (buf[5] << 8));
            st_para.bm_start_printing = (UInt16)((buf[6] << 0) | (buf[7] << 8));
            st_para.com_baud = buf[8];
            st_para.code_page = buf[9];
            st_para.inte_char = buf[10];
            st_para.prn_density = buf[11];
            st_para.handshaking = buf[12];
            st_para.bm_enable = buf[13];
            st_para.bm_direction = buf[14];
            st_para.bt_baud = buf[15];
            st_para.bt_always_visible = buf[16];
            st_para.bt_suffix = buf[17];
            st_para.excessive_top_margin = buf[120];
            st_para.excessive_bottom_margin = buf[121];
            st_para.ratio_of_line_spacing = buf[122];
            st_para.ratio_of_line_feeds = buf[123];
            st_para.ratio_of_barcode_height = buf[124];
            UInt16 i;
            for (i = 0; i < 18; i++)
                st_para.bt_name[i] = buf[18 + i];
            for (i = 0; i < 4; i++)
                st_para.bt_pwd[i] = buf[36 + i];
            for (i = 0; i < 6; i++)
                st_para.bt_deviceclass[i] = buf[40 + i];
            for (i = 0; i < 18; i++)
                st_para.bt_mac[i] = buf[46 + i];
            st_para.suspend_tm = (UInt16)((buf[64] << 0) | (buf[65] << 8));
            st_para.sleep_tm = (UInt16)((buf[66] << 0) | (buf[67] << 8));
            st_para.prn_speed = buf[68];
            st_para.usb_type = buf[69];
            st_para.multibyte_mode = buf[88];
            st_para.default_encoding = buf[89];
            st_para.instruction = buf[90];
            st_para.papertype = buf[91];
            st_para.default_font_en = buf[92];
            st_para.default_font_cn = buf[93];
            st_para.double_mode = buf[94];
            for (i = 0; i < ACK_CFG_RESERVED_SIZE; i++)
                st_para.reserved[i] = buf[15 + i];
            st_para.cksum = (UInt16)((buf[254] << 0) | (buf[255] << 8));
            // The checksum is the 16-bit sum of bytes 0 to 253, wrapping on overflow, and is
            // stored low byte first in bytes 254 and 255. For example, 254 bytes of 0xFF sum to
            // 64770 = 0xFD02, which is stored as 0x02 then 0xFD.
            UInt16 rd_cksum = 0;
            for (i = 0; i < 254; i++)
                rd_cksum += buf[i];
            Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", rd_cksum, st_para.cksum);
            // A bad header or sum returns here before anything is sent, so a garbled read is never
            // written back to the device.
            if (st_para.id_head != CFG_HEAD || rd_cksum != st_para.cksum)
            {
                this.StripStatus_info.Text = Resources.write_config_read_config_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                return;
            }
            // This command shares its first nine bytes with every other command in this file and
            // differs only in the last two. It is sent just before the 256-byte block.
            byte[] write_cmd = new Byte[11];
            write_cmd[0] = 0x12; write_cmd[1] = 0xB9; write_cmd[2] = 0xA4; write_cmd[3] = 0xB3; write_cmd[4] = 0xCC;
            write_cmd[5] = 0xC3; write_cmd[6] = 0xFC; write_cmd[7] = 0xC1; write_cmd[8] = 0xEE; write_cmd[9] = 0x50; write_cmd[10] = 0x57;
            UInt16 len;
            // An empty box keeps the device's value. If parsing fails, result stays 0, and any
            // value under 160 is raised to 160, so both "50" and unparsable text store 160.
            if (this.textBox_maxfeed.Text != "")
            {
                UInt16 result = 0;
                UInt16.TryParse(this.textBox_maxfeed.Text, out result);
                if (result < 160)
                    result = 160;
                buf[4] = (byte)((result >> 0) & 0xFF);
                buf[5] = (byte)((result >> 8) & 0xFF);
            }
            // The 18-byte name field at offset 18 is zeroed first, so a shorter new name leaves no
            // tail of the old one. For example, "BT01" fills bytes 18 to 21 and leaves 22 to 35
            // zero. The copy count is the character count, capped at 18.
            if (this.textBox_bt_name.Text != "")
            {
                byte[] result = new byte[18];
                for (i = 0; i < 18; i++)
                    buf[18 + i] = 0x00;
                for (i = 0; i < 18; i++)
                    result[i] = 0x00;
                result = Encoding.Default.GetBytes(this.textBox_bt_name.Text);
                if (this.textBox_bt_name.Text.Length < 18)
                    len = (UInt16)(this.textBox_bt_name.Text.Length);
                else
                    len = 18;
                for (i = 0; i < len; i++)
                    buf[18 + i] = result[i];
            }
            // The class code is used only when it is exactly six characters long. It is stored
            // upper-cased at bytes 40 to 45, so len is 6 whenever this block runs.
            if (this.textBox_cod.Text != "" && this.textBox_cod.Text.Length == 6)
            {
                byte[] result = new byte[6];
                for (i = 0; i < 6; i++)
                    buf[40 + i] = 0x00;
                for (i = 0; i < 6; i++)
                    result[i] = 0x00;
                result = Encoding.Default.GetBytes(this.textBox_cod.Text.ToUpper());
                if (this.textBox_cod.Text.Length < 6)
                    len = (UInt16)(this.textBox_cod.Text.Length);
                else
                    len = 6;
                for (i = 0; i < len; i++)
                    buf[40 + i] = result[i];
            }
            // The PIN goes to bytes 36 to 39 only when exactly four characters are entered. Any
            // other length leaves the stored PIN as it was.
            if (this.textBox_bt_pin.Text != "" && this.textBox_bt_pin.Text.Length == 4)
            {
                byte[] result = new byte[4];
                for (i = 0; i < 4; i++)
                    buf[36 + i] = 0x00;
                for (i = 0; i < 4; i++)
                    result[i] = 0x00;
                result = Encoding.Default.GetBytes(this.textBox_bt_pin.Text);
                if (this.textBox_bt_pin.Text.Length < 4)
                    len = (UInt16)(this.textBox_bt_pin.Text.Length);
                else
                    len = 4;
                for (i = 0; i < len; i++)
                    buf[36 + i] = result[i];
            }

            // The combo boxes are read inside Invoke, which waits for the delegate to finish, so
            // these bytes are in buf before the checksum is computed below. Each selected index is
            // stored as one byte, and -1 (no selection) leaves the device byte alone.
            this.Invoke(
            new EventHandler(delegate (object e, EventArgs args)
            {
                if (this.comboBox_set_baud.SelectedIndex != -1)
                    buf[8] = (byte)this.comboBox_set_baud.SelectedIndex;
                if (this.comboBox_set_codepage.SelectedIndex != -1)
                    buf[9] = (byte)this.comboBox_set_codepage.SelectedIndex;
                if (this.comboBox_set_interchar.SelectedIndex != -1)
                    buf[10] = (byte)this.comboBox_set_interchar.SelectedIndex;
                if (this.comboBox_set_density.SelectedIndex != -1)
                    buf[11] = (byte)this.comboBox_set_density.SelectedIndex;
                if (this.comboBox_set_flow.SelectedIndex != -1)
                    buf[12] = (byte)this.comboBox_set_flow.SelectedIndex;
                if (this.comboBox_bt_rate.SelectedIndex != -1)
                    buf[15] = (byte)this.comboBox_bt_rate.SelectedIndex;
                if (this.comboBox_suffix.SelectedIndex != -1)
                    buf[17] = (byte)this.comboBox_suffix.SelectedIndex;
                if (this.textBox_standby_tm.Text != "")
                {
                    // Stored as two bytes, low byte first, so 300 is written as 0x2C at byte 64
                    // and 0x01 at byte 65. The KeyPress handler for this box keeps typed values at
                    // 65535 or below.
                    data = Convert.ToUInt16(this.textBox_standby_tm.Text);
                    buf[64] = (byte)((data >> 0) & 0xFF);
                    buf[65] = (byte)((data >> 8) & 0xFF);
                }
                if (this.textBox_sleep_tm.Text != "")
                {
                    // Same two-byte layout at bytes 66 and 67. The box's KeyPress handler clears
                    // any typed value over 60000.
                    data = Convert.ToUInt16(this.textBox_sleep_tm.Text);
                    buf[66] = (byte)((data >> 0) & 0xFF);
                    buf[67] = (byte)((data >> 8) & 0xFF);
                }
                if (this.comboBox_speed.SelectedIndex != -1)
                    buf[68] = (byte)this.comboBox_speed.SelectedIndex;
                if (this.comboBox_usb.SelectedIndex != -1)
                    buf[69] = (byte)this.comboBox_usb.SelectedIndex;
                // Multibyte mode stores 1 at byte 88 and the multibyte encoding index at byte 89.
                // Otherwise 0 and the single-byte encoding index are stored. Multibyte mode with
                // no encoding selected leaves both bytes unchanged.
                if (this.radioButton_mulcode.Checked)
                {
                    if (this.comboBox_encoding.SelectedIndex != -1)
                    {
                        buf[88] = 1;
                        buf[89] = (byte)this.comboBox_encoding.SelectedIndex;
                    }
                }
                else if (this.comboBox_sbcs_encoding.SelectedIndex != -1)
                {
                    buf[88] = 0;
                    buf[89] = (byte)this.comboBox_sbcs_encoding.SelectedIndex;
                }
                if (this.comboBox_protocol.SelectedIndex != -1)
                    buf[90] = (byte)this.comboBox_protocol.SelectedIndex;
                if (this.comboBox_paper.SelectedIndex != -1)
                    buf[91] = (byte)this.comboBox_paper.SelectedIndex;
                // Font index n is stored as n at byte 92, with byte 93 set to 1 for indexes 1 and
                // 2 and to 0 for the rest. So index 2 stores (2, 1) and index 5 stores (5, 0).
                // button_read_cfg_Click_action reverses this mapping, so the two must change
                // together.
                if (this.comboBox_fonttype.SelectedIndex != -1)
                {
                    switch (this.comboBox_fonttype.SelectedIndex)
                    {
                        case 0:
                            buf[92] = 0;
                            buf[93] = 0;
                            break;
                        case 1:
                            buf[92] = 1;
                            buf[93] = 1;
                            break;
                        case 2:
                            buf[92] = 2;
                            buf[93] = 1;
                            break;
                        case 3:
                            buf[92] = 3;
                            buf[93] = 0;
                            break;
                        case 4:
                            buf[92] = 4;
                            buf[93] = 0;
                            break;
                        case 5:
                            buf[92] = 5;
                            buf[93] = 0;
                            break;
                        case 6:
                            buf[92] = 6;
                            buf[93] = 0;
                            break;
                        case 7:
                            buf[92] = 7;
                            buf[93] = 0;
                            break;
                        case 8:
                            buf[92] = 8;
                            buf[93] = 0;
                            break;
                        case 9:
                            buf[92] = 9;
                            buf[93] = 0;
                            break;
                    }
                }
                // Indexes 0 to 3 are copied unchanged into byte 94, and any other index writes
                // nothing.
                if (this.comboBox_doublemode.SelectedIndex != -1)
                {
                    switch (this.comboBox_doublemode.SelectedIndex)
                    {
                        case 0: buf[94] = 0; break;
                        case 1: buf[94] = 1; break;
                        case 2: buf[94] = 2; break;
                        case 3: buf[94] = 3; break;
                    }
                }
            }));
	    
	    // Max dots is a 16-bit value at bytes 96 and 97, low byte first.
	    if (this.textBox_maxdots.Text != "")
            {
                data = Convert.ToUInt16(this.textBox_maxdots.Text);
                buf[96] = (byte)((data >> 0) & 0xFF);
                buf[97] = (byte)((data >> 8) & 0xFF);
            }
            if (this.comboBox_volume.SelectedIndex != -1)
                buf[108] = (byte)this.comboBox_volume.SelectedIndex;
            // Line height is a single byte at 118, and text that does not parse as 0 to 255 stores
            // 0.
            if (this.textBox_line_height.Text != "")
            {
                Byte result = 0;
                Byte.TryParse(this.textBox_line_height.Text, out result);
                buf[118] = (byte)((result >> 0) & 0xFF);
            }
            if (this.comboBox_platen_action.SelectedIndex != -1)
                buf[119] = (byte)this.comboBox_platen_action.SelectedIndex;
            if (this.comboBox_Excessive_Top_Margin.SelectedIndex != -1)
                buf[120] = (byte)this.comboBox_Excessive_Top_Margin.SelectedIndex;
            if (this.comboBox_Excessive_Bottom_Margin.SelectedIndex != -1)
                buf[121] = (byte)this.comboBox_Excessive_Bottom_Margin.SelectedIndex;
            if (this.comboBox_Line_Spacing.SelectedIndex != -1)
                buf[122] = (byte)this.comboBox_Line_Spacing.SelectedIndex;
            if (this.comboBox_Line_Feeds.SelectedIndex != -1)
                buf[123] = (byte)this.comboBox_Line_Feeds.SelectedIndex;
            if (this.comboBox_Barcode_Height.SelectedIndex != -1)
                buf[124] = (byte)this.comboBox_Barcode_Height.SelectedIndex;
            // The start X offset is a 16-bit value at bytes 142 and 143, and text that fails to
            // parse stores 0.
            if (this.textBox_start_x.Text != "")
            {
                UInt16 result = 0;
                UInt16.TryParse(this.textBox_start_x.Text, out result);
                buf[142] = (byte)((result >> 0) & 0xFF);
                buf[143] = (byte)((result >> 8) & 0xFF);
            }

            // The sum is recomputed after all edits. A byte changed after this point would not be
            // covered by the stored checksum.
            rd_cksum = 0;
            for (i = 0; i < 254; i++)
                rd_cksum += buf[i];
            buf[254] = (byte)((rd_cksum >> 0) & 0xFF);
            buf[255] = (byte)((rd_cksum >> 8) & 0xFF);
            // The command and the block go out as two writes. If either throws, the message is
            // shown and the status line keeps its earlier text.
            try
            {
                io.Write(write_cmd, 0, 11, WRITE_TIME_OUT);
                io.Write(buf, 0, 256, WRITE_TIME_OUT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            this.StripStatus_info.Text = Resources.write_config_ok;
            this.StripStatus_info.ForeColor = System.Drawing.Color.Green;
        }
        /// <summary>
        /// Saves the configuration by first reading the device's current block, so fields the user
        /// left empty keep their stored values, and then passing that block to pass_param to edit
        /// and send. When the info group is enabled, the same read-edit-write round runs for the
        /// information block through pass_config_write_info. The save button stays disabled from
        /// before the read until one of the three exits below.
        /// </summary>
        private void button_save_cfg_Click_action()
        {
            byte[] get_cmd = new byte[11];
            get_cmd[0] = 0x12; get_cmd[1] = 0xB9; get_cmd[2] = 0xA4; get_cmd[3] = 0xB3; get_cmd[4] = 0xCC;
            get_cmd[5] = 0xC3; get_cmd[6] = 0xFC; get_cmd[7] = 0xC1; get_cmd[8] = 0xEE; get_cmd[9] = 0x50; get_cmd[10] = 0x52;
            // If SerialVailedCheck returns 0, the action ends before anything is sent.
            if (SerialVailedCheck() == 0)
                return;
            this.Invoke(
            new EventHandler(delegate (object e, EventArgs args)
            {
                this.StripStatus_info.Text = Resources.write_config_start;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Black;

                this.Refresh();
            }));
            try
            {
                io.SkipAvailable();
                io.Write(get_cmd, 0, 11, WRITE_TIME_OUT);
            }
            catch (Exception ex)
            {
                // A failed send is only reported, and the method still goes on to the read below.
                MessageBox.Show(ex.Message);
            }
            // sys_op.mode marks the exchange in progress and is cleared to empty once the reply
            // has been handled or has failed.
            sys_op.mode = "GetParam";
            button_save_cfg.Enabled = false;
            if (sys_op.mode == "GetParam")
            {
                try
                {
                    // A reply shorter than ACK_CFG_SIZE counts as a failed read. The header and
                    // checksum checks happen inside pass_param.
                    int nRead = io.Read(sys_op.file_bin, 0, ACK_CFG_SIZE, READ_TIME_OUT);
                    if (nRead >= ACK_CFG_SIZE)
                    {
                        Console.WriteLine("read:{0}", nRead);
                        pass_param(sys_op.file_bin, ACK_CFG_SIZE);
                        if (this.groupBox_tabpage_info.Enabled)
                        {
                            // Setting byte 9 to 0x49 turns the same command into the request for
                            // the information block, read as ACK_INF_SIZE bytes. The reply
                            // overwrites sys_op.file_bin, which pass_param has already finished
                            // with.
                            get_cmd[9] = 0x49;
                            io.SkipAvailable();
                            io.Write(get_cmd, 0, 11, WRITE_TIME_OUT);
                            nRead = io.Read(sys_op.file_bin, 0, ACK_INF_SIZE, READ_TIME_OUT);
                            sys_op.mode = "ReadInf";
                            if (nRead >= ACK_INF_SIZE)
                            {
                                Console.WriteLine("read:{0}", nRead);
                                pass_config_write_info(sys_op.file_bin, ACK_INF_SIZE);
                                sys_op.mode = "";
                            }
                            else
                            {
                                sys_op.mode = "";
                                // Each failed read resets retry together with mode.
                                sys_op.retry = 0;
                                this.StripStatus_info.Text = Resources.write_config_read_info_err;
                                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        // The button is re-enabled through Invoke here and on each of the two
                        // failure exits below.
                        this.Invoke(
                        new EventHandler(delegate (object e, EventArgs args)
                        {
                            button_save_cfg.Enabled = true;
                        }));
                    }
                    else
                    {
                        sys_op.mode = "";
                        sys_op.retry = 0;
                        this.StripStatus_info.Text = Resources.write_config_read_config_err;
                        this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                        this.Invoke(
                        new EventHandler(delegate (object e, EventArgs args)
                        {
                            button_save_cfg.Enabled = true;
                        }));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    this.Invoke(
                    new EventHandler(delegate (object e, EventArgs args)
                    {
                        button_save_cfg.Enabled = true;
                    }));
                }

            }
        }
        /// <summary>
        /// Clears the configuration page after a factory reset. Every TextBox is emptied and every
        /// ComboBox set to -1, both directly on the page and one level down inside group boxes.
        /// Buttons and radio buttons are only logged. Since pass_param skips empty and -1 controls,
        /// saving right after a reset leaves the device bytes unchanged.
        /// </summary>
        private void param_reset_Control()
        {
            foreach (TabPage page in this.Raster.TabPages)
            {
                Console.WriteLine("cur page is " + page.Name);
                if (page.Name == "tabPage_config")
                {
                    foreach (Control c in page.Controls)
                    {
                        Console.WriteLine("cur Control is " + c.Name);
                        if (c is GroupBox)
                        {
                            foreach (Control c_child in c.Controls)
                            {
                                if (c_child is TextBox)
                                {
                                    Console.WriteLine("cur GroupBox TextBox is " + c_child.Name);
                                    ((TextBox)c_child).Text = "";
                                }
                                if (c_child is ComboBox)
                                {
                                    Console.WriteLine("cur GroupBox ComboBox is " + c_child.Name);
                                    ((ComboBox)c_child).SelectedIndex = -1;
                                }
                                if (c_child is Button)
                                {
                                    Console.WriteLine("cur GroupBox Button is " + c_child.Name);
                                }
                                if (c_child is RadioButton)
                                {
                                    Console.WriteLine("cur GroupBox RadioButton is " + c_child.Name);
                                }
                            }
                        }
                        if (c is TextBox)
                        {
                            Console.WriteLine("cur TextBox is " + c.Name);
                            ((TextBox)c).Text = "";
                        }
                        if (c is ComboBox)
                        {
                            Console.WriteLine("cur ComboBox is " + c.Name);
                            ((ComboBox)c).SelectedIndex = -1;
                        }
                        if (c is Button)
                        {
                            Console.WriteLine("cur Button is " + c.Name);
                        }
                        if (c is RadioButton)
                        {
                            Console.WriteLine("cur RadioButton is " + c.Name);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sends the reset command, and clears the configuration controls only if that write did
        /// not throw. No reply is read.
        /// </summary>
        private void button_reset_factory_Click_action()
        {
            byte[] reset_cmd = new byte[11];
            reset_cmd[0] = 0x12; reset_cmd[1] = 0xB9; reset_cmd[2] = 0xA4; reset_cmd[3] = 0xB3; reset_cmd[4] = 0xCC;
            reset_cmd[5] = 0xC3; reset_cmd[6] = 0xFC; reset_cmd[7] = 0xC1; reset_cmd[8] = 0xEE; reset_cmd[9] = 0x50; reset_cmd[10] = 0x46;
            if (SerialVailedCheck() == 0)
                return;
            try
            {
                io.Write(reset_cmd, 0, 11, WRITE_TIME_OUT);
                param_reset_Control();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Backspace, digits and the hex letters A to F in either case get through. Any other key
        /// is swallowed by setting Handled. pass_param upper-cases the text before storing it.
        /// </summary>
        private void textBox_cod_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')                                 //未按退格键
            {
                if (!((e.KeyChar >= '0' & e.KeyChar <= '9') | (e.KeyChar >= 'A' & e.KeyChar <= 'F') | (e.KeyChar >= 'a' & e.KeyChar <= 'f')))
                {
                    if (!((e.KeyChar >= '0' & e.KeyChar <= '9')))
                        e.Handled = true;
                }
            }

        }
        /// <summary>
        /// Multibyte mode enables only the multibyte encoding list, which matches how pass_param
        /// picks the source of bytes 88 and 89 from this radio button.
        /// </summary>
        private void radioButton_mulcode_CheckedChanged_action(object sender, EventArgs e)
        {
            comboBox_encoding.Enabled = true;
            comboBox_set_codepage.Enabled = false;
            comboBox_sbcs_encoding.Enabled = false;
        }
        /// <summary>
        /// Single-byte mode enables the code page and single-byte encoding lists and disables the
        /// multibyte one.
        /// </summary>
        private void radioButton_sbcs_CheckedChanged_action(object sender, EventArgs e)
        {
            comboBox_encoding.Enabled = false;
            comboBox_set_codepage.Enabled = true;
            comboBox_sbcs_encoding.Enabled = true;
        }
	/// <summary>
	/// Previews the text the box would hold after this key, by removing the current selection and
	/// inserting the key at the caret. For example, "8000" with the caret at the end and 1 pressed
	/// gives 80001, which is over 8000, so the box is cleared and the key dropped. A preview of 0
	/// is rejected the same way. An empty box skips the preview.
	/// </summary>
	private void textBox_maxfeed_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')                                 //未按退格键
            {
                if (e.KeyChar < '0' | e.KeyChar > '9')
                {
                    e.Handled = true;
                    return;
                }
                if (this.textBox_maxfeed.Text.Length != 0)
                {
                    UInt32 data = Convert.ToUInt32(this.textBox_maxfeed.Text.Remove(this.textBox_maxfeed.SelectionStart, this.textBox_maxfeed.SelectionLength)
                        .Insert(this.textBox_maxfeed.SelectionStart, e.KeyChar.ToString()));   //含本次按键的值
                    if (data == 0 || data > 8000)
                    {
                        this.textBox_maxfeed.Text = "";
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same preview as the max feed box, but with only an upper limit of 60000. Going
        /// over it clears the whole box and drops the key.
        /// </summary>
        private void textBox_sleep_tm_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')                                 //未按退格键
            {
                if (e.KeyChar < '0' | e.KeyChar > '9')
                {
                    e.Handled = true;
                    return;
                }
                if (this.textBox_sleep_tm.Text.Length != 0)
                {
                    uint result = Convert.ToUInt32(this.textBox_sleep_tm.Text.Remove(this.textBox_sleep_tm.SelectionStart, this.textBox_sleep_tm.SelectionLength)
                        .Insert(this.textBox_sleep_tm.SelectionStart, e.KeyChar.ToString()));   //含本次按键的值
                    if (result > 60000)
                    {
                        this.textBox_sleep_tm.Text = "";
                        e.Handled = true;
                    }
                }
            }
        }
	/// <summary>
	/// Accepts only digits and backspace. pass_param requires the four-character length.
	/// </summary>
	private void textBox_bt_pin_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')                                 //未按退格键
            {
                if (e.KeyChar < '0' | e.KeyChar > '9')
                {
                    e.Handled = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Drops a key when the previewed value would exceed 65535, the most that bytes 64 and 65
        /// can hold. Unlike the other handlers, this one keeps the existing text. With an empty
        /// box, the preview is just the key itself.
        /// </summary>
        private void textBox_standby_tm_KeyPress_action(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')                                 //未按退格键
            {
                if (e.KeyChar < '0' | e.KeyChar > '9')
                {
                    e.Handled = true;
                }
                else if (Convert.ToUInt32(this.textBox_standby_tm.Text.Remove(this.textBox_standby_tm.SelectionStart, this.textBox_standby_tm.SelectionLength)
                    .Insert(this.textBox_standby_tm.SelectionStart, e.KeyChar.ToString())) > 65535)   //含本次按键的值
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Checks an information block and shows its fields. The sum covers bytes 0 to 93 and is
        /// stored little-endian at 94 and 95, and the header must equal INF_HEAD. The serial number
        /// is split over bytes 4 to 19 and 64 to 79, which are joined into one 32-byte string.
        /// Bytes 20 to 35 hold the manufacturer and 36 to 51 the model name.
        /// </summary>
        private void pass_info(byte[] buf, UInt16 count)
        {
            string snresult;
            string manuresult;
            string nameresult;
            uint id_head;
            UInt16 cksum;
            UInt16 rd_cksum;
            id_head = (uint)((buf[0] << 0) | (buf[1] << 8) | (buf[2] << 16) | (buf[3] << 24));
            cksum = (UInt16)((buf[94] << 0) | (buf[95] << 8));
            rd_cksum = 0;
            for (int i = 0; i < 94; i++)
            {
                rd_cksum += buf[i];
            }
            Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", rd_cksum, cksum);
            Console.WriteLine("head:0x{0:X},rdhead:0x{1:X}", INF_HEAD, id_head);
            if ((rd_cksum == cksum) && (id_head == INF_HEAD))
            {
                byte[] sn = new byte[32];
                byte[] manu = new byte[16];
                byte[] name = new byte[16];
                for (int i = 0; i < 16; i++)
                    sn[i] = buf[4 + i];
                for (int i = 0; i < 16; i++)
                    sn[16 + i] = buf[64 + i];
                snresult = Encoding.Default.GetString(sn);
                for (int i = 0; i < 16; i++)
                    manu[i] = buf[20 + i];
                manuresult = Encoding.Default.GetString(manu);
                for (int i = 0; i < 16; i++)
                    name[i] = buf[36 + i];
                nameresult = Encoding.Default.GetString(name);
                this.Invoke(
                new EventHandler(delegate (object e, EventArgs args)
                {
                    this.textBox_sn.Text = snresult;
                    this.textBox_band.Text = manuresult;
                    this.textBox_model.Text = nameresult;
                    // Byte 52 sets the yes/no pair, and any nonzero value checks yes.
                    if (buf[52] != 0)
                    {
                        this.radioButton_yes.Checked = true;
                        this.radioButton_no.Checked = false;
                    }
                    else
                    {
                        this.radioButton_yes.Checked = false;
                        this.radioButton_no.Checked = true;
                    }
                    // Bytes 53 to 58 are used directly as combo box indexes. A value past a box's
                    // last item makes the SelectedIndex setter throw ArgumentOutOfRangeException.
                    this.comboBox_platen.SelectedIndex = buf[53];
                    this.comboBox_cutter.SelectedIndex = buf[54];
                    this.comboBox_papernearend.SelectedIndex = buf[55];
                    this.comboBox_papertakeout.SelectedIndex = buf[56];
                    this.comboBox_bt_type.SelectedIndex = buf[57];
                    this.comboBox_serial_port.SelectedIndex = buf[58];
                }));
                this.StripStatus_info.Text = Resources.read_info_ok;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                this.StripStatus_info.Text = Resources.read_info_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Asks for the information block and passes a full-length reply to pass_info. The command
        /// is the information variant, 0x49 at byte 9, so ACK_INF_SIZE bytes are expected.
        /// </summary>
        private void button_read_inf_Click_action()
        {
            byte[] get_cmd = new byte[11];
            get_cmd[0] = 0x12; get_cmd[1] = 0xB9; get_cmd[2] = 0xA4; get_cmd[3] = 0xB3; get_cmd[4] = 0xCC;
            get_cmd[5] = 0xC3; get_cmd[6] = 0xFC; get_cmd[7] = 0xC1; get_cmd[8] = 0xEE; get_cmd[9] = 0x49; get_cmd[10] = 0x52;
            if (SerialVailedCheck() == 0)
                return;
            this.StripStatus_info.Text = Resources.read_info_start;
            this.StripStatus_info.ForeColor = System.Drawing.Color.Black;
            this.Refresh();
            io.SkipAvailable();
            io.Write(get_cmd, 0, 11, WRITE_TIME_OUT);
            int nRead = io.Read(sys_op.file_bin, 0, ACK_INF_SIZE, READ_TIME_OUT);
            // Mode is set after the read and cleared again in both branches below.
            sys_op.mode = "ReadInf";
            if (nRead >= ACK_INF_SIZE)
            {
                Console.WriteLine("read:{0}", nRead);
                pass_info(sys_op.file_bin, ACK_INF_SIZE);
                sys_op.mode = "";
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                this.StripStatus_info.Text = Resources.read_info_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Applies the pass_param pattern to the information block. It checks the header and sum of
        /// the block just read, then copies the SN, manufacturer, model and detection settings into
        /// buf. Finally it recomputes the sum over bytes 0 to 93 and sends the write command
        /// followed by 96 bytes. st_printer serves only as the decoded copy for the header and sum
        /// test.
        /// </summary>
        private void pass_write_info(byte[] buf, UInt16 count)
        {
            PRINTER_T st_printer = new PRINTER_T
            {
                sn_ext = new byte[16],
                sn = new byte[16],
                manu = new byte[16],
                name = new byte[16],
                reserve = new byte[ACK_INFO_RESERVED_SIZE]
            };
            st_printer.id_head = (UInt32)((buf[0] << 0) | (buf[1] << 8) | (buf[2] << 16) | (buf[3] << 24));
            UInt16 i;
            for (i = 0; i < 16; i++)
                st_printer.sn[i] = buf[4 + i];
            for (i = 0; i < 16; i++)
                st_printer.manu[i] = buf[20 + i];
            for (i = 0; i < 16; i++)
                st_printer.name[i] = buf[36 + i];
            st_printer.logo_prn = buf[52];
            st_printer.platen_detect = buf[53];
            st_printer.cutter_detect = buf[54];
            st_printer.paper_near_end_detect = buf[55];
            st_printer.paper_take_out_detect = buf[56];
            st_printer.bt_type = buf[57];
            st_printer.serial_port = buf[58];
            for (i = 0; i < 16; i++)
                st_printer.sn_ext[i] = buf[64 + i];
            for (i = 0; i < ACK_INFO_RESERVED_SIZE; i++)
                st_printer.reserve[i] = buf[59 + i];
            st_printer.cksum = (UInt16)((buf[94] << 0) | (buf[95] << 8));
            UInt16 rd_cksum = 0;
            for (i = 0; i < 94; i++)
                rd_cksum += buf[i];
            Console.WriteLine("cksum:0x{0:X},rdcksum:0x{1:X}", rd_cksum, st_printer.cksum);
            if (st_printer.id_head != INF_HEAD || rd_cksum != st_printer.cksum)
            {
                this.StripStatus_info.Text = Resources.write_config_read_info_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                return;
            }
            byte[] write_cmd = new Byte[11];
            write_cmd[0] = 0x12; write_cmd[1] = 0xB9; write_cmd[2] = 0xA4; write_cmd[3] = 0xB3; write_cmd[4] = 0xCC;
            write_cmd[5] = 0xC3; write_cmd[6] = 0xFC; write_cmd[7] = 0xC1; write_cmd[8] = 0xEE; write_cmd[9] = 0x49; write_cmd[10] = 0x57;
            UInt16 len;
            // The serial number is split. The first 16 characters go to bytes 4 to 19 and up to 16
            // more go to bytes 64 to 79, with both fields zeroed first. For example, a
            // 20-character SN gives len 16 and len1 4, filling bytes 64 to 67 and leaving 68 to 79
            // zero.
            if (this.textBox_sn.Text != "")
            {
                byte[] result = new byte[32];
                UInt16 len1;
                for (i = 0; i < result.Length; i++)
                    result[i] = 0x00;
                result = Encoding.Default.GetBytes(this.textBox_sn.Text);
                if (this.textBox_sn.Text.Length < 16)
                {
                    len = (UInt16)(this.textBox_sn.Text.Length);
                    len1 = 0;
                }
                else
                {
                    len = 16;
                    len1 = (UInt16)Math.Min(this.textBox_sn.Text.Length - 16, 16);
                }
                for (i = 0; i < 16; i++)
                    buf[4 + i] = 0x00;
                for (i = 0; i < 16; i++)
                    buf[64 + i] = 0x00;
                for (i = 0; i < len; i++)
                    buf[4 + i] = result[i];
                for (i = 0; i < len1; i++)
                    buf[64 + i] = result[16 + i];
            }
            // The manufacturer field is 16 bytes at offset 20. It is zeroed, then filled with up
            // to 16 characters.
            if (this.textBox_band.Text != "")
            {
                byte[] result = new byte[16];
                for (i = 0; i < 16; i++)
                    result[i] = 0x00;
                result = Encoding.Default.GetBytes(this.textBox_band.Text);
                if (this.textBox_band.Text.Length < 16)
                    len = (UInt16)(this.textBox_band.Text.Length);
                else
                    len = 16;
                for (i = 0; i < 16; i++)
                    buf[20 + i] = 0x00;
                for (i = 0; i < len; i++)
                    buf[20 + i] = result[i];
            }
            // The model field is 16 bytes at offset 36 and is handled the same way as the
            // manufacturer.
            if (this.textBox_model.Text != "")
            {
                byte[] result = new byte[16];
                for (i = 0; i < 16; i++)
                    result[i] = 0x00;
                result = Encoding.Default.GetBytes(this.textBox_model.Text);
                if (this.textBox_model.Text.Length < 16)
                    len = (UInt16)(this.textBox_model.Text.Length);
                else
                    len = 16;
                for (i = 0; i < 16; i++)
                    buf[36 + i] = 0x00;
                for (i = 0; i < len; i++)
                    buf[36 + i] = result[i];
            }
            this.Invoke(
            new EventHandler(delegate (object e, EventArgs args)
            {
                // Byte 52 is written from the radio button on every save. The combo boxes below
                // keep the device's byte when nothing is selected.
                if (this.radioButton_yes.Checked)
                {
                    buf[52] = 0x01;
                    Console.WriteLine("yes");
                }
                else
                {
                    buf[52] = 0x00;
                    Console.WriteLine("no");
                }
                if (this.comboBox_platen.SelectedIndex != -1)
                    buf[53] = (byte)this.comboBox_platen.SelectedIndex;
                if (this.comboBox_cutter.SelectedIndex != -1)
                    buf[54] = (byte)this.comboBox_cutter.SelectedIndex;
                if (this.comboBox_papernearend.SelectedIndex != -1)
                    buf[55] = (byte)this.comboBox_papernearend.SelectedIndex;
                if (this.comboBox_papertakeout.SelectedIndex != -1)
                    buf[56] = (byte)this.comboBox_papertakeout.SelectedIndex;
                if (this.comboBox_bt_type.SelectedIndex != -1)
                    buf[57] = (byte)this.comboBox_bt_type.SelectedIndex;
                if (this.comboBox_serial_port.SelectedIndex != -1)
                    buf[58] = (byte)this.comboBox_serial_port.SelectedIndex;
            }));
            // The sum is recomputed after the Invoke has finished, so it covers every byte that is
            // about to be sent.
            rd_cksum = 0;
            for (i = 0; i < 94; i++)
                rd_cksum += buf[i];
            buf[94] = (byte)((rd_cksum >> 0) & 0xFF);
            buf[95] = (byte)((rd_cksum >> 8) & 0xFF);
            try
            {
                io.Write(write_cmd, 0, 11, WRITE_TIME_OUT);
                io.Write(buf, 0, 96, WRITE_TIME_OUT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            this.StripStatus_info.Text = Resources.write_info_ok;
            this.StripStatus_info.ForeColor = System.Drawing.Color.Green;
        }
        /// <summary>
        /// Starts the information write. It reads the current block with the same command that
        /// button_read_inf_Click_action uses, and pass_write_info then edits and sends it. The
        /// button is disabled inside Invoke at the start and re-enabled at the end, whichever way
        /// the read went.
        /// </summary>
        private void button_write_inf_Click_action()
        {
            byte[] get_cmd = new byte[11];
            get_cmd[0] = 0x12; get_cmd[1] = 0xB9; get_cmd[2] = 0xA4; get_cmd[3] = 0xB3; get_cmd[4] = 0xCC;
            get_cmd[5] = 0xC3; get_cmd[6] = 0xFC; get_cmd[7] = 0xC1; get_cmd[8] = 0xEE; get_cmd[9] = 0x49; get_cmd[10] = 0x52;
            if (SerialVailedCheck() == 0)
                return;
            this.Invoke(
            new EventHandler(delegate (object e, EventArgs args)
            {
                this.button_write_inf.Enabled = false;
                this.StripStatus_info.Text = Resources.write_info_start;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Black;
                this.Refresh();
            }));
            io.SkipAvailable();
            io.Write(get_cmd, 0, 11, WRITE_TIME_OUT);
            int nRead = io.Read(sys_op.file_bin, 0, ACK_INF_SIZE, READ_TIME_OUT);
            sys_op.mode = "ReadInf";
            if (nRead >= ACK_INF_SIZE)
            {
                Console.WriteLine("read:{0}", nRead);
                pass_write_info(sys_op.file_bin, ACK_INF_SIZE);
                sys_op.mode = "";
            }
            else
            {
                sys_op.mode = "";
                sys_op.retry = 0;
                this.StripStatus_info.Text = Resources.write_info_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
            }
            this.button_write_inf.Enabled = true;
        }
        /// <summary>
        /// Reads the configuration block and fills the controls. A short reply or a
        /// read_param_check result of -1 changes only the status line. Each offset here mirrors one
        /// that pass_param writes, so the two methods must agree on the layout. When the info group
        /// is enabled, a second request loads the information block into the same buffer and shows
        /// its SN and name.
        /// </summary>
        private void button_read_cfg_Click_action()
        {
            byte[] get_cmd = new byte[11];
            get_cmd[0] = 0x12; get_cmd[1] = 0xB9; get_cmd[2] = 0xA4; get_cmd[3] = 0xB3; get_cmd[4] = 0xCC;
            get_cmd[5] = 0xC3; get_cmd[6] = 0xFC; get_cmd[7] = 0xC1; get_cmd[8] = 0xEE; get_cmd[9] = 0x50; get_cmd[10] = 0x52;
            if (SerialVailedCheck() == 0)
                return;
            this.StripStatus_info.Text = Resources.read_config_start;
            this.StripStatus_info.ForeColor = System.Drawing.Color.Black;
            this.Refresh();
            io.SkipAvailable();
            io.Write(get_cmd, 0, 11, WRITE_TIME_OUT);
            int nRead = io.Read(sys_op.file_bin, 0, ACK_CFG_SIZE, READ_TIME_OUT);
            sys_op.mode = "";
            // buf is the shared sys_op.file_bin, not a copy, so the information read further down
            // overwrites the configuration bytes already shown.
            byte[] buf = sys_op.file_bin;
            if (nRead < ACK_CFG_SIZE || read_param_check(buf, ACK_CFG_SIZE) == -1)
            {
                this.StripStatus_info.Text = Resources.read_config_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                return;
            }
            // 16-bit values are rebuilt low byte first, so bytes 0xA0 and 0x0F give 0x0FA0 = 4000.
            this.textBox_maxfeed.Text = ((UInt16)(buf[4] | (buf[5] << 8))).ToString();
            this.comboBox_set_baud.SelectedIndex = buf[8];
            this.comboBox_set_codepage.SelectedIndex = buf[9];
            this.comboBox_set_interchar.SelectedIndex = buf[10];
            this.comboBox_set_density.SelectedIndex = buf[11];
            this.comboBox_set_flow.SelectedIndex = buf[12];
            this.comboBox_bt_rate.SelectedIndex = buf[15];
            this.comboBox_suffix.SelectedIndex = buf[17];
            // The text fields are fixed-width and padded with zero bytes, and TrimEnd strips that
            // padding, so an 18-byte field holding BT01 shows as BT01.
            this.textBox_bt_name.Text = Encoding.Default.GetString(buf, 18, 18).TrimEnd('\0');
            this.textBox_bt_pin.Text = Encoding.Default.GetString(buf, 36, 4).TrimEnd('\0');
            this.textBox_cod.Text = Encoding.Default.GetString(buf, 40, 6).TrimEnd('\0');
            this.textBox_standby_tm.Text = ((UInt16)(buf[64] | (buf[65] << 8))).ToString();
            this.textBox_sleep_tm.Text = ((UInt16)(buf[66] | (buf[67] << 8))).ToString();
            this.comboBox_speed.SelectedIndex = buf[68];
            this.comboBox_usb.SelectedIndex = buf[69];
            // A byte 88 of 1 selects multibyte mode and loads byte 89 into the multibyte list. Any
            // other value selects single-byte mode and loads byte 89 into the single-byte list.
            this.radioButton_mulcode.Checked = (buf[88] == 1);
            this.radioButton_sbcs.Checked = (buf[88] != 1);
            if (buf[88] == 1)
                this.comboBox_encoding.SelectedIndex = buf[89];
            else
                this.comboBox_sbcs_encoding.SelectedIndex = buf[89];
            this.comboBox_protocol.SelectedIndex = buf[90];
            this.comboBox_paper.SelectedIndex = buf[91];
            /* fonttype index n is stored as (n, 1) for n = 1, 2 and as (n, 0) otherwise */
            this.comboBox_fonttype.SelectedIndex = (buf[93] == ((buf[92] == 1 || buf[92] == 2) ? 1 : 0)) ? buf[92] : -1;
            // Byte 94 is loaded straight back as the double-mode index, the reverse of the 0 to 3
            // switch in pass_param.
            this.comboBox_doublemode.SelectedIndex = buf[94];
            this.textBox_maxdots.Text = ((UInt16)(buf[96] | (buf[97] << 8))).ToString();
            this.comboBox_volume.SelectedIndex = buf[108];
            this.textBox_line_height.Text = buf[118].ToString();
            this.comboBox_platen_action.SelectedIndex = buf[119];
            this.comboBox_Excessive_Top_Margin.SelectedIndex = buf[120];
            this.comboBox_Excessive_Bottom_Margin.SelectedIndex = buf[121];
            this.comboBox_Line_Spacing.SelectedIndex = buf[122];
            this.comboBox_Line_Feeds.SelectedIndex = buf[123];
            this.comboBox_Barcode_Height.SelectedIndex = buf[124];
            this.textBox_start_x.Text = ((UInt16)(buf[142] | (buf[143] << 8))).ToString();
            this.StripStatus_info.Text = Resources.read_config_ok;
            this.StripStatus_info.ForeColor = System.Drawing.Color.Green;
            if (this.groupBox_tabpage_info.Enabled)
            {
                get_cmd[9] = 0x49;
                io.SkipAvailable();
                io.Write(get_cmd, 0, 11, WRITE_TIME_OUT);
                // The information reply overwrites buf and is checked here inline: a full length,
                // header INF_HEAD, and the sum of bytes 0 to 93 against bytes 94 and 95.
                nRead = io.Read(buf, 0, ACK_INF_SIZE, READ_TIME_OUT);
                UInt16 rd_cksum = 0;
                for (int i = 0; i < 94; i++)
                    rd_cksum += buf[i];
                if (nRead < ACK_INF_SIZE || (UInt32)(buf[0] | (buf[1] << 8) | (buf[2] << 16) | (buf[3] << 24)) != INF_HEAD
                    || rd_cksum != (UInt16)(buf[94] | (buf[95] << 8)))
                {
                    this.StripStatus_info.Text = Resources.read_info_err;
                    this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                // The two serial halves are joined and every null is removed, so padding in the
                // first half does not leave a gap in the displayed string.
                this.textBox_printer_sn.Text = (Encoding.Default.GetString(buf, 4, 16) + Encoding.Default.GetString(buf, 64, 16)).Replace("\0", "");
                this.textBox_printer_name.Text = Encoding.Default.GetString(buf, 36, 16).TrimEnd('\0');
            }
        }
        /// <summary>
        /// Writes only the SN and printer name from the configuration page into the information
        /// block read during a save, and sends every other byte back as it came. The header and sum
        /// are checked first, and a mismatch returns before anything is sent.
        /// </summary>
        private void pass_config_write_info(byte[] buf, UInt16 count)
        {
            UInt16 rd_cksum = 0;
            for (int i = 0; i < 94; i++)
                rd_cksum += buf[i];
            if ((UInt32)(buf[0] | (buf[1] << 8) | (buf[2] << 16) | (buf[3] << 24)) != INF_HEAD
                || rd_cksum != (UInt16)(buf[94] | (buf[95] << 8)))
            {
                this.StripStatus_info.Text = Resources.write_config_read_info_err;
                this.StripStatus_info.ForeColor = System.Drawing.Color.Red;
                return;
            }
            byte[] write_cmd = { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x49, 0x57 };
            if (this.textBox_printer_sn.Text != "")
            {
                /* SN: first 16 bytes at 4, the rest at 64 */
                byte[] result = Encoding.Default.GetBytes(this.textBox_printer_sn.Text);
                // Each i fills both halves at once: byte 4+i from encoded byte i and byte 64+i
                // from byte 16+i, or zero when the text is shorter. For example, 20 encoded bytes
                // fill 4 to 19 and 64 to 67 and set 68 to 79 to zero. Bytes beyond the 32nd are
                // dropped.
                for (int i = 0; i < 16; i++)
                {
                    buf[4 + i] = (i < result.Length) ? result[i] : (byte)0;
                    buf[64 + i] = (16 + i < result.Length) ? result[16 + i] : (byte)0;
                }
            }
            if (this.textBox_printer_name.Text != "")
            {
                byte[] result = Encoding.Default.GetBytes(this.textBox_printer_name.Text);
                // The name takes up to 16 encoded bytes at offset 36, and the rest of the field is
                // zero-filled.
                for (int i = 0; i < 16; i++)
                    buf[36 + i] = (i < result.Length) ? result[i] : (byte)0;
            }
            // Recomputed after both edits so that the stored sum matches the 96 bytes sent below.
            rd_cksum = 0;
            for (int i = 0; i < 94; i++)
                rd_cksum += buf[i];
            buf[94] = (byte)((rd_cksum >> 0) & 0xFF);
            buf[95] = (byte)((rd_cksum >> 8) & 0xFF);
            try
            {
                io.Write(write_cmd, 0, 11, WRITE_TIME_OUT);
                io.Write(buf, 0, 96, WRITE_TIME_OUT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            this.StripStatus_info.Text = Resources.write_info_ok;
            this.StripStatus_info.ForeColor = System.Drawing.Color.Green;
        }
    }
}
