/*
 * Manages the printer tool's connection layer on the main form: it finds COM ports and USB
 * printers at load, lets the user pick COM, USB or TCP, opens and closes the shared io channel,
 * and switches the UI between a connected and a disconnected layout. sys_op.port_name records the
 * chosen transport, and sys_op.port_open holds the link state as the string "OPEN", "CLOSE" or
 * "MASS". WaitClosePortAction and WaitOpenPortAction are the two methods that build the connected
 * and disconnected layouts, and most paths call one of them right after io opens or closes. A TCP
 * link also gets a keep-alive wrapper whose disconnect callback tears the link down on the UI
 * thread. The file also holds CRC-16 and bitmap-reshaping helpers and many button handlers that
 * only forward to *_action methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using NativeIOCSharp;
using System.Media;
using System.Net.Sockets;

namespace tools
{
    public partial class Form1 : Form
    {
        //COM端口检测
        private int com_port_detect()
        {
            // Rebuilds the port list from SerialPort.GetPortNames and stores the count in
            // sys_op.serialcnts, cast to byte. When any port exists, it preselects the first port
            // and the first baud rate entry. It returns the number of listed ports. If anything
            // throws, an ERROR box is shown and whatever count the list holds at that point is
            // returned, for example 0 if the failure came before any port was added.
            try
            {
                //清空COM列表框，准备重构
                comboBox_port.Items.Clear();

                //重构COM可用端口列表
                foreach (string s in SerialPort.GetPortNames())
                {
                    comboBox_port.Items.Add(s);
                }

                //判断取到的列表是否为空
                if (comboBox_port.Items.Count == 0)
                {
                    sys_op.serialcnts = 0;
                }
                else
                {
                    sys_op.serialcnts = (byte)comboBox_port.Items.Count;
                    // Setting SelectedIndex on comboBox_rate needs at least one rate entry already
                    // in that list; otherwise it throws and the catch below reports it.
                    comboBox_port.SelectedIndex = 0;
                    comboBox_rate.SelectedIndex = 0;
                }
            }
            catch
            {
                MessageBox.Show("ERROR");
            }
            return comboBox_port.Items.Count;
        }
        // 在适当的时候调用这个方法来检查命令行参数
        private bool factory_start_detect()
        {
            // GetCommandLineArgs includes the program path as its first element. Every element is
            // echoed to the console, and only an exact, case-sensitive "--factory" turns factory
            // mode on. This loop only sets factory_start to true, never back to false.
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            Console.WriteLine("commandLineArgs start");
            foreach (string arg in commandLineArgs)
            {
                Console.WriteLine(arg);
                if (arg.Length > 1)
                {
                    if (arg == "--factory")
                    {
                        Console.WriteLine("工厂启动...");
                        factory_start = true;
                    }
                }
            }
            // Factory mode appends "(Factory)" to the title, selects the second Raster entry, and
            // makes the info group and the six Wi-Fi MAC boxes editable. Otherwise the printer
            // info tab is detached by clearing its Parent, which takes it off the form, and Raster
            // selects its first entry.
            if (factory_start)
            {
                this.Text = this.Text + "(Factory)";
                //===Raster Mode
                Raster.SelectedIndex = 1;
                groupBox_tabpage_info.Enabled = true;
                textBox_wifi_mac1.ReadOnly = false;
                textBox_wifi_mac2.ReadOnly = false;
                textBox_wifi_mac3.ReadOnly = false;
                textBox_wifi_mac4.ReadOnly = false;
                textBox_wifi_mac5.ReadOnly = false;
                textBox_wifi_mac6.ReadOnly = false;
            }
            else {
                //删除客户模式打印机信息，工厂模式参数在带打印机信息的位置
                tabPage_printer_inf.Parent = null;
                Raster.SelectedIndex = 0;
            }

            // Form1_Load calls this for its side effects and does not use the returned flag.
            return factory_start;
        }

        //GUI初始化
        private void Form1_Load(object sender, EventArgs e)
        {
            // Runs once when the form first loads. USB notification is registered and the COM
            // ports and factory flag are detected before the USB scans. Mass-storage detection
            // runs next via jl_usb_mass_detect(true), and only when it reports false is the
            // printer-class USB scan run. sys_op.port_name is set to "USB" further down, after
            // these calls, so any value they stored there is overwritten.
            Main_Form_Start();
            //窗体启动时自动调用此函数，第一次打开窗口时的初始化内容
            RegisterUsbPrinterNotification();//注册USB
            com_port_detect();//检测COM口是否有效
            factory_start_detect();

            if (!jl_usb_mass_detect(true)) {
                usb_print_support_port_detect();
            }
            // The status strip starts with the current time and a red disconnected label until a
            // link opens.
            StripStatus_date.Text = DateTime.Now.ToString();
            StripStatus_info.Text = tools.Properties.Resources.label_connect_disconnect;
            StripStatus_info.ForeColor = Color.Red;

            //创造一个系统日期刷新事件，每过一秒刷新一次，也就一位规律的刷新日期
            timer_date.Enabled = true;
            // Interval is in milliseconds, so 1000 gives one tick per second for the date display.
            timer_date.Interval = 1000;

            //全部自己私有的操作参数的初始化
            sys_op.mode = "";
            sys_op.state = "";
            // file_bin is allocated once here at FILE_TEMP_SIZE bytes.
            sys_op.file_bin = new byte[FILE_TEMP_SIZE];

            //初始化编程命令 MP320参考打印机 USB协议模式M2串口模式
            sys_op.program_cmd = new byte[10];
            // program_cmd and font_cmd are 10-byte sequences built here that share their first
            // nine bytes and differ only in the last byte.
            sys_op.program_cmd[0] = 0x12;
            sys_op.program_cmd[1] = 0xB9;
            sys_op.program_cmd[2] = 0xA4;
            sys_op.program_cmd[3] = 0xB3;
            sys_op.program_cmd[4] = 0xCC;
            sys_op.program_cmd[5] = 0xC3;
            sys_op.program_cmd[6] = 0xFC;
            sys_op.program_cmd[7] = 0xC1;
            sys_op.program_cmd[8] = 0xEE;
            sys_op.program_cmd[9] = 0x46;

            //初始化字库下载命令 
            sys_op.font_cmd = new byte[10];
            sys_op.font_cmd[0] = 0x12;
            sys_op.font_cmd[1] = 0xB9;
            sys_op.font_cmd[2] = 0xA4;
            sys_op.font_cmd[3] = 0xB3;
            sys_op.font_cmd[4] = 0xCC;
            sys_op.font_cmd[5] = 0xC3;
            sys_op.font_cmd[6] = 0xFC;
            sys_op.font_cmd[7] = 0xC1;
            sys_op.font_cmd[8] = 0xEE;
            sys_op.font_cmd[9] = 0x4F;

            //默认模式为USB连接
            sys_op.port_name = "USB";

            // If a detection step above left port_open as "MASS", the connected layout is applied
            // at once so the buttons match. Any other value is forced to "CLOSE", the state that
            // the connect button and SerialVailedCheck treat as idle.
            if (sys_op.port_open == "MASS")
            {
                //调用一次关闭发送函数设置串口全部按钮显示
                WaitClosePortAction();
            }
            else
            {
                sys_op.port_open = "CLOSE";
            }
            //隐藏PS2按钮

            groupBox_ps2_mode.Visible = false;
        }
        /// <summary>
        /// Routes WM_DEVICE_CHANGE events for USB arrival, removal-complete and device-node change
        /// to their handlers, logging each to the console; other event codes fall through.
        /// base.WndProc is always called afterwards, so the form still processes every message,
        /// including those acted on here.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICE_CHANGE)
            {
                switch (m.WParam.ToInt32())
                {
                    case DBT_DEVICEARRIVAL:
                        Console.WriteLine("USB设备插入");
                        DBT_DEVICEARRIVAL_ACTION(ref m);
                        break;
                    case DBT_DEVICE_REMOVE_COMPLETE:
                        Console.WriteLine("USB设备拔出");
                        DBT_DEVICE_REMOVE_COMPLETE_ACTION(ref m);
                        break;
                    case DBT_DEVNODES_CHANGED:
                        Console.WriteLine("USB设备状态变化");
                        DBT_DEVNODES_CHANGED_ACTION(ref m);
                        break;
                    default:
                    break;
                }
            }
            base.WndProc(ref m);
        }
        //系统日期刷新
        private void timer_data_Tick(object sender, EventArgs e)
        {
            // Runs on each timer tick; DateTime.Now.ToString uses the current culture's default
            // date and time format.
            StripStatus_date.Text = DateTime.Now.ToString(); ;
        }
        //获取网络连接状态
        public bool IsSocketConnected(Socket socket)
        {
            // Poll with a zero timeout returns at once; in read mode it is true when data is
            // waiting or when the peer has closed or reset the connection. Readable with zero
            // Available bytes therefore means closed and gives false: a peer that shut down makes
            // Poll true and Available 0. When nothing is readable, the result falls back to
            // socket.Connected. Any exception, including one from a null or disposed socket, gives
            // false.
            try
            {
                if (socket.Poll(0, SelectMode.SelectRead))
                {
                    int bytes = socket.Available; // 检查可读字节数
                    return bytes > 0; // 如果bytes > 0，连接仍然活跃
                }
                else
                {
                    // 检查连接是否已断开
                    return socket.Connected;
                }
            }
            catch
            {
                // 打印端口已经断开
                return false;
            }

        }
        //检测串口状态是否正常 0异常，1正常
        public int SerialVailedCheck()
        {
            // Returns 1 only when port_open is "OPEN". A "CLOSE" state also resets the UI to the
            // disconnected layout before returning 0. "MASS" or any other value returns 0 and
            // leaves the UI as it is.
            if (sys_op.port_open == "OPEN")
                return 1;
            else
            {
                if (sys_op.port_open=="CLOSE")
                {
                    WaitOpenPortAction();
                }
                return 0;
            }
        }
        //串口连接时提示
        private void WaitOpenPortAction()
        {
           // Puts the form in the disconnected layout: the connect button shows its connect
           // caption, every function button that needs a live link is disabled, open_name is
           // cleared and the transport selectors are unlocked.
           button_connect.Text = tools.Properties.Resources.button_connect_connect;//按钮显示
            comboBox_port.Enabled = true;
            comboBox_rate.Enabled = true;

            button_update.Enabled = false;
            button_font_dw.Enabled = false;
            button_save_cfg.Enabled = false;
            button_bitmap_download.Enabled = false;
            button_write_inf.Enabled = false;
            button_prn_bitmap.Enabled = false;
            button_logo_down.Enabled = false;
            button_logo_prn.Enabled = false;

            button_read_inf.Enabled = false;
            button_reset_factory.Enabled = false;
            button_read_cfg.Enabled = false;
            button_testpage.Enabled = false;
            button_fontcrc.Enabled = false;
            button_label_calibration.Enabled = false;
            button_factory_update.Enabled = false;
            button_module.Enabled = false;
            button_black.Enabled = false;
            button_ratio_12_5.Enabled = false;
            button_max_width.Enabled = false;
            button_sendfile.Enabled = false;
            button_usb_update.Enabled = false;
            button_rastar_print.Enabled = false;
            button_printer_reset.Enabled = false;

            button_del_dump.Enabled = false;
            button_into_dump_mode.Enabled = false;
            button_dump_file_read.Enabled = false;
            // WaitClosePortAction sets open_name again for COM and USB links when the next
            // connection opens.
            sys_op.open_name = null;
            
            // The PS2 group is enabled here while disconnected, whereas WaitClosePortAction
            // enables it only for a COM link.
            groupBox_ps2_mode.Enabled = true;

            button_read_volume.Enabled = false;
            button_write_volume.Enabled = false;
            button_print_offset_read.Enabled = false;
            button_tear_offset_read.Enabled = false;
            button_print_offset_write.Enabled = false;
            button_tear_offset_write.Enabled = false;

            button_soft_ver_read.Enabled = false;
            button_line_dpi.Enabled = false;
            button_font_en_read.Enabled = false;
            button_font_en_write.Enabled = false;
            button_line_heigh_read.Enabled = false;
            button_line_heigh_write.Enabled = false;
            button_param_papertype_read.Enabled = false;
            button_param_papertype_write.Enabled = false;
            button_bm_setting_read.Enabled = false;
            button_bm_setting_write.Enabled = false;

            button_Excessive_Top_Margin_Read.Enabled = false;
            button_Excessive_Top_Margin_Write.Enabled = false;
            button_Excessive_Bottom_Margin_Read.Enabled = false;
            Excessive_Bottom_Margin_Write.Enabled = false;
            button_Barcode_Height_Read.Enabled = false;
            button_Barcode_Height_Write.Enabled = false;
            button_Line_Spacing_Read.Enabled = false;
            button_Line_Spacing_Write.Enabled = false;
            button_Line_Feeds_Read.Enabled = false;
            button_Line_Feeds_Write.Enabled = false;
            button_param_charspace_read.Enabled = false;
            button_param_charspace_write.Enabled = false;
            button_wifi_config_read.Enabled = false;
            button_wifi_config_write.Enabled = false;

            button_express_mode_read.Enabled = false;
            button_express_mode_write.Enabled = false;
            button_auto_feed_read.Enabled = false;
            button_auto_feed_write.Enabled = false;
            button_queue_setting.Enabled = false;
            button_queue_set_time.Enabled = false;
            button_queue_edit.Enabled = false;
            // 串口连接接口
            radioButton_com.Enabled = true;
            radioButton_usb.Enabled = true;
            radioButton_tcp.Enabled = true;
            // Only the inputs matching the checked transport are enabled: the COM port and rate
            // lists, the USB device list, or the four IP octet boxes.
            if (radioButton_com.Checked)
            {
                comboBox_port.Enabled = true;
                comboBox_rate.Enabled = true;

                comboBox_usbenum.Enabled = false;

                textBox_ip1.Enabled = false;
                textBox_ip2.Enabled = false;
                textBox_ip3.Enabled = false;
                textBox_ip4.Enabled = false;
            }
            if (radioButton_usb.Checked)
            {
                comboBox_usbenum.Enabled = true;

                comboBox_port.Enabled = false;
                comboBox_rate.Enabled = false;

                textBox_ip1.Enabled = false;
                textBox_ip2.Enabled = false;
                textBox_ip3.Enabled = false;
                textBox_ip4.Enabled = false;
            }
            if (radioButton_tcp.Checked)
            {
                textBox_ip1.Enabled = true;
                textBox_ip2.Enabled = true;
                textBox_ip3.Enabled = true;
                textBox_ip4.Enabled = true;

                comboBox_usbenum.Enabled = false;

                comboBox_port.Enabled = false;
                comboBox_rate.Enabled = false;
            }
            //工厂模式隐藏
            groupBox_factory.Enabled = false;

            // A mass-storage link, or an update still in its command phase, keeps a green mass
            // status and returns early. On this path port_open is not changed to "CLOSE" and keeps
            // its previous value.
            if ((sys_op.port_open == "MASS")|| (update_state == UPDATE_SEND_CMD))
            {
                StripStatus_info.Text = tools.Properties.Resources.label_connect_mass;
                StripStatus_info.ForeColor = Color.Green;

                label_connect.Text = tools.Properties.Resources.label_connect_mass;
                label_connect.ForeColor = Color.Green;
                //正在更新标志
                return;
            }
            // Once firmware data has been sent, update_state returns to UPDATE_EMPTY and the
            // status strip text is left as it is, though label_connect still turns red below. In
            // every other case the status strip shows the red disconnected text.
            if (update_state == UPDATE_SEND_FIRMWARE_DATA)
            {
                update_state = UPDATE_EMPTY;
            }
            else
            {

                StripStatus_info.Text = tools.Properties.Resources.label_connect_disconnect;
                StripStatus_info.ForeColor = Color.Red;
            }


            label_connect.Text = tools.Properties.Resources.label_connect_disconnect;
            label_connect.ForeColor = Color.Red;
            // Set last, so every path that gets this far ends in "CLOSE", the state
            // button_connect_Click needs before it opens a USB device.
            sys_op.port_open = "CLOSE";
        }
        //串口断开时提示
        private void WaitClosePortAction()
        {
            // Puts the form in the connected layout, the counterpart of WaitOpenPortAction: the
            // connect button shows its disconnect caption, the port lists lock and the
            // link-dependent buttons are enabled.
            Console.WriteLine("WaitClosePortAction");
            button_connect.Text = tools.Properties.Resources.button_connect_disconnect;//按钮显示
            comboBox_port.Enabled = false;
            comboBox_rate.Enabled = false;

            //允许其它功能代码
            button_update.Enabled = true;
            button_font_dw.Enabled = true;
            button_save_cfg.Enabled = true;
            button_write_inf.Enabled = true;
            button_prn_bitmap.Enabled = true;

            button_read_inf.Enabled = true;
            button_reset_factory.Enabled = true;
            button_read_cfg.Enabled = true;
            button_testpage.Enabled = true;
            button_fontcrc.Enabled = true;
            button_label_calibration.Enabled = true;
            button_factory_update.Enabled = true;
            button_usb_update.Enabled = true;
            button_printer_reset.Enabled = true;

            button_read_volume.Enabled = true;
            button_write_volume.Enabled = true;
            button_print_offset_read.Enabled = true;
            button_tear_offset_read.Enabled = true;
            button_print_offset_write.Enabled = true;
            button_tear_offset_write.Enabled = true;

            button_soft_ver_read.Enabled = true;
            button_line_dpi.Enabled = true;
            button_font_en_read.Enabled = true;
            button_font_en_write.Enabled = true;
            button_line_heigh_read.Enabled = true;
            button_line_heigh_write.Enabled = true;
            button_param_papertype_read.Enabled = true;
            button_param_papertype_write.Enabled = true;
            button_bm_setting_read.Enabled = true;
            button_bm_setting_write.Enabled = true;

            button_Excessive_Top_Margin_Read.Enabled = true;
            button_Excessive_Top_Margin_Write.Enabled = true;
            button_Excessive_Bottom_Margin_Read.Enabled = true;
            Excessive_Bottom_Margin_Write.Enabled = true;
            button_Barcode_Height_Read.Enabled = true;
            button_Barcode_Height_Write.Enabled = true;
            button_Line_Spacing_Read.Enabled = true;
            button_Line_Spacing_Write.Enabled = true;
            button_Line_Feeds_Read.Enabled = true;
            button_Line_Feeds_Write.Enabled = true;
            button_param_charspace_read.Enabled = true;
            button_param_charspace_write.Enabled = true;
            button_wifi_config_read.Enabled = true;
            button_wifi_config_write.Enabled = true;
            button_express_mode_read.Enabled = true;
            button_express_mode_write.Enabled = true;
            button_auto_feed_read.Enabled = true;
            button_auto_feed_write.Enabled = true;
            button_queue_setting.Enabled = true;
            button_queue_set_time.Enabled = true;
            button_queue_edit.Enabled = true;

            // Some buttons also need local content. Logo download and save need a loaded picture,
            // bitmap download needs at least one listed bitmap, raster print needs non-empty
            // raster text, and dump file read needs a save path. When the content is missing these
            // keep their previous state, except raster print, which is explicitly disabled.
            if (pictureBox_logo.Image != null)
            {
                button_logo_down.Enabled = true;
                button_logo_save.Enabled = true;
            }
            button_logo_prn.Enabled = true;
            if (listBox_bitmap.Items.Count >= 1)
            {
                button_bitmap_download.Enabled = true;
            }
            
            //允许工厂模式方法操作
            button_module.Enabled = true;
            button_black.Enabled = true;
            button_ratio_12_5.Enabled = true;
            button_max_width.Enabled = true;
            button_sendfile.Enabled = true;

            //允许格式发射测试代码开始
            if (textBox_raster.Text != "")
            {
                button_rastar_print.Enabled = true;
            }
            else
                button_rastar_print.Enabled = false;
            //允许格式发射测试代码结束

            if (sys_op.port_open == "MASS")
            {
                // A "MASS" link keeps its state and shows the mass label. Any other link is marked
                // "OPEN" in the else branch, and SerialVailedCheck and the handshake loop test for
                // that value.
                StripStatus_info.Text = tools.Properties.Resources.label_connect_mass;
                label_connect.Text = tools.Properties.Resources.label_connect_mass;
            }
            else
            {
                StripStatus_info.Text = tools.Properties.Resources.label_connect_connect;
                label_connect.Text = tools.Properties.Resources.label_connect_connect;
                sys_op.port_open = "OPEN";
            }
            StripStatus_info.ForeColor = Color.Green;
            label_connect.ForeColor = Color.Green;

            // 串口连接接口
            radioButton_com.Enabled = false;
            // The transport radios, the USB list and the IP boxes are locked while linked, so the
            // transport cannot change under an open io.
            radioButton_usb.Enabled = false;
            comboBox_usbenum.Enabled = false;
            radioButton_tcp.Enabled = false;
            textBox_ip1.Enabled = false;
            textBox_ip2.Enabled = false;
            textBox_ip3.Enabled = false;
            textBox_ip4.Enabled = false;


            button_del_dump.Enabled = true;
            button_into_dump_mode.Enabled = true;
            if (textBox_save_path.Text != "")
            {
                button_dump_file_read.Enabled = true;
            }
            // groupBox_factory is enabled only for a COM link. port_name and open_name are taken
            // from the checked radio for COM and USB; with TCP checked, both keep their previous
            // values, port_name being "TCP" from its radio handler.
            if (radioButton_com.Checked)
            {
                groupBox_factory.Enabled = true;
                sys_op.port_name = "COM";
                sys_op.open_name = comboBox_port.Text;
            }

            if (radioButton_usb.Checked)
            {
                sys_op.port_name = "USB";
                sys_op.open_name = comboBox_usbenum.Text;
            }
            //PS2模式的button行为
            if (sys_op.port_name=="COM")
            {
                // The PS2 group follows port_name after the update above, so it is enabled only
                // for COM.
                groupBox_ps2_mode.Enabled = true;
            }
            else
            {
                groupBox_ps2_mode.Enabled = false;
            }
        }
        /// <summary>
        /// Derives a 4-byte check value from the first four bytes of input into output[0..3], so
        /// both arrays need at least four elements. One of four seeds is chosen from the input:
        /// input0 is the byte sum, and input1 packs b0^b3 in the high byte and b1^b2 in the low
        /// byte. For {1,2,3,4}, input0 = 10 and input1 = 0x0501; 10 ^ 0x0501 = 0x050B, and 0x050B %
        /// 4 = 3, which selects seed 0xdb.
        /// </summary>
        private void CommCheckCrc16(byte[] input, byte[] output)
        {
            //定义select CRC16, 0~3 种类型
            ushort[] crc_seeds = new ushort[4] { 0xda, 0xde, 0xf5, 0xdb };
            ushort sele, crc, input0, input1;

            //取I0~I3 ADD
            input0 = (ushort)(input[0] + input[1] + input[2] + input[3]);
            //XOR I0~I1, I2~I3
            input1 = (ushort)(((input[0] ^ input[3]) << 8) | (input[1] ^ input[2]));
            //select CRC16
            sele = (ushort)((input0 ^ input1) % 4);

            // sele is reused: the index 0..3 is replaced by the seed value it selects.
            sele = crc_seeds[sele];

            // First CRC over the four input bytes, started from the selected seed.
            crc = u16CRC_Calc16(sele, input, 0, 4);

            // input0 is reused to hold a second CRC over the same bytes, seeded with the bitwise
            // complement of the first; for example, a first CRC of 0x1234 seeds the second with
            // 0xEDCB.
            input0 = u16CRC_Calc16((ushort)(~crc), input, 0, 4);

            //BK(LSB), BK, 余数(LSB),余数
            output[0] = (byte)(input0 & 0xff);
            // Output order: low byte of the second CRC, high then low byte of the first CRC, then
            // the high byte of the second CRC.
            output[1] = (byte)((crc >> 8) & 0xff);
            output[2] = (byte)(crc & 0xff);
            output[3] = (byte)((input0 >> 8) & 0xff);
        }
        
        /// <summary>
        /// Creates a TcpClientWrapper for the same address and port as the io link and stores it in
        /// client. The disconnect handler is attached whether or not Connect succeeded. The handler
        /// goes through Invoke, which runs the block on the thread that owns the form's handle, as
        /// WinForms controls require. There it closes io, disposes the wrapper, restores the
        /// disconnected layout and shows the tcp_disconnect message.
        /// </summary>
        public void StartKeepAliveMonitor(string ip, int port)
        {

            client = new TcpClientWrapper(ip, port);
            if (client.Connect())
            {
                Console.WriteLine("网络已连接。");

            }

            // 断开回调函数
            client.OnDisconnected += () =>
            {
                Console.WriteLine("检测到网络已断开！");
                this.Invoke(new Action(() =>
                {
                    Console.WriteLine("检测到网络已断开！");
                    io.Close();
                    client.Dispose();
                    WaitOpenPortAction();
                    MessageBox.Show(tools.Properties.Resources.tcp_disconnect, "ERROR", MessageBoxButtons.OK);
                }));
            };
        }
        /// <summary>
        /// Toggles the link for the transport named in sys_op.port_name, and port_open decides
        /// whether a click opens or closes. A successful open is followed by WaitClosePortAction
        /// and a close by WaitOpenPortAction, and these also update port_open.
        /// </summary>
        private void button_connect_Click(object sender, EventArgs e)
        {
            if (sys_op.port_name=="COM")
            {
                try
                {
                    //COM连接
                    if (sys_op.port_open == "OPEN")
                    {
                        io.Close();
                        WaitOpenPortAction();
                    }
                    else
                    {
                        // Opens the selected COM port at the baud rate shown in comboBox_rate,
                        // with 8 data bits, no parity, one stop bit and no flow control. A rate
                        // that is not a number makes Convert.ToInt32 throw, and the catch reports
                        // it and restores the disconnected layout. If OpenCom returns false, the
                        // UI is left unchanged.
                        if (io.OpenCom(comboBox_port.Text, Convert.ToInt32(comboBox_rate.Text), 8, NativeIO.PARITY_NONE, NativeIO.ONESTOPBIT, NativeIO.FLOWCONTROL_NONE))
                        {
                            WaitClosePortAction();
                        }
                    }
                    // When no exception occurs, a COM click marks the USB link as disconnected,
                    // whether it opened or closed the port.
                    usb_connect_state = USB_DISCONNECTED;
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    WaitOpenPortAction();
                }
            }
            else if (sys_op.port_name == "USB")
            {
                // Only a "CLOSE" state with a non-null device list opens a device. Any other
                // state, "OPEN" and "MASS" included, or a null EnumUsb, goes to the close branch.
                // The device is picked by comboBox_usbenum.SelectedIndex, so that index must point
                // into EnumUsb.
                if (sys_op.port_open == "CLOSE" && EnumUsb != null)
                {
                    if (io.OpenUsb(EnumUsb[comboBox_usbenum.SelectedIndex]))
                    {
                        WaitClosePortAction();
                        usb_connect_state = USB_CONNECT_PRINT_SUPPORT;                        
                    }
                }
                else
                {
                    io.Close();
                    WaitOpenPortAction();
                    usb_connect_state = USB_DISCONNECTED;
                }
            }
            else if (sys_op.port_name=="TCP")
            {
                // 检查IP地址是否为空
                if(string.IsNullOrEmpty(textBox_ip1.Text)|| string.IsNullOrEmpty(textBox_ip2.Text)|| string.IsNullOrEmpty(textBox_ip3.Text)|| string.IsNullOrEmpty(textBox_ip4.Text))
                {
                    MessageBox.Show(tools.Properties.Resources.tcp_ip_error, "ERROR", MessageBoxButtons.OK);
                    ShowStatusMessage(tools.Properties.Resources.label_connect_disconnect,Color.FromArgb(255,0,0));
                    return;
                }
                // The four octet boxes are joined with dots into "a.b.c.d", after NUL characters
                // are stripped from the first three boxes.
                string get_tcp_ip = textBox_ip1.Text.Replace("\0", "") + "." + textBox_ip2.Text.Replace("\0", "") + "." + textBox_ip3.Text.Replace("\0", "") + "." + textBox_ip4.Text; 
                try
                {
                    //TCP连接
                    if (sys_op.port_open == "OPEN")
                    {
                        // client here is the wrapper that StartKeepAliveMonitor created when the
                        // link opened, and it is disposed after the UI reset.
                        io.Close();
                        WaitOpenPortAction();
                        client.Dispose();
                    }
                    else
                    {
                        // Port 9100 is fixed for both the io link and the keep-alive wrapper. The
                        // monitor starts only after a successful open and after the connected
                        // layout is applied.
                        if (io.OpenTcp(get_tcp_ip, 9100))
                        {
                            WaitClosePortAction();
                            StartKeepAliveMonitor(get_tcp_ip, 9100);
                        }
                        else {
                            MessageBox.Show(tools.Properties.Resources.printer_open_failed+","+tools.Properties.Resources.tcp_ip_check, "ERROR", MessageBoxButtons.OK);
                            ShowStatusMessage(tools.Properties.Resources.printer_open_failed + "," + tools.Properties.Resources.tcp_ip_check, Color.FromArgb(255, 0, 0));
                        }
                    }
                    usb_connect_state = USB_DISCONNECTED;
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    WaitOpenPortAction();
                }
            }
        }
        //CRC16校验函数  ITU距离
        private ushort u16CRC_Calc16(ushort crc, byte[] pu8Data, ushort offset, int i16Len)
        {
            // Bitwise CRC-16 with polynomial 0x1021, processed most significant bit first, with no
            // reflection and no final XOR; the starting value comes from crc. It reads i16Len
            // bytes of pu8Data from offset, so offset + i16Len must not pass the array end. A
            // length of zero or less returns crc unchanged.
            uint i32Pos = 0;
            ushort temp = 0;
            byte counter;

            ushort u16TempCrc = crc;
            while (--i16Len >= 0)
            {
                counter = 8;
                temp = pu8Data[i32Pos + offset];
                // Each byte is XORed into the high byte, then eight shifts follow, and each shift
                // that pushes out a set top bit also XORs in 0x1021. For the single byte 0x80 from
                // crc 0, this gives 0x8000, then 0x1021, 0x2042, 0x4084, 0x8108, 0x1231, 0x2462,
                // 0x48C4 and finally 0x9188.
                u16TempCrc = (ushort)(u16TempCrc ^ (temp << 8));
                i32Pos++;
                while (counter-- != 0)
                {
                    if ((u16TempCrc & 0x8000) != 0)
                    {
                        u16TempCrc = (ushort)((u16TempCrc << 1) ^ 0x1021);
                    }
                    else
                    {
                        u16TempCrc = (ushort)(u16TempCrc << 1);
                    }
                }
            }
            return u16TempCrc;
        }
        //bitmap-logo bitmap->dotmatrix
        private void RemapH2V(byte[] dest, byte[] src, int width, int height)
        {
            // Turns row-major 1-bit source rows into column-major dest data. Each pixel column
            // owns byte_width consecutive bytes, and pixel row i goes into byte i/8 at bit
            // 7-(i&7), so the top row of each group of eight is the MSB. With height 10, pixel
            // (row 9, column 3) sets bit 6 of dest[3*2+1].
            int i, j, k;
            byte val;

            //行字节数
            int lines_bytes = (width + 31) / 32 * 4;
            int byte_width = (height + 7) / 8;
            for (i = 0; i < height; i++)
            {
                for (j = 0; j < lines_bytes; j++)
                {
                    val = src[(i * lines_bytes) + j];
                    for (k = 7; k >= 0; k--)
                    {
                        // bit_index is the pixel column, and source bits are read MSB first, so
                        // k=7 is column j*8. Padding columns at or past width clear the bit their
                        // bit_index maps to, so dest must hold lines_bytes*8*byte_width bytes.
                        // Every bit is either set or cleared, so dest need not be zeroed first.
                        int bit_index=(j * 8) + (7 - k);
                        if (bit_index< width)
                        {
                        if ((val & (1 << k)) > 0)
                        {
                            dest[((bit_index) * byte_width) + (i / 8)] |= (byte)(1 << (7 - (i & 7)));
                        }
                        else
                        {
                            dest[((bit_index) * byte_width) + (i / 8)] &= (byte)~(1 << (7 - (i & 7)));
                        }
                        }
                        else
                        {
                            dest[((bit_index) * byte_width) + (i / 8)] &= (byte)~(1 << (7 - (i & 7)));

                        }
                    }
                }
            }
        }
        //up->down图形数据域的翻转
        private void BufUpToDown(byte[] down, byte[] up, int width, int height)
        {
            // Copies height rows of lines_bytes bytes each from up into down. cnt advances in step
            // with i, so row i lands at row i and the row order is kept. Both arrays need
            // height*lines_bytes bytes, for example 40 for width 10 and height 10.
            int lines_bytes = (width + 31) / 32 * 4;
            int i, cnt;
            cnt = 0;
            for (i = 0; i < height; i++)
            {
                Array.Copy(up, cnt * lines_bytes, down, i * lines_bytes, lines_bytes);
                cnt++;
            }
        }
        //写数据Thread
        private void ComHandshakeThread()
        {
            // Sends the single byte 0x41 repeatedly over io, with the WRITE_TIME_OUT limit, while
            // write_thread is true. Each pass needs port_open "OPEN" and a COM transport. If
            // either check fails, or the link is no longer open after the write, the loop ends.
            byte[] handshake = new byte[1];

            handshake[0] = 0x41;//握手命令
            while (write_thread)
            {
                if (SerialVailedCheck() ==1 && sys_op.port_name=="COM")
                {
                    io.Write(handshake, 0, 1, WRITE_TIME_OUT);
                    if (SerialVailedCheck() == 0)
                    {
                        break;
                    }
                }
                else
                {
                    //串口异常退出函数
                    break;
                }
            }
        }

        private void comboBox_port_DropDown(object sender, EventArgs e)
        {
            // Rebuilds the COM list each time it opens so newly attached ports appear. The old
            // SelectedIndex is restored while it is still in range; Items.Clear has already
            // dropped the selection otherwise. Example: index 2 of 3 ports with only 2 present now
            // leaves nothing selected, because serialcnts was 3 and the first-port fallback
            // applies only when the previous count was 0. A saved index of -1 passes the range
            // test and keeps nothing selected.
            int select_save;

            select_save = comboBox_port.SelectedIndex;

            //清空COM列表框，准备重构
            comboBox_port.Items.Clear();

            //重构COM可用端口列表
            foreach (string s in SerialPort.GetPortNames())
            {
                comboBox_port.Items.Add(s);
            }

            //判断取到的列表是否为空
            if (comboBox_port.Items.Count == 0)
            {
                sys_op.serialcnts = 0;
                button_connect.Enabled = false;
            }
            else
            {
                if (comboBox_port.Items.Count > select_save)
                {
                    comboBox_port.SelectedIndex = select_save;
                }
                if (sys_op.serialcnts == 0)
                {
                    
                    comboBox_port.SelectedIndex = 0;
                    comboBox_rate.SelectedIndex = 0;
                }
                // serialcnts holds the count as a byte, and the next rebuild compares against it.
                sys_op.serialcnts = (byte)comboBox_port.Items.Count;
                button_connect.Enabled = true;
            }

        }

        private void radioButton_usb_CheckedChanged(object sender, EventArgs e)
        {

            // Switches the UI to USB: refreshes the device list through usb_enum_add, selects the
            // first device and allows connecting only when at least one device is listed. The
            // check here uses the count from before the refresh; the check after usb_enum_add
            // decides the final button state.
            if (comboBox_usbenum.Items.Count > 0)
            {
                button_connect.Enabled = true;
            }
            comboBox_usbenum.Enabled = true;
            comboBox_port.Enabled = false;
            comboBox_rate.Enabled = false;
            textBox_ip1.Enabled = false;
            textBox_ip2.Enabled = false;
            textBox_ip3.Enabled = false;
            textBox_ip4.Enabled = false;
            sys_op.port_name = "USB";
            usb_enum_add();
            if (comboBox_usbenum.Items.Count>0)
            {
                comboBox_usbenum.SelectedIndex = 0;
                button_connect.Enabled = true;
            }
            else
            {
                button_connect.Enabled = false;
            }

        }

        private void radioButton_com_CheckedChanged(object sender, EventArgs e)
        {
            // Same port rebuild as the drop-down handler. It then enables the COM inputs, disables
            // the USB and IP inputs, and sets port_name to "COM". The connect button stays
            // disabled while no port exists.
            int select_save;

            select_save = comboBox_port.SelectedIndex;

            //清空COM列表框，准备重构
            comboBox_port.Items.Clear();

            //重构COM可用端口列表
            foreach (string s in SerialPort.GetPortNames())
            {
                comboBox_port.Items.Add(s);
            }

            //判断取到的列表是否为空
            if (comboBox_port.Items.Count == 0)
            {
                sys_op.serialcnts = 0;
                button_connect.Enabled = false;
            }
            else
            {
                if (comboBox_port.Items.Count > select_save)
                {
                    comboBox_port.SelectedIndex = select_save;
                }
                if (sys_op.serialcnts == 0)
                {

                    comboBox_port.SelectedIndex = 0;
                    comboBox_rate.SelectedIndex = 0;
                }
                sys_op.serialcnts = (byte)comboBox_port.Items.Count;
                button_connect.Enabled = true;
            }
            comboBox_usbenum.Enabled = false;
            textBox_ip1.Enabled = false;
            textBox_ip2.Enabled = false;
            textBox_ip3.Enabled = false;
            textBox_ip4.Enabled = false;
            comboBox_port.Enabled = true;
            comboBox_rate.Enabled = true;
            sys_op.port_name = "COM";

            if (comboBox_port.Items.Count == 0)
            {
                button_connect.Enabled = false;
            }

        }

        private void radioButton_tcp_CheckedChanged(object sender, EventArgs e)
        {
            // TCP needs no device scan: the IP boxes are enabled and connecting is allowed at
            // once, and empty octets are caught later in button_connect_Click.
            comboBox_usbenum.Enabled =false ;
            comboBox_port.Enabled = false;
            comboBox_rate.Enabled = false;

            textBox_ip1.Enabled = true;
            textBox_ip2.Enabled = true;
            textBox_ip3.Enabled = true;
            textBox_ip4.Enabled = true;

            sys_op.port_name = "TCP";
            button_connect.Enabled = true;
        }

        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Saves the language choice to user settings and restarts the program so the new
            // culture applies from startup. Choosing the language already in use does nothing.
            if (tools.Properties.Settings.Default.DefaultLanguage != "zh-CN")
            {
                tools.Properties.Settings.Default.DefaultLanguage = "zh-CN";
                tools.Properties.Settings.Default.Save();

                // Restart the application to apply changes
                Application.Restart();
            }
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the Chinese item, with "en-US".
            if (tools.Properties.Settings.Default.DefaultLanguage != "en-US")
            {
                tools.Properties.Settings.Default.DefaultLanguage = "en-US";
                tools.Properties.Settings.Default.Save();

                // Restart the application to apply changes
                Application.Restart();
            }
        }
        private void ShowStatusMessage(string message, Color color)
        {
            // Sets only the status strip; label_connect is left as it is.
            StripStatus_info.Text = message;
            StripStatus_info.ForeColor = color;
        }
        #region
        /// <summary>
        /// Handlers in this region only forward to *_action methods, which do the work. The
        /// key-press and radio handlers pass sender and e on.
        /// </summary>
        private void comboBox_usbenum_DropDown(object sender, EventArgs e)
        {
            comboBox_usbenum_DropDown_action();
        }

        private void button_read_inf_Click(object sender, EventArgs e)
        {
            button_read_inf_Click_action();
        }

        private void button_write_inf_Click(object sender, EventArgs e)
        {
            button_write_inf_Click_action();
        }
        private void button_printer_reset_Click(object sender, EventArgs e)
        {
            button_printer_reset_Click_action();
        }
        private void button_clear_info_Click(object sender, EventArgs e)
        {
            // The clear buttons call the reset methods directly instead of an *_action wrapper.
            printer_reset_Control();
        }
        private void button_open_logo_Click(object sender, EventArgs e)
        {
            button_open_logo_Click_action();
        }

        private void button_logo_down_Click(object sender, EventArgs e)
        {
            button_logo_down_Click_action();
        }

        private void button_logo_save_Click(object sender, EventArgs e)
        {
            button_logo_save_Click_action();
        }

        private void button_logo_prn_Click(object sender, EventArgs e)
        {
            button_logo_prn_Click_action();
        }

        //读取配置
        private void button_read_cfg_Click(object sender, EventArgs e)
        {
            button_read_cfg_Click_action();
        }

        //保存配置
        private void button_save_cfg_Click(object sender, EventArgs e)
        {
            button_save_cfg_Click_action();
        }

        private void button_reset_factory_Click(object sender, EventArgs e)
        {
            button_reset_factory_Click_action();
        }
        private void button_clear_cfg_Click(object sender, EventArgs e)
        {
            param_reset_Control();
        }
        //限长数据过滤函数
        private void textBox_cod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // e is passed through, so anything the action sets on it, such as Handled, applies to
            // this key press.
            textBox_cod_KeyPress_action(sender, e);
        }
        private void radioButton_mulcode_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_mulcode_CheckedChanged_action( sender,  e);
        }
        private void radioButton_sbcs_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_sbcs_CheckedChanged_action(sender, e);
        }
        //限长数据过滤函数
        private void textBox_maxfeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_maxfeed_KeyPress_action(sender, e);
        }

        //限长数据过滤函数
        private void textBox_sleep_tm_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_sleep_tm_KeyPress_action(sender, e);
        }

        //限长数据过滤函数
        private void textBox_bt_pin_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_bt_pin_KeyPress_action(sender, e);
        }

        //限长数据过滤函数
        private void textBox_standby_tm_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_standby_tm_KeyPress_action(sender, e);
        }

        #endregion

        private void button_soft_ver_read_Click(object sender, EventArgs e)
        {
            // The parameter read and write buttons from here down follow the same pattern, each
            // calling its matching *_action method with no arguments. WaitClosePortAction enables
            // these buttons and WaitOpenPortAction disables them.
            button_soft_ver_read_Click_action();
        }

        private void button_line_dpi_Click(object sender, EventArgs e)
        {
            button_line_dpi_Click_action();
        }


        private void button_read_volume_Click(object sender, EventArgs e)
        {
            button_read_volume_Click_action();
        }

        private void button_write_volume_Click(object sender, EventArgs e)
        {
            button_write_volume_Click_action();
        }

        private void button_print_offset_read_Click(object sender, EventArgs e)
        {
            button_print_offset_read_Click_action();

        }

        private void button_print_offset_write_Click(object sender, EventArgs e)
        {
            button_print_offset_write_Click_action();

        }

        private void button_tear_offset_read_Click(object sender, EventArgs e)
        {
            button_tear_offset_read_Click_action();

        }

        private void button_tear_offset_write_Click(object sender, EventArgs e)
        {
            button_tear_offset_write_Click_action();

        }

        private void button_param_charspace_read_Click(object sender, EventArgs e)
        {
            button_param_charspace_read_Click_action();

        }

        private void button_param_charspace_write_Click(object sender, EventArgs e)
        {
            button_param_charspace_write_Click_action();

        }

        private void button_font_en_read_Click(object sender, EventArgs e)
        {
            button_font_en_read_Click_action();

        }

        private void button_font_en_write_Click(object sender, EventArgs e)
        {
            button_font_en_write_Click_action();

        }

        private void button_line_heigh_read_Click(object sender, EventArgs e)
        {
            button_line_heigh_read_Click_action();

        }

        private void button_line_heigh_write_Click(object sender, EventArgs e)
        {
            button_line_heigh_write_Click_action();

        }

        private void button_param_papertype_read_Click(object sender, EventArgs e)
        {
            button_param_papertype_read_Click_action();

        }

        private void button_param_papertype_write_Click(object sender, EventArgs e)
        {
            button_param_papertype_write_Click_action();

        }

        private void button_bm_setting_read_Click(object sender, EventArgs e)
        {
            button_bm_setting_read_Click_action();

        }

        private void button_bm_setting_write_Click(object sender, EventArgs e)
        {
            button_bm_setting_write_Click_action();

        }

        private void button_Excessive_Top_Margin_Read_Click(object sender, EventArgs e)
        {
            button_Excessive_Top_Margin_Read_Click_action();

        }

        private void button_Excessive_Top_Margin_Write_Click(object sender, EventArgs e)
        {
            button_Excessive_Top_Margin_Write_Click_action();

        }

        private void button_Excessive_Bottom_Margin_Read_Click(object sender, EventArgs e)
        {
            button_Excessive_Bottom_Margin_Read_Click_action();

        }

        private void Excessive_Bottom_Margin_Write_Click(object sender, EventArgs e)
        {
            Excessive_Bottom_Margin_Write_Click_action();

        }

        private void button_Barcode_Height_Read_Click(object sender, EventArgs e)
        {
            button_Barcode_Height_Read_Click_action();

        }

        private void button_Barcode_Height_Write_Click(object sender, EventArgs e)
        {
            button_Barcode_Height_Write_Click_action();

        }

        private void button_Line_Spacing_Read_Click(object sender, EventArgs e)
        {
            button_Line_Spacing_Read_Click_action();


        }

        private void button_Line_Spacing_Write_Click(object sender, EventArgs e)
        {
            button_Line_Spacing_Write_Click_action();


        }

        private void button_Line_Feeds_Read_Click(object sender, EventArgs e)
        {
            button_Line_Feeds_Read_Click_action();

        }

        private void button_Line_Feeds_Write_Click(object sender, EventArgs e)
        {
             button_Line_Feeds_Write_Click_action();

        }

        private void textBox_line_height_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Forwards sender and e, like the key-press filters in the region above.
            textBox_line_height_KeyPress_action(sender, e);
        }
    }
}
