namespace tools
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StripStatus_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.StripStatus_date = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer_date = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog_program = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_font = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_bitmap = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_send = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radioButton_com = new System.Windows.Forms.RadioButton();
            this.comboBox_port = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_rate = new System.Windows.Forms.ComboBox();
            this.radioButton_usb = new System.Windows.Forms.RadioButton();
            this.comboBox_usbenum = new System.Windows.Forms.ComboBox();
            this.radioButton_tcp = new System.Windows.Forms.RadioButton();
            this.textBox_ip1 = new System.Windows.Forms.TextBox();
            this.label_ip1 = new System.Windows.Forms.Label();
            this.textBox_ip2 = new System.Windows.Forms.TextBox();
            this.label_ip2 = new System.Windows.Forms.Label();
            this.textBox_ip3 = new System.Windows.Forms.TextBox();
            this.label_ip3 = new System.Windows.Forms.Label();
            this.textBox_ip4 = new System.Windows.Forms.TextBox();
            this.button_connect = new System.Windows.Forms.Button();
            this.label_connect = new System.Windows.Forms.Label();
            this.Raster = new System.Windows.Forms.TabControl();
            this.tabPage_config = new System.Windows.Forms.TabPage();
            this.tabPage_printer_inf = new System.Windows.Forms.TabPage();
            this.tabPage_single_param = new System.Windows.Forms.TabPage();
            this.tabPage_wifi = new System.Windows.Forms.TabPage();
            this.tabPage_program = new System.Windows.Forms.TabPage();
            this.tabPage_font = new System.Windows.Forms.TabPage();
            this.tabPage_bitmap = new System.Windows.Forms.TabPage();
            this.tabPage_raster_bit = new System.Windows.Forms.TabPage();
            this.tabPage_prntest = new System.Windows.Forms.TabPage();
            this.tabPage_queue = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_set_baud = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_set_flow = new System.Windows.Forms.ComboBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.radioButton_mulcode = new System.Windows.Forms.RadioButton();
            this.comboBox_encoding = new System.Windows.Forms.ComboBox();
            this.radioButton_sbcs = new System.Windows.Forms.RadioButton();
            this.comboBox_sbcs_encoding = new System.Windows.Forms.ComboBox();
            this.label_codepage = new System.Windows.Forms.Label();
            this.comboBox_set_codepage = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_set_interchar = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBox_fonttype = new System.Windows.Forms.ComboBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label_usb = new System.Windows.Forms.Label();
            this.comboBox_usb = new System.Windows.Forms.ComboBox();
            this.groupBox_protocol = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBox_protocol = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBox_paper = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_set_density = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.comboBox_speed = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBox_doublemode = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.textBox_maxdots = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.textBox_line_height = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.textBox_start_x = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.comboBox_platen_action = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBox_maxfeed = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBox_standby_tm = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.textBox_sleep_tm = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBox_volume = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox_bt_name = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox_bt_pin = new System.Windows.Forms.TextBox();
            this.label_bt_rate = new System.Windows.Forms.Label();
            this.comboBox_bt_rate = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBox_cod = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.comboBox_suffix = new System.Windows.Forms.ComboBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBox_Line_Spacing = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBox_Line_Feeds = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBox_Excessive_Top_Margin = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.comboBox_Excessive_Bottom_Margin = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_Barcode_Height = new System.Windows.Forms.ComboBox();
            this.groupBox_tabpage_info = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBox_printer_sn = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox_printer_name = new System.Windows.Forms.TextBox();
            this.button_read_cfg = new System.Windows.Forms.Button();
            this.button_save_cfg = new System.Windows.Forms.Button();
            this.button_reset_factory = new System.Windows.Forms.Button();
            this.button_clear_cfg = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_sn = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_model = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_band = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBox_platen = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBox_cutter = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBox_papernearend = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comboBox_papertakeout = new System.Windows.Forms.ComboBox();
            this.label_serial_port = new System.Windows.Forms.Label();
            this.comboBox_serial_port = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBox_bt_type = new System.Windows.Forms.ComboBox();
            this.groupBox_logo = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.radioButton_yes = new System.Windows.Forms.RadioButton();
            this.radioButton_no = new System.Windows.Forms.RadioButton();
            this.button_read_inf = new System.Windows.Forms.Button();
            this.button_write_inf = new System.Windows.Forms.Button();
            this.button_printer_reset = new System.Windows.Forms.Button();
            this.button_clear_info = new System.Windows.Forms.Button();
            this.label63 = new System.Windows.Forms.Label();
            this.textBox_soft_ver = new System.Windows.Forms.TextBox();
            this.button_soft_ver_read = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.textBox_dpi = new System.Windows.Forms.TextBox();
            this.button_line_dpi = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.comboBox_param_volume = new System.Windows.Forms.ComboBox();
            this.button_read_volume = new System.Windows.Forms.Button();
            this.button_write_volume = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.textBox_print_offset = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.button_print_offset_read = new System.Windows.Forms.Button();
            this.button_print_offset_write = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.textBox_tear_offset = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.button_tear_offset_read = new System.Windows.Forms.Button();
            this.button_tear_offset_write = new System.Windows.Forms.Button();
            this.label70 = new System.Windows.Forms.Label();
            this.textBox_param_charspace = new System.Windows.Forms.TextBox();
            this.button_param_charspace_read = new System.Windows.Forms.Button();
            this.button_param_charspace_write = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.comboBox_font_en_type = new System.Windows.Forms.ComboBox();
            this.button_font_en_read = new System.Windows.Forms.Button();
            this.button_font_en_write = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.textBox_param_line_heigh = new System.Windows.Forms.TextBox();
            this.button_line_heigh_read = new System.Windows.Forms.Button();
            this.button_line_heigh_write = new System.Windows.Forms.Button();
            this.label59 = new System.Windows.Forms.Label();
            this.comboBox_param_papertype = new System.Windows.Forms.ComboBox();
            this.button_param_papertype_read = new System.Windows.Forms.Button();
            this.button_param_papertype_write = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.comboBox_bm_setting = new System.Windows.Forms.ComboBox();
            this.button_bm_setting_read = new System.Windows.Forms.Button();
            this.button_bm_setting_write = new System.Windows.Forms.Button();
            this.label71 = new System.Windows.Forms.Label();
            this.comboBox_express_mode = new System.Windows.Forms.ComboBox();
            this.button_express_mode_read = new System.Windows.Forms.Button();
            this.button_express_mode_write = new System.Windows.Forms.Button();
            this.label95 = new System.Windows.Forms.Label();
            this.textBox_auto_feed = new System.Windows.Forms.TextBox();
            this.label96 = new System.Windows.Forms.Label();
            this.button_auto_feed_read = new System.Windows.Forms.Button();
            this.button_auto_feed_write = new System.Windows.Forms.Button();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.label65 = new System.Windows.Forms.Label();
            this.comboBox_param_Line_Spacing = new System.Windows.Forms.ComboBox();
            this.button_Line_Spacing_Read = new System.Windows.Forms.Button();
            this.button_Line_Spacing_Write = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.comboBox_Param_Line_Feeds = new System.Windows.Forms.ComboBox();
            this.button_Line_Feeds_Read = new System.Windows.Forms.Button();
            this.button_Line_Feeds_Write = new System.Windows.Forms.Button();
            this.label67 = new System.Windows.Forms.Label();
            this.comboBox_param_Excessive_Top_Margin = new System.Windows.Forms.ComboBox();
            this.button_Excessive_Top_Margin_Read = new System.Windows.Forms.Button();
            this.button_Excessive_Top_Margin_Write = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.comboBox_param_Excessive_Bottom_Margin = new System.Windows.Forms.ComboBox();
            this.button_Excessive_Bottom_Margin_Read = new System.Windows.Forms.Button();
            this.Excessive_Bottom_Margin_Write = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.comboBox_param_Barcode_Height = new System.Windows.Forms.ComboBox();
            this.button_Barcode_Height_Read = new System.Windows.Forms.Button();
            this.button_Barcode_Height_Write = new System.Windows.Forms.Button();
            this.label72 = new System.Windows.Forms.Label();
            this.comboBox_wifi_mode = new System.Windows.Forms.ComboBox();
            this.label73 = new System.Windows.Forms.Label();
            this.textBox_wifi_ssid = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.textBox_wifi_password = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.comboBox_wifi_dhcp = new System.Windows.Forms.ComboBox();
            this.label76 = new System.Windows.Forms.Label();
            this.comboBox_wifi_ap_suffix = new System.Windows.Forms.ComboBox();
            this.label77 = new System.Windows.Forms.Label();
            this.textBox_wifi_ip1 = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.textBox_wifi_ip2 = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.textBox_wifi_ip3 = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.textBox_wifi_ip4 = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.textBox_wifi_mask1 = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.textBox_wifi_mask2 = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.textBox_wifi_mask3 = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.textBox_wifi_mask4 = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.textBox_wifi_gateway1 = new System.Windows.Forms.TextBox();
            this.label87 = new System.Windows.Forms.Label();
            this.textBox_wifi_gateway2 = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.textBox_wifi_gateway3 = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.textBox_wifi_gateway4 = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.textBox_wifi_mac1 = new System.Windows.Forms.TextBox();
            this.label90 = new System.Windows.Forms.Label();
            this.textBox_wifi_mac2 = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.textBox_wifi_mac3 = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.textBox_wifi_mac4 = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.textBox_wifi_mac5 = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.textBox_wifi_mac6 = new System.Windows.Forms.TextBox();
            this.button_wifi_config_read = new System.Windows.Forms.Button();
            this.button_wifi_config_write = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_usb = new System.Windows.Forms.TextBox();
            this.button_usb_program = new System.Windows.Forms.Button();
            this.button_usb_update = new System.Windows.Forms.Button();
            this.groupBox_factory = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox_factory_program = new System.Windows.Forms.TextBox();
            this.button_factory_program_open = new System.Windows.Forms.Button();
            this.button_factory_update = new System.Windows.Forms.Button();
            this.groupBox_ps2_mode = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox_program = new System.Windows.Forms.TextBox();
            this.button_open_program = new System.Windows.Forms.Button();
            this.button_update = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox_font = new System.Windows.Forms.TextBox();
            this.button_open_font = new System.Windows.Forms.Button();
            this.button_font_dw = new System.Windows.Forms.Button();
            this.button_fontcrc = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.listBox_bitmap = new System.Windows.Forms.ListBox();
            this.button_add = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.button_bitmap_download = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.pictureBox_bitmap = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox_bitmap = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox_mode = new System.Windows.Forms.ComboBox();
            this.button_prn_bitmap = new System.Windows.Forms.Button();
            this.groupBox_logo_set = new System.Windows.Forms.GroupBox();
            this.textBox_logo = new System.Windows.Forms.TextBox();
            this.button_open_logo = new System.Windows.Forms.Button();
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.button_logo_down = new System.Windows.Forms.Button();
            this.button_logo_save = new System.Windows.Forms.Button();
            this.button_logo_prn = new System.Windows.Forms.Button();
            this.textBox_raster = new System.Windows.Forms.TextBox();
            this.button_rastar_open = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_raster_mode = new System.Windows.Forms.ComboBox();
            this.button_rastar_print = new System.Windows.Forms.Button();
            this.button_rastar_save = new System.Windows.Forms.Button();
            this.button_rastar_det = new System.Windows.Forms.Button();
            this.pictureBox_raster = new System.Windows.Forms.PictureBox();
            this.button_testpage = new System.Windows.Forms.Button();
            this.button_label_calibration = new System.Windows.Forms.Button();
            this.button_black = new System.Windows.Forms.Button();
            this.button_max_width = new System.Windows.Forms.Button();
            this.button_module = new System.Windows.Forms.Button();
            this.button_ratio_12_5 = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBox_sendfile = new System.Windows.Forms.TextBox();
            this.button_openfile = new System.Windows.Forms.Button();
            this.button_sendfile = new System.Windows.Forms.Button();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.textBox_save_path = new System.Windows.Forms.TextBox();
            this.button_select_path = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.textBox_file_num = new System.Windows.Forms.TextBox();
            this.button_into_dump_mode = new System.Windows.Forms.Button();
            this.button_dump_file_read = new System.Windows.Forms.Button();
            this.button_del_dump = new System.Windows.Forms.Button();
            this.label_queue_type = new System.Windows.Forms.Label();
            this.comboBox_queue_type = new System.Windows.Forms.ComboBox();
            this.label_queue_function = new System.Windows.Forms.Label();
            this.comboBox_queue_function = new System.Windows.Forms.ComboBox();
            this.label_queue_copies = new System.Windows.Forms.Label();
            this.comboBox_queue_copies = new System.Windows.Forms.ComboBox();
            this.label_queue_initial = new System.Windows.Forms.Label();
            this.textBox_queue_initial = new System.Windows.Forms.TextBox();
            this.button_queue_setting = new System.Windows.Forms.Button();
            this.button_queue_edit = new System.Windows.Forms.Button();
            this.label_queue_time_format = new System.Windows.Forms.Label();
            this.comboBox_time_format = new System.Windows.Forms.ComboBox();
            this.label_queue_date = new System.Windows.Forms.Label();
            this.dateTimePicker_queue_date = new System.Windows.Forms.DateTimePicker();
            this.label_queue_time = new System.Windows.Forms.Label();
            this.dateTimePicker_time = new System.Windows.Forms.DateTimePicker();
            this.button_queue_set_time = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bitmap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_raster)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.Raster.SuspendLayout();
            this.tabPage_config.SuspendLayout();
            this.tabPage_printer_inf.SuspendLayout();
            this.tabPage_single_param.SuspendLayout();
            this.tabPage_wifi.SuspendLayout();
            this.tabPage_program.SuspendLayout();
            this.tabPage_font.SuspendLayout();
            this.tabPage_bitmap.SuspendLayout();
            this.tabPage_raster_bit.SuspendLayout();
            this.tabPage_prntest.SuspendLayout();
            this.tabPage_queue.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox_protocol.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox_tabpage_info.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox_logo.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox_factory.SuspendLayout();
            this.groupBox_ps2_mode.SuspendLayout();
            this.groupBox_logo_set.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = resources.GetString("fileToolStripMenuItem.Text");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = resources.GetString("exitToolStripMenuItem.Text");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文ToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = resources.GetString("languageToolStripMenuItem.Text");
            // 
            // 中文ToolStripMenuItem
            // 
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Text = resources.GetString("中文ToolStripMenuItem.Text");
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = resources.GetString("englishToolStripMenuItem.Text");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = resources.GetString("helpToolStripMenuItem.Text");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = resources.GetString("aboutToolStripMenuItem.Text");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatus_info,
            this.StripStatus_date});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // StripStatus_info
            // 
            this.StripStatus_info.Name = "StripStatus_info";
            this.StripStatus_info.Spring = true;
            this.StripStatus_info.Text = resources.GetString("StripStatus_info.Text");
            this.StripStatus_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StripStatus_date
            // 
            this.StripStatus_date.Name = "StripStatus_date";
            // 
            // timer_date
            // 
            this.timer_date.Tick += new System.EventHandler(this.timer_data_Tick);
            // 
            // openFileDialog_program
            // 
            // 
            // openFileDialog_font
            // 
            // 
            // openFileDialog_bitmap
            // 
            // 
            // openFileDialog_send
            // 
            // 
            // backgroundWorker1
            // 
            // 
            // bindingSource1
            // 
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.radioButton_com);
            this.groupBox10.Controls.Add(this.comboBox_port);
            this.groupBox10.Controls.Add(this.label2);
            this.groupBox10.Controls.Add(this.comboBox_rate);
            this.groupBox10.Controls.Add(this.radioButton_usb);
            this.groupBox10.Controls.Add(this.comboBox_usbenum);
            this.groupBox10.Controls.Add(this.radioButton_tcp);
            this.groupBox10.Controls.Add(this.textBox_ip1);
            this.groupBox10.Controls.Add(this.label_ip1);
            this.groupBox10.Controls.Add(this.textBox_ip2);
            this.groupBox10.Controls.Add(this.label_ip2);
            this.groupBox10.Controls.Add(this.textBox_ip3);
            this.groupBox10.Controls.Add(this.label_ip3);
            this.groupBox10.Controls.Add(this.textBox_ip4);
            this.groupBox10.Controls.Add(this.button_connect);
            this.groupBox10.Controls.Add(this.label_connect);
            this.groupBox10.Location = new System.Drawing.Point(6, 27);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(988, 78);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = resources.GetString("groupBox10.Text");
            // 
            // radioButton_com
            // 
            this.radioButton_com.AutoSize = true;
            this.radioButton_com.Location = new System.Drawing.Point(12, 21);
            this.radioButton_com.Name = "radioButton_com";
            this.radioButton_com.Size = new System.Drawing.Size(60, 16);
            this.radioButton_com.TabIndex = 0;
            this.radioButton_com.TabStop = true;
            this.radioButton_com.Text = resources.GetString("radioButton_com.Text");
            this.radioButton_com.UseVisualStyleBackColor = true;
            this.radioButton_com.CheckedChanged += new System.EventHandler(this.radioButton_com_CheckedChanged);
            // 
            // comboBox_port
            // 
            this.comboBox_port.Enabled = false;
            this.comboBox_port.FormattingEnabled = true;
            this.comboBox_port.Location = new System.Drawing.Point(84, 19);
            this.comboBox_port.Name = "comboBox_port";
            this.comboBox_port.Size = new System.Drawing.Size(90, 20);
            this.comboBox_port.TabIndex = 1;
            this.comboBox_port.DropDown += new System.EventHandler(this.comboBox_port_DropDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(184, 23);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // comboBox_rate
            // 
            this.comboBox_rate.Enabled = false;
            this.comboBox_rate.FormattingEnabled = true;
            this.comboBox_rate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox_rate.Location = new System.Drawing.Point(236, 19);
            this.comboBox_rate.Name = "comboBox_rate";
            this.comboBox_rate.Size = new System.Drawing.Size(90, 20);
            this.comboBox_rate.TabIndex = 3;
            // 
            // radioButton_usb
            // 
            this.radioButton_usb.AutoSize = true;
            this.radioButton_usb.Checked = true;
            this.radioButton_usb.Location = new System.Drawing.Point(346, 21);
            this.radioButton_usb.Name = "radioButton_usb";
            this.radioButton_usb.Size = new System.Drawing.Size(60, 16);
            this.radioButton_usb.TabIndex = 4;
            this.radioButton_usb.TabStop = true;
            this.radioButton_usb.Text = resources.GetString("radioButton_usb.Text");
            this.radioButton_usb.UseVisualStyleBackColor = true;
            this.radioButton_usb.CheckedChanged += new System.EventHandler(this.radioButton_usb_CheckedChanged);
            // 
            // comboBox_usbenum
            // 
            this.comboBox_usbenum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_usbenum.FormattingEnabled = true;
            this.comboBox_usbenum.Location = new System.Drawing.Point(416, 19);
            this.comboBox_usbenum.Name = "comboBox_usbenum";
            this.comboBox_usbenum.Size = new System.Drawing.Size(300, 20);
            this.comboBox_usbenum.TabIndex = 5;
            this.comboBox_usbenum.DropDown += new System.EventHandler(this.comboBox_usbenum_DropDown);
            // 
            // radioButton_tcp
            // 
            this.radioButton_tcp.AutoSize = true;
            this.radioButton_tcp.Location = new System.Drawing.Point(12, 49);
            this.radioButton_tcp.Name = "radioButton_tcp";
            this.radioButton_tcp.Size = new System.Drawing.Size(60, 16);
            this.radioButton_tcp.TabIndex = 6;
            this.radioButton_tcp.TabStop = true;
            this.radioButton_tcp.Text = resources.GetString("radioButton_tcp.Text");
            this.radioButton_tcp.UseVisualStyleBackColor = true;
            this.radioButton_tcp.CheckedChanged += new System.EventHandler(this.radioButton_tcp_CheckedChanged);
            // 
            // textBox_ip1
            // 
            this.textBox_ip1.Enabled = false;
            this.textBox_ip1.Location = new System.Drawing.Point(84, 47);
            this.textBox_ip1.MaxLength = 3;
            this.textBox_ip1.Name = "textBox_ip1";
            this.textBox_ip1.Size = new System.Drawing.Size(36, 21);
            this.textBox_ip1.TabIndex = 7;
            this.textBox_ip1.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_192);
            this.textBox_ip1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_ip1.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label_ip1
            // 
            this.label_ip1.AutoSize = true;
            this.label_ip1.Location = new System.Drawing.Point(121, 51);
            this.label_ip1.Name = "label_ip1";
            this.label_ip1.TabIndex = 8;
            this.label_ip1.Text = resources.GetString("label_ip1.Text");
            // 
            // textBox_ip2
            // 
            this.textBox_ip2.Enabled = false;
            this.textBox_ip2.Location = new System.Drawing.Point(130, 47);
            this.textBox_ip2.MaxLength = 3;
            this.textBox_ip2.Name = "textBox_ip2";
            this.textBox_ip2.Size = new System.Drawing.Size(36, 21);
            this.textBox_ip2.TabIndex = 9;
            this.textBox_ip2.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_168);
            this.textBox_ip2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_ip2.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label_ip2
            // 
            this.label_ip2.AutoSize = true;
            this.label_ip2.Location = new System.Drawing.Point(167, 51);
            this.label_ip2.Name = "label_ip2";
            this.label_ip2.TabIndex = 10;
            this.label_ip2.Text = resources.GetString("label_ip2.Text");
            // 
            // textBox_ip3
            // 
            this.textBox_ip3.Enabled = false;
            this.textBox_ip3.Location = new System.Drawing.Point(176, 47);
            this.textBox_ip3.MaxLength = 3;
            this.textBox_ip3.Name = "textBox_ip3";
            this.textBox_ip3.Size = new System.Drawing.Size(36, 21);
            this.textBox_ip3.TabIndex = 11;
            this.textBox_ip3.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_1);
            this.textBox_ip3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_ip3.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label_ip3
            // 
            this.label_ip3.AutoSize = true;
            this.label_ip3.Location = new System.Drawing.Point(213, 51);
            this.label_ip3.Name = "label_ip3";
            this.label_ip3.TabIndex = 12;
            this.label_ip3.Text = resources.GetString("label_ip3.Text");
            // 
            // textBox_ip4
            // 
            this.textBox_ip4.Enabled = false;
            this.textBox_ip4.Location = new System.Drawing.Point(222, 47);
            this.textBox_ip4.MaxLength = 3;
            this.textBox_ip4.Name = "textBox_ip4";
            this.textBox_ip4.Size = new System.Drawing.Size(36, 21);
            this.textBox_ip4.TabIndex = 13;
            this.textBox_ip4.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_10);
            this.textBox_ip4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_ip4.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // button_connect
            // 
            this.button_connect.Location = new System.Drawing.Point(346, 45);
            this.button_connect.Name = "button_connect";
            this.button_connect.Size = new System.Drawing.Size(90, 25);
            this.button_connect.TabIndex = 14;
            this.button_connect.Text = resources.GetString("button_connect.Text");
            this.button_connect.UseVisualStyleBackColor = true;
            this.button_connect.Click += new System.EventHandler(this.button_connect_Click);
            // 
            // label_connect
            // 
            this.label_connect.AutoSize = true;
            this.label_connect.ForeColor = System.Drawing.Color.Red;
            this.label_connect.Location = new System.Drawing.Point(446, 49);
            this.label_connect.Name = "label_connect";
            this.label_connect.TabIndex = 15;
            this.label_connect.Text = resources.GetString("label_connect.Text");
            // 
            // Raster
            // 
            this.Raster.Controls.Add(this.tabPage_config);
            this.Raster.Controls.Add(this.tabPage_printer_inf);
            this.Raster.Controls.Add(this.tabPage_single_param);
            this.Raster.Controls.Add(this.tabPage_wifi);
            this.Raster.Controls.Add(this.tabPage_program);
            this.Raster.Controls.Add(this.tabPage_font);
            this.Raster.Controls.Add(this.tabPage_bitmap);
            this.Raster.Controls.Add(this.tabPage_raster_bit);
            this.Raster.Controls.Add(this.tabPage_prntest);
            this.Raster.Controls.Add(this.tabPage_queue);
            this.Raster.Location = new System.Drawing.Point(6, 109);
            this.Raster.Name = "Raster";
            this.Raster.SelectedIndex = 0;
            this.Raster.Size = new System.Drawing.Size(988, 566);
            this.Raster.TabIndex = 3;
            // 
            // tabPage_config
            // 
            this.tabPage_config.Controls.Add(this.groupBox5);
            this.tabPage_config.Controls.Add(this.groupBox16);
            this.tabPage_config.Controls.Add(this.groupBox12);
            this.tabPage_config.Controls.Add(this.groupBox_protocol);
            this.tabPage_config.Controls.Add(this.groupBox6);
            this.tabPage_config.Controls.Add(this.groupBox7);
            this.tabPage_config.Controls.Add(this.groupBox8);
            this.tabPage_config.Controls.Add(this.groupBox19);
            this.tabPage_config.Controls.Add(this.groupBox1);
            this.tabPage_config.Controls.Add(this.groupBox17);
            this.tabPage_config.Controls.Add(this.groupBox_tabpage_info);
            this.tabPage_config.Controls.Add(this.button_read_cfg);
            this.tabPage_config.Controls.Add(this.button_save_cfg);
            this.tabPage_config.Controls.Add(this.button_reset_factory);
            this.tabPage_config.Controls.Add(this.button_clear_cfg);
            this.tabPage_config.Location = new System.Drawing.Point(4, 22);
            this.tabPage_config.Name = "tabPage_config";
            this.tabPage_config.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_config.Size = new System.Drawing.Size(980, 540);
            this.tabPage_config.TabIndex = 0;
            this.tabPage_config.Text = resources.GetString("tabPage_config.Text");
            this.tabPage_config.UseVisualStyleBackColor = true;
            // 
            // tabPage_printer_inf
            // 
            this.tabPage_printer_inf.Controls.Add(this.groupBox3);
            this.tabPage_printer_inf.Controls.Add(this.groupBox4);
            this.tabPage_printer_inf.Controls.Add(this.groupBox11);
            this.tabPage_printer_inf.Controls.Add(this.groupBox_logo);
            this.tabPage_printer_inf.Controls.Add(this.button_read_inf);
            this.tabPage_printer_inf.Controls.Add(this.button_write_inf);
            this.tabPage_printer_inf.Controls.Add(this.button_printer_reset);
            this.tabPage_printer_inf.Controls.Add(this.button_clear_info);
            this.tabPage_printer_inf.Location = new System.Drawing.Point(4, 22);
            this.tabPage_printer_inf.Name = "tabPage_printer_inf";
            this.tabPage_printer_inf.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_printer_inf.Size = new System.Drawing.Size(980, 540);
            this.tabPage_printer_inf.TabIndex = 1;
            this.tabPage_printer_inf.Text = resources.GetString("tabPage_printer_inf.Text");
            this.tabPage_printer_inf.UseVisualStyleBackColor = true;
            // 
            // tabPage_single_param
            // 
            this.tabPage_single_param.Controls.Add(this.label63);
            this.tabPage_single_param.Controls.Add(this.textBox_soft_ver);
            this.tabPage_single_param.Controls.Add(this.button_soft_ver_read);
            this.tabPage_single_param.Controls.Add(this.label61);
            this.tabPage_single_param.Controls.Add(this.textBox_dpi);
            this.tabPage_single_param.Controls.Add(this.button_line_dpi);
            this.tabPage_single_param.Controls.Add(this.label54);
            this.tabPage_single_param.Controls.Add(this.comboBox_param_volume);
            this.tabPage_single_param.Controls.Add(this.button_read_volume);
            this.tabPage_single_param.Controls.Add(this.button_write_volume);
            this.tabPage_single_param.Controls.Add(this.label55);
            this.tabPage_single_param.Controls.Add(this.textBox_print_offset);
            this.tabPage_single_param.Controls.Add(this.label56);
            this.tabPage_single_param.Controls.Add(this.button_print_offset_read);
            this.tabPage_single_param.Controls.Add(this.button_print_offset_write);
            this.tabPage_single_param.Controls.Add(this.label57);
            this.tabPage_single_param.Controls.Add(this.textBox_tear_offset);
            this.tabPage_single_param.Controls.Add(this.label58);
            this.tabPage_single_param.Controls.Add(this.button_tear_offset_read);
            this.tabPage_single_param.Controls.Add(this.button_tear_offset_write);
            this.tabPage_single_param.Controls.Add(this.label70);
            this.tabPage_single_param.Controls.Add(this.textBox_param_charspace);
            this.tabPage_single_param.Controls.Add(this.button_param_charspace_read);
            this.tabPage_single_param.Controls.Add(this.button_param_charspace_write);
            this.tabPage_single_param.Controls.Add(this.label62);
            this.tabPage_single_param.Controls.Add(this.comboBox_font_en_type);
            this.tabPage_single_param.Controls.Add(this.button_font_en_read);
            this.tabPage_single_param.Controls.Add(this.button_font_en_write);
            this.tabPage_single_param.Controls.Add(this.label60);
            this.tabPage_single_param.Controls.Add(this.textBox_param_line_heigh);
            this.tabPage_single_param.Controls.Add(this.button_line_heigh_read);
            this.tabPage_single_param.Controls.Add(this.button_line_heigh_write);
            this.tabPage_single_param.Controls.Add(this.label59);
            this.tabPage_single_param.Controls.Add(this.comboBox_param_papertype);
            this.tabPage_single_param.Controls.Add(this.button_param_papertype_read);
            this.tabPage_single_param.Controls.Add(this.button_param_papertype_write);
            this.tabPage_single_param.Controls.Add(this.label64);
            this.tabPage_single_param.Controls.Add(this.comboBox_bm_setting);
            this.tabPage_single_param.Controls.Add(this.button_bm_setting_read);
            this.tabPage_single_param.Controls.Add(this.button_bm_setting_write);
            this.tabPage_single_param.Controls.Add(this.label71);
            this.tabPage_single_param.Controls.Add(this.comboBox_express_mode);
            this.tabPage_single_param.Controls.Add(this.button_express_mode_read);
            this.tabPage_single_param.Controls.Add(this.button_express_mode_write);
            this.tabPage_single_param.Controls.Add(this.label95);
            this.tabPage_single_param.Controls.Add(this.textBox_auto_feed);
            this.tabPage_single_param.Controls.Add(this.label96);
            this.tabPage_single_param.Controls.Add(this.button_auto_feed_read);
            this.tabPage_single_param.Controls.Add(this.button_auto_feed_write);
            this.tabPage_single_param.Controls.Add(this.groupBox20);
            this.tabPage_single_param.Location = new System.Drawing.Point(4, 22);
            this.tabPage_single_param.Name = "tabPage_single_param";
            this.tabPage_single_param.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_single_param.Size = new System.Drawing.Size(980, 540);
            this.tabPage_single_param.TabIndex = 2;
            this.tabPage_single_param.Text = resources.GetString("tabPage_single_param.Text");
            this.tabPage_single_param.UseVisualStyleBackColor = true;
            // 
            // tabPage_wifi
            // 
            this.tabPage_wifi.Controls.Add(this.label72);
            this.tabPage_wifi.Controls.Add(this.comboBox_wifi_mode);
            this.tabPage_wifi.Controls.Add(this.label73);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_ssid);
            this.tabPage_wifi.Controls.Add(this.label75);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_password);
            this.tabPage_wifi.Controls.Add(this.label74);
            this.tabPage_wifi.Controls.Add(this.comboBox_wifi_dhcp);
            this.tabPage_wifi.Controls.Add(this.label76);
            this.tabPage_wifi.Controls.Add(this.comboBox_wifi_ap_suffix);
            this.tabPage_wifi.Controls.Add(this.label77);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_ip1);
            this.tabPage_wifi.Controls.Add(this.label80);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_ip2);
            this.tabPage_wifi.Controls.Add(this.label81);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_ip3);
            this.tabPage_wifi.Controls.Add(this.label83);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_ip4);
            this.tabPage_wifi.Controls.Add(this.label78);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mask1);
            this.tabPage_wifi.Controls.Add(this.label84);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mask2);
            this.tabPage_wifi.Controls.Add(this.label85);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mask3);
            this.tabPage_wifi.Controls.Add(this.label86);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mask4);
            this.tabPage_wifi.Controls.Add(this.label79);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_gateway1);
            this.tabPage_wifi.Controls.Add(this.label87);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_gateway2);
            this.tabPage_wifi.Controls.Add(this.label88);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_gateway3);
            this.tabPage_wifi.Controls.Add(this.label89);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_gateway4);
            this.tabPage_wifi.Controls.Add(this.label82);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mac1);
            this.tabPage_wifi.Controls.Add(this.label90);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mac2);
            this.tabPage_wifi.Controls.Add(this.label91);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mac3);
            this.tabPage_wifi.Controls.Add(this.label92);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mac4);
            this.tabPage_wifi.Controls.Add(this.label93);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mac5);
            this.tabPage_wifi.Controls.Add(this.label94);
            this.tabPage_wifi.Controls.Add(this.textBox_wifi_mac6);
            this.tabPage_wifi.Controls.Add(this.button_wifi_config_read);
            this.tabPage_wifi.Controls.Add(this.button_wifi_config_write);
            this.tabPage_wifi.Location = new System.Drawing.Point(4, 22);
            this.tabPage_wifi.Name = "tabPage_wifi";
            this.tabPage_wifi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_wifi.Size = new System.Drawing.Size(980, 540);
            this.tabPage_wifi.TabIndex = 3;
            this.tabPage_wifi.Text = resources.GetString("tabPage_wifi.Text");
            this.tabPage_wifi.UseVisualStyleBackColor = true;
            // 
            // tabPage_program
            // 
            this.tabPage_program.Controls.Add(this.groupBox13);
            this.tabPage_program.Controls.Add(this.groupBox_factory);
            this.tabPage_program.Controls.Add(this.groupBox_ps2_mode);
            this.tabPage_program.Controls.Add(this.button_update);
            this.tabPage_program.Controls.Add(this.button_open_program);
            this.tabPage_program.Controls.Add(this.textBox_program);
            this.tabPage_program.Controls.Add(this.label19);
            this.tabPage_program.Location = new System.Drawing.Point(4, 22);
            this.tabPage_program.Name = "tabPage_program";
            this.tabPage_program.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_program.Size = new System.Drawing.Size(980, 540);
            this.tabPage_program.TabIndex = 4;
            this.tabPage_program.Text = resources.GetString("tabPage_program.Text");
            this.tabPage_program.UseVisualStyleBackColor = true;
            // 
            // tabPage_font
            // 
            this.tabPage_font.Controls.Add(this.label18);
            this.tabPage_font.Controls.Add(this.textBox_font);
            this.tabPage_font.Controls.Add(this.button_open_font);
            this.tabPage_font.Controls.Add(this.button_font_dw);
            this.tabPage_font.Controls.Add(this.button_fontcrc);
            this.tabPage_font.Location = new System.Drawing.Point(4, 22);
            this.tabPage_font.Name = "tabPage_font";
            this.tabPage_font.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_font.Size = new System.Drawing.Size(980, 540);
            this.tabPage_font.TabIndex = 5;
            this.tabPage_font.Text = resources.GetString("tabPage_font.Text");
            this.tabPage_font.UseVisualStyleBackColor = true;
            // 
            // tabPage_bitmap
            // 
            this.tabPage_bitmap.Controls.Add(this.label13);
            this.tabPage_bitmap.Controls.Add(this.listBox_bitmap);
            this.tabPage_bitmap.Controls.Add(this.button_add);
            this.tabPage_bitmap.Controls.Add(this.button_delete);
            this.tabPage_bitmap.Controls.Add(this.button_bitmap_download);
            this.tabPage_bitmap.Controls.Add(this.label14);
            this.tabPage_bitmap.Controls.Add(this.pictureBox_bitmap);
            this.tabPage_bitmap.Controls.Add(this.label16);
            this.tabPage_bitmap.Controls.Add(this.comboBox_bitmap);
            this.tabPage_bitmap.Controls.Add(this.label17);
            this.tabPage_bitmap.Controls.Add(this.comboBox_mode);
            this.tabPage_bitmap.Controls.Add(this.button_prn_bitmap);
            this.tabPage_bitmap.Controls.Add(this.groupBox_logo_set);
            this.tabPage_bitmap.Location = new System.Drawing.Point(4, 22);
            this.tabPage_bitmap.Name = "tabPage_bitmap";
            this.tabPage_bitmap.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_bitmap.Size = new System.Drawing.Size(980, 540);
            this.tabPage_bitmap.TabIndex = 6;
            this.tabPage_bitmap.Text = resources.GetString("tabPage_bitmap.Text");
            this.tabPage_bitmap.UseVisualStyleBackColor = true;
            // 
            // tabPage_raster_bit
            // 
            this.tabPage_raster_bit.Controls.Add(this.textBox_raster);
            this.tabPage_raster_bit.Controls.Add(this.button_rastar_open);
            this.tabPage_raster_bit.Controls.Add(this.label3);
            this.tabPage_raster_bit.Controls.Add(this.comboBox_raster_mode);
            this.tabPage_raster_bit.Controls.Add(this.button_rastar_print);
            this.tabPage_raster_bit.Controls.Add(this.button_rastar_save);
            this.tabPage_raster_bit.Controls.Add(this.button_rastar_det);
            this.tabPage_raster_bit.Controls.Add(this.pictureBox_raster);
            this.tabPage_raster_bit.Location = new System.Drawing.Point(4, 22);
            this.tabPage_raster_bit.Name = "tabPage_raster_bit";
            this.tabPage_raster_bit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_raster_bit.Size = new System.Drawing.Size(980, 540);
            this.tabPage_raster_bit.TabIndex = 7;
            this.tabPage_raster_bit.Text = resources.GetString("tabPage_raster_bit.Text");
            this.tabPage_raster_bit.UseVisualStyleBackColor = true;
            // 
            // tabPage_prntest
            // 
            this.tabPage_prntest.Controls.Add(this.button_testpage);
            this.tabPage_prntest.Controls.Add(this.button_label_calibration);
            this.tabPage_prntest.Controls.Add(this.button_black);
            this.tabPage_prntest.Controls.Add(this.button_max_width);
            this.tabPage_prntest.Controls.Add(this.button_module);
            this.tabPage_prntest.Controls.Add(this.button_ratio_12_5);
            this.tabPage_prntest.Controls.Add(this.groupBox9);
            this.tabPage_prntest.Controls.Add(this.groupBox18);
            this.tabPage_prntest.Location = new System.Drawing.Point(4, 22);
            this.tabPage_prntest.Name = "tabPage_prntest";
            this.tabPage_prntest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_prntest.Size = new System.Drawing.Size(980, 540);
            this.tabPage_prntest.TabIndex = 8;
            this.tabPage_prntest.Text = resources.GetString("tabPage_prntest.Text");
            this.tabPage_prntest.UseVisualStyleBackColor = true;
            // 
            // tabPage_queue
            // 
            this.tabPage_queue.Controls.Add(this.label_queue_type);
            this.tabPage_queue.Controls.Add(this.comboBox_queue_type);
            this.tabPage_queue.Controls.Add(this.label_queue_function);
            this.tabPage_queue.Controls.Add(this.comboBox_queue_function);
            this.tabPage_queue.Controls.Add(this.label_queue_copies);
            this.tabPage_queue.Controls.Add(this.comboBox_queue_copies);
            this.tabPage_queue.Controls.Add(this.label_queue_initial);
            this.tabPage_queue.Controls.Add(this.textBox_queue_initial);
            this.tabPage_queue.Controls.Add(this.button_queue_setting);
            this.tabPage_queue.Controls.Add(this.button_queue_edit);
            this.tabPage_queue.Controls.Add(this.label_queue_time_format);
            this.tabPage_queue.Controls.Add(this.comboBox_time_format);
            this.tabPage_queue.Controls.Add(this.label_queue_date);
            this.tabPage_queue.Controls.Add(this.dateTimePicker_queue_date);
            this.tabPage_queue.Controls.Add(this.label_queue_time);
            this.tabPage_queue.Controls.Add(this.dateTimePicker_time);
            this.tabPage_queue.Controls.Add(this.button_queue_set_time);
            this.tabPage_queue.Location = new System.Drawing.Point(4, 22);
            this.tabPage_queue.Name = "tabPage_queue";
            this.tabPage_queue.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_queue.Size = new System.Drawing.Size(980, 540);
            this.tabPage_queue.TabIndex = 9;
            this.tabPage_queue.Text = resources.GetString("tabPage_queue.Text");
            this.tabPage_queue.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.comboBox_set_baud);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.comboBox_set_flow);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(236, 82);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = resources.GetString("groupBox5.Text");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 26);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            this.label4.Text = resources.GetString("label4.Text");
            // 
            // comboBox_set_baud
            // 
            this.comboBox_set_baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_set_baud.FormattingEnabled = true;
            this.comboBox_set_baud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox_set_baud.Location = new System.Drawing.Point(96, 22);
            this.comboBox_set_baud.Name = "comboBox_set_baud";
            this.comboBox_set_baud.Size = new System.Drawing.Size(130, 20);
            this.comboBox_set_baud.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 53);
            this.label5.Name = "label5";
            this.label5.TabIndex = 2;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // comboBox_set_flow
            // 
            this.comboBox_set_flow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_set_flow.FormattingEnabled = true;
            this.comboBox_set_flow.Items.AddRange(new object[] {
            resources.GetString("comboBox_set_flow.Items"),
            resources.GetString("comboBox_set_flow.Items1"),
            resources.GetString("comboBox_set_flow.Items2")});
            this.comboBox_set_flow.Location = new System.Drawing.Point(96, 49);
            this.comboBox_set_flow.Name = "comboBox_set_flow";
            this.comboBox_set_flow.Size = new System.Drawing.Size(130, 20);
            this.comboBox_set_flow.TabIndex = 3;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.radioButton_mulcode);
            this.groupBox16.Controls.Add(this.comboBox_encoding);
            this.groupBox16.Controls.Add(this.radioButton_sbcs);
            this.groupBox16.Controls.Add(this.comboBox_sbcs_encoding);
            this.groupBox16.Controls.Add(this.label_codepage);
            this.groupBox16.Controls.Add(this.comboBox_set_codepage);
            this.groupBox16.Controls.Add(this.label7);
            this.groupBox16.Controls.Add(this.comboBox_set_interchar);
            this.groupBox16.Controls.Add(this.label36);
            this.groupBox16.Controls.Add(this.comboBox_fonttype);
            this.groupBox16.Location = new System.Drawing.Point(6, 92);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(236, 160);
            this.groupBox16.TabIndex = 1;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = resources.GetString("groupBox16.Text");
            // 
            // radioButton_mulcode
            // 
            this.radioButton_mulcode.AutoSize = true;
            this.radioButton_mulcode.Checked = true;
            this.radioButton_mulcode.Location = new System.Drawing.Point(8, 22);
            this.radioButton_mulcode.Name = "radioButton_mulcode";
            this.radioButton_mulcode.Size = new System.Drawing.Size(96, 16);
            this.radioButton_mulcode.TabIndex = 0;
            this.radioButton_mulcode.TabStop = true;
            this.radioButton_mulcode.Text = resources.GetString("radioButton_mulcode.Text");
            this.radioButton_mulcode.UseVisualStyleBackColor = true;
            this.radioButton_mulcode.CheckedChanged += new System.EventHandler(this.radioButton_mulcode_CheckedChanged);
            // 
            // comboBox_encoding
            // 
            this.comboBox_encoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_encoding.FormattingEnabled = true;
            this.comboBox_encoding.Items.AddRange(new object[] {
            "GB18030",
            "BIG5",
            "SHIFT_JIS",
            "EUC-KR",
            "UTF-8"});
            this.comboBox_encoding.Location = new System.Drawing.Point(112, 20);
            this.comboBox_encoding.Name = "comboBox_encoding";
            this.comboBox_encoding.Size = new System.Drawing.Size(114, 20);
            this.comboBox_encoding.TabIndex = 1;
            // 
            // radioButton_sbcs
            // 
            this.radioButton_sbcs.AutoSize = true;
            this.radioButton_sbcs.Location = new System.Drawing.Point(8, 49);
            this.radioButton_sbcs.Name = "radioButton_sbcs";
            this.radioButton_sbcs.Size = new System.Drawing.Size(96, 16);
            this.radioButton_sbcs.TabIndex = 2;
            this.radioButton_sbcs.TabStop = true;
            this.radioButton_sbcs.Text = resources.GetString("radioButton_sbcs.Text");
            this.radioButton_sbcs.UseVisualStyleBackColor = true;
            this.radioButton_sbcs.CheckedChanged += new System.EventHandler(this.radioButton_sbcs_CheckedChanged);
            // 
            // comboBox_sbcs_encoding
            // 
            this.comboBox_sbcs_encoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sbcs_encoding.Enabled = false;
            this.comboBox_sbcs_encoding.FormattingEnabled = true;
            this.comboBox_sbcs_encoding.Items.AddRange(new object[] {
            resources.GetString("comboBox_sbcs_encoding.Items"),
            resources.GetString("comboBox_sbcs_encoding.Items1")});
            this.comboBox_sbcs_encoding.Location = new System.Drawing.Point(112, 47);
            this.comboBox_sbcs_encoding.Name = "comboBox_sbcs_encoding";
            this.comboBox_sbcs_encoding.Size = new System.Drawing.Size(114, 20);
            this.comboBox_sbcs_encoding.TabIndex = 3;
            // 
            // label_codepage
            // 
            this.label_codepage.AutoSize = true;
            this.label_codepage.Location = new System.Drawing.Point(8, 78);
            this.label_codepage.Name = "label_codepage";
            this.label_codepage.TabIndex = 4;
            this.label_codepage.Text = resources.GetString("label_codepage.Text");
            // 
            // comboBox_set_codepage
            // 
            this.comboBox_set_codepage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_set_codepage.Enabled = false;
            this.comboBox_set_codepage.FormattingEnabled = true;
            this.comboBox_set_codepage.Items.AddRange(new object[] {
            "PC437",
            "Katakana",
            "PC850",
            "PC860",
            "PC863",
            "PC865",
            "WPC1251",
            "PC866",
            "MIK",
            "PC755",
            "Iran",
            "PC862",
            "WPC1252",
            "WPC1253",
            "PC852",
            "PC858",
            "Iran II",
            "Latvian",
            "PC864",
            "ISO-8859-1",
            "PC737",
            "WPC1257",
            "Thai",
            "PC720",
            "PC855",
            "PC857",
            "WPC1250",
            "PC775",
            "WPC1254",
            "WPC1255",
            "WPC1256",
            "WPC1258",
            "ISO-8859-2",
            "ISO-8859-3",
            "ISO-8859-4",
            "ISO-8859-5",
            "ISO-8859-6",
            "ISO-8859-7",
            "ISO-8859-8",
            "ISO-8859-9",
            "ISO-8859-15",
            "Thai2",
            "PC856",
            "PC874"});
            this.comboBox_set_codepage.Location = new System.Drawing.Point(112, 74);
            this.comboBox_set_codepage.Name = "comboBox_set_codepage";
            this.comboBox_set_codepage.Size = new System.Drawing.Size(114, 20);
            this.comboBox_set_codepage.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 105);
            this.label7.Name = "label7";
            this.label7.TabIndex = 6;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // comboBox_set_interchar
            // 
            this.comboBox_set_interchar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_set_interchar.FormattingEnabled = true;
            this.comboBox_set_interchar.Items.AddRange(new object[] {
            resources.GetString("comboBox_set_interchar.Items"),
            resources.GetString("comboBox_set_interchar.Items1"),
            resources.GetString("comboBox_set_interchar.Items2"),
            resources.GetString("comboBox_set_interchar.Items3"),
            resources.GetString("comboBox_set_interchar.Items4"),
            resources.GetString("comboBox_set_interchar.Items5"),
            resources.GetString("comboBox_set_interchar.Items6"),
            resources.GetString("comboBox_set_interchar.Items7"),
            resources.GetString("comboBox_set_interchar.Items8"),
            resources.GetString("comboBox_set_interchar.Items9"),
            resources.GetString("comboBox_set_interchar.Items10"),
            resources.GetString("comboBox_set_interchar.Items11"),
            resources.GetString("comboBox_set_interchar.Items12"),
            resources.GetString("comboBox_set_interchar.Items13"),
            resources.GetString("comboBox_set_interchar.Items14"),
            resources.GetString("comboBox_set_interchar.Items15")});
            this.comboBox_set_interchar.Location = new System.Drawing.Point(112, 101);
            this.comboBox_set_interchar.Name = "comboBox_set_interchar";
            this.comboBox_set_interchar.Size = new System.Drawing.Size(114, 20);
            this.comboBox_set_interchar.TabIndex = 7;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(8, 132);
            this.label36.Name = "label36";
            this.label36.TabIndex = 8;
            this.label36.Text = resources.GetString("label36.Text");
            // 
            // comboBox_fonttype
            // 
            this.comboBox_fonttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_fonttype.DropDownWidth = 170;
            this.comboBox_fonttype.FormattingEnabled = true;
            this.comboBox_fonttype.Items.AddRange(new object[] {
            resources.GetString("comboBox_fonttype.Items"),
            resources.GetString("comboBox_fonttype.Items1"),
            resources.GetString("comboBox_fonttype.Items2"),
            resources.GetString("comboBox_fonttype.Items3"),
            resources.GetString("comboBox_fonttype.Items4"),
            resources.GetString("comboBox_fonttype.Items5"),
            resources.GetString("comboBox_fonttype.Items6"),
            resources.GetString("comboBox_fonttype.Items7"),
            resources.GetString("comboBox_fonttype.Items8"),
            resources.GetString("comboBox_fonttype.Items9")});
            this.comboBox_fonttype.Location = new System.Drawing.Point(112, 128);
            this.comboBox_fonttype.Name = "comboBox_fonttype";
            this.comboBox_fonttype.Size = new System.Drawing.Size(114, 20);
            this.comboBox_fonttype.TabIndex = 9;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label_usb);
            this.groupBox12.Controls.Add(this.comboBox_usb);
            this.groupBox12.Location = new System.Drawing.Point(6, 256);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(236, 55);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = resources.GetString("groupBox12.Text");
            // 
            // label_usb
            // 
            this.label_usb.AutoSize = true;
            this.label_usb.Location = new System.Drawing.Point(8, 26);
            this.label_usb.Name = "label_usb";
            this.label_usb.TabIndex = 0;
            this.label_usb.Text = resources.GetString("label_usb.Text");
            // 
            // comboBox_usb
            // 
            this.comboBox_usb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_usb.FormattingEnabled = true;
            this.comboBox_usb.Items.AddRange(new object[] {
            resources.GetString("comboBox_usb.Items"),
            resources.GetString("comboBox_usb.Items1")});
            this.comboBox_usb.Location = new System.Drawing.Point(96, 22);
            this.comboBox_usb.Name = "comboBox_usb";
            this.comboBox_usb.Size = new System.Drawing.Size(130, 20);
            this.comboBox_usb.TabIndex = 1;
            // 
            // groupBox_protocol
            // 
            this.groupBox_protocol.Controls.Add(this.label15);
            this.groupBox_protocol.Controls.Add(this.comboBox_protocol);
            this.groupBox_protocol.Controls.Add(this.label23);
            this.groupBox_protocol.Controls.Add(this.comboBox_paper);
            this.groupBox_protocol.Location = new System.Drawing.Point(6, 315);
            this.groupBox_protocol.Name = "groupBox_protocol";
            this.groupBox_protocol.Size = new System.Drawing.Size(236, 82);
            this.groupBox_protocol.TabIndex = 3;
            this.groupBox_protocol.TabStop = false;
            this.groupBox_protocol.Text = resources.GetString("groupBox_protocol.Text");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 26);
            this.label15.Name = "label15";
            this.label15.TabIndex = 0;
            this.label15.Text = resources.GetString("label15.Text");
            // 
            // comboBox_protocol
            // 
            this.comboBox_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_protocol.FormattingEnabled = true;
            this.comboBox_protocol.Items.AddRange(new object[] {
            "ESC/POS",
            "TSPL",
            "CPCL"});
            this.comboBox_protocol.Location = new System.Drawing.Point(96, 22);
            this.comboBox_protocol.Name = "comboBox_protocol";
            this.comboBox_protocol.Size = new System.Drawing.Size(130, 20);
            this.comboBox_protocol.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 53);
            this.label23.Name = "label23";
            this.label23.TabIndex = 2;
            this.label23.Text = resources.GetString("label23.Text");
            // 
            // comboBox_paper
            // 
            this.comboBox_paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_paper.FormattingEnabled = true;
            this.comboBox_paper.Items.AddRange(new object[] {
            resources.GetString("comboBox_paper.Items"),
            resources.GetString("comboBox_paper.Items1"),
            resources.GetString("comboBox_paper.Items2")});
            this.comboBox_paper.Location = new System.Drawing.Point(96, 49);
            this.comboBox_paper.Name = "comboBox_paper";
            this.comboBox_paper.Size = new System.Drawing.Size(130, 20);
            this.comboBox_paper.TabIndex = 3;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.comboBox_set_density);
            this.groupBox6.Controls.Add(this.label41);
            this.groupBox6.Controls.Add(this.comboBox_speed);
            this.groupBox6.Controls.Add(this.label37);
            this.groupBox6.Controls.Add(this.comboBox_doublemode);
            this.groupBox6.Controls.Add(this.label42);
            this.groupBox6.Controls.Add(this.textBox_maxdots);
            this.groupBox6.Controls.Add(this.label43);
            this.groupBox6.Controls.Add(this.textBox_line_height);
            this.groupBox6.Controls.Add(this.label52);
            this.groupBox6.Controls.Add(this.textBox_start_x);
            this.groupBox6.Controls.Add(this.label48);
            this.groupBox6.Controls.Add(this.comboBox_platen_action);
            this.groupBox6.Location = new System.Drawing.Point(248, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(236, 217);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = resources.GetString("groupBox6.Text");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 26);
            this.label6.Name = "label6";
            this.label6.TabIndex = 0;
            this.label6.Text = resources.GetString("label6.Text");
            // 
            // comboBox_set_density
            // 
            this.comboBox_set_density.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_set_density.FormattingEnabled = true;
            this.comboBox_set_density.Items.AddRange(new object[] {
            resources.GetString("comboBox_set_density.Items"),
            resources.GetString("comboBox_set_density.Items1"),
            resources.GetString("comboBox_set_density.Items2")});
            this.comboBox_set_density.Location = new System.Drawing.Point(96, 22);
            this.comboBox_set_density.Name = "comboBox_set_density";
            this.comboBox_set_density.Size = new System.Drawing.Size(130, 20);
            this.comboBox_set_density.TabIndex = 1;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 53);
            this.label41.Name = "label41";
            this.label41.TabIndex = 2;
            this.label41.Text = resources.GetString("label41.Text");
            // 
            // comboBox_speed
            // 
            this.comboBox_speed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_speed.FormattingEnabled = true;
            this.comboBox_speed.Items.AddRange(new object[] {
            resources.GetString("comboBox_speed.Items"),
            resources.GetString("comboBox_speed.Items1"),
            resources.GetString("comboBox_speed.Items2")});
            this.comboBox_speed.Location = new System.Drawing.Point(96, 49);
            this.comboBox_speed.Name = "comboBox_speed";
            this.comboBox_speed.Size = new System.Drawing.Size(130, 20);
            this.comboBox_speed.TabIndex = 3;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(8, 80);
            this.label37.Name = "label37";
            this.label37.TabIndex = 4;
            this.label37.Text = resources.GetString("label37.Text");
            // 
            // comboBox_doublemode
            // 
            this.comboBox_doublemode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_doublemode.FormattingEnabled = true;
            this.comboBox_doublemode.Items.AddRange(new object[] {
            resources.GetString("comboBox_doublemode.Items"),
            resources.GetString("comboBox_doublemode.Items1"),
            resources.GetString("comboBox_doublemode.Items2"),
            resources.GetString("comboBox_doublemode.Items3")});
            this.comboBox_doublemode.Location = new System.Drawing.Point(96, 76);
            this.comboBox_doublemode.Name = "comboBox_doublemode";
            this.comboBox_doublemode.Size = new System.Drawing.Size(130, 20);
            this.comboBox_doublemode.TabIndex = 5;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 107);
            this.label42.Name = "label42";
            this.label42.TabIndex = 6;
            this.label42.Text = resources.GetString("label42.Text");
            // 
            // textBox_maxdots
            // 
            this.textBox_maxdots.Location = new System.Drawing.Point(96, 103);
            this.textBox_maxdots.MaxLength = 5;
            this.textBox_maxdots.Name = "textBox_maxdots";
            this.textBox_maxdots.Size = new System.Drawing.Size(130, 21);
            this.textBox_maxdots.TabIndex = 7;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(8, 134);
            this.label43.Name = "label43";
            this.label43.TabIndex = 8;
            this.label43.Text = resources.GetString("label43.Text");
            // 
            // textBox_line_height
            // 
            this.textBox_line_height.Location = new System.Drawing.Point(96, 130);
            this.textBox_line_height.MaxLength = 3;
            this.textBox_line_height.Name = "textBox_line_height";
            this.textBox_line_height.Size = new System.Drawing.Size(130, 21);
            this.textBox_line_height.TabIndex = 9;
            this.textBox_line_height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_line_height_KeyPress);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(8, 161);
            this.label52.Name = "label52";
            this.label52.TabIndex = 10;
            this.label52.Text = resources.GetString("label52.Text");
            // 
            // textBox_start_x
            // 
            this.textBox_start_x.Location = new System.Drawing.Point(96, 157);
            this.textBox_start_x.MaxLength = 3;
            this.textBox_start_x.Name = "textBox_start_x";
            this.textBox_start_x.Size = new System.Drawing.Size(130, 21);
            this.textBox_start_x.TabIndex = 11;
            this.textBox_start_x.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_start_x_KeyPress);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(8, 188);
            this.label48.Name = "label48";
            this.label48.TabIndex = 12;
            this.label48.Text = resources.GetString("label48.Text");
            // 
            // comboBox_platen_action
            // 
            this.comboBox_platen_action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_platen_action.FormattingEnabled = true;
            this.comboBox_platen_action.Items.AddRange(new object[] {
            resources.GetString("comboBox_platen_action.Items"),
            resources.GetString("comboBox_platen_action.Items1"),
            resources.GetString("comboBox_platen_action.Items2")});
            this.comboBox_platen_action.Location = new System.Drawing.Point(96, 184);
            this.comboBox_platen_action.Name = "comboBox_platen_action";
            this.comboBox_platen_action.Size = new System.Drawing.Size(130, 20);
            this.comboBox_platen_action.TabIndex = 13;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label27);
            this.groupBox7.Controls.Add(this.textBox_maxfeed);
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Location = new System.Drawing.Point(248, 227);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(236, 55);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = resources.GetString("groupBox7.Text");
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 26);
            this.label27.Name = "label27";
            this.label27.TabIndex = 0;
            this.label27.Text = resources.GetString("label27.Text");
            // 
            // textBox_maxfeed
            // 
            this.textBox_maxfeed.Location = new System.Drawing.Point(96, 22);
            this.textBox_maxfeed.MaxLength = 4;
            this.textBox_maxfeed.Name = "textBox_maxfeed";
            this.textBox_maxfeed.Size = new System.Drawing.Size(60, 21);
            this.textBox_maxfeed.TabIndex = 1;
            this.textBox_maxfeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_maxfeed_KeyPress);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(160, 26);
            this.label33.Name = "label33";
            this.label33.TabIndex = 2;
            this.label33.Text = resources.GetString("label33.Text");
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.textBox_standby_tm);
            this.groupBox8.Controls.Add(this.label30);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.Controls.Add(this.textBox_sleep_tm);
            this.groupBox8.Controls.Add(this.label32);
            this.groupBox8.Location = new System.Drawing.Point(248, 286);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(236, 82);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = resources.GetString("groupBox8.Text");
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 26);
            this.label29.Name = "label29";
            this.label29.TabIndex = 0;
            this.label29.Text = resources.GetString("label29.Text");
            // 
            // textBox_standby_tm
            // 
            this.textBox_standby_tm.Location = new System.Drawing.Point(96, 22);
            this.textBox_standby_tm.MaxLength = 5;
            this.textBox_standby_tm.Name = "textBox_standby_tm";
            this.textBox_standby_tm.Size = new System.Drawing.Size(60, 21);
            this.textBox_standby_tm.TabIndex = 1;
            this.textBox_standby_tm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_standby_tm_KeyPress);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(160, 26);
            this.label30.Name = "label30";
            this.label30.TabIndex = 2;
            this.label30.Text = resources.GetString("label30.Text");
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(8, 53);
            this.label31.Name = "label31";
            this.label31.TabIndex = 3;
            this.label31.Text = resources.GetString("label31.Text");
            // 
            // textBox_sleep_tm
            // 
            this.textBox_sleep_tm.Location = new System.Drawing.Point(96, 49);
            this.textBox_sleep_tm.MaxLength = 5;
            this.textBox_sleep_tm.Name = "textBox_sleep_tm";
            this.textBox_sleep_tm.Size = new System.Drawing.Size(60, 21);
            this.textBox_sleep_tm.TabIndex = 4;
            this.textBox_sleep_tm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_sleep_tm_KeyPress);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(160, 53);
            this.label32.Name = "label32";
            this.label32.TabIndex = 5;
            this.label32.Text = resources.GetString("label32.Text");
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.label53);
            this.groupBox19.Controls.Add(this.comboBox_volume);
            this.groupBox19.Location = new System.Drawing.Point(248, 372);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(236, 55);
            this.groupBox19.TabIndex = 7;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = resources.GetString("groupBox19.Text");
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(8, 26);
            this.label53.Name = "label53";
            this.label53.TabIndex = 0;
            this.label53.Text = resources.GetString("label53.Text");
            // 
            // comboBox_volume
            // 
            this.comboBox_volume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_volume.FormattingEnabled = true;
            this.comboBox_volume.Items.AddRange(new object[] {
            resources.GetString("comboBox_volume.Items"),
            resources.GetString("comboBox_volume.Items1"),
            resources.GetString("comboBox_volume.Items2"),
            resources.GetString("comboBox_volume.Items3")});
            this.comboBox_volume.Location = new System.Drawing.Point(96, 22);
            this.comboBox_volume.Name = "comboBox_volume";
            this.comboBox_volume.Size = new System.Drawing.Size(130, 20);
            this.comboBox_volume.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.textBox_bt_name);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.textBox_bt_pin);
            this.groupBox1.Controls.Add(this.label_bt_rate);
            this.groupBox1.Controls.Add(this.comboBox_bt_rate);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.textBox_cod);
            this.groupBox1.Controls.Add(this.label49);
            this.groupBox1.Controls.Add(this.comboBox_suffix);
            this.groupBox1.Location = new System.Drawing.Point(490, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 163);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 26);
            this.label20.Name = "label20";
            this.label20.TabIndex = 0;
            this.label20.Text = resources.GetString("label20.Text");
            // 
            // textBox_bt_name
            // 
            this.textBox_bt_name.Location = new System.Drawing.Point(96, 22);
            this.textBox_bt_name.MaxLength = 18;
            this.textBox_bt_name.Name = "textBox_bt_name";
            this.textBox_bt_name.Size = new System.Drawing.Size(130, 21);
            this.textBox_bt_name.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 53);
            this.label26.Name = "label26";
            this.label26.TabIndex = 2;
            this.label26.Text = resources.GetString("label26.Text");
            // 
            // textBox_bt_pin
            // 
            this.textBox_bt_pin.Location = new System.Drawing.Point(96, 49);
            this.textBox_bt_pin.MaxLength = 4;
            this.textBox_bt_pin.Name = "textBox_bt_pin";
            this.textBox_bt_pin.Size = new System.Drawing.Size(130, 21);
            this.textBox_bt_pin.TabIndex = 3;
            this.textBox_bt_pin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_bt_pin_KeyPress);
            // 
            // label_bt_rate
            // 
            this.label_bt_rate.AutoSize = true;
            this.label_bt_rate.Location = new System.Drawing.Point(8, 80);
            this.label_bt_rate.Name = "label_bt_rate";
            this.label_bt_rate.TabIndex = 4;
            this.label_bt_rate.Text = resources.GetString("label_bt_rate.Text");
            // 
            // comboBox_bt_rate
            // 
            this.comboBox_bt_rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bt_rate.FormattingEnabled = true;
            this.comboBox_bt_rate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox_bt_rate.Location = new System.Drawing.Point(96, 76);
            this.comboBox_bt_rate.Name = "comboBox_bt_rate";
            this.comboBox_bt_rate.Size = new System.Drawing.Size(130, 20);
            this.comboBox_bt_rate.TabIndex = 5;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 107);
            this.label28.Name = "label28";
            this.label28.TabIndex = 6;
            this.label28.Text = resources.GetString("label28.Text");
            // 
            // textBox_cod
            // 
            this.textBox_cod.Location = new System.Drawing.Point(96, 103);
            this.textBox_cod.MaxLength = 6;
            this.textBox_cod.Name = "textBox_cod";
            this.textBox_cod.Size = new System.Drawing.Size(130, 21);
            this.textBox_cod.TabIndex = 7;
            this.textBox_cod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_cod_KeyPress);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(8, 134);
            this.label49.Name = "label49";
            this.label49.TabIndex = 8;
            this.label49.Text = resources.GetString("label49.Text");
            // 
            // comboBox_suffix
            // 
            this.comboBox_suffix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_suffix.FormattingEnabled = true;
            this.comboBox_suffix.Items.AddRange(new object[] {
            "CR",
            "CR+LF"});
            this.comboBox_suffix.Location = new System.Drawing.Point(96, 130);
            this.comboBox_suffix.Name = "comboBox_suffix";
            this.comboBox_suffix.Size = new System.Drawing.Size(130, 20);
            this.comboBox_suffix.TabIndex = 9;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.label44);
            this.groupBox17.Controls.Add(this.comboBox_Line_Spacing);
            this.groupBox17.Controls.Add(this.label45);
            this.groupBox17.Controls.Add(this.comboBox_Line_Feeds);
            this.groupBox17.Controls.Add(this.label46);
            this.groupBox17.Controls.Add(this.comboBox_Excessive_Top_Margin);
            this.groupBox17.Controls.Add(this.label47);
            this.groupBox17.Controls.Add(this.comboBox_Excessive_Bottom_Margin);
            this.groupBox17.Controls.Add(this.label8);
            this.groupBox17.Controls.Add(this.comboBox_Barcode_Height);
            this.groupBox17.Location = new System.Drawing.Point(490, 173);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(236, 163);
            this.groupBox17.TabIndex = 9;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = resources.GetString("groupBox17.Text");
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(8, 26);
            this.label44.Name = "label44";
            this.label44.TabIndex = 0;
            this.label44.Text = resources.GetString("label44.Text");
            // 
            // comboBox_Line_Spacing
            // 
            this.comboBox_Line_Spacing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Line_Spacing.FormattingEnabled = true;
            this.comboBox_Line_Spacing.Items.AddRange(new object[] {
            "0%",
            "25%",
            "50%",
            "75%"});
            this.comboBox_Line_Spacing.Location = new System.Drawing.Point(96, 22);
            this.comboBox_Line_Spacing.Name = "comboBox_Line_Spacing";
            this.comboBox_Line_Spacing.Size = new System.Drawing.Size(130, 20);
            this.comboBox_Line_Spacing.TabIndex = 1;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(8, 53);
            this.label45.Name = "label45";
            this.label45.TabIndex = 2;
            this.label45.Text = resources.GetString("label45.Text");
            // 
            // comboBox_Line_Feeds
            // 
            this.comboBox_Line_Feeds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Line_Feeds.FormattingEnabled = true;
            this.comboBox_Line_Feeds.Items.AddRange(new object[] {
            "0%",
            "25%",
            "50%",
            "75%"});
            this.comboBox_Line_Feeds.Location = new System.Drawing.Point(96, 49);
            this.comboBox_Line_Feeds.Name = "comboBox_Line_Feeds";
            this.comboBox_Line_Feeds.Size = new System.Drawing.Size(130, 20);
            this.comboBox_Line_Feeds.TabIndex = 3;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(8, 80);
            this.label46.Name = "label46";
            this.label46.TabIndex = 4;
            this.label46.Text = resources.GetString("label46.Text");
            // 
            // comboBox_Excessive_Top_Margin
            // 
            this.comboBox_Excessive_Top_Margin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Excessive_Top_Margin.FormattingEnabled = true;
            this.comboBox_Excessive_Top_Margin.Items.AddRange(new object[] {
            resources.GetString("comboBox_Excessive_Top_Margin.Items"),
            resources.GetString("comboBox_Excessive_Top_Margin.Items1")});
            this.comboBox_Excessive_Top_Margin.Location = new System.Drawing.Point(96, 76);
            this.comboBox_Excessive_Top_Margin.Name = "comboBox_Excessive_Top_Margin";
            this.comboBox_Excessive_Top_Margin.Size = new System.Drawing.Size(130, 20);
            this.comboBox_Excessive_Top_Margin.TabIndex = 5;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 107);
            this.label47.Name = "label47";
            this.label47.TabIndex = 6;
            this.label47.Text = resources.GetString("label47.Text");
            // 
            // comboBox_Excessive_Bottom_Margin
            // 
            this.comboBox_Excessive_Bottom_Margin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Excessive_Bottom_Margin.FormattingEnabled = true;
            this.comboBox_Excessive_Bottom_Margin.Items.AddRange(new object[] {
            resources.GetString("comboBox_Excessive_Bottom_Margin.Items"),
            resources.GetString("comboBox_Excessive_Bottom_Margin.Items1")});
            this.comboBox_Excessive_Bottom_Margin.Location = new System.Drawing.Point(96, 103);
            this.comboBox_Excessive_Bottom_Margin.Name = "comboBox_Excessive_Bottom_Margin";
            this.comboBox_Excessive_Bottom_Margin.Size = new System.Drawing.Size(130, 20);
            this.comboBox_Excessive_Bottom_Margin.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 134);
            this.label8.Name = "label8";
            this.label8.TabIndex = 8;
            this.label8.Text = resources.GetString("label8.Text");
            // 
            // comboBox_Barcode_Height
            // 
            this.comboBox_Barcode_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Barcode_Height.FormattingEnabled = true;
            this.comboBox_Barcode_Height.Items.AddRange(new object[] {
            "0%",
            "25%",
            "50%",
            "75%"});
            this.comboBox_Barcode_Height.Location = new System.Drawing.Point(96, 130);
            this.comboBox_Barcode_Height.Name = "comboBox_Barcode_Height";
            this.comboBox_Barcode_Height.Size = new System.Drawing.Size(130, 20);
            this.comboBox_Barcode_Height.TabIndex = 9;
            // 
            // groupBox_tabpage_info
            // 
            this.groupBox_tabpage_info.Controls.Add(this.label25);
            this.groupBox_tabpage_info.Controls.Add(this.textBox_printer_sn);
            this.groupBox_tabpage_info.Controls.Add(this.label24);
            this.groupBox_tabpage_info.Controls.Add(this.textBox_printer_name);
            this.groupBox_tabpage_info.Enabled = false;
            this.groupBox_tabpage_info.Location = new System.Drawing.Point(732, 6);
            this.groupBox_tabpage_info.Name = "groupBox_tabpage_info";
            this.groupBox_tabpage_info.Size = new System.Drawing.Size(240, 82);
            this.groupBox_tabpage_info.TabIndex = 10;
            this.groupBox_tabpage_info.TabStop = false;
            this.groupBox_tabpage_info.Text = resources.GetString("groupBox_tabpage_info.Text");
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 26);
            this.label25.Name = "label25";
            this.label25.TabIndex = 0;
            this.label25.Text = resources.GetString("label25.Text");
            // 
            // textBox_printer_sn
            // 
            this.textBox_printer_sn.Location = new System.Drawing.Point(70, 22);
            this.textBox_printer_sn.MaxLength = 32;
            this.textBox_printer_sn.Name = "textBox_printer_sn";
            this.textBox_printer_sn.Size = new System.Drawing.Size(160, 21);
            this.textBox_printer_sn.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 53);
            this.label24.Name = "label24";
            this.label24.TabIndex = 2;
            this.label24.Text = resources.GetString("label24.Text");
            // 
            // textBox_printer_name
            // 
            this.textBox_printer_name.Location = new System.Drawing.Point(70, 49);
            this.textBox_printer_name.MaxLength = 16;
            this.textBox_printer_name.Name = "textBox_printer_name";
            this.textBox_printer_name.Size = new System.Drawing.Size(160, 21);
            this.textBox_printer_name.TabIndex = 3;
            // 
            // button_read_cfg
            // 
            this.button_read_cfg.Enabled = false;
            this.button_read_cfg.Location = new System.Drawing.Point(732, 100);
            this.button_read_cfg.Name = "button_read_cfg";
            this.button_read_cfg.Size = new System.Drawing.Size(130, 28);
            this.button_read_cfg.TabIndex = 11;
            this.button_read_cfg.Text = resources.GetString("button_read_cfg.Text");
            this.button_read_cfg.UseVisualStyleBackColor = true;
            this.button_read_cfg.Click += new System.EventHandler(this.button_read_cfg_Click);
            // 
            // button_save_cfg
            // 
            this.button_save_cfg.Enabled = false;
            this.button_save_cfg.Location = new System.Drawing.Point(732, 136);
            this.button_save_cfg.Name = "button_save_cfg";
            this.button_save_cfg.Size = new System.Drawing.Size(130, 28);
            this.button_save_cfg.TabIndex = 12;
            this.button_save_cfg.Text = resources.GetString("button_save_cfg.Text");
            this.button_save_cfg.UseVisualStyleBackColor = true;
            this.button_save_cfg.Click += new System.EventHandler(this.button_save_cfg_Click);
            // 
            // button_reset_factory
            // 
            this.button_reset_factory.Enabled = false;
            this.button_reset_factory.Location = new System.Drawing.Point(732, 172);
            this.button_reset_factory.Name = "button_reset_factory";
            this.button_reset_factory.Size = new System.Drawing.Size(130, 28);
            this.button_reset_factory.TabIndex = 13;
            this.button_reset_factory.Text = resources.GetString("button_reset_factory.Text");
            this.button_reset_factory.UseVisualStyleBackColor = true;
            this.button_reset_factory.Click += new System.EventHandler(this.button_reset_factory_Click);
            // 
            // button_clear_cfg
            // 
            this.button_clear_cfg.Location = new System.Drawing.Point(732, 208);
            this.button_clear_cfg.Name = "button_clear_cfg";
            this.button_clear_cfg.Size = new System.Drawing.Size(130, 28);
            this.button_clear_cfg.TabIndex = 14;
            this.button_clear_cfg.Text = resources.GetString("button_clear_cfg.Text");
            this.button_clear_cfg.UseVisualStyleBackColor = true;
            this.button_clear_cfg.Click += new System.EventHandler(this.button_clear_cfg_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.textBox_sn);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBox_model);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.textBox_band);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(330, 109);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = resources.GetString("groupBox3.Text");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 26);
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            this.label10.Text = resources.GetString("label10.Text");
            // 
            // textBox_sn
            // 
            this.textBox_sn.Location = new System.Drawing.Point(96, 22);
            this.textBox_sn.MaxLength = 32;
            this.textBox_sn.Name = "textBox_sn";
            this.textBox_sn.Size = new System.Drawing.Size(220, 21);
            this.textBox_sn.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 53);
            this.label11.Name = "label11";
            this.label11.TabIndex = 2;
            this.label11.Text = resources.GetString("label11.Text");
            // 
            // textBox_model
            // 
            this.textBox_model.Location = new System.Drawing.Point(96, 49);
            this.textBox_model.MaxLength = 16;
            this.textBox_model.Name = "textBox_model";
            this.textBox_model.Size = new System.Drawing.Size(220, 21);
            this.textBox_model.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 80);
            this.label12.Name = "label12";
            this.label12.TabIndex = 4;
            this.label12.Text = resources.GetString("label12.Text");
            // 
            // textBox_band
            // 
            this.textBox_band.Location = new System.Drawing.Point(96, 76);
            this.textBox_band.MaxLength = 16;
            this.textBox_band.Name = "textBox_band";
            this.textBox_band.Size = new System.Drawing.Size(220, 21);
            this.textBox_band.TabIndex = 5;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.comboBox_platen);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.comboBox_cutter);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.comboBox_papernearend);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.comboBox_papertakeout);
            this.groupBox4.Controls.Add(this.label_serial_port);
            this.groupBox4.Controls.Add(this.comboBox_serial_port);
            this.groupBox4.Location = new System.Drawing.Point(6, 119);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(330, 163);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = resources.GetString("groupBox4.Text");
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 26);
            this.label22.Name = "label22";
            this.label22.TabIndex = 0;
            this.label22.Text = resources.GetString("label22.Text");
            // 
            // comboBox_platen
            // 
            this.comboBox_platen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_platen.FormattingEnabled = true;
            this.comboBox_platen.Items.AddRange(new object[] {
            resources.GetString("comboBox_platen.Items"),
            resources.GetString("comboBox_platen.Items1")});
            this.comboBox_platen.Location = new System.Drawing.Point(96, 22);
            this.comboBox_platen.Name = "comboBox_platen";
            this.comboBox_platen.Size = new System.Drawing.Size(130, 20);
            this.comboBox_platen.TabIndex = 1;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 53);
            this.label38.Name = "label38";
            this.label38.TabIndex = 2;
            this.label38.Text = resources.GetString("label38.Text");
            // 
            // comboBox_cutter
            // 
            this.comboBox_cutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_cutter.FormattingEnabled = true;
            this.comboBox_cutter.Items.AddRange(new object[] {
            resources.GetString("comboBox_cutter.Items"),
            resources.GetString("comboBox_cutter.Items1")});
            this.comboBox_cutter.Location = new System.Drawing.Point(96, 49);
            this.comboBox_cutter.Name = "comboBox_cutter";
            this.comboBox_cutter.Size = new System.Drawing.Size(130, 20);
            this.comboBox_cutter.TabIndex = 3;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 80);
            this.label39.Name = "label39";
            this.label39.TabIndex = 4;
            this.label39.Text = resources.GetString("label39.Text");
            // 
            // comboBox_papernearend
            // 
            this.comboBox_papernearend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_papernearend.FormattingEnabled = true;
            this.comboBox_papernearend.Items.AddRange(new object[] {
            resources.GetString("comboBox_papernearend.Items"),
            resources.GetString("comboBox_papernearend.Items1")});
            this.comboBox_papernearend.Location = new System.Drawing.Point(96, 76);
            this.comboBox_papernearend.Name = "comboBox_papernearend";
            this.comboBox_papernearend.Size = new System.Drawing.Size(130, 20);
            this.comboBox_papernearend.TabIndex = 5;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(8, 107);
            this.label40.Name = "label40";
            this.label40.TabIndex = 6;
            this.label40.Text = resources.GetString("label40.Text");
            // 
            // comboBox_papertakeout
            // 
            this.comboBox_papertakeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_papertakeout.FormattingEnabled = true;
            this.comboBox_papertakeout.Items.AddRange(new object[] {
            resources.GetString("comboBox_papertakeout.Items"),
            resources.GetString("comboBox_papertakeout.Items1")});
            this.comboBox_papertakeout.Location = new System.Drawing.Point(96, 103);
            this.comboBox_papertakeout.Name = "comboBox_papertakeout";
            this.comboBox_papertakeout.Size = new System.Drawing.Size(130, 20);
            this.comboBox_papertakeout.TabIndex = 7;
            // 
            // label_serial_port
            // 
            this.label_serial_port.AutoSize = true;
            this.label_serial_port.Location = new System.Drawing.Point(8, 134);
            this.label_serial_port.Name = "label_serial_port";
            this.label_serial_port.TabIndex = 8;
            this.label_serial_port.Text = resources.GetString("label_serial_port.Text");
            // 
            // comboBox_serial_port
            // 
            this.comboBox_serial_port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_serial_port.FormattingEnabled = true;
            this.comboBox_serial_port.Items.AddRange(new object[] {
            resources.GetString("comboBox_serial_port.Items"),
            resources.GetString("comboBox_serial_port.Items1")});
            this.comboBox_serial_port.Location = new System.Drawing.Point(96, 130);
            this.comboBox_serial_port.Name = "comboBox_serial_port";
            this.comboBox_serial_port.Size = new System.Drawing.Size(130, 20);
            this.comboBox_serial_port.TabIndex = 9;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label35);
            this.groupBox11.Controls.Add(this.comboBox_bt_type);
            this.groupBox11.Location = new System.Drawing.Point(346, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(260, 55);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = resources.GetString("groupBox11.Text");
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 26);
            this.label35.Name = "label35";
            this.label35.TabIndex = 0;
            this.label35.Text = resources.GetString("label35.Text");
            // 
            // comboBox_bt_type
            // 
            this.comboBox_bt_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bt_type.FormattingEnabled = true;
            this.comboBox_bt_type.Items.AddRange(new object[] {
            resources.GetString("comboBox_bt_type.Items"),
            resources.GetString("comboBox_bt_type.Items1"),
            resources.GetString("comboBox_bt_type.Items2"),
            resources.GetString("comboBox_bt_type.Items3")});
            this.comboBox_bt_type.Location = new System.Drawing.Point(96, 22);
            this.comboBox_bt_type.Name = "comboBox_bt_type";
            this.comboBox_bt_type.Size = new System.Drawing.Size(150, 20);
            this.comboBox_bt_type.TabIndex = 1;
            // 
            // groupBox_logo
            // 
            this.groupBox_logo.Controls.Add(this.label9);
            this.groupBox_logo.Controls.Add(this.radioButton_yes);
            this.groupBox_logo.Controls.Add(this.radioButton_no);
            this.groupBox_logo.Location = new System.Drawing.Point(346, 65);
            this.groupBox_logo.Name = "groupBox_logo";
            this.groupBox_logo.Size = new System.Drawing.Size(260, 55);
            this.groupBox_logo.TabIndex = 3;
            this.groupBox_logo.TabStop = false;
            this.groupBox_logo.Text = resources.GetString("groupBox_logo.Text");
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 26);
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // radioButton_yes
            // 
            this.radioButton_yes.AutoSize = true;
            this.radioButton_yes.Location = new System.Drawing.Point(96, 24);
            this.radioButton_yes.Name = "radioButton_yes";
            this.radioButton_yes.Size = new System.Drawing.Size(40, 16);
            this.radioButton_yes.TabIndex = 1;
            this.radioButton_yes.TabStop = true;
            this.radioButton_yes.Text = resources.GetString("radioButton_yes.Text");
            this.radioButton_yes.UseVisualStyleBackColor = true;
            // 
            // radioButton_no
            // 
            this.radioButton_no.AutoSize = true;
            this.radioButton_no.Checked = true;
            this.radioButton_no.Location = new System.Drawing.Point(156, 24);
            this.radioButton_no.Name = "radioButton_no";
            this.radioButton_no.Size = new System.Drawing.Size(40, 16);
            this.radioButton_no.TabIndex = 2;
            this.radioButton_no.TabStop = true;
            this.radioButton_no.Text = resources.GetString("radioButton_no.Text");
            this.radioButton_no.UseVisualStyleBackColor = true;
            // 
            // button_read_inf
            // 
            this.button_read_inf.Enabled = false;
            this.button_read_inf.Location = new System.Drawing.Point(630, 10);
            this.button_read_inf.Name = "button_read_inf";
            this.button_read_inf.Size = new System.Drawing.Size(130, 28);
            this.button_read_inf.TabIndex = 4;
            this.button_read_inf.Text = resources.GetString("button_read_inf.Text");
            this.button_read_inf.UseVisualStyleBackColor = true;
            this.button_read_inf.Click += new System.EventHandler(this.button_read_inf_Click);
            // 
            // button_write_inf
            // 
            this.button_write_inf.Enabled = false;
            this.button_write_inf.Location = new System.Drawing.Point(630, 46);
            this.button_write_inf.Name = "button_write_inf";
            this.button_write_inf.Size = new System.Drawing.Size(130, 28);
            this.button_write_inf.TabIndex = 5;
            this.button_write_inf.Text = resources.GetString("button_write_inf.Text");
            this.button_write_inf.UseVisualStyleBackColor = true;
            this.button_write_inf.Click += new System.EventHandler(this.button_write_inf_Click);
            // 
            // button_printer_reset
            // 
            this.button_printer_reset.Enabled = false;
            this.button_printer_reset.Location = new System.Drawing.Point(630, 82);
            this.button_printer_reset.Name = "button_printer_reset";
            this.button_printer_reset.Size = new System.Drawing.Size(130, 28);
            this.button_printer_reset.TabIndex = 6;
            this.button_printer_reset.Text = resources.GetString("button_printer_reset.Text");
            this.button_printer_reset.UseVisualStyleBackColor = true;
            this.button_printer_reset.Click += new System.EventHandler(this.button_printer_reset_Click);
            // 
            // button_clear_info
            // 
            this.button_clear_info.Location = new System.Drawing.Point(630, 118);
            this.button_clear_info.Name = "button_clear_info";
            this.button_clear_info.Size = new System.Drawing.Size(130, 28);
            this.button_clear_info.TabIndex = 7;
            this.button_clear_info.Text = resources.GetString("button_clear_info.Text");
            this.button_clear_info.UseVisualStyleBackColor = true;
            this.button_clear_info.Click += new System.EventHandler(this.button_clear_info_Click);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(10, 16);
            this.label63.Name = "label63";
            this.label63.TabIndex = 0;
            this.label63.Text = resources.GetString("label63.Text");
            // 
            // textBox_soft_ver
            // 
            this.textBox_soft_ver.Location = new System.Drawing.Point(120, 12);
            this.textBox_soft_ver.Name = "textBox_soft_ver";
            this.textBox_soft_ver.ReadOnly = true;
            this.textBox_soft_ver.Size = new System.Drawing.Size(150, 21);
            this.textBox_soft_ver.TabIndex = 1;
            // 
            // button_soft_ver_read
            // 
            this.button_soft_ver_read.Enabled = false;
            this.button_soft_ver_read.Location = new System.Drawing.Point(280, 10);
            this.button_soft_ver_read.Name = "button_soft_ver_read";
            this.button_soft_ver_read.Size = new System.Drawing.Size(70, 25);
            this.button_soft_ver_read.TabIndex = 2;
            this.button_soft_ver_read.Text = resources.GetString("button_soft_ver_read.Text");
            this.button_soft_ver_read.UseVisualStyleBackColor = true;
            this.button_soft_ver_read.Click += new System.EventHandler(this.button_soft_ver_read_Click);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(10, 48);
            this.label61.Name = "label61";
            this.label61.TabIndex = 3;
            this.label61.Text = resources.GetString("label61.Text");
            // 
            // textBox_dpi
            // 
            this.textBox_dpi.Location = new System.Drawing.Point(120, 44);
            this.textBox_dpi.Name = "textBox_dpi";
            this.textBox_dpi.ReadOnly = true;
            this.textBox_dpi.Size = new System.Drawing.Size(150, 21);
            this.textBox_dpi.TabIndex = 4;
            // 
            // button_line_dpi
            // 
            this.button_line_dpi.Enabled = false;
            this.button_line_dpi.Location = new System.Drawing.Point(280, 42);
            this.button_line_dpi.Name = "button_line_dpi";
            this.button_line_dpi.Size = new System.Drawing.Size(70, 25);
            this.button_line_dpi.TabIndex = 5;
            this.button_line_dpi.Text = resources.GetString("button_line_dpi.Text");
            this.button_line_dpi.UseVisualStyleBackColor = true;
            this.button_line_dpi.Click += new System.EventHandler(this.button_line_dpi_Click);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(10, 80);
            this.label54.Name = "label54";
            this.label54.TabIndex = 6;
            this.label54.Text = resources.GetString("label54.Text");
            // 
            // comboBox_param_volume
            // 
            this.comboBox_param_volume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_param_volume.FormattingEnabled = true;
            this.comboBox_param_volume.Items.AddRange(new object[] {
            resources.GetString("comboBox_param_volume.Items"),
            resources.GetString("comboBox_param_volume.Items1"),
            resources.GetString("comboBox_param_volume.Items2"),
            resources.GetString("comboBox_param_volume.Items3")});
            this.comboBox_param_volume.Location = new System.Drawing.Point(120, 76);
            this.comboBox_param_volume.Name = "comboBox_param_volume";
            this.comboBox_param_volume.Size = new System.Drawing.Size(150, 20);
            this.comboBox_param_volume.TabIndex = 7;
            // 
            // button_read_volume
            // 
            this.button_read_volume.Enabled = false;
            this.button_read_volume.Location = new System.Drawing.Point(280, 74);
            this.button_read_volume.Name = "button_read_volume";
            this.button_read_volume.Size = new System.Drawing.Size(70, 25);
            this.button_read_volume.TabIndex = 8;
            this.button_read_volume.Text = resources.GetString("button_read_volume.Text");
            this.button_read_volume.UseVisualStyleBackColor = true;
            this.button_read_volume.Click += new System.EventHandler(this.button_read_volume_Click);
            // 
            // button_write_volume
            // 
            this.button_write_volume.Enabled = false;
            this.button_write_volume.Location = new System.Drawing.Point(356, 74);
            this.button_write_volume.Name = "button_write_volume";
            this.button_write_volume.Size = new System.Drawing.Size(70, 25);
            this.button_write_volume.TabIndex = 9;
            this.button_write_volume.Text = resources.GetString("button_write_volume.Text");
            this.button_write_volume.UseVisualStyleBackColor = true;
            this.button_write_volume.Click += new System.EventHandler(this.button_write_volume_Click);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(10, 112);
            this.label55.Name = "label55";
            this.label55.TabIndex = 10;
            this.label55.Text = resources.GetString("label55.Text");
            // 
            // textBox_print_offset
            // 
            this.textBox_print_offset.Location = new System.Drawing.Point(120, 108);
            this.textBox_print_offset.MaxLength = 6;
            this.textBox_print_offset.Name = "textBox_print_offset";
            this.textBox_print_offset.Size = new System.Drawing.Size(110, 21);
            this.textBox_print_offset.TabIndex = 11;
            this.textBox_print_offset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_print_offset_KeyPress);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(236, 112);
            this.label56.Name = "label56";
            this.label56.TabIndex = 12;
            this.label56.Text = resources.GetString("label56.Text");
            // 
            // button_print_offset_read
            // 
            this.button_print_offset_read.Enabled = false;
            this.button_print_offset_read.Location = new System.Drawing.Point(280, 106);
            this.button_print_offset_read.Name = "button_print_offset_read";
            this.button_print_offset_read.Size = new System.Drawing.Size(70, 25);
            this.button_print_offset_read.TabIndex = 13;
            this.button_print_offset_read.Text = resources.GetString("button_print_offset_read.Text");
            this.button_print_offset_read.UseVisualStyleBackColor = true;
            this.button_print_offset_read.Click += new System.EventHandler(this.button_print_offset_read_Click);
            // 
            // button_print_offset_write
            // 
            this.button_print_offset_write.Enabled = false;
            this.button_print_offset_write.Location = new System.Drawing.Point(356, 106);
            this.button_print_offset_write.Name = "button_print_offset_write";
            this.button_print_offset_write.Size = new System.Drawing.Size(70, 25);
            this.button_print_offset_write.TabIndex = 14;
            this.button_print_offset_write.Text = resources.GetString("button_print_offset_write.Text");
            this.button_print_offset_write.UseVisualStyleBackColor = true;
            this.button_print_offset_write.Click += new System.EventHandler(this.button_print_offset_write_Click);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(10, 144);
            this.label57.Name = "label57";
            this.label57.TabIndex = 15;
            this.label57.Text = resources.GetString("label57.Text");
            // 
            // textBox_tear_offset
            // 
            this.textBox_tear_offset.Location = new System.Drawing.Point(120, 140);
            this.textBox_tear_offset.MaxLength = 6;
            this.textBox_tear_offset.Name = "textBox_tear_offset";
            this.textBox_tear_offset.Size = new System.Drawing.Size(110, 21);
            this.textBox_tear_offset.TabIndex = 16;
            this.textBox_tear_offset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_tear_offset_KeyPress);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(236, 144);
            this.label58.Name = "label58";
            this.label58.TabIndex = 17;
            this.label58.Text = resources.GetString("label58.Text");
            // 
            // button_tear_offset_read
            // 
            this.button_tear_offset_read.Enabled = false;
            this.button_tear_offset_read.Location = new System.Drawing.Point(280, 138);
            this.button_tear_offset_read.Name = "button_tear_offset_read";
            this.button_tear_offset_read.Size = new System.Drawing.Size(70, 25);
            this.button_tear_offset_read.TabIndex = 18;
            this.button_tear_offset_read.Text = resources.GetString("button_tear_offset_read.Text");
            this.button_tear_offset_read.UseVisualStyleBackColor = true;
            this.button_tear_offset_read.Click += new System.EventHandler(this.button_tear_offset_read_Click);
            // 
            // button_tear_offset_write
            // 
            this.button_tear_offset_write.Enabled = false;
            this.button_tear_offset_write.Location = new System.Drawing.Point(356, 138);
            this.button_tear_offset_write.Name = "button_tear_offset_write";
            this.button_tear_offset_write.Size = new System.Drawing.Size(70, 25);
            this.button_tear_offset_write.TabIndex = 19;
            this.button_tear_offset_write.Text = resources.GetString("button_tear_offset_write.Text");
            this.button_tear_offset_write.UseVisualStyleBackColor = true;
            this.button_tear_offset_write.Click += new System.EventHandler(this.button_tear_offset_write_Click);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(10, 176);
            this.label70.Name = "label70";
            this.label70.TabIndex = 20;
            this.label70.Text = resources.GetString("label70.Text");
            // 
            // textBox_param_charspace
            // 
            this.textBox_param_charspace.Location = new System.Drawing.Point(120, 172);
            this.textBox_param_charspace.MaxLength = 5;
            this.textBox_param_charspace.Name = "textBox_param_charspace";
            this.textBox_param_charspace.Size = new System.Drawing.Size(150, 21);
            this.textBox_param_charspace.TabIndex = 21;
            this.textBox_param_charspace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_param_charspace_KeyPress);
            // 
            // button_param_charspace_read
            // 
            this.button_param_charspace_read.Enabled = false;
            this.button_param_charspace_read.Location = new System.Drawing.Point(280, 170);
            this.button_param_charspace_read.Name = "button_param_charspace_read";
            this.button_param_charspace_read.Size = new System.Drawing.Size(70, 25);
            this.button_param_charspace_read.TabIndex = 22;
            this.button_param_charspace_read.Text = resources.GetString("button_param_charspace_read.Text");
            this.button_param_charspace_read.UseVisualStyleBackColor = true;
            this.button_param_charspace_read.Click += new System.EventHandler(this.button_param_charspace_read_Click);
            // 
            // button_param_charspace_write
            // 
            this.button_param_charspace_write.Enabled = false;
            this.button_param_charspace_write.Location = new System.Drawing.Point(356, 170);
            this.button_param_charspace_write.Name = "button_param_charspace_write";
            this.button_param_charspace_write.Size = new System.Drawing.Size(70, 25);
            this.button_param_charspace_write.TabIndex = 23;
            this.button_param_charspace_write.Text = resources.GetString("button_param_charspace_write.Text");
            this.button_param_charspace_write.UseVisualStyleBackColor = true;
            this.button_param_charspace_write.Click += new System.EventHandler(this.button_param_charspace_write_Click);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(10, 208);
            this.label62.Name = "label62";
            this.label62.TabIndex = 24;
            this.label62.Text = resources.GetString("label62.Text");
            // 
            // comboBox_font_en_type
            // 
            this.comboBox_font_en_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_font_en_type.FormattingEnabled = true;
            this.comboBox_font_en_type.Items.AddRange(new object[] {
            resources.GetString("comboBox_font_en_type.Items"),
            resources.GetString("comboBox_font_en_type.Items1"),
            resources.GetString("comboBox_font_en_type.Items2"),
            resources.GetString("comboBox_font_en_type.Items3"),
            resources.GetString("comboBox_font_en_type.Items4"),
            resources.GetString("comboBox_font_en_type.Items5"),
            resources.GetString("comboBox_font_en_type.Items6"),
            resources.GetString("comboBox_font_en_type.Items7"),
            resources.GetString("comboBox_font_en_type.Items8"),
            resources.GetString("comboBox_font_en_type.Items9")});
            this.comboBox_font_en_type.Location = new System.Drawing.Point(120, 204);
            this.comboBox_font_en_type.Name = "comboBox_font_en_type";
            this.comboBox_font_en_type.Size = new System.Drawing.Size(150, 20);
            this.comboBox_font_en_type.TabIndex = 25;
            // 
            // button_font_en_read
            // 
            this.button_font_en_read.Enabled = false;
            this.button_font_en_read.Location = new System.Drawing.Point(280, 202);
            this.button_font_en_read.Name = "button_font_en_read";
            this.button_font_en_read.Size = new System.Drawing.Size(70, 25);
            this.button_font_en_read.TabIndex = 26;
            this.button_font_en_read.Text = resources.GetString("button_font_en_read.Text");
            this.button_font_en_read.UseVisualStyleBackColor = true;
            this.button_font_en_read.Click += new System.EventHandler(this.button_font_en_read_Click);
            // 
            // button_font_en_write
            // 
            this.button_font_en_write.Enabled = false;
            this.button_font_en_write.Location = new System.Drawing.Point(356, 202);
            this.button_font_en_write.Name = "button_font_en_write";
            this.button_font_en_write.Size = new System.Drawing.Size(70, 25);
            this.button_font_en_write.TabIndex = 27;
            this.button_font_en_write.Text = resources.GetString("button_font_en_write.Text");
            this.button_font_en_write.UseVisualStyleBackColor = true;
            this.button_font_en_write.Click += new System.EventHandler(this.button_font_en_write_Click);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(10, 240);
            this.label60.Name = "label60";
            this.label60.TabIndex = 28;
            this.label60.Text = resources.GetString("label60.Text");
            // 
            // textBox_param_line_heigh
            // 
            this.textBox_param_line_heigh.Location = new System.Drawing.Point(120, 236);
            this.textBox_param_line_heigh.MaxLength = 5;
            this.textBox_param_line_heigh.Name = "textBox_param_line_heigh";
            this.textBox_param_line_heigh.Size = new System.Drawing.Size(150, 21);
            this.textBox_param_line_heigh.TabIndex = 29;
            this.textBox_param_line_heigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_param_line_heigh_KeyPress);
            // 
            // button_line_heigh_read
            // 
            this.button_line_heigh_read.Enabled = false;
            this.button_line_heigh_read.Location = new System.Drawing.Point(280, 234);
            this.button_line_heigh_read.Name = "button_line_heigh_read";
            this.button_line_heigh_read.Size = new System.Drawing.Size(70, 25);
            this.button_line_heigh_read.TabIndex = 30;
            this.button_line_heigh_read.Text = resources.GetString("button_line_heigh_read.Text");
            this.button_line_heigh_read.UseVisualStyleBackColor = true;
            this.button_line_heigh_read.Click += new System.EventHandler(this.button_line_heigh_read_Click);
            // 
            // button_line_heigh_write
            // 
            this.button_line_heigh_write.Enabled = false;
            this.button_line_heigh_write.Location = new System.Drawing.Point(356, 234);
            this.button_line_heigh_write.Name = "button_line_heigh_write";
            this.button_line_heigh_write.Size = new System.Drawing.Size(70, 25);
            this.button_line_heigh_write.TabIndex = 31;
            this.button_line_heigh_write.Text = resources.GetString("button_line_heigh_write.Text");
            this.button_line_heigh_write.UseVisualStyleBackColor = true;
            this.button_line_heigh_write.Click += new System.EventHandler(this.button_line_heigh_write_Click);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(10, 272);
            this.label59.Name = "label59";
            this.label59.TabIndex = 32;
            this.label59.Text = resources.GetString("label59.Text");
            // 
            // comboBox_param_papertype
            // 
            this.comboBox_param_papertype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_param_papertype.FormattingEnabled = true;
            this.comboBox_param_papertype.Items.AddRange(new object[] {
            resources.GetString("comboBox_param_papertype.Items"),
            resources.GetString("comboBox_param_papertype.Items1"),
            resources.GetString("comboBox_param_papertype.Items2")});
            this.comboBox_param_papertype.Location = new System.Drawing.Point(120, 268);
            this.comboBox_param_papertype.Name = "comboBox_param_papertype";
            this.comboBox_param_papertype.Size = new System.Drawing.Size(150, 20);
            this.comboBox_param_papertype.TabIndex = 33;
            // 
            // button_param_papertype_read
            // 
            this.button_param_papertype_read.Enabled = false;
            this.button_param_papertype_read.Location = new System.Drawing.Point(280, 266);
            this.button_param_papertype_read.Name = "button_param_papertype_read";
            this.button_param_papertype_read.Size = new System.Drawing.Size(70, 25);
            this.button_param_papertype_read.TabIndex = 34;
            this.button_param_papertype_read.Text = resources.GetString("button_param_papertype_read.Text");
            this.button_param_papertype_read.UseVisualStyleBackColor = true;
            this.button_param_papertype_read.Click += new System.EventHandler(this.button_param_papertype_read_Click);
            // 
            // button_param_papertype_write
            // 
            this.button_param_papertype_write.Enabled = false;
            this.button_param_papertype_write.Location = new System.Drawing.Point(356, 266);
            this.button_param_papertype_write.Name = "button_param_papertype_write";
            this.button_param_papertype_write.Size = new System.Drawing.Size(70, 25);
            this.button_param_papertype_write.TabIndex = 35;
            this.button_param_papertype_write.Text = resources.GetString("button_param_papertype_write.Text");
            this.button_param_papertype_write.UseVisualStyleBackColor = true;
            this.button_param_papertype_write.Click += new System.EventHandler(this.button_param_papertype_write_Click);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(10, 304);
            this.label64.Name = "label64";
            this.label64.TabIndex = 36;
            this.label64.Text = resources.GetString("label64.Text");
            // 
            // comboBox_bm_setting
            // 
            this.comboBox_bm_setting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bm_setting.FormattingEnabled = true;
            this.comboBox_bm_setting.Items.AddRange(new object[] {
            resources.GetString("comboBox_bm_setting.Items"),
            resources.GetString("comboBox_bm_setting.Items1")});
            this.comboBox_bm_setting.Location = new System.Drawing.Point(120, 300);
            this.comboBox_bm_setting.Name = "comboBox_bm_setting";
            this.comboBox_bm_setting.Size = new System.Drawing.Size(150, 20);
            this.comboBox_bm_setting.TabIndex = 37;
            // 
            // button_bm_setting_read
            // 
            this.button_bm_setting_read.Enabled = false;
            this.button_bm_setting_read.Location = new System.Drawing.Point(280, 298);
            this.button_bm_setting_read.Name = "button_bm_setting_read";
            this.button_bm_setting_read.Size = new System.Drawing.Size(70, 25);
            this.button_bm_setting_read.TabIndex = 38;
            this.button_bm_setting_read.Text = resources.GetString("button_bm_setting_read.Text");
            this.button_bm_setting_read.UseVisualStyleBackColor = true;
            this.button_bm_setting_read.Click += new System.EventHandler(this.button_bm_setting_read_Click);
            // 
            // button_bm_setting_write
            // 
            this.button_bm_setting_write.Enabled = false;
            this.button_bm_setting_write.Location = new System.Drawing.Point(356, 298);
            this.button_bm_setting_write.Name = "button_bm_setting_write";
            this.button_bm_setting_write.Size = new System.Drawing.Size(70, 25);
            this.button_bm_setting_write.TabIndex = 39;
            this.button_bm_setting_write.Text = resources.GetString("button_bm_setting_write.Text");
            this.button_bm_setting_write.UseVisualStyleBackColor = true;
            this.button_bm_setting_write.Click += new System.EventHandler(this.button_bm_setting_write_Click);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(10, 336);
            this.label71.Name = "label71";
            this.label71.TabIndex = 40;
            this.label71.Text = resources.GetString("label71.Text");
            // 
            // comboBox_express_mode
            // 
            this.comboBox_express_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_express_mode.FormattingEnabled = true;
            this.comboBox_express_mode.Items.AddRange(new object[] {
            resources.GetString("comboBox_express_mode.Items"),
            resources.GetString("comboBox_express_mode.Items1"),
            resources.GetString("comboBox_express_mode.Items2"),
            resources.GetString("comboBox_express_mode.Items3"),
            resources.GetString("comboBox_express_mode.Items4"),
            resources.GetString("comboBox_express_mode.Items5"),
            resources.GetString("comboBox_express_mode.Items6"),
            resources.GetString("comboBox_express_mode.Items7"),
            resources.GetString("comboBox_express_mode.Items8"),
            resources.GetString("comboBox_express_mode.Items9"),
            resources.GetString("comboBox_express_mode.Items10"),
            resources.GetString("comboBox_express_mode.Items11"),
            resources.GetString("comboBox_express_mode.Items12"),
            resources.GetString("comboBox_express_mode.Items13"),
            resources.GetString("comboBox_express_mode.Items14"),
            resources.GetString("comboBox_express_mode.Items15"),
            resources.GetString("comboBox_express_mode.Items16"),
            resources.GetString("comboBox_express_mode.Items17"),
            resources.GetString("comboBox_express_mode.Items18"),
            resources.GetString("comboBox_express_mode.Items19"),
            resources.GetString("comboBox_express_mode.Items20"),
            resources.GetString("comboBox_express_mode.Items21"),
            resources.GetString("comboBox_express_mode.Items22"),
            resources.GetString("comboBox_express_mode.Items23"),
            resources.GetString("comboBox_express_mode.Items24"),
            resources.GetString("comboBox_express_mode.Items25"),
            resources.GetString("comboBox_express_mode.Items26"),
            resources.GetString("comboBox_express_mode.Items27"),
            resources.GetString("comboBox_express_mode.Items28"),
            resources.GetString("comboBox_express_mode.Items29"),
            resources.GetString("comboBox_express_mode.Items30"),
            resources.GetString("comboBox_express_mode.Items31"),
            resources.GetString("comboBox_express_mode.Items32"),
            resources.GetString("comboBox_express_mode.Items33"),
            resources.GetString("comboBox_express_mode.Items34"),
            resources.GetString("comboBox_express_mode.Items35"),
            resources.GetString("comboBox_express_mode.Items36"),
            resources.GetString("comboBox_express_mode.Items37"),
            resources.GetString("comboBox_express_mode.Items38"),
            resources.GetString("comboBox_express_mode.Items39"),
            resources.GetString("comboBox_express_mode.Items40"),
            resources.GetString("comboBox_express_mode.Items41"),
            resources.GetString("comboBox_express_mode.Items42"),
            resources.GetString("comboBox_express_mode.Items43"),
            resources.GetString("comboBox_express_mode.Items44"),
            resources.GetString("comboBox_express_mode.Items45"),
            resources.GetString("comboBox_express_mode.Items46")});
            this.comboBox_express_mode.Location = new System.Drawing.Point(120, 332);
            this.comboBox_express_mode.MaxDropDownItems = 16;
            this.comboBox_express_mode.Name = "comboBox_express_mode";
            this.comboBox_express_mode.Size = new System.Drawing.Size(150, 20);
            this.comboBox_express_mode.TabIndex = 41;
            // 
            // button_express_mode_read
            // 
            this.button_express_mode_read.Enabled = false;
            this.button_express_mode_read.Location = new System.Drawing.Point(280, 330);
            this.button_express_mode_read.Name = "button_express_mode_read";
            this.button_express_mode_read.Size = new System.Drawing.Size(70, 25);
            this.button_express_mode_read.TabIndex = 42;
            this.button_express_mode_read.Text = resources.GetString("button_express_mode_read.Text");
            this.button_express_mode_read.UseVisualStyleBackColor = true;
            this.button_express_mode_read.Click += new System.EventHandler(this.button_express_mode_read_Click);
            // 
            // button_express_mode_write
            // 
            this.button_express_mode_write.Enabled = false;
            this.button_express_mode_write.Location = new System.Drawing.Point(356, 330);
            this.button_express_mode_write.Name = "button_express_mode_write";
            this.button_express_mode_write.Size = new System.Drawing.Size(70, 25);
            this.button_express_mode_write.TabIndex = 43;
            this.button_express_mode_write.Text = resources.GetString("button_express_mode_write.Text");
            this.button_express_mode_write.UseVisualStyleBackColor = true;
            this.button_express_mode_write.Click += new System.EventHandler(this.button_express_mode_write_Click);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(10, 368);
            this.label95.Name = "label95";
            this.label95.TabIndex = 44;
            this.label95.Text = resources.GetString("label95.Text");
            // 
            // textBox_auto_feed
            // 
            this.textBox_auto_feed.Location = new System.Drawing.Point(120, 364);
            this.textBox_auto_feed.MaxLength = 5;
            this.textBox_auto_feed.Name = "textBox_auto_feed";
            this.textBox_auto_feed.Size = new System.Drawing.Size(110, 21);
            this.textBox_auto_feed.TabIndex = 45;
            this.textBox_auto_feed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_auto_feed_KeyPress);
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(236, 368);
            this.label96.Name = "label96";
            this.label96.TabIndex = 46;
            this.label96.Text = resources.GetString("label96.Text");
            // 
            // button_auto_feed_read
            // 
            this.button_auto_feed_read.Enabled = false;
            this.button_auto_feed_read.Location = new System.Drawing.Point(280, 362);
            this.button_auto_feed_read.Name = "button_auto_feed_read";
            this.button_auto_feed_read.Size = new System.Drawing.Size(70, 25);
            this.button_auto_feed_read.TabIndex = 47;
            this.button_auto_feed_read.Text = resources.GetString("button_auto_feed_read.Text");
            this.button_auto_feed_read.UseVisualStyleBackColor = true;
            this.button_auto_feed_read.Click += new System.EventHandler(this.button_auto_feed_read_Click);
            // 
            // button_auto_feed_write
            // 
            this.button_auto_feed_write.Enabled = false;
            this.button_auto_feed_write.Location = new System.Drawing.Point(356, 362);
            this.button_auto_feed_write.Name = "button_auto_feed_write";
            this.button_auto_feed_write.Size = new System.Drawing.Size(70, 25);
            this.button_auto_feed_write.TabIndex = 48;
            this.button_auto_feed_write.Text = resources.GetString("button_auto_feed_write.Text");
            this.button_auto_feed_write.UseVisualStyleBackColor = true;
            this.button_auto_feed_write.Click += new System.EventHandler(this.button_auto_feed_write_Click);
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.label65);
            this.groupBox20.Controls.Add(this.comboBox_param_Line_Spacing);
            this.groupBox20.Controls.Add(this.button_Line_Spacing_Read);
            this.groupBox20.Controls.Add(this.button_Line_Spacing_Write);
            this.groupBox20.Controls.Add(this.label66);
            this.groupBox20.Controls.Add(this.comboBox_Param_Line_Feeds);
            this.groupBox20.Controls.Add(this.button_Line_Feeds_Read);
            this.groupBox20.Controls.Add(this.button_Line_Feeds_Write);
            this.groupBox20.Controls.Add(this.label67);
            this.groupBox20.Controls.Add(this.comboBox_param_Excessive_Top_Margin);
            this.groupBox20.Controls.Add(this.button_Excessive_Top_Margin_Read);
            this.groupBox20.Controls.Add(this.button_Excessive_Top_Margin_Write);
            this.groupBox20.Controls.Add(this.label68);
            this.groupBox20.Controls.Add(this.comboBox_param_Excessive_Bottom_Margin);
            this.groupBox20.Controls.Add(this.button_Excessive_Bottom_Margin_Read);
            this.groupBox20.Controls.Add(this.Excessive_Bottom_Margin_Write);
            this.groupBox20.Controls.Add(this.label69);
            this.groupBox20.Controls.Add(this.comboBox_param_Barcode_Height);
            this.groupBox20.Controls.Add(this.button_Barcode_Height_Read);
            this.groupBox20.Controls.Add(this.button_Barcode_Height_Write);
            this.groupBox20.Location = new System.Drawing.Point(450, 6);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(380, 170);
            this.groupBox20.TabIndex = 49;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = resources.GetString("groupBox20.Text");
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(8, 26);
            this.label65.Name = "label65";
            this.label65.TabIndex = 0;
            this.label65.Text = resources.GetString("label65.Text");
            // 
            // comboBox_param_Line_Spacing
            // 
            this.comboBox_param_Line_Spacing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_param_Line_Spacing.FormattingEnabled = true;
            this.comboBox_param_Line_Spacing.Items.AddRange(new object[] {
            "0%",
            "25%",
            "50%",
            "75%"});
            this.comboBox_param_Line_Spacing.Location = new System.Drawing.Point(100, 22);
            this.comboBox_param_Line_Spacing.Name = "comboBox_param_Line_Spacing";
            this.comboBox_param_Line_Spacing.Size = new System.Drawing.Size(110, 20);
            this.comboBox_param_Line_Spacing.TabIndex = 1;
            // 
            // button_Line_Spacing_Read
            // 
            this.button_Line_Spacing_Read.Enabled = false;
            this.button_Line_Spacing_Read.Location = new System.Drawing.Point(220, 20);
            this.button_Line_Spacing_Read.Name = "button_Line_Spacing_Read";
            this.button_Line_Spacing_Read.Size = new System.Drawing.Size(70, 25);
            this.button_Line_Spacing_Read.TabIndex = 2;
            this.button_Line_Spacing_Read.Text = resources.GetString("button_Line_Spacing_Read.Text");
            this.button_Line_Spacing_Read.UseVisualStyleBackColor = true;
            this.button_Line_Spacing_Read.Click += new System.EventHandler(this.button_Line_Spacing_Read_Click);
            // 
            // button_Line_Spacing_Write
            // 
            this.button_Line_Spacing_Write.Enabled = false;
            this.button_Line_Spacing_Write.Location = new System.Drawing.Point(296, 20);
            this.button_Line_Spacing_Write.Name = "button_Line_Spacing_Write";
            this.button_Line_Spacing_Write.Size = new System.Drawing.Size(70, 25);
            this.button_Line_Spacing_Write.TabIndex = 3;
            this.button_Line_Spacing_Write.Text = resources.GetString("button_Line_Spacing_Write.Text");
            this.button_Line_Spacing_Write.UseVisualStyleBackColor = true;
            this.button_Line_Spacing_Write.Click += new System.EventHandler(this.button_Line_Spacing_Write_Click);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(8, 54);
            this.label66.Name = "label66";
            this.label66.TabIndex = 4;
            this.label66.Text = resources.GetString("label66.Text");
            // 
            // comboBox_Param_Line_Feeds
            // 
            this.comboBox_Param_Line_Feeds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Param_Line_Feeds.FormattingEnabled = true;
            this.comboBox_Param_Line_Feeds.Items.AddRange(new object[] {
            "0%",
            "25%",
            "50%",
            "75%"});
            this.comboBox_Param_Line_Feeds.Location = new System.Drawing.Point(100, 50);
            this.comboBox_Param_Line_Feeds.Name = "comboBox_Param_Line_Feeds";
            this.comboBox_Param_Line_Feeds.Size = new System.Drawing.Size(110, 20);
            this.comboBox_Param_Line_Feeds.TabIndex = 5;
            // 
            // button_Line_Feeds_Read
            // 
            this.button_Line_Feeds_Read.Enabled = false;
            this.button_Line_Feeds_Read.Location = new System.Drawing.Point(220, 48);
            this.button_Line_Feeds_Read.Name = "button_Line_Feeds_Read";
            this.button_Line_Feeds_Read.Size = new System.Drawing.Size(70, 25);
            this.button_Line_Feeds_Read.TabIndex = 6;
            this.button_Line_Feeds_Read.Text = resources.GetString("button_Line_Feeds_Read.Text");
            this.button_Line_Feeds_Read.UseVisualStyleBackColor = true;
            this.button_Line_Feeds_Read.Click += new System.EventHandler(this.button_Line_Feeds_Read_Click);
            // 
            // button_Line_Feeds_Write
            // 
            this.button_Line_Feeds_Write.Enabled = false;
            this.button_Line_Feeds_Write.Location = new System.Drawing.Point(296, 48);
            this.button_Line_Feeds_Write.Name = "button_Line_Feeds_Write";
            this.button_Line_Feeds_Write.Size = new System.Drawing.Size(70, 25);
            this.button_Line_Feeds_Write.TabIndex = 7;
            this.button_Line_Feeds_Write.Text = resources.GetString("button_Line_Feeds_Write.Text");
            this.button_Line_Feeds_Write.UseVisualStyleBackColor = true;
            this.button_Line_Feeds_Write.Click += new System.EventHandler(this.button_Line_Feeds_Write_Click);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(8, 82);
            this.label67.Name = "label67";
            this.label67.TabIndex = 8;
            this.label67.Text = resources.GetString("label67.Text");
            // 
            // comboBox_param_Excessive_Top_Margin
            // 
            this.comboBox_param_Excessive_Top_Margin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_param_Excessive_Top_Margin.FormattingEnabled = true;
            this.comboBox_param_Excessive_Top_Margin.Items.AddRange(new object[] {
            resources.GetString("comboBox_param_Excessive_Top_Margin.Items"),
            resources.GetString("comboBox_param_Excessive_Top_Margin.Items1")});
            this.comboBox_param_Excessive_Top_Margin.Location = new System.Drawing.Point(100, 78);
            this.comboBox_param_Excessive_Top_Margin.Name = "comboBox_param_Excessive_Top_Margin";
            this.comboBox_param_Excessive_Top_Margin.Size = new System.Drawing.Size(110, 20);
            this.comboBox_param_Excessive_Top_Margin.TabIndex = 9;
            // 
            // button_Excessive_Top_Margin_Read
            // 
            this.button_Excessive_Top_Margin_Read.Enabled = false;
            this.button_Excessive_Top_Margin_Read.Location = new System.Drawing.Point(220, 76);
            this.button_Excessive_Top_Margin_Read.Name = "button_Excessive_Top_Margin_Read";
            this.button_Excessive_Top_Margin_Read.Size = new System.Drawing.Size(70, 25);
            this.button_Excessive_Top_Margin_Read.TabIndex = 10;
            this.button_Excessive_Top_Margin_Read.Text = resources.GetString("button_Excessive_Top_Margin_Read.Text");
            this.button_Excessive_Top_Margin_Read.UseVisualStyleBackColor = true;
            this.button_Excessive_Top_Margin_Read.Click += new System.EventHandler(this.button_Excessive_Top_Margin_Read_Click);
            // 
            // button_Excessive_Top_Margin_Write
            // 
            this.button_Excessive_Top_Margin_Write.Enabled = false;
            this.button_Excessive_Top_Margin_Write.Location = new System.Drawing.Point(296, 76);
            this.button_Excessive_Top_Margin_Write.Name = "button_Excessive_Top_Margin_Write";
            this.button_Excessive_Top_Margin_Write.Size = new System.Drawing.Size(70, 25);
            this.button_Excessive_Top_Margin_Write.TabIndex = 11;
            this.button_Excessive_Top_Margin_Write.Text = resources.GetString("button_Excessive_Top_Margin_Write.Text");
            this.button_Excessive_Top_Margin_Write.UseVisualStyleBackColor = true;
            this.button_Excessive_Top_Margin_Write.Click += new System.EventHandler(this.button_Excessive_Top_Margin_Write_Click);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(8, 110);
            this.label68.Name = "label68";
            this.label68.TabIndex = 12;
            this.label68.Text = resources.GetString("label68.Text");
            // 
            // comboBox_param_Excessive_Bottom_Margin
            // 
            this.comboBox_param_Excessive_Bottom_Margin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_param_Excessive_Bottom_Margin.FormattingEnabled = true;
            this.comboBox_param_Excessive_Bottom_Margin.Items.AddRange(new object[] {
            resources.GetString("comboBox_param_Excessive_Bottom_Margin.Items"),
            resources.GetString("comboBox_param_Excessive_Bottom_Margin.Items1")});
            this.comboBox_param_Excessive_Bottom_Margin.Location = new System.Drawing.Point(100, 106);
            this.comboBox_param_Excessive_Bottom_Margin.Name = "comboBox_param_Excessive_Bottom_Margin";
            this.comboBox_param_Excessive_Bottom_Margin.Size = new System.Drawing.Size(110, 20);
            this.comboBox_param_Excessive_Bottom_Margin.TabIndex = 13;
            // 
            // button_Excessive_Bottom_Margin_Read
            // 
            this.button_Excessive_Bottom_Margin_Read.Enabled = false;
            this.button_Excessive_Bottom_Margin_Read.Location = new System.Drawing.Point(220, 104);
            this.button_Excessive_Bottom_Margin_Read.Name = "button_Excessive_Bottom_Margin_Read";
            this.button_Excessive_Bottom_Margin_Read.Size = new System.Drawing.Size(70, 25);
            this.button_Excessive_Bottom_Margin_Read.TabIndex = 14;
            this.button_Excessive_Bottom_Margin_Read.Text = resources.GetString("button_Excessive_Bottom_Margin_Read.Text");
            this.button_Excessive_Bottom_Margin_Read.UseVisualStyleBackColor = true;
            this.button_Excessive_Bottom_Margin_Read.Click += new System.EventHandler(this.button_Excessive_Bottom_Margin_Read_Click);
            // 
            // Excessive_Bottom_Margin_Write
            // 
            this.Excessive_Bottom_Margin_Write.Enabled = false;
            this.Excessive_Bottom_Margin_Write.Location = new System.Drawing.Point(296, 104);
            this.Excessive_Bottom_Margin_Write.Name = "Excessive_Bottom_Margin_Write";
            this.Excessive_Bottom_Margin_Write.Size = new System.Drawing.Size(70, 25);
            this.Excessive_Bottom_Margin_Write.TabIndex = 15;
            this.Excessive_Bottom_Margin_Write.Text = resources.GetString("Excessive_Bottom_Margin_Write.Text");
            this.Excessive_Bottom_Margin_Write.UseVisualStyleBackColor = true;
            this.Excessive_Bottom_Margin_Write.Click += new System.EventHandler(this.Excessive_Bottom_Margin_Write_Click);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(8, 138);
            this.label69.Name = "label69";
            this.label69.TabIndex = 16;
            this.label69.Text = resources.GetString("label69.Text");
            // 
            // comboBox_param_Barcode_Height
            // 
            this.comboBox_param_Barcode_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_param_Barcode_Height.FormattingEnabled = true;
            this.comboBox_param_Barcode_Height.Items.AddRange(new object[] {
            "0%",
            "25%",
            "50%",
            "75%"});
            this.comboBox_param_Barcode_Height.Location = new System.Drawing.Point(100, 134);
            this.comboBox_param_Barcode_Height.Name = "comboBox_param_Barcode_Height";
            this.comboBox_param_Barcode_Height.Size = new System.Drawing.Size(110, 20);
            this.comboBox_param_Barcode_Height.TabIndex = 17;
            // 
            // button_Barcode_Height_Read
            // 
            this.button_Barcode_Height_Read.Enabled = false;
            this.button_Barcode_Height_Read.Location = new System.Drawing.Point(220, 132);
            this.button_Barcode_Height_Read.Name = "button_Barcode_Height_Read";
            this.button_Barcode_Height_Read.Size = new System.Drawing.Size(70, 25);
            this.button_Barcode_Height_Read.TabIndex = 18;
            this.button_Barcode_Height_Read.Text = resources.GetString("button_Barcode_Height_Read.Text");
            this.button_Barcode_Height_Read.UseVisualStyleBackColor = true;
            this.button_Barcode_Height_Read.Click += new System.EventHandler(this.button_Barcode_Height_Read_Click);
            // 
            // button_Barcode_Height_Write
            // 
            this.button_Barcode_Height_Write.Enabled = false;
            this.button_Barcode_Height_Write.Location = new System.Drawing.Point(296, 132);
            this.button_Barcode_Height_Write.Name = "button_Barcode_Height_Write";
            this.button_Barcode_Height_Write.Size = new System.Drawing.Size(70, 25);
            this.button_Barcode_Height_Write.TabIndex = 19;
            this.button_Barcode_Height_Write.Text = resources.GetString("button_Barcode_Height_Write.Text");
            this.button_Barcode_Height_Write.UseVisualStyleBackColor = true;
            this.button_Barcode_Height_Write.Click += new System.EventHandler(this.button_Barcode_Height_Write_Click);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(10, 16);
            this.label72.Name = "label72";
            this.label72.TabIndex = 0;
            this.label72.Text = resources.GetString("label72.Text");
            // 
            // comboBox_wifi_mode
            // 
            this.comboBox_wifi_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_wifi_mode.FormattingEnabled = true;
            this.comboBox_wifi_mode.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
            this.comboBox_wifi_mode.Location = new System.Drawing.Point(110, 12);
            this.comboBox_wifi_mode.Name = "comboBox_wifi_mode";
            this.comboBox_wifi_mode.Size = new System.Drawing.Size(100, 20);
            this.comboBox_wifi_mode.TabIndex = 1;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(10, 46);
            this.label73.Name = "label73";
            this.label73.TabIndex = 2;
            this.label73.Text = resources.GetString("label73.Text");
            // 
            // textBox_wifi_ssid
            // 
            this.textBox_wifi_ssid.Location = new System.Drawing.Point(110, 42);
            this.textBox_wifi_ssid.MaxLength = 32;
            this.textBox_wifi_ssid.Name = "textBox_wifi_ssid";
            this.textBox_wifi_ssid.Size = new System.Drawing.Size(220, 21);
            this.textBox_wifi_ssid.TabIndex = 3;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(10, 76);
            this.label75.Name = "label75";
            this.label75.TabIndex = 4;
            this.label75.Text = resources.GetString("label75.Text");
            // 
            // textBox_wifi_password
            // 
            this.textBox_wifi_password.Location = new System.Drawing.Point(110, 72);
            this.textBox_wifi_password.MaxLength = 32;
            this.textBox_wifi_password.Name = "textBox_wifi_password";
            this.textBox_wifi_password.Size = new System.Drawing.Size(220, 21);
            this.textBox_wifi_password.TabIndex = 5;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(10, 106);
            this.label74.Name = "label74";
            this.label74.TabIndex = 6;
            this.label74.Text = resources.GetString("label74.Text");
            // 
            // comboBox_wifi_dhcp
            // 
            this.comboBox_wifi_dhcp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_wifi_dhcp.FormattingEnabled = true;
            this.comboBox_wifi_dhcp.Items.AddRange(new object[] {
            "0",
            "1"});
            this.comboBox_wifi_dhcp.Location = new System.Drawing.Point(110, 102);
            this.comboBox_wifi_dhcp.Name = "comboBox_wifi_dhcp";
            this.comboBox_wifi_dhcp.Size = new System.Drawing.Size(100, 20);
            this.comboBox_wifi_dhcp.TabIndex = 7;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(10, 136);
            this.label76.Name = "label76";
            this.label76.TabIndex = 8;
            this.label76.Text = resources.GetString("label76.Text");
            // 
            // comboBox_wifi_ap_suffix
            // 
            this.comboBox_wifi_ap_suffix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_wifi_ap_suffix.FormattingEnabled = true;
            this.comboBox_wifi_ap_suffix.Items.AddRange(new object[] {
            "0",
            "1"});
            this.comboBox_wifi_ap_suffix.Location = new System.Drawing.Point(110, 132);
            this.comboBox_wifi_ap_suffix.Name = "comboBox_wifi_ap_suffix";
            this.comboBox_wifi_ap_suffix.Size = new System.Drawing.Size(100, 20);
            this.comboBox_wifi_ap_suffix.TabIndex = 9;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(10, 166);
            this.label77.Name = "label77";
            this.label77.TabIndex = 10;
            this.label77.Text = resources.GetString("label77.Text");
            // 
            // textBox_wifi_ip1
            // 
            this.textBox_wifi_ip1.Location = new System.Drawing.Point(110, 162);
            this.textBox_wifi_ip1.MaxLength = 3;
            this.textBox_wifi_ip1.Name = "textBox_wifi_ip1";
            this.textBox_wifi_ip1.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_ip1.TabIndex = 11;
            this.textBox_wifi_ip1.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_192);
            this.textBox_wifi_ip1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_ip1.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(152, 166);
            this.label80.Name = "label80";
            this.label80.TabIndex = 12;
            this.label80.Text = resources.GetString("label80.Text");
            // 
            // textBox_wifi_ip2
            // 
            this.textBox_wifi_ip2.Location = new System.Drawing.Point(164, 162);
            this.textBox_wifi_ip2.MaxLength = 3;
            this.textBox_wifi_ip2.Name = "textBox_wifi_ip2";
            this.textBox_wifi_ip2.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_ip2.TabIndex = 13;
            this.textBox_wifi_ip2.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_168);
            this.textBox_wifi_ip2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_ip2.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(206, 166);
            this.label81.Name = "label81";
            this.label81.TabIndex = 14;
            this.label81.Text = resources.GetString("label81.Text");
            // 
            // textBox_wifi_ip3
            // 
            this.textBox_wifi_ip3.Location = new System.Drawing.Point(218, 162);
            this.textBox_wifi_ip3.MaxLength = 3;
            this.textBox_wifi_ip3.Name = "textBox_wifi_ip3";
            this.textBox_wifi_ip3.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_ip3.TabIndex = 15;
            this.textBox_wifi_ip3.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_1);
            this.textBox_wifi_ip3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_ip3.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(260, 166);
            this.label83.Name = "label83";
            this.label83.TabIndex = 16;
            this.label83.Text = resources.GetString("label83.Text");
            // 
            // textBox_wifi_ip4
            // 
            this.textBox_wifi_ip4.Location = new System.Drawing.Point(272, 162);
            this.textBox_wifi_ip4.MaxLength = 3;
            this.textBox_wifi_ip4.Name = "textBox_wifi_ip4";
            this.textBox_wifi_ip4.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_ip4.TabIndex = 17;
            this.textBox_wifi_ip4.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_10);
            this.textBox_wifi_ip4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_ip4.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(10, 196);
            this.label78.Name = "label78";
            this.label78.TabIndex = 18;
            this.label78.Text = resources.GetString("label78.Text");
            // 
            // textBox_wifi_mask1
            // 
            this.textBox_wifi_mask1.Location = new System.Drawing.Point(110, 192);
            this.textBox_wifi_mask1.MaxLength = 3;
            this.textBox_wifi_mask1.Name = "textBox_wifi_mask1";
            this.textBox_wifi_mask1.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_mask1.TabIndex = 19;
            this.textBox_wifi_mask1.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_255);
            this.textBox_wifi_mask1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_mask1.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(152, 196);
            this.label84.Name = "label84";
            this.label84.TabIndex = 20;
            this.label84.Text = resources.GetString("label84.Text");
            // 
            // textBox_wifi_mask2
            // 
            this.textBox_wifi_mask2.Location = new System.Drawing.Point(164, 192);
            this.textBox_wifi_mask2.MaxLength = 3;
            this.textBox_wifi_mask2.Name = "textBox_wifi_mask2";
            this.textBox_wifi_mask2.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_mask2.TabIndex = 21;
            this.textBox_wifi_mask2.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_255);
            this.textBox_wifi_mask2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_mask2.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(206, 196);
            this.label85.Name = "label85";
            this.label85.TabIndex = 22;
            this.label85.Text = resources.GetString("label85.Text");
            // 
            // textBox_wifi_mask3
            // 
            this.textBox_wifi_mask3.Location = new System.Drawing.Point(218, 192);
            this.textBox_wifi_mask3.MaxLength = 3;
            this.textBox_wifi_mask3.Name = "textBox_wifi_mask3";
            this.textBox_wifi_mask3.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_mask3.TabIndex = 23;
            this.textBox_wifi_mask3.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_255);
            this.textBox_wifi_mask3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_mask3.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(260, 196);
            this.label86.Name = "label86";
            this.label86.TabIndex = 24;
            this.label86.Text = resources.GetString("label86.Text");
            // 
            // textBox_wifi_mask4
            // 
            this.textBox_wifi_mask4.Location = new System.Drawing.Point(272, 192);
            this.textBox_wifi_mask4.MaxLength = 3;
            this.textBox_wifi_mask4.Name = "textBox_wifi_mask4";
            this.textBox_wifi_mask4.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_mask4.TabIndex = 25;
            this.textBox_wifi_mask4.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_0);
            this.textBox_wifi_mask4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_mask4.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(10, 226);
            this.label79.Name = "label79";
            this.label79.TabIndex = 26;
            this.label79.Text = resources.GetString("label79.Text");
            // 
            // textBox_wifi_gateway1
            // 
            this.textBox_wifi_gateway1.Location = new System.Drawing.Point(110, 222);
            this.textBox_wifi_gateway1.MaxLength = 3;
            this.textBox_wifi_gateway1.Name = "textBox_wifi_gateway1";
            this.textBox_wifi_gateway1.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_gateway1.TabIndex = 27;
            this.textBox_wifi_gateway1.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_192);
            this.textBox_wifi_gateway1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_gateway1.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(152, 226);
            this.label87.Name = "label87";
            this.label87.TabIndex = 28;
            this.label87.Text = resources.GetString("label87.Text");
            // 
            // textBox_wifi_gateway2
            // 
            this.textBox_wifi_gateway2.Location = new System.Drawing.Point(164, 222);
            this.textBox_wifi_gateway2.MaxLength = 3;
            this.textBox_wifi_gateway2.Name = "textBox_wifi_gateway2";
            this.textBox_wifi_gateway2.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_gateway2.TabIndex = 29;
            this.textBox_wifi_gateway2.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_168);
            this.textBox_wifi_gateway2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_gateway2.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(206, 226);
            this.label88.Name = "label88";
            this.label88.TabIndex = 30;
            this.label88.Text = resources.GetString("label88.Text");
            // 
            // textBox_wifi_gateway3
            // 
            this.textBox_wifi_gateway3.Location = new System.Drawing.Point(218, 222);
            this.textBox_wifi_gateway3.MaxLength = 3;
            this.textBox_wifi_gateway3.Name = "textBox_wifi_gateway3";
            this.textBox_wifi_gateway3.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_gateway3.TabIndex = 31;
            this.textBox_wifi_gateway3.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_1);
            this.textBox_wifi_gateway3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_gateway3.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(260, 226);
            this.label89.Name = "label89";
            this.label89.TabIndex = 32;
            this.label89.Text = resources.GetString("label89.Text");
            // 
            // textBox_wifi_gateway4
            // 
            this.textBox_wifi_gateway4.Location = new System.Drawing.Point(272, 222);
            this.textBox_wifi_gateway4.MaxLength = 3;
            this.textBox_wifi_gateway4.Name = "textBox_wifi_gateway4";
            this.textBox_wifi_gateway4.Size = new System.Drawing.Size(40, 21);
            this.textBox_wifi_gateway4.TabIndex = 33;
            this.textBox_wifi_gateway4.Leave += new System.EventHandler(this.textBox_IPNode_Leave_default_1);
            this.textBox_wifi_gateway4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyDigit_KeyPress);
            this.textBox_wifi_gateway4.TextChanged += new System.EventHandler(this.textBox_OnlyDigit_MaxValue255_TextChanged);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(10, 256);
            this.label82.Name = "label82";
            this.label82.TabIndex = 34;
            this.label82.Text = resources.GetString("label82.Text");
            // 
            // textBox_wifi_mac1
            // 
            this.textBox_wifi_mac1.Location = new System.Drawing.Point(110, 252);
            this.textBox_wifi_mac1.MaxLength = 2;
            this.textBox_wifi_mac1.Name = "textBox_wifi_mac1";
            this.textBox_wifi_mac1.ReadOnly = true;
            this.textBox_wifi_mac1.Size = new System.Drawing.Size(30, 21);
            this.textBox_wifi_mac1.TabIndex = 35;
            this.textBox_wifi_mac1.Leave += new System.EventHandler(this.textBox_MacNode_Leave);
            this.textBox_wifi_mac1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyHex_KeyPress);
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(142, 256);
            this.label90.Name = "label90";
            this.label90.TabIndex = 36;
            this.label90.Text = resources.GetString("label90.Text");
            // 
            // textBox_wifi_mac2
            // 
            this.textBox_wifi_mac2.Location = new System.Drawing.Point(154, 252);
            this.textBox_wifi_mac2.MaxLength = 2;
            this.textBox_wifi_mac2.Name = "textBox_wifi_mac2";
            this.textBox_wifi_mac2.ReadOnly = true;
            this.textBox_wifi_mac2.Size = new System.Drawing.Size(30, 21);
            this.textBox_wifi_mac2.TabIndex = 37;
            this.textBox_wifi_mac2.Leave += new System.EventHandler(this.textBox_MacNode_Leave);
            this.textBox_wifi_mac2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyHex_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(186, 256);
            this.label91.Name = "label91";
            this.label91.TabIndex = 38;
            this.label91.Text = resources.GetString("label91.Text");
            // 
            // textBox_wifi_mac3
            // 
            this.textBox_wifi_mac3.Location = new System.Drawing.Point(198, 252);
            this.textBox_wifi_mac3.MaxLength = 2;
            this.textBox_wifi_mac3.Name = "textBox_wifi_mac3";
            this.textBox_wifi_mac3.ReadOnly = true;
            this.textBox_wifi_mac3.Size = new System.Drawing.Size(30, 21);
            this.textBox_wifi_mac3.TabIndex = 39;
            this.textBox_wifi_mac3.Leave += new System.EventHandler(this.textBox_MacNode_Leave);
            this.textBox_wifi_mac3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyHex_KeyPress);
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(230, 256);
            this.label92.Name = "label92";
            this.label92.TabIndex = 40;
            this.label92.Text = resources.GetString("label92.Text");
            // 
            // textBox_wifi_mac4
            // 
            this.textBox_wifi_mac4.Location = new System.Drawing.Point(242, 252);
            this.textBox_wifi_mac4.MaxLength = 2;
            this.textBox_wifi_mac4.Name = "textBox_wifi_mac4";
            this.textBox_wifi_mac4.ReadOnly = true;
            this.textBox_wifi_mac4.Size = new System.Drawing.Size(30, 21);
            this.textBox_wifi_mac4.TabIndex = 41;
            this.textBox_wifi_mac4.Leave += new System.EventHandler(this.textBox_MacNode_Leave);
            this.textBox_wifi_mac4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyHex_KeyPress);
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(274, 256);
            this.label93.Name = "label93";
            this.label93.TabIndex = 42;
            this.label93.Text = resources.GetString("label93.Text");
            // 
            // textBox_wifi_mac5
            // 
            this.textBox_wifi_mac5.Location = new System.Drawing.Point(286, 252);
            this.textBox_wifi_mac5.MaxLength = 2;
            this.textBox_wifi_mac5.Name = "textBox_wifi_mac5";
            this.textBox_wifi_mac5.ReadOnly = true;
            this.textBox_wifi_mac5.Size = new System.Drawing.Size(30, 21);
            this.textBox_wifi_mac5.TabIndex = 43;
            this.textBox_wifi_mac5.Leave += new System.EventHandler(this.textBox_MacNode_Leave);
            this.textBox_wifi_mac5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyHex_KeyPress);
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(318, 256);
            this.label94.Name = "label94";
            this.label94.TabIndex = 44;
            this.label94.Text = resources.GetString("label94.Text");
            // 
            // textBox_wifi_mac6
            // 
            this.textBox_wifi_mac6.Location = new System.Drawing.Point(330, 252);
            this.textBox_wifi_mac6.MaxLength = 2;
            this.textBox_wifi_mac6.Name = "textBox_wifi_mac6";
            this.textBox_wifi_mac6.ReadOnly = true;
            this.textBox_wifi_mac6.Size = new System.Drawing.Size(30, 21);
            this.textBox_wifi_mac6.TabIndex = 45;
            this.textBox_wifi_mac6.Leave += new System.EventHandler(this.textBox_MacNode_Leave);
            this.textBox_wifi_mac6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_OnlyHex_KeyPress);
            // 
            // button_wifi_config_read
            // 
            this.button_wifi_config_read.Enabled = false;
            this.button_wifi_config_read.Location = new System.Drawing.Point(110, 292);
            this.button_wifi_config_read.Name = "button_wifi_config_read";
            this.button_wifi_config_read.Size = new System.Drawing.Size(120, 28);
            this.button_wifi_config_read.TabIndex = 46;
            this.button_wifi_config_read.Text = resources.GetString("button_wifi_config_read.Text");
            this.button_wifi_config_read.UseVisualStyleBackColor = true;
            this.button_wifi_config_read.Click += new System.EventHandler(this.button_wifi_config_read_Click);
            // 
            // button_wifi_config_write
            // 
            this.button_wifi_config_write.Enabled = false;
            this.button_wifi_config_write.Location = new System.Drawing.Point(240, 292);
            this.button_wifi_config_write.Name = "button_wifi_config_write";
            this.button_wifi_config_write.Size = new System.Drawing.Size(120, 28);
            this.button_wifi_config_write.TabIndex = 47;
            this.button_wifi_config_write.Text = resources.GetString("button_wifi_config_write.Text");
            this.button_wifi_config_write.UseVisualStyleBackColor = true;
            this.button_wifi_config_write.Click += new System.EventHandler(this.button_wifi_config_write_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.label1);
            this.groupBox13.Controls.Add(this.textBox_usb);
            this.groupBox13.Controls.Add(this.button_usb_program);
            this.groupBox13.Controls.Add(this.button_usb_update);
            this.groupBox13.Location = new System.Drawing.Point(6, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(650, 60);
            this.groupBox13.TabIndex = 0;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = resources.GetString("groupBox13.Text");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // textBox_usb
            // 
            this.textBox_usb.Location = new System.Drawing.Point(90, 24);
            this.textBox_usb.Name = "textBox_usb";
            this.textBox_usb.Size = new System.Drawing.Size(380, 21);
            this.textBox_usb.TabIndex = 1;
            // 
            // button_usb_program
            // 
            this.button_usb_program.Location = new System.Drawing.Point(480, 22);
            this.button_usb_program.Name = "button_usb_program";
            this.button_usb_program.Size = new System.Drawing.Size(70, 25);
            this.button_usb_program.TabIndex = 2;
            this.button_usb_program.Text = resources.GetString("button_usb_program.Text");
            this.button_usb_program.UseVisualStyleBackColor = true;
            this.button_usb_program.Click += new System.EventHandler(this.button_usb_program_Click);
            // 
            // button_usb_update
            // 
            this.button_usb_update.Enabled = false;
            this.button_usb_update.Location = new System.Drawing.Point(556, 22);
            this.button_usb_update.Name = "button_usb_update";
            this.button_usb_update.Size = new System.Drawing.Size(80, 25);
            this.button_usb_update.TabIndex = 3;
            this.button_usb_update.Text = resources.GetString("button_usb_update.Text");
            this.button_usb_update.UseVisualStyleBackColor = true;
            this.button_usb_update.Click += new System.EventHandler(this.button_usb_update_Click);
            // 
            // groupBox_factory
            // 
            this.groupBox_factory.Controls.Add(this.label21);
            this.groupBox_factory.Controls.Add(this.textBox_factory_program);
            this.groupBox_factory.Controls.Add(this.button_factory_program_open);
            this.groupBox_factory.Controls.Add(this.button_factory_update);
            this.groupBox_factory.Enabled = false;
            this.groupBox_factory.Location = new System.Drawing.Point(6, 72);
            this.groupBox_factory.Name = "groupBox_factory";
            this.groupBox_factory.Size = new System.Drawing.Size(650, 60);
            this.groupBox_factory.TabIndex = 1;
            this.groupBox_factory.TabStop = false;
            this.groupBox_factory.Text = resources.GetString("groupBox_factory.Text");
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 28);
            this.label21.Name = "label21";
            this.label21.TabIndex = 0;
            this.label21.Text = resources.GetString("label21.Text");
            // 
            // textBox_factory_program
            // 
            this.textBox_factory_program.Location = new System.Drawing.Point(90, 24);
            this.textBox_factory_program.Name = "textBox_factory_program";
            this.textBox_factory_program.Size = new System.Drawing.Size(380, 21);
            this.textBox_factory_program.TabIndex = 1;
            // 
            // button_factory_program_open
            // 
            this.button_factory_program_open.Location = new System.Drawing.Point(480, 22);
            this.button_factory_program_open.Name = "button_factory_program_open";
            this.button_factory_program_open.Size = new System.Drawing.Size(70, 25);
            this.button_factory_program_open.TabIndex = 2;
            this.button_factory_program_open.Text = resources.GetString("button_factory_program_open.Text");
            this.button_factory_program_open.UseVisualStyleBackColor = true;
            this.button_factory_program_open.Click += new System.EventHandler(this.button_factory_program_open_Click);
            // 
            // button_factory_update
            // 
            this.button_factory_update.Enabled = false;
            this.button_factory_update.Location = new System.Drawing.Point(556, 22);
            this.button_factory_update.Name = "button_factory_update";
            this.button_factory_update.Size = new System.Drawing.Size(80, 25);
            this.button_factory_update.TabIndex = 3;
            this.button_factory_update.Text = resources.GetString("button_factory_update.Text");
            this.button_factory_update.UseVisualStyleBackColor = true;
            this.button_factory_update.Click += new System.EventHandler(this.button_factory_update_Click);
            // 
            // groupBox_ps2_mode
            // 
            this.groupBox_ps2_mode.Location = new System.Drawing.Point(6, 204);
            this.groupBox_ps2_mode.Name = "groupBox_ps2_mode";
            this.groupBox_ps2_mode.Size = new System.Drawing.Size(650, 60);
            this.groupBox_ps2_mode.TabIndex = 2;
            this.groupBox_ps2_mode.TabStop = false;
            this.groupBox_ps2_mode.Text = resources.GetString("groupBox_ps2_mode.Text");
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 166);
            this.label19.Name = "label19";
            this.label19.TabIndex = 0;
            this.label19.Text = resources.GetString("label19.Text");
            // 
            // textBox_program
            // 
            this.textBox_program.Location = new System.Drawing.Point(96, 162);
            this.textBox_program.Name = "textBox_program";
            this.textBox_program.Size = new System.Drawing.Size(380, 21);
            this.textBox_program.TabIndex = 1;
            // 
            // button_open_program
            // 
            this.button_open_program.Location = new System.Drawing.Point(486, 160);
            this.button_open_program.Name = "button_open_program";
            this.button_open_program.Size = new System.Drawing.Size(70, 25);
            this.button_open_program.TabIndex = 2;
            this.button_open_program.Text = resources.GetString("button_open_program.Text");
            this.button_open_program.UseVisualStyleBackColor = true;
            this.button_open_program.Click += new System.EventHandler(this.button_open_program_Click);
            // 
            // button_update
            // 
            this.button_update.Enabled = false;
            this.button_update.Location = new System.Drawing.Point(562, 160);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(80, 25);
            this.button_update.TabIndex = 3;
            this.button_update.Text = resources.GetString("button_update.Text");
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 20);
            this.label18.Name = "label18";
            this.label18.TabIndex = 0;
            this.label18.Text = resources.GetString("label18.Text");
            // 
            // textBox_font
            // 
            this.textBox_font.Location = new System.Drawing.Point(90, 16);
            this.textBox_font.Name = "textBox_font";
            this.textBox_font.Size = new System.Drawing.Size(420, 21);
            this.textBox_font.TabIndex = 1;
            // 
            // button_open_font
            // 
            this.button_open_font.Location = new System.Drawing.Point(520, 14);
            this.button_open_font.Name = "button_open_font";
            this.button_open_font.Size = new System.Drawing.Size(70, 25);
            this.button_open_font.TabIndex = 2;
            this.button_open_font.Text = resources.GetString("button_open_font.Text");
            this.button_open_font.UseVisualStyleBackColor = true;
            this.button_open_font.Click += new System.EventHandler(this.button_open_font_Click);
            // 
            // button_font_dw
            // 
            this.button_font_dw.Enabled = false;
            this.button_font_dw.Location = new System.Drawing.Point(90, 50);
            this.button_font_dw.Name = "button_font_dw";
            this.button_font_dw.Size = new System.Drawing.Size(100, 28);
            this.button_font_dw.TabIndex = 3;
            this.button_font_dw.Text = resources.GetString("button_font_dw.Text");
            this.button_font_dw.UseVisualStyleBackColor = true;
            this.button_font_dw.Click += new System.EventHandler(this.button_font_dw_Click);
            // 
            // button_fontcrc
            // 
            this.button_fontcrc.Enabled = false;
            this.button_fontcrc.Location = new System.Drawing.Point(200, 50);
            this.button_fontcrc.Name = "button_fontcrc";
            this.button_fontcrc.Size = new System.Drawing.Size(100, 28);
            this.button_fontcrc.TabIndex = 4;
            this.button_fontcrc.Text = resources.GetString("button_fontcrc.Text");
            this.button_fontcrc.UseVisualStyleBackColor = true;
            this.button_fontcrc.Click += new System.EventHandler(this.button_fontcrc_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 10);
            this.label13.Name = "label13";
            this.label13.TabIndex = 0;
            this.label13.Text = resources.GetString("label13.Text");
            // 
            // listBox_bitmap
            // 
            this.listBox_bitmap.FormattingEnabled = true;
            this.listBox_bitmap.HorizontalScrollbar = true;
            this.listBox_bitmap.ItemHeight = 12;
            this.listBox_bitmap.Location = new System.Drawing.Point(6, 28);
            this.listBox_bitmap.Name = "listBox_bitmap";
            this.listBox_bitmap.Size = new System.Drawing.Size(440, 112);
            this.listBox_bitmap.TabIndex = 1;
            this.listBox_bitmap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_bitmap_MouseClick);
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(456, 28);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(90, 25);
            this.button_add.TabIndex = 2;
            this.button_add.Text = resources.GetString("button_add.Text");
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_delete
            // 
            this.button_delete.Enabled = false;
            this.button_delete.Location = new System.Drawing.Point(456, 60);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(90, 25);
            this.button_delete.TabIndex = 3;
            this.button_delete.Text = resources.GetString("button_delete.Text");
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // button_bitmap_download
            // 
            this.button_bitmap_download.Enabled = false;
            this.button_bitmap_download.Location = new System.Drawing.Point(456, 92);
            this.button_bitmap_download.Name = "button_bitmap_download";
            this.button_bitmap_download.Size = new System.Drawing.Size(90, 25);
            this.button_bitmap_download.TabIndex = 4;
            this.button_bitmap_download.Text = resources.GetString("button_bitmap_download.Text");
            this.button_bitmap_download.UseVisualStyleBackColor = true;
            this.button_bitmap_download.Click += new System.EventHandler(this.button_bitmap_download_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 150);
            this.label14.Name = "label14";
            this.label14.TabIndex = 5;
            this.label14.Text = resources.GetString("label14.Text");
            // 
            // pictureBox_bitmap
            // 
            this.pictureBox_bitmap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_bitmap.Location = new System.Drawing.Point(6, 168);
            this.pictureBox_bitmap.Name = "pictureBox_bitmap";
            this.pictureBox_bitmap.Size = new System.Drawing.Size(440, 250);
            this.pictureBox_bitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_bitmap.TabIndex = 6;
            this.pictureBox_bitmap.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(456, 172);
            this.label16.Name = "label16";
            this.label16.TabIndex = 7;
            this.label16.Text = resources.GetString("label16.Text");
            // 
            // comboBox_bitmap
            // 
            this.comboBox_bitmap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bitmap.FormattingEnabled = true;
            this.comboBox_bitmap.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboBox_bitmap.Location = new System.Drawing.Point(520, 168);
            this.comboBox_bitmap.Name = "comboBox_bitmap";
            this.comboBox_bitmap.Size = new System.Drawing.Size(80, 20);
            this.comboBox_bitmap.TabIndex = 8;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(456, 202);
            this.label17.Name = "label17";
            this.label17.TabIndex = 9;
            this.label17.Text = resources.GetString("label17.Text");
            // 
            // comboBox_mode
            // 
            this.comboBox_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mode.FormattingEnabled = true;
            this.comboBox_mode.Items.AddRange(new object[] {
            resources.GetString("comboBox_mode.Items"),
            resources.GetString("comboBox_mode.Items1"),
            resources.GetString("comboBox_mode.Items2"),
            resources.GetString("comboBox_mode.Items3")});
            this.comboBox_mode.Location = new System.Drawing.Point(520, 198);
            this.comboBox_mode.Name = "comboBox_mode";
            this.comboBox_mode.Size = new System.Drawing.Size(80, 20);
            this.comboBox_mode.TabIndex = 10;
            // 
            // button_prn_bitmap
            // 
            this.button_prn_bitmap.Enabled = false;
            this.button_prn_bitmap.Location = new System.Drawing.Point(456, 230);
            this.button_prn_bitmap.Name = "button_prn_bitmap";
            this.button_prn_bitmap.Size = new System.Drawing.Size(90, 25);
            this.button_prn_bitmap.TabIndex = 11;
            this.button_prn_bitmap.Text = resources.GetString("button_prn_bitmap.Text");
            this.button_prn_bitmap.UseVisualStyleBackColor = true;
            this.button_prn_bitmap.Click += new System.EventHandler(this.button_prn_bitmap_Click);
            // 
            // groupBox_logo_set
            // 
            this.groupBox_logo_set.Controls.Add(this.textBox_logo);
            this.groupBox_logo_set.Controls.Add(this.button_open_logo);
            this.groupBox_logo_set.Controls.Add(this.pictureBox_logo);
            this.groupBox_logo_set.Controls.Add(this.button_logo_down);
            this.groupBox_logo_set.Controls.Add(this.button_logo_save);
            this.groupBox_logo_set.Controls.Add(this.button_logo_prn);
            this.groupBox_logo_set.Location = new System.Drawing.Point(616, 6);
            this.groupBox_logo_set.Name = "groupBox_logo_set";
            this.groupBox_logo_set.Size = new System.Drawing.Size(356, 412);
            this.groupBox_logo_set.TabIndex = 12;
            this.groupBox_logo_set.TabStop = false;
            this.groupBox_logo_set.Text = resources.GetString("groupBox_logo_set.Text");
            // 
            // textBox_logo
            // 
            this.textBox_logo.Location = new System.Drawing.Point(8, 22);
            this.textBox_logo.Name = "textBox_logo";
            this.textBox_logo.Size = new System.Drawing.Size(260, 21);
            this.textBox_logo.TabIndex = 0;
            // 
            // button_open_logo
            // 
            this.button_open_logo.Location = new System.Drawing.Point(274, 20);
            this.button_open_logo.Name = "button_open_logo";
            this.button_open_logo.Size = new System.Drawing.Size(70, 25);
            this.button_open_logo.TabIndex = 1;
            this.button_open_logo.Text = resources.GetString("button_open_logo.Text");
            this.button_open_logo.UseVisualStyleBackColor = true;
            this.button_open_logo.Click += new System.EventHandler(this.button_open_logo_Click);
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_logo.Location = new System.Drawing.Point(8, 52);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(336, 310);
            this.pictureBox_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_logo.TabIndex = 2;
            this.pictureBox_logo.TabStop = false;
            // 
            // button_logo_down
            // 
            this.button_logo_down.Enabled = false;
            this.button_logo_down.Location = new System.Drawing.Point(8, 372);
            this.button_logo_down.Name = "button_logo_down";
            this.button_logo_down.Size = new System.Drawing.Size(100, 28);
            this.button_logo_down.TabIndex = 3;
            this.button_logo_down.Text = resources.GetString("button_logo_down.Text");
            this.button_logo_down.UseVisualStyleBackColor = true;
            this.button_logo_down.Click += new System.EventHandler(this.button_logo_down_Click);
            // 
            // button_logo_save
            // 
            this.button_logo_save.Enabled = false;
            this.button_logo_save.Location = new System.Drawing.Point(120, 372);
            this.button_logo_save.Name = "button_logo_save";
            this.button_logo_save.Size = new System.Drawing.Size(100, 28);
            this.button_logo_save.TabIndex = 4;
            this.button_logo_save.Text = resources.GetString("button_logo_save.Text");
            this.button_logo_save.UseVisualStyleBackColor = true;
            this.button_logo_save.Click += new System.EventHandler(this.button_logo_save_Click);
            // 
            // button_logo_prn
            // 
            this.button_logo_prn.Enabled = false;
            this.button_logo_prn.Location = new System.Drawing.Point(232, 372);
            this.button_logo_prn.Name = "button_logo_prn";
            this.button_logo_prn.Size = new System.Drawing.Size(100, 28);
            this.button_logo_prn.TabIndex = 5;
            this.button_logo_prn.Text = resources.GetString("button_logo_prn.Text");
            this.button_logo_prn.UseVisualStyleBackColor = true;
            this.button_logo_prn.Click += new System.EventHandler(this.button_logo_prn_Click);
            // 
            // textBox_raster
            // 
            this.textBox_raster.Location = new System.Drawing.Point(10, 12);
            this.textBox_raster.Name = "textBox_raster";
            this.textBox_raster.Size = new System.Drawing.Size(440, 21);
            this.textBox_raster.TabIndex = 0;
            // 
            // button_rastar_open
            // 
            this.button_rastar_open.Location = new System.Drawing.Point(460, 10);
            this.button_rastar_open.Name = "button_rastar_open";
            this.button_rastar_open.Size = new System.Drawing.Size(70, 25);
            this.button_rastar_open.TabIndex = 1;
            this.button_rastar_open.Text = resources.GetString("button_rastar_open.Text");
            this.button_rastar_open.UseVisualStyleBackColor = true;
            this.button_rastar_open.Click += new System.EventHandler(this.button_rastar_open_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 48);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // comboBox_raster_mode
            // 
            this.comboBox_raster_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_raster_mode.FormattingEnabled = true;
            this.comboBox_raster_mode.Items.AddRange(new object[] {
            resources.GetString("comboBox_raster_mode.Items"),
            resources.GetString("comboBox_raster_mode.Items1"),
            resources.GetString("comboBox_raster_mode.Items2"),
            resources.GetString("comboBox_raster_mode.Items3")});
            this.comboBox_raster_mode.Location = new System.Drawing.Point(80, 44);
            this.comboBox_raster_mode.Name = "comboBox_raster_mode";
            this.comboBox_raster_mode.Size = new System.Drawing.Size(100, 20);
            this.comboBox_raster_mode.TabIndex = 3;
            // 
            // button_rastar_print
            // 
            this.button_rastar_print.Enabled = false;
            this.button_rastar_print.Location = new System.Drawing.Point(200, 42);
            this.button_rastar_print.Name = "button_rastar_print";
            this.button_rastar_print.Size = new System.Drawing.Size(80, 25);
            this.button_rastar_print.TabIndex = 4;
            this.button_rastar_print.Text = resources.GetString("button_rastar_print.Text");
            this.button_rastar_print.UseVisualStyleBackColor = true;
            this.button_rastar_print.Click += new System.EventHandler(this.button_rastar_print_Click);
            // 
            // button_rastar_save
            // 
            this.button_rastar_save.Enabled = false;
            this.button_rastar_save.Location = new System.Drawing.Point(290, 42);
            this.button_rastar_save.Name = "button_rastar_save";
            this.button_rastar_save.Size = new System.Drawing.Size(80, 25);
            this.button_rastar_save.TabIndex = 5;
            this.button_rastar_save.Text = resources.GetString("button_rastar_save.Text");
            this.button_rastar_save.UseVisualStyleBackColor = true;
            this.button_rastar_save.Click += new System.EventHandler(this.button_rastar_save_Click);
            // 
            // button_rastar_det
            // 
            this.button_rastar_det.Enabled = false;
            this.button_rastar_det.Location = new System.Drawing.Point(380, 42);
            this.button_rastar_det.Name = "button_rastar_det";
            this.button_rastar_det.Size = new System.Drawing.Size(80, 25);
            this.button_rastar_det.TabIndex = 6;
            this.button_rastar_det.Text = resources.GetString("button_rastar_det.Text");
            this.button_rastar_det.UseVisualStyleBackColor = true;
            this.button_rastar_det.Click += new System.EventHandler(this.button_rastar_det_Click);
            // 
            // pictureBox_raster
            // 
            this.pictureBox_raster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_raster.Location = new System.Drawing.Point(10, 76);
            this.pictureBox_raster.Name = "pictureBox_raster";
            this.pictureBox_raster.Size = new System.Drawing.Size(864, 440);
            this.pictureBox_raster.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_raster.TabIndex = 7;
            this.pictureBox_raster.TabStop = false;
            // 
            // button_testpage
            // 
            this.button_testpage.Enabled = false;
            this.button_testpage.Location = new System.Drawing.Point(10, 10);
            this.button_testpage.Name = "button_testpage";
            this.button_testpage.Size = new System.Drawing.Size(100, 28);
            this.button_testpage.TabIndex = 0;
            this.button_testpage.Text = resources.GetString("button_testpage.Text");
            this.button_testpage.UseVisualStyleBackColor = true;
            this.button_testpage.Click += new System.EventHandler(this.button_testpage_Click);
            // 
            // button_label_calibration
            // 
            this.button_label_calibration.Enabled = false;
            this.button_label_calibration.Location = new System.Drawing.Point(120, 10);
            this.button_label_calibration.Name = "button_label_calibration";
            this.button_label_calibration.Size = new System.Drawing.Size(100, 28);
            this.button_label_calibration.TabIndex = 1;
            this.button_label_calibration.Text = resources.GetString("button_label_calibration.Text");
            this.button_label_calibration.UseVisualStyleBackColor = true;
            this.button_label_calibration.Click += new System.EventHandler(this.button_label_calibration_Click);
            // 
            // button_black
            // 
            this.button_black.Enabled = false;
            this.button_black.Location = new System.Drawing.Point(230, 10);
            this.button_black.Name = "button_black";
            this.button_black.Size = new System.Drawing.Size(100, 28);
            this.button_black.TabIndex = 2;
            this.button_black.Text = resources.GetString("button_black.Text");
            this.button_black.UseVisualStyleBackColor = true;
            this.button_black.Click += new System.EventHandler(this.button_black_Click);
            // 
            // button_max_width
            // 
            this.button_max_width.Enabled = false;
            this.button_max_width.Location = new System.Drawing.Point(340, 10);
            this.button_max_width.Name = "button_max_width";
            this.button_max_width.Size = new System.Drawing.Size(100, 28);
            this.button_max_width.TabIndex = 3;
            this.button_max_width.Text = resources.GetString("button_max_width.Text");
            this.button_max_width.UseVisualStyleBackColor = true;
            this.button_max_width.Click += new System.EventHandler(this.button_max_width_Click);
            // 
            // button_module
            // 
            this.button_module.Enabled = false;
            this.button_module.Location = new System.Drawing.Point(450, 10);
            this.button_module.Name = "button_module";
            this.button_module.Size = new System.Drawing.Size(100, 28);
            this.button_module.TabIndex = 4;
            this.button_module.Text = resources.GetString("button_module.Text");
            this.button_module.UseVisualStyleBackColor = true;
            this.button_module.Click += new System.EventHandler(this.button_module_Click);
            // 
            // button_ratio_12_5
            // 
            this.button_ratio_12_5.Enabled = false;
            this.button_ratio_12_5.Location = new System.Drawing.Point(560, 10);
            this.button_ratio_12_5.Name = "button_ratio_12_5";
            this.button_ratio_12_5.Size = new System.Drawing.Size(100, 28);
            this.button_ratio_12_5.TabIndex = 5;
            this.button_ratio_12_5.Text = resources.GetString("button_ratio_12_5.Text");
            this.button_ratio_12_5.UseVisualStyleBackColor = true;
            this.button_ratio_12_5.Click += new System.EventHandler(this.button_ratio_12_5_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label34);
            this.groupBox9.Controls.Add(this.textBox_sendfile);
            this.groupBox9.Controls.Add(this.button_openfile);
            this.groupBox9.Controls.Add(this.button_sendfile);
            this.groupBox9.Location = new System.Drawing.Point(6, 50);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(650, 60);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = resources.GetString("groupBox9.Text");
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 28);
            this.label34.Name = "label34";
            this.label34.TabIndex = 0;
            this.label34.Text = resources.GetString("label34.Text");
            // 
            // textBox_sendfile
            // 
            this.textBox_sendfile.Location = new System.Drawing.Point(90, 24);
            this.textBox_sendfile.Name = "textBox_sendfile";
            this.textBox_sendfile.Size = new System.Drawing.Size(380, 21);
            this.textBox_sendfile.TabIndex = 1;
            // 
            // button_openfile
            // 
            this.button_openfile.Location = new System.Drawing.Point(480, 22);
            this.button_openfile.Name = "button_openfile";
            this.button_openfile.Size = new System.Drawing.Size(70, 25);
            this.button_openfile.TabIndex = 2;
            this.button_openfile.Text = resources.GetString("button_openfile.Text");
            this.button_openfile.UseVisualStyleBackColor = true;
            this.button_openfile.Click += new System.EventHandler(this.button_openfile_Click);
            // 
            // button_sendfile
            // 
            this.button_sendfile.Enabled = false;
            this.button_sendfile.Location = new System.Drawing.Point(556, 22);
            this.button_sendfile.Name = "button_sendfile";
            this.button_sendfile.Size = new System.Drawing.Size(80, 25);
            this.button_sendfile.TabIndex = 3;
            this.button_sendfile.Text = resources.GetString("button_sendfile.Text");
            this.button_sendfile.UseVisualStyleBackColor = true;
            this.button_sendfile.Click += new System.EventHandler(this.button_sendfile_Click);
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.label50);
            this.groupBox18.Controls.Add(this.textBox_save_path);
            this.groupBox18.Controls.Add(this.button_select_path);
            this.groupBox18.Controls.Add(this.label51);
            this.groupBox18.Controls.Add(this.textBox_file_num);
            this.groupBox18.Controls.Add(this.button_into_dump_mode);
            this.groupBox18.Controls.Add(this.button_dump_file_read);
            this.groupBox18.Controls.Add(this.button_del_dump);
            this.groupBox18.Location = new System.Drawing.Point(6, 116);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(650, 100);
            this.groupBox18.TabIndex = 7;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = resources.GetString("groupBox18.Text");
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(10, 28);
            this.label50.Name = "label50";
            this.label50.TabIndex = 0;
            this.label50.Text = resources.GetString("label50.Text");
            // 
            // textBox_save_path
            // 
            this.textBox_save_path.Location = new System.Drawing.Point(90, 24);
            this.textBox_save_path.Name = "textBox_save_path";
            this.textBox_save_path.Size = new System.Drawing.Size(380, 21);
            this.textBox_save_path.TabIndex = 1;
            // 
            // button_select_path
            // 
            this.button_select_path.Location = new System.Drawing.Point(480, 22);
            this.button_select_path.Name = "button_select_path";
            this.button_select_path.Size = new System.Drawing.Size(70, 25);
            this.button_select_path.TabIndex = 2;
            this.button_select_path.Text = resources.GetString("button_select_path.Text");
            this.button_select_path.UseVisualStyleBackColor = true;
            this.button_select_path.Click += new System.EventHandler(this.button_select_path_Click);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(10, 64);
            this.label51.Name = "label51";
            this.label51.TabIndex = 3;
            this.label51.Text = resources.GetString("label51.Text");
            // 
            // textBox_file_num
            // 
            this.textBox_file_num.Location = new System.Drawing.Point(90, 60);
            this.textBox_file_num.Name = "textBox_file_num";
            this.textBox_file_num.ReadOnly = true;
            this.textBox_file_num.Size = new System.Drawing.Size(60, 21);
            this.textBox_file_num.TabIndex = 4;
            // 
            // button_into_dump_mode
            // 
            this.button_into_dump_mode.Enabled = false;
            this.button_into_dump_mode.Location = new System.Drawing.Point(160, 58);
            this.button_into_dump_mode.Name = "button_into_dump_mode";
            this.button_into_dump_mode.Size = new System.Drawing.Size(110, 25);
            this.button_into_dump_mode.TabIndex = 5;
            this.button_into_dump_mode.Text = resources.GetString("button_into_dump_mode.Text");
            this.button_into_dump_mode.UseVisualStyleBackColor = true;
            this.button_into_dump_mode.Click += new System.EventHandler(this.button_into_dump_mode_Click);
            // 
            // button_dump_file_read
            // 
            this.button_dump_file_read.Enabled = false;
            this.button_dump_file_read.Location = new System.Drawing.Point(280, 58);
            this.button_dump_file_read.Name = "button_dump_file_read";
            this.button_dump_file_read.Size = new System.Drawing.Size(110, 25);
            this.button_dump_file_read.TabIndex = 6;
            this.button_dump_file_read.Text = resources.GetString("button_dump_file_read.Text");
            this.button_dump_file_read.UseVisualStyleBackColor = true;
            this.button_dump_file_read.Click += new System.EventHandler(this.button_dump_file_read_Click);
            // 
            // button_del_dump
            // 
            this.button_del_dump.Enabled = false;
            this.button_del_dump.Location = new System.Drawing.Point(400, 58);
            this.button_del_dump.Name = "button_del_dump";
            this.button_del_dump.Size = new System.Drawing.Size(110, 25);
            this.button_del_dump.TabIndex = 7;
            this.button_del_dump.Text = resources.GetString("button_del_dump.Text");
            this.button_del_dump.UseVisualStyleBackColor = true;
            this.button_del_dump.Click += new System.EventHandler(this.button_del_dump_Click);
            // 
            // label_queue_type
            // 
            this.label_queue_type.AutoSize = true;
            this.label_queue_type.Location = new System.Drawing.Point(10, 16);
            this.label_queue_type.Name = "label_queue_type";
            this.label_queue_type.TabIndex = 0;
            this.label_queue_type.Text = resources.GetString("label_queue_type.Text");
            // 
            // comboBox_queue_type
            // 
            this.comboBox_queue_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_queue_type.FormattingEnabled = true;
            this.comboBox_queue_type.Items.AddRange(new object[] {
            resources.GetString("comboBox_queue_type.Items"),
            resources.GetString("comboBox_queue_type.Items1"),
            resources.GetString("comboBox_queue_type.Items2"),
            resources.GetString("comboBox_queue_type.Items3"),
            resources.GetString("comboBox_queue_type.Items4")});
            this.comboBox_queue_type.Location = new System.Drawing.Point(100, 12);
            this.comboBox_queue_type.Name = "comboBox_queue_type";
            this.comboBox_queue_type.Size = new System.Drawing.Size(150, 20);
            this.comboBox_queue_type.TabIndex = 1;
            // 
            // label_queue_function
            // 
            this.label_queue_function.AutoSize = true;
            this.label_queue_function.Location = new System.Drawing.Point(10, 46);
            this.label_queue_function.Name = "label_queue_function";
            this.label_queue_function.TabIndex = 2;
            this.label_queue_function.Text = resources.GetString("label_queue_function.Text");
            // 
            // comboBox_queue_function
            // 
            this.comboBox_queue_function.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_queue_function.FormattingEnabled = true;
            this.comboBox_queue_function.Items.AddRange(new object[] {
            resources.GetString("comboBox_queue_function.Items"),
            resources.GetString("comboBox_queue_function.Items1"),
            resources.GetString("comboBox_queue_function.Items2")});
            this.comboBox_queue_function.Location = new System.Drawing.Point(100, 42);
            this.comboBox_queue_function.Name = "comboBox_queue_function";
            this.comboBox_queue_function.Size = new System.Drawing.Size(150, 20);
            this.comboBox_queue_function.TabIndex = 3;
            // 
            // label_queue_copies
            // 
            this.label_queue_copies.AutoSize = true;
            this.label_queue_copies.Location = new System.Drawing.Point(10, 76);
            this.label_queue_copies.Name = "label_queue_copies";
            this.label_queue_copies.TabIndex = 4;
            this.label_queue_copies.Text = resources.GetString("label_queue_copies.Text");
            // 
            // comboBox_queue_copies
            // 
            this.comboBox_queue_copies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_queue_copies.FormattingEnabled = true;
            this.comboBox_queue_copies.Items.AddRange(new object[] {
            resources.GetString("comboBox_queue_copies.Items"),
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBox_queue_copies.Location = new System.Drawing.Point(100, 72);
            this.comboBox_queue_copies.Name = "comboBox_queue_copies";
            this.comboBox_queue_copies.Size = new System.Drawing.Size(150, 20);
            this.comboBox_queue_copies.TabIndex = 5;
            // 
            // label_queue_initial
            // 
            this.label_queue_initial.AutoSize = true;
            this.label_queue_initial.Location = new System.Drawing.Point(10, 106);
            this.label_queue_initial.Name = "label_queue_initial";
            this.label_queue_initial.TabIndex = 6;
            this.label_queue_initial.Text = resources.GetString("label_queue_initial.Text");
            // 
            // textBox_queue_initial
            // 
            this.textBox_queue_initial.Location = new System.Drawing.Point(100, 102);
            this.textBox_queue_initial.MaxLength = 5;
            this.textBox_queue_initial.Name = "textBox_queue_initial";
            this.textBox_queue_initial.Size = new System.Drawing.Size(150, 21);
            this.textBox_queue_initial.TabIndex = 7;
            this.textBox_queue_initial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_queue_initial_KeyPress);
            // 
            // button_queue_setting
            // 
            this.button_queue_setting.Enabled = false;
            this.button_queue_setting.Location = new System.Drawing.Point(100, 134);
            this.button_queue_setting.Name = "button_queue_setting";
            this.button_queue_setting.Size = new System.Drawing.Size(110, 28);
            this.button_queue_setting.TabIndex = 8;
            this.button_queue_setting.Text = resources.GetString("button_queue_setting.Text");
            this.button_queue_setting.UseVisualStyleBackColor = true;
            this.button_queue_setting.Click += new System.EventHandler(this.button_queue_setting_Click);
            // 
            // button_queue_edit
            // 
            this.button_queue_edit.Enabled = false;
            this.button_queue_edit.Location = new System.Drawing.Point(220, 134);
            this.button_queue_edit.Name = "button_queue_edit";
            this.button_queue_edit.Size = new System.Drawing.Size(110, 28);
            this.button_queue_edit.TabIndex = 9;
            this.button_queue_edit.Text = resources.GetString("button_queue_edit.Text");
            this.button_queue_edit.UseVisualStyleBackColor = true;
            this.button_queue_edit.Click += new System.EventHandler(this.button_queue_edit_Click);
            // 
            // label_queue_time_format
            // 
            this.label_queue_time_format.AutoSize = true;
            this.label_queue_time_format.Location = new System.Drawing.Point(10, 194);
            this.label_queue_time_format.Name = "label_queue_time_format";
            this.label_queue_time_format.TabIndex = 10;
            this.label_queue_time_format.Text = resources.GetString("label_queue_time_format.Text");
            // 
            // comboBox_time_format
            // 
            this.comboBox_time_format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_time_format.FormattingEnabled = true;
            this.comboBox_time_format.Items.AddRange(new object[] {
            resources.GetString("comboBox_time_format.Items"),
            resources.GetString("comboBox_time_format.Items1"),
            resources.GetString("comboBox_time_format.Items2"),
            resources.GetString("comboBox_time_format.Items3")});
            this.comboBox_time_format.Location = new System.Drawing.Point(100, 190);
            this.comboBox_time_format.Name = "comboBox_time_format";
            this.comboBox_time_format.Size = new System.Drawing.Size(150, 20);
            this.comboBox_time_format.TabIndex = 11;
            // 
            // label_queue_date
            // 
            this.label_queue_date.AutoSize = true;
            this.label_queue_date.Location = new System.Drawing.Point(10, 224);
            this.label_queue_date.Name = "label_queue_date";
            this.label_queue_date.TabIndex = 12;
            this.label_queue_date.Text = resources.GetString("label_queue_date.Text");
            // 
            // dateTimePicker_queue_date
            // 
            this.dateTimePicker_queue_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_queue_date.Location = new System.Drawing.Point(100, 220);
            this.dateTimePicker_queue_date.Name = "dateTimePicker_queue_date";
            this.dateTimePicker_queue_date.Size = new System.Drawing.Size(150, 21);
            this.dateTimePicker_queue_date.TabIndex = 13;
            // 
            // label_queue_time
            // 
            this.label_queue_time.AutoSize = true;
            this.label_queue_time.Location = new System.Drawing.Point(10, 254);
            this.label_queue_time.Name = "label_queue_time";
            this.label_queue_time.TabIndex = 14;
            this.label_queue_time.Text = resources.GetString("label_queue_time.Text");
            // 
            // dateTimePicker_time
            // 
            this.dateTimePicker_time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_time.Location = new System.Drawing.Point(100, 250);
            this.dateTimePicker_time.Name = "dateTimePicker_time";
            this.dateTimePicker_time.ShowUpDown = true;
            this.dateTimePicker_time.Size = new System.Drawing.Size(150, 21);
            this.dateTimePicker_time.TabIndex = 15;
            // 
            // button_queue_set_time
            // 
            this.button_queue_set_time.Enabled = false;
            this.button_queue_set_time.Location = new System.Drawing.Point(100, 284);
            this.button_queue_set_time.Name = "button_queue_set_time";
            this.button_queue_set_time.Size = new System.Drawing.Size(110, 28);
            this.button_queue_set_time.TabIndex = 16;
            this.button_queue_set_time.Text = resources.GetString("button_queue_set_time.Text");
            this.button_queue_set_time.UseVisualStyleBackColor = true;
            this.button_queue_set_time.Click += new System.EventHandler(this.button_queue_set_time_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.Raster);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bitmap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_raster)).EndInit();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox_logo_set.ResumeLayout(false);
            this.groupBox_logo_set.PerformLayout();
            this.groupBox_ps2_mode.ResumeLayout(false);
            this.groupBox_ps2_mode.PerformLayout();
            this.groupBox_factory.ResumeLayout(false);
            this.groupBox_factory.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox_logo.ResumeLayout(false);
            this.groupBox_logo.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox_tabpage_info.ResumeLayout(false);
            this.groupBox_tabpage_info.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox_protocol.ResumeLayout(false);
            this.groupBox_protocol.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage_queue.ResumeLayout(false);
            this.tabPage_queue.PerformLayout();
            this.tabPage_prntest.ResumeLayout(false);
            this.tabPage_prntest.PerformLayout();
            this.tabPage_raster_bit.ResumeLayout(false);
            this.tabPage_raster_bit.PerformLayout();
            this.tabPage_bitmap.ResumeLayout(false);
            this.tabPage_bitmap.PerformLayout();
            this.tabPage_font.ResumeLayout(false);
            this.tabPage_font.PerformLayout();
            this.tabPage_program.ResumeLayout(false);
            this.tabPage_program.PerformLayout();
            this.tabPage_wifi.ResumeLayout(false);
            this.tabPage_wifi.PerformLayout();
            this.tabPage_single_param.ResumeLayout(false);
            this.tabPage_single_param.PerformLayout();
            this.tabPage_printer_inf.ResumeLayout(false);
            this.tabPage_printer_inf.PerformLayout();
            this.tabPage_config.ResumeLayout(false);
            this.tabPage_config.PerformLayout();
            this.Raster.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
