/*
 * Declares the form's constants, device-notification codes, native imports and control fields, and
 * implements its monochrome bitmap tab. A file dialog adds bitmaps to a list box, which holds at
 * most five file paths. Only 1-bit indexed images are accepted, and the chosen one is shown in a
 * picture box. Download sends a count command, then for each listed path a 4-byte size header and
 * the converted pixel data through io.Write. The data goes out in 512-byte chunks, with a delay
 * and a SerialVailedCheck after each. ReadBMPFileToBuffer builds each payload, and printing sends
 * one 4-byte command naming a stored image by its 1-based position and a mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using NativeIOCSharp;
using System.IO.Ports;
using tools.Properties;

namespace tools
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region CONSTANT
        private const UInt16 FONT_CMD = 0x0A;
        private const UInt32 FONT_HEAD = 0x544E4F46; //"FONT"
        /// <summary>
        /// Twelve bytes, the same overhead that MAX_PACK_SIZE adds to 4096 and PROGRAM_PACK_SIZE
        /// adds to 2048.
        /// </summary>
        private const ushort ACK_SIZE = 12;
        private const ushort MAX_PACK_SIZE = 4108;//4096+12
        private const uint FILE_TEMP_SIZE = 8388608;//4*2048*1024;//8M
        private const ushort READ_TIME_OUT = 6000;
        /// <summary>
        /// 30 × 60000 × 2 = 3,600,000, passed as the timeout of every io.Write in the bitmap
        /// actions below.
        /// </summary>
        private const int WRITE_TIME_OUT = 30 * 60000 * 2;   //60 min
        //字库文件XYT
        private const int GARVANEX_READ_TIME_OUT = 200;
        private const int GARVANEX_WRITE_TIME_OUT= 5000;
        #endregion
        #region DEFINE
        /// <summary>
        /// Shared port status: the bitmap add action enables the download button only while
        /// port_open holds the string "OPEN".
        /// </summary>
        SYSTEM_T sys_op = new SYSTEM_T();
        /// <summary>
        /// USB vendor ID; USB_PID below is the matching product ID.
        /// </summary>
        private const int USB_VID = 0x0416;
        private const int USB_PID = 0x594D;
        string[] EnumUsb = null;
        /// <summary>
        /// Index values for GetDeviceCaps, asking for the screen's horizontal and vertical pixels
        /// per logical inch.
        /// </summary>
        private const int LOGPIXELSX = 88;
        private const int LOGPIXELSY = 90;
        bool factory_start = false;
        
        #endregion
        #region device notify

        /// <summary>
        /// Windows sends this message on hardware changes; the DBT_ values below are event codes
        /// carried in its wParam.
        /// </summary>
        public const int WM_DEVICE_CHANGE = 0x0219; // device change event      
        public const int DBT_DEVICEARRIVAL = 0x8000; // add
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004; // remove
        public const int DBT_DEVNODES_CHANGED = 0x0007; //
        #endregion
        TcpClientWrapper client;
        bool write_thread = false;

        #region CONTROLS
        /// <summary>
        /// Container for the form's non-visual components, following the Windows Forms designer
        /// pattern.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl Raster;
        private TabPage tabPage_config;
        private TabPage tabPage_font;
        private StatusStrip statusStrip1;
        private ComboBox comboBox_port;
        private Label label2;
        private ComboBox comboBox_rate;
        private Button button_connect;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripStatusLabel StripStatus_info;
        private ToolStripStatusLabel StripStatus_date;
        /// <summary>
        /// Written out in full because System.Threading, also imported, has its own Timer class and
        /// the short name would be ambiguous.
        /// </summary>
        private System.Windows.Forms.Timer timer_date;
        private TextBox textBox_program;
        private Button button_open_program;
        private Button button_update;
        private OpenFileDialog openFileDialog_program;
        private OpenFileDialog openFileDialog_font;
        private Button button_font_dw;
        private TextBox textBox_font;
        private Button button_open_font;
        private ComboBox comboBox_set_codepage;
        private ComboBox comboBox_set_interchar;
        private ComboBox comboBox_set_density;
        private ComboBox comboBox_set_flow;
        private ComboBox comboBox_set_baud;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Button button_save_cfg;
        private TabPage tabPage_printer_inf;
        private Label label12;
        private Label label11;
        private Label label10;
        private TextBox textBox_sn;
        private TextBox textBox_model;
        private TextBox textBox_band;
        private Button button_write_inf;
        private TabPage tabPage_bitmap;
        /// <summary>
        /// Holds full file paths rather than images; download and preview reopen each file from
        /// disk by these strings.
        /// </summary>
        private ListBox listBox_bitmap;
        private Button button_bitmap_download;
        private Button button_delete;
        private Button button_add;
        private OpenFileDialog openFileDialog_bitmap;
        private PictureBox pictureBox_bitmap;
        private Label label14;
        private Label label13;
        private ComboBox comboBox_bitmap;
        private Label label16;
        private Button button_prn_bitmap;
        private ComboBox comboBox_mode;
        private Label label17;
        private BackgroundWorker backgroundWorker1;
        private Button button_read_inf;
        private Button button_reset_factory;
        private Button button_read_cfg;
        private Label label18;
        private Label label19;
        private GroupBox groupBox_logo;
        private RadioButton radioButton_no;
        private RadioButton radioButton_yes;
        private Label label9;
        private Button button_logo_prn;
        private Button button_logo_down;
        private Button button_open_logo;
        private PictureBox pictureBox_logo;
        private GroupBox groupBox_ps2_mode;
        private GroupBox groupBox3;
        private TextBox textBox_factory_program;
        private Label label21;
        private GroupBox groupBox_factory;
        private Button button_factory_update;
        private Button button_factory_program_open;
        private TabPage tabPage_program;
        private GroupBox groupBox4;
        private ComboBox comboBox_platen;
        private Label label22;
        private TabPage tabPage_prntest;
        private Button button_testpage;
        private Button button_module;
        private Button button_black;
        private Button button_ratio_12_5;
        private Button button_max_width;
        private GroupBox groupBox1;
        private Label label20;
        private TextBox textBox_bt_pin;
        private TextBox textBox_bt_name;
        private Label label26;
        private ComboBox comboBox_bt_rate;
        private Label label_bt_rate;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private Label label32;
        private Label label31;
        private TextBox textBox_sleep_tm;
        private Label label30;
        private TextBox textBox_standby_tm;
        private Label label29;
        private Label label27;
        private Label label33;
        private TextBox textBox_maxfeed;
        private GroupBox groupBox9;
        private Button button_sendfile;
        private Button button_openfile;
        private TextBox textBox_sendfile;
        private Label label34;
        private OpenFileDialog openFileDialog_send;
        private ComboBox comboBox_bt_type;
        private Label label35;
        private GroupBox groupBox_logo_set;
        private RadioButton radioButton_com;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private Label label_connect;
        private Label label_serial_port;
        private ComboBox comboBox_serial_port;
        private ComboBox comboBox_encoding;
        private Button button_fontcrc;
        private GroupBox groupBox12;
        private ComboBox comboBox_usb;
        private Label label_usb;
        private Button button_logo_save;
        private GroupBox groupBox13;
        private Label label1;
        private Button button_usb_update;
        private Button button_usb_program;
        private TextBox textBox_usb;
        private TextBox textBox_logo;
        private TabPage tabPage_raster_bit;
        private TextBox textBox_raster;
        private PictureBox pictureBox_raster;
        private Button button_rastar_save;
        private Button button_rastar_print;
        private Button button_rastar_det;
        private Button button_rastar_open;
        private ComboBox comboBox_raster_mode;
        private Label label3;
        private GroupBox groupBox_protocol;
        private Label label23;
        private Label label15;
        private ComboBox comboBox_protocol;
        private ComboBox comboBox_paper;
        private ComboBox comboBox_usbenum;
        private RadioButton radioButton_usb;
        private GroupBox groupBox_tabpage_info;
        private TextBox textBox_printer_sn;
        private Label label25;
        private TextBox textBox_printer_name;
        private Label label24;
        private Button button_printer_reset;
        private TextBox textBox_cod;
        private Label label28;
        private RadioButton radioButton_mulcode;
        private GroupBox groupBox16;
        private ComboBox comboBox_fonttype;
        private Label label36;
        private ComboBox comboBox_doublemode;
        private Label label37;
        private ComboBox comboBox_papertakeout;
        private ComboBox comboBox_papernearend;
        private ComboBox comboBox_cutter;
        private Label label40;
        private Label label39;
        private Label label38;
        private ComboBox comboBox_speed;
        private Label label41;
        private TextBox textBox_maxdots;
        private Label label42;
        private Label label43;
        private TextBox textBox_line_height;
        private ComboBox comboBox_sbcs_encoding;
        private RadioButton radioButton_sbcs;
        private Label label_codepage;
        private GroupBox groupBox17;
        private ComboBox comboBox_Barcode_Height;
        private ComboBox comboBox_Excessive_Bottom_Margin;
        private ComboBox comboBox_Excessive_Top_Margin;
        private ComboBox comboBox_Line_Feeds;
        private ComboBox comboBox_Line_Spacing;
        private Label label47;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label label8;
        private ComboBox comboBox_platen_action;
        private Label label48;
        private Button button_label_calibration;
        private Label label49;
        private ComboBox comboBox_suffix;
        private GroupBox groupBox18;
        private TextBox textBox_save_path;
        private Label label50;
        private Button button_select_path;
        private Button button_dump_file_read;
        private Label label51;
        private TextBox textBox_file_num;
        private Button button_del_dump;
        private Button button_into_dump_mode;
        private Label label52;
        private TextBox textBox_start_x;
        private GroupBox groupBox19;
        private Label label53;
        private ComboBox comboBox_volume;
        private TabPage tabPage_single_param;
        private Button button_bm_setting_read;
        private Button button_bm_setting_write;
        private ComboBox comboBox_bm_setting;
        private Label label64;
        private Button button_soft_ver_read;
        private Label label63;
        private TextBox textBox_soft_ver;
        private Label label61;
        private Button button_param_papertype_read;
        private Button button_param_papertype_write;
        private ComboBox comboBox_param_papertype;
        private Label label59;
        private ComboBox comboBox_font_en_type;
        private Button button_line_heigh_read;
        private Button button_line_heigh_write;
        private TextBox textBox_param_line_heigh;
        private Label label60;
        private Button button_font_en_read;
        private Button button_font_en_write;
        private Label label62;
        private Button button_line_dpi;
        private TextBox textBox_dpi;
        private Button button_tear_offset_read;
        private Button button_tear_offset_write;
        private Label label57;
        private TextBox textBox_tear_offset;
        private Label label58;
        private Button button_print_offset_read;
        private Button button_print_offset_write;
        private Label label56;
        private TextBox textBox_print_offset;
        private Label label55;
        private Button button_read_volume;
        private Button button_write_volume;
        private ComboBox comboBox_param_volume;
        private Label label54;
        private GroupBox groupBox20;
        private ComboBox comboBox_param_Barcode_Height;
        private ComboBox comboBox_param_Excessive_Bottom_Margin;
        private ComboBox comboBox_param_Excessive_Top_Margin;
        private ComboBox comboBox_Param_Line_Feeds;
        private ComboBox comboBox_param_Line_Spacing;
        private Label label65;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label label69;
        private Button button_Line_Feeds_Read;
        private Button button_Line_Feeds_Write;
        private Button button_Barcode_Height_Read;
        private Button button_Barcode_Height_Write;
        private Button button_Line_Spacing_Read;
        private Button button_Line_Spacing_Write;
        private Button button_Excessive_Bottom_Margin_Read;
        private Button Excessive_Bottom_Margin_Write;
        private Button button_Excessive_Top_Margin_Read;
        private Button button_Excessive_Top_Margin_Write;
        private Button button_param_charspace_read;
        private Button button_param_charspace_write;
        private TextBox textBox_param_charspace;
        private Label label70;
        private BindingSource bindingSource1;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem 中文ToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private Button button_clear_info;
        private Button button_clear_cfg;
        private Button button_express_mode_read;
        private Button button_express_mode_write;
        private ComboBox comboBox_express_mode;
        private Label label71;
        private TabPage tabPage_wifi;
        private Label label79;
        private Label label78;
        private Label label77;
        private Label label76;
        private Label label75;
        private Label label74;
        private Label label73;
        private Label label72;
        private ComboBox comboBox_wifi_mode;
        private TextBox textBox_wifi_ssid;
        private ComboBox comboBox_wifi_dhcp;
        private TextBox textBox_wifi_password;
        private ComboBox comboBox_wifi_ap_suffix;
        private Label label80;
        private Label label81;
        /// <summary>
        /// One text box per part of each address: four each for IP, mask and gateway, and six for
        /// the MAC.
        /// </summary>
        private TextBox textBox_wifi_ip4;
        private TextBox textBox_wifi_ip3;
        private TextBox textBox_wifi_ip2;
        private TextBox textBox_wifi_ip1;
        private Label label83;
        private Label label82;
        private Label label84;
        private Label label85;
        private Label label86;
        private TextBox textBox_wifi_mask4;
        private TextBox textBox_wifi_mask3;
        private TextBox textBox_wifi_mask2;
        private TextBox textBox_wifi_mask1;
        private Label label87;
        private Label label88;
        private Label label89;
        private TextBox textBox_wifi_gateway4;
        private TextBox textBox_wifi_gateway3;
        private TextBox textBox_wifi_gateway2;
        private TextBox textBox_wifi_gateway1;
        private Label label93;
        private Label label94;
        private TextBox textBox_wifi_mac6;
        private TextBox textBox_wifi_mac5;
        private Label label90;
        private Label label91;
        private Label label92;
        private TextBox textBox_wifi_mac4;
        private TextBox textBox_wifi_mac3;
        private TextBox textBox_wifi_mac2;
        private TextBox textBox_wifi_mac1;
        private Button button_wifi_config_read;
        private Button button_wifi_config_write;
        private Button button_auto_feed_read;
        private Button button_auto_feed_write;
        private Label label95;
        private TextBox textBox_auto_feed;
        private Label label96;
        private TabPage tabPage_queue;
        private Button button_queue_setting;
        private Button button_queue_set_time;
        private Button button_queue_edit;
        private Label label_queue_type;
        private Label label_queue_copies;
        private Label label_queue_function;
        private Label label_queue_initial;
        private Label label_queue_time_format;
        private Label label_queue_date;
        private Label label_queue_time;
        private ComboBox comboBox_queue_type;
        private ComboBox comboBox_queue_copies;
        private ComboBox comboBox_queue_function;
        private DateTimePicker dateTimePicker_queue_date;
        private ComboBox comboBox_time_format;
        private TextBox textBox_queue_initial;
        private DateTimePicker dateTimePicker_time;
        private RadioButton radioButton_tcp;
        private TextBox textBox_ip3;
        private TextBox textBox_ip2;
        private TextBox textBox_ip1;
        private TextBox textBox_ip4;
        private Label label_ip3;
        private Label label_ip2;
        private Label label_ip1;
        #endregion

        #region HID_USER_INF

        private string usb_mass="";
        /// <summary>
        /// Takes one of the three USB_ values declared just below; being public, code outside the
        /// form can read and change it.
        /// </summary>
        public int usb_connect_state = USB_DISCONNECTED;
        public const int USB_DISCONNECTED = 0;
        public const int USB_CONNECT_PRINT_SUPPORT = 1;
        private const int USB_CONNECT_MASS = 2;

   

        /// <summary>
        /// Holds one of the UPDATE_ values below and starts at UPDATE_EMPTY.
        /// </summary>
        private int update_state = UPDATE_EMPTY;
        private const int UPDATE_EMPTY = 0;
        private const int UPDATE_SEND_CMD = 1;
        private const int UPDATE_SEND_MASS_DATA = 2;
        private const int UPDATE_SEND_FIRMWARE_DATA = 3;

        /// <summary>
        /// READ_CFG_CMD, WRITE_CFG_CMD, READ_INF_CMD and WRITE_INF_CMD all share the value 11.
        /// </summary>
        private const ushort READ_CFG_CMD = 11;
        private const ushort WRITE_CFG_CMD = 11;
        private const UInt32 CFG_HEAD = 0x12345678;
        private const ushort ACK_CFG_SIZE = 256;
        private const ushort ACK_CFG_RESERVED_SIZE = 123;
        private const ushort READ_INF_CMD = 11;
        private const ushort WRITE_INF_CMD= 11;
        private const UInt32 INF_HEAD = 0x454D414E; //"NAME"
        private const ushort ACK_INF_SIZE = 96;
        private const ushort ACK_INFO_RESERVED_SIZE = 14;
        /// <summary>
        /// Holds one of the UPDATE_FILE_TYPE_ values below and starts at UPDATE_FILE_TYPE_EMPTY.
        /// </summary>
        private int update_file_type = UPDATE_FILE_TYPE_EMPTY;
        private const int UPDATE_FILE_TYPE_EMPTY = 0;
        private const int UPDATE_FILE_TYPE_UFW = 1;
        private const int UPDATE_FILE_TYPE_KEY = 2;
        private const int UPDATE_FILE_TYPE_YPT = 3;
        
      
        
        private const ushort PROGRAM_CMD = 10;
        private const ushort VALID_PROGRAM_BUF_SIZE = 0x800;//2048
        /// <summary>
        /// 2048 + 12 = 2060 bytes per program packet.
        /// </summary>
        private const ushort PROGRAM_PACK_SIZE = (VALID_PROGRAM_BUF_SIZE+12);
        /// <summary>
        /// A tag area begins 1024 bytes in, with a flag word followed by file length, CRC16 and
        /// product ID fields spaced 4 bytes apart.
        /// </summary>
        private const uint TAG_FLAG = 0x400;//1024
        private const uint TAG_FILE_LENGTH = 0x404;//TAG_FLAG+4
        private const uint TAG_FILE_CRC16 = 0x408;//TAG_FLAG+8
        private const uint TAG_FILE_PRODUCT_ID = 0x40C;//TAG_FLAG+12

        private const uint TAG_FLAG_DATA = 0x51494E47;//"GNIQ"
        private const uint BT_TAG_FLAG_DATA = 0x46454E48;//"HNEF"
        
        private const uint INF_OFFSET = 42;
        #endregion
        #region BMP_USER_DEF
        const ushort MAX_PRINT_WIDTH = 864; //864/8=108
        #endregion
        
        #region GDI32

        /// <summary>
        /// Returns milliseconds since system start as a 32-bit value, so it wraps to zero after
        /// about 49.7 days.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount(); //获得毫秒
        /// <summary>
        /// GetDC and ReleaseDC go in pairs: every device context obtained must be released again.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

        /// <summary>
        /// Frees GDI handles such as those from Bitmap.GetHbitmap, which the garbage collector does
        /// not release.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);
        #endregion
        #region USB

        /// <summary>
        /// Asks Windows to send WM_DEVICECHANGE to the given window for the device types described
        /// by the filter structure.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags);

        /// <summary>
        /// Values of dbch_devicetype in a DEV_BROADCAST_HDR; DEVICEINTERFACE is the type used when
        /// filtering by interface class GUID.
        /// </summary>
        public const int DBT_DEVTYP_OEM = 0x00000000; // oem-defined device type
        public const int DBT_DEVTYP_DEVNODE = 0x00000001; // devnode number
        public const int DBT_DEVTYP_VOLUME = 0x00000002; // logical volume
        public const int DBT_DEVTYP_PORT = 0x00000003; // serial, parallel
        public const int DBT_DEVTYP_NET = 0x00000004; // network resource
        public const int DBT_DEVTYP_DEVICEINTERFACE = 0x00000005; // device interface class
        IntPtr deviceNotifyHandle;


        #endregion
        /// <summary>
        /// Lets the user pick one .bmp file and rejects anything that is not 1 bit per pixel. An
        /// accepted file is appended to the list, selected and previewed, and the action buttons
        /// are updated. After the fifth entry, adding is switched off until
        /// button_delete_Click_action removes one.
        /// </summary>
        private void button_add_Click_action()
        {
            openFileDialog_bitmap.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer); //初始显示路径
          
            openFileDialog_bitmap.Title = "Select File";
            openFileDialog_bitmap.Filter = "bmp file(*.bmp)|*.bmp";
            // Clears the name left from the previous pick so the dialog opens with an empty file
            // box.
            openFileDialog_bitmap.FileName = "";
            openFileDialog_bitmap.RestoreDirectory = true;  //保存对话框更改的目录
            if (openFileDialog_bitmap.ShowDialog() == DialogResult.OK)
            {
                Bitmap src = new Bitmap(openFileDialog_bitmap.FileName, true);
                // The check matters later: ReadBMPFileToBuffer locks the bits in this format, and
                // the download sizing counts one bit per dot.
                if (src.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
                {
                    MessageBox.Show("Support only monochrome bitmap!");
                    src.Dispose();
                    return;
                }

                // Stores the path, not the bitmap; src is disposed below, and the file is opened
                // again for download.
                listBox_bitmap.Items.Add(openFileDialog_bitmap.FileName);
                button_delete.Enabled = true;
                // Download stays disabled while the port is not open; the delete button needs no
                // port.
                if (sys_op.port_open == "OPEN")
                {
                    button_bitmap_download.Enabled = true;
                }
                // The previous preview is disposed before replacement so repeated picks do not
                // pile up image resources.
                if (pictureBox_bitmap.Image != null)
                {
                    pictureBox_bitmap.Image.Dispose();
                } 

                // GetHbitmap creates a GDI handle that the caller owns; it is deleted right after
                // FromHbitmap has built the preview image from it.
                IntPtr hbitmap = src.GetHbitmap();
                pictureBox_bitmap.Image = Bitmap.FromHbitmap(hbitmap);
                DeleteObject(hbitmap);
                src.Dispose();
                // After the Add above the count is at least 1, so the newest entry becomes the
                // selection.
                if (listBox_bitmap.Items.Count > 0)
                {
                    listBox_bitmap.SelectedIndex = listBox_bitmap.Items.Count - 1;
                }
                // The list is capped at five, which also keeps the count that download casts to a
                // byte small.
                if (listBox_bitmap.Items.Count >= 5)
                {
                    button_add.Enabled = false;
                }
                StripStatus_info.Text = "Open Bmp File OK";
                StripStatus_info.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Removes the selected path, then selects the last remaining entry or, if the list is now
        /// empty, disables delete. Adding is always re-enabled, since the list is now below its
        /// five-entry cap.
        /// </summary>
        private void button_delete_Click_action()
        {
            if (listBox_bitmap.Items.Count > 0)
            {
                listBox_bitmap.Items.Remove(listBox_bitmap.SelectedItem);
            }
            if (listBox_bitmap.Items.Count > 0)
            {
                listBox_bitmap.SelectedIndex = listBox_bitmap.Items.Count - 1;
            }
            else
            {
                button_delete.Enabled = false;
            }
            button_add.Enabled = true;
        }
        /// <summary>
        /// Fills buf with the download payload for one 1-bit bitmap. It copies the locked pixel
        /// rows into m and inverts every byte. BufUpToDown then rewrites m into n, and RemapH2V
        /// writes n into buf, each given the bitmap's width and height. buf must be at least Stride
        /// × Height bytes; the download action sizes it from the same padded row width and rounds
        /// the height up to a multiple of 8.
        /// </summary>
        void ReadBMPFileToBuffer(Bitmap bmp, byte[] buf)
        {
            System.Drawing.Imaging.BitmapData bitmapData = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            int bufsize;

            // Stride is the row length padded to a 4-byte boundary, so for width 100 it is 16
            // bytes, not 13.
            bufsize = bitmapData.Stride * bitmapData.Height;
            byte[] m = new byte[bufsize];
            byte[] n = new byte[bufsize];
            System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, m, 0, m.Length);
            // Bits are unlocked as soon as the copy is made; all later work uses the managed
            // arrays m and n.
            bmp.UnlockBits(bitmapData);
            Console.WriteLine("bufsize:" + bufsize);

            // Flips every bit, swapping each pixel's palette index before the reordering steps
            // run.
            for (int i = 0; i < bufsize; i++)
            {
                m[i] = (byte)(~m[i]);
            }
            BufUpToDown(n, m, bmp.Width, bmp.Height);
            RemapH2V(buf, n, bmp.Width, bmp.Height);

        }
        /// <summary>
        /// Sends every listed bitmap to the device. First comes 0x1C 0x71 with the image count. For
        /// each image follows a 4-byte header (row bytes and 8-row band count, low byte first) and
        /// then the converted data in 512-byte chunks. The action stops at the first write error,
        /// at any file that no longer opens, or when SerialVailedCheck returns 0. Images sent
        /// before that point have already been transmitted.
        /// </summary>
        void button_bitmap_download_Click_action()
        {
            // A return of 0 means the port cannot be used, so nothing is sent.
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] buffer_cmd = new byte[3] { 0x1C, 0x71, 0 };
            //bitmap有效数
            int bitmap_number = listBox_bitmap.Items.Count;
            try
            {
                // The byte cast is enough because the add action caps the list at five entries.
                buffer_cmd[2] = (byte)bitmap_number;
                io.Write(buffer_cmd, 0, 3, WRITE_TIME_OUT);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            //依次发送每个bitmap数据
            for (int n = 0; n < bitmap_number; n++)
            {
                // size keeps the full byte count for the status text, while total counts down as
                // chunks are sent.
                int size, total;
                Bitmap src;
                try
                {
                    // The path is reopened here; if the file was moved or changed since it was
                    // added, the whole download ends at this image.
                    src = new Bitmap(listBox_bitmap.Items[n].ToString(), true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                byte[] tx_buf = new byte[4];
                // Example: for width 100 and height 50, rowsize = 131/32×4 = 16 bytes, height =
                // 57/8 = 7 bands, and total = 7 × 16 × 8 = 896 bytes.
                ushort rowsize = (ushort)((src.Width + 31) / 32 * 4);
                ushort height = (ushort)((src.Height + 7) / 8);
                total = size = (src.Height + 7) / 8 * ((src.Width + 31) / 32 * 4 * 8);

                // Both 16-bit header values go out low byte first.
                tx_buf[0] = (byte)rowsize;
                tx_buf[1] = (byte)(rowsize >> 8);
                tx_buf[2] = (byte)(height);
                tx_buf[3] = (byte)(height >> 8);
                Console.WriteLine("0:{0:X},{1:X},{2:X},{3:X}", tx_buf[0], tx_buf[1], tx_buf[2], tx_buf[3]);
                // Because total rounds the height up to whole 8-row bands, buf is never smaller
                // than the Stride × Height bytes that ReadBMPFileToBuffer copies.
                byte[] buf = new byte[total];
                ReadBMPFileToBuffer(src, buf);
                src.Dispose();
                try
                {
                    io.Write(tx_buf, 0, 4, WRITE_TIME_OUT);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                if (total > 0)
                {

                    int index = 0;
                    while (total > 0)
                    {
                        int send;
                        // Chunks are at most 512 bytes; for the 896-byte example this sends 512
                        // and then 384.
                        if (total > (1024 / 2))
                        {
                            send = (1024 / 2);
                        }
                        else
                        {
                            send = total;
                        }

                        try
                        {
                            io.Write(buf, index, send, WRITE_TIME_OUT);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                        index += send;
                        total -= send;
                        // The picture number is shown 1-based, and progress counts bytes sent out
                        // of size.
                        StripStatus_info.Text = "Picture " + Convert.ToUInt32(1 + n) + "(" + Convert.ToUInt32(size) + "Bytes):" + Convert.ToUInt32(index) + "/" + Convert.ToUInt32(size);
                        StripStatus_info.ForeColor = Color.Black;

                        // Waits between chunks and checks the port again after each one, so a lost
                        // connection stops the transfer partway through an image.
                        Delay(1000);
                        if (SerialVailedCheck() == 0)
                        {
                            return;
                        }

                    }
                    StripStatus_info.Text = "Send Picture OK";
                    StripStatus_info.ForeColor = Color.Green;
                }

            }
        }
        /// <summary>
        /// Sends 0x1C 0x70 with a 1-based image number taken from comboBox_bitmap and a mode byte
        /// taken from comboBox_mode's index. A write error is only shown in a message box.
        /// </summary>
        void button_prn_bitmap_Click_action()
        {
            if (SerialVailedCheck() == 0)
            {
                return;
            }
            byte[] buf = new byte[4] { 0x1C, 0x70, 0, 0 };
            // The combo index is 0-based, hence +1; with no selection the index is -1 and 0 is
            // sent.
            buf[2] = (byte)(comboBox_bitmap.SelectedIndex + 1);
            buf[3] = (byte)(comboBox_mode.SelectedIndex);
            try
            {
                io.Write(buf, 0, 4, WRITE_TIME_OUT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the selected list entry in the picture box, reopening the file from its stored
        /// path and using the same GetHbitmap, FromHbitmap and DeleteObject sequence as the add
        /// action.
        /// </summary>
        void listBox_bitmap_MouseClick_action()
        {
            // Nothing happens when the click lands on no item, because the index is then -1.
            if (listBox_bitmap.SelectedIndex != -1)
            {
                Bitmap src = new Bitmap(listBox_bitmap.SelectedItem.ToString(), true);
                IntPtr hbitmap = src.GetHbitmap();
                if (pictureBox_bitmap.Image != null)
                {
                    pictureBox_bitmap.Image.Dispose();
                }
                pictureBox_bitmap.Image = Bitmap.FromHbitmap(hbitmap);
                DeleteObject(hbitmap);
                src.Dispose();
            }
        }
    }
}
