/*
 * Reads and writes a device's Wi-Fi settings as text command and reply exchanges over the form's
 * io channel, and declares marshalling layouts for Windows device broadcast headers and for
 * printer system, identity and parameter blocks. The read action sends one get command at a time
 * in a fixed order: mode, DHCP, AP suffix, SSID, password, IP, netmask, gateway and MAC. It copies
 * each accepted reply into that field's combo box or text boxes. The write action reads those same
 * controls and builds one quoted, CR LF terminated set command per field. Both actions stop at
 * once unless SerialVailedCheck returns nonzero, and both call io.SkipAvailable before every
 * write.
 */
using System;
using System.Windows.Forms;
using NativeIOCSharp;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Resources;
using PublicMethod;
using LorreRo;

namespace tools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the Windows device interface class GUID for USB printing devices. It is static and
        /// initialised once for the class.
        /// </summary>
        private static Guid GUID_DEVINTERFACE_USBPRINT = new Guid("28D78FAD-5A12-11D1-AE5B-0000F803A8C2");


        #region Public Host DLL

        /// <summary>
        /// Fixed leading part of the Windows DEV_BROADCAST_PORT structure, without its
        /// variable-length port name. It holds three uints with no padding, so Marshal.SizeOf gives
        /// 12 bytes. Only the header fields can be read through it; the name that follows them in
        /// native memory is not mapped.
        /// </summary>
        protected struct DEV_BROADCAST_PORT_Fixed
        {
            public uint dbcp_size;
            public uint dbcp_devicetype;
            public uint dbcp_reserved;
            // string clone dbcp_name skip
        }
        /// <summary>
        /// Windows DEV_BROADCAST_HDR, the header that starts every device broadcast block.
        /// dbch_devicetype selects which larger structure the block really is, and dbch_size gives
        /// its full byte length including any trailing data.
        /// </summary>
        private struct DEV_BROADCAST_HDR
        {
            public uint dbch_size;
            public uint dbch_devicetype;
            public uint dbch_reserved;
        }

        #region Printer Struct

        /// <summary>
        /// Groups counters, fixed command buffers, a very large inline byte buffer and several
        /// string fields. With the default sequential layout, the field order sets every marshalled
        /// offset. The string fields are marshalled by the default string rules, not as inline
        /// characters.
        /// </summary>
        private struct SYSTEM_T
        {
            public uint file_len;
            public uint offset_len;
            public uint pack_num;
            public ushort current_len;
            public ushort valid_font_buf_size;
            public ushort font_pack_size;
            public byte font_type;
            public byte retry;

            public string mode;
            public string state;

            /// <summary>
            /// SizeConst 8 * 1024 * 1024 inlines 8,388,608 bytes, so any marshalled copy of this
            /// struct is at least that large.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8 * 1024 * 1024)]
            public byte[] file_bin;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] program_cmd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] font_cmd;
            public byte serialcnts;
            public string port_name;
            public string port_open;
            public string open_name;
        }


        /// <summary>
        /// Fixed-layout block of identity text (sn, manu, name and sn_ext, 16 bytes each inline),
        /// feature flags and a trailing cksum. Adding, removing or resizing a field shifts the
        /// offset of everything after it, cksum included.
        /// </summary>
        private struct PRINTER_T
        {
            public uint id_head;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sn;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] manu;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] name;
            public byte logo_prn;
            public byte platen_detect;
            public byte cutter_detect;
            public byte paper_near_end_detect;
            public byte paper_take_out_detect;
            public byte bt_type;
            public byte serial_port;             /*serial port detect  */
            public byte temperature_no_warning;  /*heater temperature protect   */
            public ushort bt_need_config;          /*bt need config*/
            public byte oled_home_mode;          /*OLED display Home page mode  0-quantity mode  1-speed mode*/
            public byte res_type;//resolution type                 0-203dpi  1-300dpi     2-180dpi 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sn_ext;     /*the extended of sn*/

            /// <summary>
            /// Fourteen inline bytes that keep cksum at its fixed position after sn_ext.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public byte[] reserve;

            /// <summary>
            /// Last field of the block, so its offset depends on the size of every field before it.
            /// </summary>
            public ushort cksum;
        }

        /// <summary>
        /// Fixed-layout parameter block covering feed, serial, Bluetooth, paper sensor, speed and
        /// display settings, ending in cksum. Inline arrays (bt_name 18, bt_pwd 4, bt_deviceclass
        /// 6, bt_mac 12, bt_ver 18, reserved 123) set the layout together with the scalar fields.
        /// Any reorder or resize moves every later offset.
        /// </summary>
        private struct PARA_T
        {
            public uint id_head;
            public ushort max_feed;
            public ushort bm_start_printing;
            public byte com_baud;
            public byte code_page;
            public byte inte_char;
            public byte prn_density;
            public byte handshaking;
            public byte bm_enable;
            public byte bm_direction;
            public byte bt_baud;             /*bluetooth baud  reserve*/
            public byte bt_always_visible;   /*exit or enter  inquiry state, blue light always bright    reserve*/
            public byte bt_suffix;           /*BT Suffix CR or Cr+LF*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public byte[] bt_name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bt_pwd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] bt_deviceclass;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] bt_mac;
            public ushort suspend_tm;          /*XL reserve*/
            public ushort sleep_tm;            /*XL reserve*/
            public byte prn_speed;
            public byte usb_type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public byte[] bt_ver;
            public byte multibyte_mode;      /*Multi-byte mode*/
            public byte default_encoding;    /*sb default encoding*/
            public byte instruction;         /*instruction setting*/  //only 205dpi is effective
            public byte papertype;  /*not use*/
            public byte default_font_en;
            public byte default_font_cn;
            public byte double_mode;         /*1 2d bit map double mode effective, 0-sigle density mode, 1-double density mode*/
            public byte language;            /*only the 1.0 version display effective language of OLED  0:english 1:chinese 2:french 3:polish 4:russian*/
            public ushort max_dots;
            public byte autopoweroff;        /*auto power off  0-off  1-on*/
            public byte pwm_ratio;           /*backLight power setting 0~70  0-100%  1-95%  2-90%  3-85%  4-80%....70-30%  (pwm_ratio-70)%*/
            public ushort paper_ad;           /*paper ad  when no paper  paper ad lower  */
            public ushort gap_ad;
            public ushort paper_len;
            public ushort gap_len;
            public byte volumn;     /*beep volumn*/
            public byte bt_mac_config;//    0-disable       1-enable
            public ushort bt_need_config;//     0-no need       1-need
            public ushort backingPaper_ad;      //for external paper sensor
            public ushort labePaper_ad;         //for external paper sensor
            public ushort emptyPaper_ad;        //for external paper sensor
            public byte line_height;            //0-related char height     1-nohmal heigth
            public byte platen_close_action;    //0-print   1-feed paper     2-nothing
            public byte excessive_top_margin;   //1-effective,0-ineffective
            public byte excessive_bottom_margin;//1-effective,0-ineffective
            public byte ratio_of_line_spacing;                    //ratio of line spacing
            public byte ratio_of_line_feeds;  //ratio of line feeds
            public byte ratio_of_barcode_height;//ratio of barcode height
            public byte ble_enable;     //0,disable   1,enable
            public short tear_off;      //distance between tear_off shaft(pillar) and print head***for mixed paper
            public short label_top;     //set the left margin for mixed paper
            public byte paper_width_type;//0,continuous paper;    1,single line paper or bluetooth roll paper
            public byte asb_mode;           // for asb function enable, 0 - close asb_mode , set asb parameter effective; 
                                            //                                      1 - actual_use_asb_mode, set asb parameter defualt value;
            public ushort paper2_ad;        // for 2 inch paper  used experience values
            public ushort gap2_ad;          // for 2 inch paper  used experience value 
            public ushort paper2_len;       // for 2 inch paper  used experience value
            public ushort gap2_len;         // for 2 inch paper  used experience value

            /* V2.1.2.9 AF V2 add start*/
            public byte pwm2_ratio;		    /*backLight power setting 0~70  0-100%  1-95%  2-90%  3-85%  4-80%....70-30%  (pwm_ratio-70)% AF V2*/
            public byte reserved1;  /*0xa5*/
            public ushort start_x_pos;      // 1.4M only.Revise start x_pos before PrintBitmapMonochrom 
            /// <summary>
            /// 123 inline bytes placed between start_x_pos and the speed fields. Shrinking it moves
            /// speed_type and everything after it, including cksum.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 123)]
            public byte[] reserved;
            public byte speed_type; /*0 fixed　1 Variable speed*/
            public byte speed_min;  /*低速打印时设置*/
            public byte speed_max;  /*AF V2 高速打印时设置*/
            public byte speed_step; /*AF V2 速度调节时步进值*/
            public byte ver_major;  /*软件更新后部分参数不适合，比如固定速度转变速度。通过该参数固化参数始终与实际固件相适应*/
            public byte ver_minor;
            /* V2.1.2.9 AF V2 add end*/
            public ushort cksum;	/*校验参数有效性*/
        }


        #endregion

        #endregion


        /// <summary>
        /// Queries each Wi-Fi setting in turn and shows the results in the form controls. A failed
        /// mode read ends the whole method. For every later field, a failed check only leaves that
        /// field's controls unchanged, and the next query still runs. Status messages show blue
        /// while a query is running and green when it succeeds.
        /// </summary>
        private void button_wifi_config_read_Click_action()
        {
            // SerialVailedCheck returning 0 means the channel cannot be used, so nothing is sent.
            if (0 == SerialVailedCheck())
            {
                return;
            }

            ShowStatusMessage(Properties.Resources.read_wifi_config, Color.FromArgb(0, 255, 0));

            int flag;
            // Three bytes fit a one-digit reply followed by CR LF, which is the shape the mode,
            // DHCP and suffix answers are read as.
            byte[] rd_digit = new byte[3];

            ShowStatusMessage(Properties.Resources.read_wifi_mode, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_mode, 0, GetVarCmd.getvar_wifi_mode.Length, GARVANEX_WRITE_TIME_OUT);
            flag = io.Read(rd_digit, 0, rd_digit.Length, GARVANEX_READ_TIME_OUT);
            // This is the only query that also needs a positive byte count from io.Read. Its
            // failure branch returns, so no later query is sent.
            if (Method.if_contains_0d0a(rd_digit, rd_digit.Length) && flag > 0)
            {
                // The first reply byte is an ASCII digit used directly as the list index. A reply
                // of 0x31 0x0D 0x0A gives 0x31 - 0x30 = 1, which selects the second item. A byte
                // below 0x30 would give a negative index.
                comboBox_wifi_mode.SelectedIndex = (rd_digit[0] - 0x30);
                ShowStatusMessage(Properties.Resources.read_wifi_mode_ok, Color.FromArgb(0, 255, 0));
            }
            else
            {
                ShowStatusMessage(Properties.Resources.read_param_err, Color.FromArgb(255, 0, 0));
                return;
            }

            // The buffer is zeroed before reuse, so bytes from the mode reply cannot satisfy the
            // next CR LF check.
            Array.Clear(rd_digit, 0, rd_digit.Length);
            ShowStatusMessage(Properties.Resources.read_wifi_dhcp, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_dhcp, 0, GetVarCmd.getvar_wifi_dhcp.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_digit, 0, rd_digit.Length, GARVANEX_READ_TIME_OUT);
            // Here only the CR LF test decides success; flag is assigned but not checked.
            if (Method.if_contains_0d0a(rd_digit, rd_digit.Length))
            {
                comboBox_wifi_dhcp.SelectedIndex = (rd_digit[0] - 0x30);
                ShowStatusMessage(Properties.Resources.read_wifi_dhcp_ok, Color.FromArgb(0, 255, 0));
            }


            Array.Clear(rd_digit, 0, rd_digit.Length);
            ShowStatusMessage(Properties.Resources.read_wifi_ap_suffix, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_suffix, 0, GetVarCmd.getvar_wifi_suffix.Length, GARVANEX_WRITE_TIME_OUT);
            // The byte count from io.Read is not kept for the suffix query.
            io.Read(rd_digit, 0, rd_digit.Length, GARVANEX_READ_TIME_OUT);

            if (Method.if_contains_0d0a(rd_digit, rd_digit.Length))
            {
                comboBox_wifi_ap_suffix.SelectedIndex = (rd_digit[0] - 0x30);
                ShowStatusMessage(Properties.Resources.read_wifi_ap_suffix_ok, Color.FromArgb(0, 255, 0));
            }
            


            // A 34-byte buffer shared by the SSID, password, IP, netmask, gateway and MAC replies.
            byte[] rd_data = new byte[34];

            ShowStatusMessage(Properties.Resources.read_wifi_ssid, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_ssid, 0, GetVarCmd.getvar_wifi_ssid.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_data, 0, rd_data.Length, GARVANEX_READ_TIME_OUT);
            if (Method.if_contains_0d0a(rd_data, rd_data.Length))
            {
                // Method.format_para_anscii processes the whole buffer before it is decoded with
                // the system default code page. TrimEnd then removes trailing NULs left in the
                // zero-filled tail of the new array.
                Method.format_para_anscii(rd_data, rd_data.Length);
                textBox_wifi_ssid.Text = System.Text.Encoding.Default.GetString(rd_data).TrimEnd('\0');
                ShowStatusMessage(Properties.Resources.read_wifi_ssid_ok, Color.FromArgb(0, 255, 0));

                Console.WriteLine("ssid text len {0:}", textBox_wifi_ssid.Text.Length);
            }


            ShowStatusMessage(Properties.Resources.read_wifi_password, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_pwd, 0, GetVarCmd.getvar_wifi_pwd.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_data, 0, rd_data.Length, GARVANEX_READ_TIME_OUT);
            if (Method.if_contains_0d0a(rd_data, rd_data.Length))
            {
                // The password reply goes through the same steps as the SSID: format the buffer,
                // decode it with the default code page, and trim trailing NULs.
                Method.format_para_anscii(rd_data, rd_data.Length);
                textBox_wifi_password.Text = System.Text.Encoding.Default.GetString(rd_data).TrimEnd('\0');
                ShowStatusMessage(Properties.Resources.read_wifi_password_ok, Color.FromArgb(0, 255, 0));

                Console.WriteLine("pwd text len {0:}", textBox_wifi_password.Text.Length);
            }
            // Zeroing here means the IP parse sees only the IP reply bytes.
            Array.Clear(rd_data, 0, rd_data.Length);

            ShowStatusMessage(Properties.Resources.read_wifi_ip, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_ipaddr, 0, GetVarCmd.getvar_wifi_ipaddr.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_data, 0, rd_data.Length, GARVANEX_READ_TIME_OUT);
            if (Method.if_contains_0d0a(rd_data, rd_data.Length))
            {
                // Each octet buffer holds four bytes, room for up to three digits with a NUL after
                // them. Octets are decoded separately and trimmed of trailing NULs, so the text
                // box for "10" gets a two-character string.
                byte[] ip_addr1 = new byte[4];
                byte[] ip_addr2 = new byte[4];
                byte[] ip_addr3 = new byte[4];
                byte[] ip_addr4 = new byte[4];
                Array.Clear(ip_addr1, 0, ip_addr1.Length);
                Array.Clear(ip_addr2, 0, ip_addr1.Length);
                Array.Clear(ip_addr3, 0, ip_addr1.Length);
                Array.Clear(ip_addr4, 0, ip_addr1.Length);
                Method.format_para_anscii(rd_data, rd_data.Length);

                // Method.ip_addr_convert fills the four octet buffers from the formatted reply.
                // Each buffer then goes to its own text box, from first octet to last.
                Method.ip_addr_convert(rd_data, rd_data.Length, ip_addr1, ip_addr2, ip_addr3, ip_addr4);
                textBox_wifi_ip1.Text = System.Text.Encoding.Default.GetString(ip_addr1).TrimEnd('\0');
                textBox_wifi_ip2.Text = System.Text.Encoding.Default.GetString(ip_addr2).TrimEnd('\0');
                textBox_wifi_ip3.Text = System.Text.Encoding.Default.GetString(ip_addr3).TrimEnd('\0');
                textBox_wifi_ip4.Text = System.Text.Encoding.Default.GetString(ip_addr4).TrimEnd('\0');
                ShowStatusMessage(Properties.Resources.read_wifi_ip_ok, Color.FromArgb(0, 255, 0));

                Console.WriteLine("ip text len {0:}", textBox_wifi_ip1.Text.Length);
            }
            Array.Clear(rd_data, 0, rd_data.Length);

            ShowStatusMessage(Properties.Resources.read_wifi_netmask, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_netmask, 0, GetVarCmd.getvar_wifi_netmask.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_data, 0, rd_data.Length, GARVANEX_READ_TIME_OUT);
            // The netmask reply is handled exactly like the IP reply, with its four parts going to
            // the mask text boxes.
            if (Method.if_contains_0d0a(rd_data, rd_data.Length))
            {
                byte[] ip_addr1 = new byte[4];
                byte[] ip_addr2 = new byte[4];
                byte[] ip_addr3 = new byte[4];
                byte[] ip_addr4 = new byte[4];
                Array.Clear(ip_addr1, 0, ip_addr1.Length);
                Array.Clear(ip_addr2, 0, ip_addr1.Length);
                Array.Clear(ip_addr3, 0, ip_addr1.Length);
                Array.Clear(ip_addr4, 0, ip_addr1.Length);
                Method.format_para_anscii(rd_data, rd_data.Length);

                Method.ip_addr_convert(rd_data, rd_data.Length, ip_addr1, ip_addr2, ip_addr3, ip_addr4);
                textBox_wifi_mask1.Text = System.Text.Encoding.Default.GetString(ip_addr1).TrimEnd('\0');
                textBox_wifi_mask2.Text = System.Text.Encoding.Default.GetString(ip_addr2).TrimEnd('\0');
                textBox_wifi_mask3.Text = System.Text.Encoding.Default.GetString(ip_addr3).TrimEnd('\0');
                textBox_wifi_mask4.Text = System.Text.Encoding.Default.GetString(ip_addr4).TrimEnd('\0');
                ShowStatusMessage(Properties.Resources.read_wifi_ip_ok, Color.FromArgb(0, 255, 0));
            }
            Array.Clear(rd_data, 0, rd_data.Length);

            ShowStatusMessage(Properties.Resources.read_wifi_gateway, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_gateway, 0, GetVarCmd.getvar_wifi_gateway.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_data, 0, rd_data.Length, GARVANEX_READ_TIME_OUT);
            // The gateway reply goes through the same four-part split, filling the gateway text
            // boxes.
            if (Method.if_contains_0d0a(rd_data, rd_data.Length))
            {
                byte[] ip_addr1 = new byte[4];
                byte[] ip_addr2 = new byte[4];
                byte[] ip_addr3 = new byte[4];
                byte[] ip_addr4 = new byte[4];
                Array.Clear(ip_addr1, 0, ip_addr1.Length);
                Array.Clear(ip_addr2, 0, ip_addr1.Length);
                Array.Clear(ip_addr3, 0, ip_addr1.Length);
                Array.Clear(ip_addr4, 0, ip_addr1.Length);
                Method.format_para_anscii(rd_data, rd_data.Length);

                Method.ip_addr_convert(rd_data, rd_data.Length, ip_addr1, ip_addr2, ip_addr3, ip_addr4);
                textBox_wifi_gateway1.Text = System.Text.Encoding.Default.GetString(ip_addr1).TrimEnd('\0');
                textBox_wifi_gateway2.Text = System.Text.Encoding.Default.GetString(ip_addr2).TrimEnd('\0');
                textBox_wifi_gateway3.Text = System.Text.Encoding.Default.GetString(ip_addr3).TrimEnd('\0');
                textBox_wifi_gateway4.Text = System.Text.Encoding.Default.GetString(ip_addr4).TrimEnd('\0');
                ShowStatusMessage(Properties.Resources.read_wifi_gateway_ok, Color.FromArgb(0, 255, 0));
            }
            Array.Clear(rd_data, 0, rd_data.Length);

            ShowStatusMessage(Properties.Resources.read_wifi_mac, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(GetVarCmd.getvar_wifi_mac, 0, GetVarCmd.getvar_wifi_mac.Length, GARVANEX_WRITE_TIME_OUT);
            flag=io.Read(rd_data, 0, rd_data.Length, GARVANEX_READ_TIME_OUT);
            // The MAC reply is split by Method.mac_convert into six 4-byte buffers, one per text
            // box.
            if (Method.if_contains_0d0a(rd_data, rd_data.Length))
            {
                byte[] mac_addr1 = new byte[4];
                byte[] mac_addr2 = new byte[4];
                byte[] mac_addr3 = new byte[4];
                byte[] mac_addr4 = new byte[4];
                byte[] mac_addr5 = new byte[4];
                byte[] mac_addr6 = new byte[4];
                Array.Clear(mac_addr1, 0, mac_addr1.Length);
                Array.Clear(mac_addr2, 0, mac_addr2.Length);
                Array.Clear(mac_addr3, 0, mac_addr3.Length);
                Array.Clear(mac_addr4, 0, mac_addr4.Length);
                Array.Clear(mac_addr5, 0, mac_addr5.Length);
                Array.Clear(mac_addr6, 0, mac_addr6.Length);
                Method.format_para_anscii(rd_data, rd_data.Length);

                Method.mac_convert(rd_data, rd_data.Length, mac_addr1, mac_addr2, mac_addr3, mac_addr4, mac_addr5, mac_addr6);
                textBox_wifi_mac1.Text = System.Text.Encoding.Default.GetString(mac_addr1).TrimEnd('\0');
                textBox_wifi_mac2.Text = System.Text.Encoding.Default.GetString(mac_addr2).TrimEnd('\0');
                textBox_wifi_mac3.Text = System.Text.Encoding.Default.GetString(mac_addr3).TrimEnd('\0');
                textBox_wifi_mac4.Text = System.Text.Encoding.Default.GetString(mac_addr4).TrimEnd('\0');
                textBox_wifi_mac5.Text = System.Text.Encoding.Default.GetString(mac_addr5).TrimEnd('\0');
                textBox_wifi_mac6.Text = System.Text.Encoding.Default.GetString(mac_addr6).TrimEnd('\0');
                ShowStatusMessage(Properties.Resources.read_wifi_mac_ok, Color.FromArgb(0, 255, 0));
            }

            // This closing message is reached whenever the mode read succeeded, even if later
            // fields failed their checks.
            ShowStatusMessage(Properties.Resources.read_wifi_config_ok, Color.FromArgb(0, 128, 0));
        }
        /// <summary>
        /// Sends one set command for each Wi-Fi field that has a value in the form. Every frame is
        /// the command prefix, an opening quote, the value bytes, a closing quote, then CR LF. The
        /// method only writes and reads no replies, so it cannot confirm any value the device
        /// accepted.
        /// </summary>
        private void button_wifi_config_write_Click_action()
        {
            // Nothing is written unless SerialVailedCheck returns nonzero.
            if (0 == SerialVailedCheck())
            {
                return;
            }

            ShowStatusMessage(Properties.Resources.write_wifi_config, Color.FromArgb(0, 255, 0));

            // Every frame is built in data_buf. The prefix length, two quotes, the value bytes and
            // CR LF together must fit in 132 bytes, or the copy or indexer throws.
            byte[] data_buf = new byte[132];
            byte[] tmp_array = new byte[34];
            int len;
            // SelectedIndex is -1 when nothing is chosen, and in that case the mode command is not
            // sent.
            if (comboBox_wifi_mode.SelectedIndex >= 0)
            {
                ShowStatusMessage(Properties.Resources.write_wifi_mode, Color.FromArgb(0, 0, 255));
                Array.Clear(data_buf, 0, data_buf.Length);
                len = 0;
                Array.Copy(SetVarCmd.setvar_wifi_mode, 0, data_buf, len, SetVarCmd.setvar_wifi_mode.Length);
                len += SetVarCmd.setvar_wifi_mode.Length;
                data_buf[len++] = (byte)'"';
                // The index is sent as one ASCII digit. Index 2 becomes 0x32, so the frame ends
                // with '"', '2', '"', 0x0D, 0x0A, and len is the prefix length plus 5.
                data_buf[len++] = (byte)(comboBox_wifi_mode.SelectedIndex + 0x30);
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                io.SkipAvailable();
                // Only len bytes are written, so the zeroed tail of data_buf is never sent.
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }


            if (comboBox_wifi_dhcp.SelectedIndex >= 0)
            {
                ShowStatusMessage(Properties.Resources.write_wifi_dhcp, Color.FromArgb(0, 0, 255));
                Array.Clear(data_buf, 0, data_buf.Length);
                len = 0;
                Array.Copy(SetVarCmd.setvar_wifi_dhcp, 0, data_buf, len, SetVarCmd.setvar_wifi_dhcp.Length);
                len += SetVarCmd.setvar_wifi_dhcp.Length;
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)(comboBox_wifi_dhcp.SelectedIndex + 0x30);
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                io.SkipAvailable();
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }
            else
            {
                // Of the three list fields, only DHCP shows a status message when nothing is
                // selected.
                ShowStatusMessage(Properties.Resources.write_wifi_dhcp_empty, Color.FromArgb(0, 0, 255));
            }


            if (comboBox_wifi_ap_suffix.SelectedIndex >= 0)
            {
                ShowStatusMessage(Properties.Resources.write_wifi_ap_suffix, Color.FromArgb(0, 0, 255));
                Array.Clear(data_buf, 0, data_buf.Length);
                len = 0;
                Array.Copy(SetVarCmd.setvar_wifi_suffix, 0, data_buf, len, SetVarCmd.setvar_wifi_suffix.Length);
                len += SetVarCmd.setvar_wifi_suffix.Length;
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)(comboBox_wifi_ap_suffix.SelectedIndex + 0x30);
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                io.SkipAvailable();
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }


            // The SSID command is sent only when the text box is not empty.
            if (textBox_wifi_ssid.Text != "")
            {
                Array.Clear(data_buf, 0, data_buf.Length);
                Array.Clear(tmp_array, 0, tmp_array.Length);
                len = 0;
                int byte_len = 0;
                Array.Copy(SetVarCmd.setvar_wifi_ssid, 0, data_buf, len, SetVarCmd.setvar_wifi_ssid.Length);
                len += SetVarCmd.setvar_wifi_ssid.Length;
                data_buf[len++] = (byte)'"';
                // tmp_array is replaced by the encoded text, so its length follows the SSID rather
                // than the 34 bytes it was created with.
                tmp_array = System.Text.Encoding.Default.GetBytes(textBox_wifi_ssid.Text);
                // The count from Method.GetNonEmptyCount, not the array length, decides how many
                // encoded bytes are copied into the frame.
                byte_len = Method.GetNonEmptyCount(tmp_array);

                Array.Copy(tmp_array, 0, data_buf, len, byte_len);
                len += byte_len;
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                ShowStatusMessage(Properties.Resources.write_wifi_ssid, Color.FromArgb(0, 0, 255));
                io.SkipAvailable();
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }

            // The password command is sent every time. An empty box still produces a frame with
            // two adjacent quotes between the prefix and CR LF.
            Array.Clear(data_buf, 0, data_buf.Length);
            Array.Clear(tmp_array, 0, tmp_array.Length);
            len = 0;
            int byte_len_2 = 0;
            Array.Copy(SetVarCmd.setvar_wifi_pwd, 0, data_buf, len, SetVarCmd.setvar_wifi_pwd.Length);
            len += SetVarCmd.setvar_wifi_pwd.Length;
            data_buf[len++] = (byte)'"';
            tmp_array = System.Text.Encoding.Default.GetBytes(textBox_wifi_password.Text);
            byte_len_2 = Method.GetNonEmptyCount(tmp_array);
            Array.Copy(tmp_array, 0, data_buf, len, byte_len_2);
            len += byte_len_2;
            data_buf[len++] = (byte)'"';
            data_buf[len++] = (byte)'\r';
            data_buf[len++] = (byte)'\n';
            ShowStatusMessage(Properties.Resources.write_wifi_password, Color.FromArgb(0, 0, 255));
            io.SkipAvailable();
            io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);


            // An IP is sent only when all four octet boxes hold text.
            if ((textBox_wifi_ip1.Text != "") && (textBox_wifi_ip2.Text != "") && (textBox_wifi_ip3.Text != "") && (textBox_wifi_ip4.Text != ""))
            {
                Array.Clear(data_buf, 0, data_buf.Length);
                len = 0;
                int byte_len3 = 0;
                Array.Copy(SetVarCmd.setvar_wifi_ipaddr, 0, data_buf, len, SetVarCmd.setvar_wifi_ipaddr.Length);
                len += SetVarCmd.setvar_wifi_ipaddr.Length;
                data_buf[len++] = (byte)'"';
                string str = textBox_wifi_ip1.Text.Replace("\0", "") + "."
                    + textBox_wifi_ip2.Text.Replace("\0", "") + "."
                    + textBox_wifi_ip3.Text.Replace("\0", "") + "."
                    + textBox_wifi_ip4.Text;
                tmp_array = System.Text.Encoding.Default.GetBytes(str);
                byte_len3 = Method.GetNonEmptyCount(tmp_array);

                Array.Copy(tmp_array, 0, data_buf, len, byte_len3);
                len += byte_len3;
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                ShowStatusMessage(Properties.Resources.write_wifi_ip, Color.FromArgb(0, 0, 255));
                io.SkipAvailable();
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }


            // The netmask frame is built like the IP frame from the four mask boxes, and only when
            // all of them hold text.
            if ((textBox_wifi_mask1.Text != "") && (textBox_wifi_mask2.Text != "") && (textBox_wifi_mask3.Text != "") && (textBox_wifi_mask4.Text != ""))
            {
                Array.Clear(data_buf, 0, data_buf.Length);
                Array.Clear(tmp_array, 0, tmp_array.Length);
                len = 0;
                int byte_len4 = 0;
                Array.Copy(SetVarCmd.setvar_wifi_netmask, 0, data_buf, len, SetVarCmd.setvar_wifi_netmask.Length);
                len += SetVarCmd.setvar_wifi_netmask.Length;
                data_buf[len++] = (byte)'"';
                string str = textBox_wifi_mask1.Text.Replace("\0", "") + "."
                    + textBox_wifi_mask2.Text.Replace("\0", "") + "."
                    + textBox_wifi_mask3.Text.Replace("\0", "") + "."
                    + textBox_wifi_mask4.Text;
                tmp_array = System.Text.Encoding.Default.GetBytes(str);
                byte_len4 = Method.GetNonEmptyCount(tmp_array);

                Array.Copy(tmp_array, 0, data_buf, len, byte_len4);
                len += byte_len4;
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                ShowStatusMessage(Properties.Resources.write_wifi_netmask, Color.FromArgb(0, 0, 255));
                io.SkipAvailable();
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }


            // The gateway frame follows the same dotted-join rule, using the four gateway boxes.
            if ((textBox_wifi_gateway1.Text != "") && (textBox_wifi_gateway2.Text != "") && (textBox_wifi_gateway3.Text != "") && (textBox_wifi_gateway4.Text != ""))
            {
                Array.Clear(data_buf, 0, data_buf.Length);
                Array.Clear(tmp_array, 0, tmp_array.Length);
                len = 0;
                int byte_len5 = 0;
                Array.Copy(SetVarCmd.setvar_wifi_gateway, 0, data_buf, len, SetVarCmd.setvar_wifi_gateway.Length);
                len += SetVarCmd.setvar_wifi_gateway.Length;
                data_buf[len++] = (byte)'"';
                string str = textBox_wifi_gateway1.Text.Replace("\0", "") + "."
                    + textBox_wifi_gateway2.Text.Replace("\0", "") + "."
                    + textBox_wifi_gateway3.Text.Replace("\0", "") + "."
                    + textBox_wifi_gateway4.Text;
                tmp_array = System.Text.Encoding.Default.GetBytes(str);
                byte_len5 = Method.GetNonEmptyCount(tmp_array);

                Array.Copy(tmp_array, 0, data_buf, len, byte_len5);
                len += byte_len5;
                data_buf[len++] = (byte)'"';
                data_buf[len++] = (byte)'\r';
                data_buf[len++] = (byte)'\n';
                ShowStatusMessage(Properties.Resources.write_wifi_gateway, Color.FromArgb(0, 0, 255));
                io.SkipAvailable();
                io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
            }

            // When factory_start is set, setvar_factory_open is sent first and
            // setvar_factory_close last. Both are sent even if a MAC box is empty and no MAC frame
            // goes out between them.
            if (factory_start)
            {
                io.Write(SetVarCmd.setvar_factory_open, 0, SetVarCmd.setvar_factory_open.Length, GARVANEX_WRITE_TIME_OUT);
                // All six MAC boxes must hold text before the MAC frame is built.
                if (((textBox_wifi_mac1.Text != "") && (textBox_wifi_mac2.Text != "") && (textBox_wifi_mac3.Text != "") && (textBox_wifi_mac4.Text != "") && (textBox_wifi_mac5.Text != "") && (textBox_wifi_mac6.Text != "")) == true)
                {
                    Array.Clear(data_buf, 0, data_buf.Length);
                    Array.Clear(tmp_array, 0, tmp_array.Length);
                    len = 0;
                    int byte_len5 = 0;
                    Array.Copy(SetVarCmd.setvar_wifi_mac, 0, data_buf, len, SetVarCmd.setvar_wifi_mac.Length);
                    len += SetVarCmd.setvar_wifi_mac.Length;
                    data_buf[len++] = (byte)'"';
                    // The six parts are joined with colons, and the first five are upper-cased
                    // with NULs removed. Boxes holding "aa", "bb", "cc", "dd", "ee" and "FF" give
                    // "AA:BB:CC:DD:EE:FF", 17 bytes.
                    string mac_str = textBox_wifi_mac1.Text.Replace("\0", "").ToUpper() + ":"
                        + textBox_wifi_mac2.Text.Replace("\0", "").ToUpper() + ":"
                        + textBox_wifi_mac3.Text.Replace("\0", "").ToUpper() + ":"
                        + textBox_wifi_mac4.Text.Replace("\0", "").ToUpper() + ":"
                        + textBox_wifi_mac5.Text.Replace("\0", "").ToUpper() + ":"
                        + textBox_wifi_mac6.Text;
                    tmp_array = System.Text.Encoding.Default.GetBytes(mac_str);
                    byte_len5 = Method.GetNonEmptyCount(tmp_array);
                    Array.Copy(tmp_array, 0, data_buf, len, byte_len5);
                    // Writes the MAC string's character count and copied byte count to the console
                    // before it is framed.
                    Console.WriteLine("mac_str {0:} {1:}:" + mac_str, mac_str.Length, byte_len5);
                    len += byte_len5;
                    data_buf[len++] = (byte)'"';
                    data_buf[len++] = (byte)'\r';
                    data_buf[len++] = (byte)'\n';
                    ShowStatusMessage(Properties.Resources.write_wifi_mac, Color.FromArgb(0, 0, 255));
                    io.SkipAvailable();
                    io.Write(data_buf, 0, len, GARVANEX_WRITE_TIME_OUT);
                }
                io.Write(SetVarCmd.setvar_factory_close, 0, SetVarCmd.setvar_factory_close.Length, GARVANEX_WRITE_TIME_OUT);
            }

            // This closing message appears whenever the validity check passed, whatever fields
            // were skipped.
            ShowStatusMessage(Properties.Resources.write_wifi_config_ok, Color.FromArgb(0, 128, 0));
        }
    }
}
