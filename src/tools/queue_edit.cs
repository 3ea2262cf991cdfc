/*
 * Builds a receipt template as one byte stream from the form's controls and writes it to a printer
 * through the parent form's io object. The setting button fills a 0x2000-byte buffer in a fixed
 * order: a header sequence, initialization, centering, an optional QR code, an optional top logo,
 * tip 1, a fixed block, tip 2, the QR code if it goes below, tip 3, an optional bottom logo, a
 * trailer and a cut. Each get_*_command helper takes the shared buffer and a write position and
 * returns the position after its last byte, so the caller must pass each result into the next
 * call. The head-character button sends a separate 10-byte frame. Both send handlers return early
 * when the parent's SerialVailedCheck gives 0, and call SkipAvailable before Write.
 */
using System;
using System.Windows.Forms;

namespace tools {
	public class queue_edit : System.Windows.Forms.Form {

		const ushort READ_TIME_OUT = 6000;
		const int WRITE_TIME_OUT = 3600000;   /* 1hour */

		private System.Windows.Forms.Label label_qedit_type;
		private System.Windows.Forms.TextBox textBox_qedit_top_logo;
		private System.Windows.Forms.Label label_qedit_tips1;
		private System.Windows.Forms.Label label_qedit_tips2;
		private System.Windows.Forms.Label label_qedit_tips3;
		private System.Windows.Forms.TextBox textBox_qedit_tips1;
		private System.Windows.Forms.TextBox textBox_qedit_tips2;
		private System.Windows.Forms.TextBox textBox_qedit_tips3;
		private System.Windows.Forms.CheckBox checkBox_qedit_tips1_bold;
		private System.Windows.Forms.ComboBox comboBox_qedit_tips1_align;
		private System.Windows.Forms.ComboBox comboBox_qedit_tips1_enlarge;
		private System.Windows.Forms.ComboBox comboBox_qedit_tips2_enlarge;
		private System.Windows.Forms.ComboBox comboBox_qedit_tips2_align;
		private System.Windows.Forms.CheckBox checkBox_qedit_tips2_bold;
		private System.Windows.Forms.ComboBox comboBox_qedit_tips3_enlarge;
		private System.Windows.Forms.ComboBox comboBox_qedit_tips3_align;
		private System.Windows.Forms.CheckBox checkBox_qedit_tips3_bold;
		private System.Windows.Forms.CheckBox checkBox_qedit_top_log;
		private System.Windows.Forms.CheckBox checkBox_qedit_bottom_logo;
		private System.Windows.Forms.TextBox textBox_qedit_bottom_logo;
		private System.Windows.Forms.Button button_qedit_setting;
		private System.Windows.Forms.GroupBox groupBox_qedit;
		private System.Windows.Forms.GroupBox groupBox_qedit_headchar;
		private System.Windows.Forms.ComboBox comboBox_qedit_headchar;
		private System.Windows.Forms.Button button_qedit_return;
		private System.Windows.Forms.Button button_qedit_headchar_setting;
		private System.Windows.Forms.ComboBox comboBox_qedit_type;
		private System.Windows.Forms.Label label_qedit_qrcode;
		private System.Windows.Forms.TextBox textBox_qedit_qrcode;
		private System.Windows.Forms.CheckBox checkBox_qrcode_enable;
		private System.Windows.Forms.CheckBox checkBox_qrcode_top;
		private System.Windows.Forms.ComboBox comboBox_qrcode_size;
		private System.Windows.Forms.ComboBox comboBox_qrcode_ecc;

		/// <summary>
		/// Set once by the constructor; both send handlers use it for the serial check and for
		/// io.SkipAvailable and io.Write.
		/// </summary>
		private Form1 _parent;

		public queue_edit(Form1 parent) {
			InitializeComponent();
			_parent = parent;
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(queue_edit));
			this.comboBox_qedit_type = new System.Windows.Forms.ComboBox();
			this.label_qedit_type = new System.Windows.Forms.Label();
			this.textBox_qedit_top_logo = new System.Windows.Forms.TextBox();
			this.label_qedit_tips1 = new System.Windows.Forms.Label();
			this.label_qedit_tips2 = new System.Windows.Forms.Label();
			this.label_qedit_tips3 = new System.Windows.Forms.Label();
			this.textBox_qedit_tips1 = new System.Windows.Forms.TextBox();
			this.textBox_qedit_tips2 = new System.Windows.Forms.TextBox();
			this.textBox_qedit_tips3 = new System.Windows.Forms.TextBox();
			this.checkBox_qedit_tips1_bold = new System.Windows.Forms.CheckBox();
			this.comboBox_qedit_tips1_align = new System.Windows.Forms.ComboBox();
			this.comboBox_qedit_tips1_enlarge = new System.Windows.Forms.ComboBox();
			this.comboBox_qedit_tips2_enlarge = new System.Windows.Forms.ComboBox();
			this.comboBox_qedit_tips2_align = new System.Windows.Forms.ComboBox();
			this.checkBox_qedit_tips2_bold = new System.Windows.Forms.CheckBox();
			this.comboBox_qedit_tips3_enlarge = new System.Windows.Forms.ComboBox();
			this.comboBox_qedit_tips3_align = new System.Windows.Forms.ComboBox();
			this.checkBox_qedit_tips3_bold = new System.Windows.Forms.CheckBox();
			this.checkBox_qedit_top_log = new System.Windows.Forms.CheckBox();
			this.checkBox_qedit_bottom_logo = new System.Windows.Forms.CheckBox();
			this.textBox_qedit_bottom_logo = new System.Windows.Forms.TextBox();
			this.button_qedit_setting = new System.Windows.Forms.Button();
			this.groupBox_qedit = new System.Windows.Forms.GroupBox();
			this.comboBox_qrcode_ecc = new System.Windows.Forms.ComboBox();
			this.comboBox_qrcode_size = new System.Windows.Forms.ComboBox();
			this.checkBox_qrcode_top = new System.Windows.Forms.CheckBox();
			this.checkBox_qrcode_enable = new System.Windows.Forms.CheckBox();
			this.textBox_qedit_qrcode = new System.Windows.Forms.TextBox();
			this.label_qedit_qrcode = new System.Windows.Forms.Label();
			this.groupBox_qedit_headchar = new System.Windows.Forms.GroupBox();
			this.button_qedit_headchar_setting = new System.Windows.Forms.Button();
			this.comboBox_qedit_headchar = new System.Windows.Forms.ComboBox();
			this.button_qedit_return = new System.Windows.Forms.Button();
			this.groupBox_qedit.SuspendLayout();
			this.groupBox_qedit_headchar.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox_qedit_type
			// 
			resources.ApplyResources(this.comboBox_qedit_type, "comboBox_qedit_type");
			this.comboBox_qedit_type.FormattingEnabled = true;
			this.comboBox_qedit_type.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_type.Items"),
            resources.GetString("comboBox_qedit_type.Items1"),
            resources.GetString("comboBox_qedit_type.Items2"),
            resources.GetString("comboBox_qedit_type.Items3"),
            resources.GetString("comboBox_qedit_type.Items4")});
			this.comboBox_qedit_type.Name = "comboBox_qedit_type";
			// 
			// label_qedit_type
			// 
			resources.ApplyResources(this.label_qedit_type, "label_qedit_type");
			this.label_qedit_type.Name = "label_qedit_type";
			// 
			// textBox_qedit_top_logo
			// 
			resources.ApplyResources(this.textBox_qedit_top_logo, "textBox_qedit_top_logo");
			this.textBox_qedit_top_logo.Name = "textBox_qedit_top_logo";
			// 
			// label_qedit_tips1
			// 
			resources.ApplyResources(this.label_qedit_tips1, "label_qedit_tips1");
			this.label_qedit_tips1.Name = "label_qedit_tips1";
			// 
			// label_qedit_tips2
			// 
			resources.ApplyResources(this.label_qedit_tips2, "label_qedit_tips2");
			this.label_qedit_tips2.Name = "label_qedit_tips2";
			// 
			// label_qedit_tips3
			// 
			resources.ApplyResources(this.label_qedit_tips3, "label_qedit_tips3");
			this.label_qedit_tips3.Name = "label_qedit_tips3";
			// 
			// textBox_qedit_tips1
			// 
			resources.ApplyResources(this.textBox_qedit_tips1, "textBox_qedit_tips1");
			this.textBox_qedit_tips1.AllowDrop = true;
			this.textBox_qedit_tips1.Name = "textBox_qedit_tips1";
			// 
			// textBox_qedit_tips2
			// 
			resources.ApplyResources(this.textBox_qedit_tips2, "textBox_qedit_tips2");
			this.textBox_qedit_tips2.AllowDrop = true;
			this.textBox_qedit_tips2.Name = "textBox_qedit_tips2";
			// 
			// textBox_qedit_tips3
			// 
			resources.ApplyResources(this.textBox_qedit_tips3, "textBox_qedit_tips3");
			this.textBox_qedit_tips3.AllowDrop = true;
			this.textBox_qedit_tips3.Name = "textBox_qedit_tips3";
			// 
			// checkBox_qedit_tips1_bold
			// 
			resources.ApplyResources(this.checkBox_qedit_tips1_bold, "checkBox_qedit_tips1_bold");
			this.checkBox_qedit_tips1_bold.Checked = true;
			this.checkBox_qedit_tips1_bold.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_qedit_tips1_bold.Name = "checkBox_qedit_tips1_bold";
			this.checkBox_qedit_tips1_bold.UseVisualStyleBackColor = true;
			// 
			// comboBox_qedit_tips1_align
			// 
			resources.ApplyResources(this.comboBox_qedit_tips1_align, "comboBox_qedit_tips1_align");
			this.comboBox_qedit_tips1_align.FormattingEnabled = true;
			this.comboBox_qedit_tips1_align.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_tips1_align.Items"),
            resources.GetString("comboBox_qedit_tips1_align.Items1"),
            resources.GetString("comboBox_qedit_tips1_align.Items2")});
			this.comboBox_qedit_tips1_align.Name = "comboBox_qedit_tips1_align";
			// 
			// comboBox_qedit_tips1_enlarge
			// 
			resources.ApplyResources(this.comboBox_qedit_tips1_enlarge, "comboBox_qedit_tips1_enlarge");
			this.comboBox_qedit_tips1_enlarge.FormattingEnabled = true;
			this.comboBox_qedit_tips1_enlarge.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_tips1_enlarge.Items"),
            resources.GetString("comboBox_qedit_tips1_enlarge.Items1"),
            resources.GetString("comboBox_qedit_tips1_enlarge.Items2"),
            resources.GetString("comboBox_qedit_tips1_enlarge.Items3")});
			this.comboBox_qedit_tips1_enlarge.Name = "comboBox_qedit_tips1_enlarge";
			// 
			// comboBox_qedit_tips2_enlarge
			// 
			resources.ApplyResources(this.comboBox_qedit_tips2_enlarge, "comboBox_qedit_tips2_enlarge");
			this.comboBox_qedit_tips2_enlarge.FormattingEnabled = true;
			this.comboBox_qedit_tips2_enlarge.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_tips2_enlarge.Items"),
            resources.GetString("comboBox_qedit_tips2_enlarge.Items1"),
            resources.GetString("comboBox_qedit_tips2_enlarge.Items2"),
            resources.GetString("comboBox_qedit_tips2_enlarge.Items3")});
			this.comboBox_qedit_tips2_enlarge.Name = "comboBox_qedit_tips2_enlarge";
			// 
			// comboBox_qedit_tips2_align
			// 
			resources.ApplyResources(this.comboBox_qedit_tips2_align, "comboBox_qedit_tips2_align");
			this.comboBox_qedit_tips2_align.FormattingEnabled = true;
			this.comboBox_qedit_tips2_align.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_tips2_align.Items"),
            resources.GetString("comboBox_qedit_tips2_align.Items1"),
            resources.GetString("comboBox_qedit_tips2_align.Items2")});
			this.comboBox_qedit_tips2_align.Name = "comboBox_qedit_tips2_align";
			// 
			// checkBox_qedit_tips2_bold
			// 
			resources.ApplyResources(this.checkBox_qedit_tips2_bold, "checkBox_qedit_tips2_bold");
			this.checkBox_qedit_tips2_bold.Checked = true;
			this.checkBox_qedit_tips2_bold.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_qedit_tips2_bold.Name = "checkBox_qedit_tips2_bold";
			this.checkBox_qedit_tips2_bold.UseVisualStyleBackColor = true;
			// 
			// comboBox_qedit_tips3_enlarge
			// 
			resources.ApplyResources(this.comboBox_qedit_tips3_enlarge, "comboBox_qedit_tips3_enlarge");
			this.comboBox_qedit_tips3_enlarge.FormattingEnabled = true;
			this.comboBox_qedit_tips3_enlarge.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_tips3_enlarge.Items"),
            resources.GetString("comboBox_qedit_tips3_enlarge.Items1"),
            resources.GetString("comboBox_qedit_tips3_enlarge.Items2"),
            resources.GetString("comboBox_qedit_tips3_enlarge.Items3")});
			this.comboBox_qedit_tips3_enlarge.Name = "comboBox_qedit_tips3_enlarge";
			// 
			// comboBox_qedit_tips3_align
			// 
			resources.ApplyResources(this.comboBox_qedit_tips3_align, "comboBox_qedit_tips3_align");
			this.comboBox_qedit_tips3_align.FormattingEnabled = true;
			this.comboBox_qedit_tips3_align.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_tips3_align.Items"),
            resources.GetString("comboBox_qedit_tips3_align.Items1"),
            resources.GetString("comboBox_qedit_tips3_align.Items2")});
			this.comboBox_qedit_tips3_align.Name = "comboBox_qedit_tips3_align";
			// 
			// checkBox_qedit_tips3_bold
			// 
			resources.ApplyResources(this.checkBox_qedit_tips3_bold, "checkBox_qedit_tips3_bold");
			this.checkBox_qedit_tips3_bold.Checked = true;
			this.checkBox_qedit_tips3_bold.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_qedit_tips3_bold.Name = "checkBox_qedit_tips3_bold";
			this.checkBox_qedit_tips3_bold.UseVisualStyleBackColor = true;
			// 
			// checkBox_qedit_top_log
			// 
			resources.ApplyResources(this.checkBox_qedit_top_log, "checkBox_qedit_top_log");
			this.checkBox_qedit_top_log.Checked = true;
			this.checkBox_qedit_top_log.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_qedit_top_log.Name = "checkBox_qedit_top_log";
			this.checkBox_qedit_top_log.UseVisualStyleBackColor = true;
			// 
			// checkBox_qedit_bottom_logo
			// 
			resources.ApplyResources(this.checkBox_qedit_bottom_logo, "checkBox_qedit_bottom_logo");
			this.checkBox_qedit_bottom_logo.Name = "checkBox_qedit_bottom_logo";
			this.checkBox_qedit_bottom_logo.UseVisualStyleBackColor = true;
			// 
			// textBox_qedit_bottom_logo
			// 
			resources.ApplyResources(this.textBox_qedit_bottom_logo, "textBox_qedit_bottom_logo");
			this.textBox_qedit_bottom_logo.Name = "textBox_qedit_bottom_logo";
			// 
			// button_qedit_setting
			// 
			resources.ApplyResources(this.button_qedit_setting, "button_qedit_setting");
			this.button_qedit_setting.Name = "button_qedit_setting";
			this.button_qedit_setting.UseVisualStyleBackColor = true;
			this.button_qedit_setting.Click += new System.EventHandler(this.button_qedit_setting_Click);
			// 
			// groupBox_qedit
			// 
			resources.ApplyResources(this.groupBox_qedit, "groupBox_qedit");
			this.groupBox_qedit.Controls.Add(this.comboBox_qrcode_ecc);
			this.groupBox_qedit.Controls.Add(this.comboBox_qrcode_size);
			this.groupBox_qedit.Controls.Add(this.checkBox_qrcode_top);
			this.groupBox_qedit.Controls.Add(this.checkBox_qrcode_enable);
			this.groupBox_qedit.Controls.Add(this.textBox_qedit_qrcode);
			this.groupBox_qedit.Controls.Add(this.label_qedit_qrcode);
			this.groupBox_qedit.Controls.Add(this.button_qedit_setting);
			this.groupBox_qedit.Controls.Add(this.checkBox_qedit_tips1_bold);
			this.groupBox_qedit.Controls.Add(this.textBox_qedit_bottom_logo);
			this.groupBox_qedit.Controls.Add(this.textBox_qedit_tips3);
			this.groupBox_qedit.Controls.Add(this.comboBox_qedit_tips1_enlarge);
			this.groupBox_qedit.Controls.Add(this.checkBox_qedit_bottom_logo);
			this.groupBox_qedit.Controls.Add(this.checkBox_qedit_tips2_bold);
			this.groupBox_qedit.Controls.Add(this.comboBox_qedit_tips2_enlarge);
			this.groupBox_qedit.Controls.Add(this.comboBox_qedit_tips3_align);
			this.groupBox_qedit.Controls.Add(this.textBox_qedit_top_logo);
			this.groupBox_qedit.Controls.Add(this.comboBox_qedit_tips3_enlarge);
			this.groupBox_qedit.Controls.Add(this.comboBox_qedit_tips2_align);
			this.groupBox_qedit.Controls.Add(this.label_qedit_tips3);
			this.groupBox_qedit.Controls.Add(this.checkBox_qedit_tips3_bold);
			this.groupBox_qedit.Controls.Add(this.label_qedit_tips2);
			this.groupBox_qedit.Controls.Add(this.comboBox_qedit_tips1_align);
			this.groupBox_qedit.Controls.Add(this.label_qedit_tips1);
			this.groupBox_qedit.Controls.Add(this.label_qedit_type);
			this.groupBox_qedit.Name = "groupBox_qedit";
			this.groupBox_qedit.TabStop = false;
			// 
			// comboBox_qrcode_ecc
			// 
			resources.ApplyResources(this.comboBox_qrcode_ecc, "comboBox_qrcode_ecc");
			this.comboBox_qrcode_ecc.FormattingEnabled = true;
			this.comboBox_qrcode_ecc.Items.AddRange(new object[] {
            resources.GetString("comboBox_qrcode_ecc.Items"),
            resources.GetString("comboBox_qrcode_ecc.Items1"),
            resources.GetString("comboBox_qrcode_ecc.Items2"),
            resources.GetString("comboBox_qrcode_ecc.Items3")});
			this.comboBox_qrcode_ecc.Name = "comboBox_qrcode_ecc";
			// 
			// comboBox_qrcode_size
			// 
			resources.ApplyResources(this.comboBox_qrcode_size, "comboBox_qrcode_size");
			this.comboBox_qrcode_size.FormattingEnabled = true;
			this.comboBox_qrcode_size.Items.AddRange(new object[] {
            resources.GetString("comboBox_qrcode_size.Items"),
            resources.GetString("comboBox_qrcode_size.Items1"),
            resources.GetString("comboBox_qrcode_size.Items2"),
            resources.GetString("comboBox_qrcode_size.Items3"),
            resources.GetString("comboBox_qrcode_size.Items4"),
            resources.GetString("comboBox_qrcode_size.Items5"),
            resources.GetString("comboBox_qrcode_size.Items6"),
            resources.GetString("comboBox_qrcode_size.Items7"),
            resources.GetString("comboBox_qrcode_size.Items8")});
			this.comboBox_qrcode_size.Name = "comboBox_qrcode_size";
			// 
			// checkBox_qrcode_top
			// 
			resources.ApplyResources(this.checkBox_qrcode_top, "checkBox_qrcode_top");
			this.checkBox_qrcode_top.Name = "checkBox_qrcode_top";
			this.checkBox_qrcode_top.UseVisualStyleBackColor = true;
			// 
			// checkBox_qrcode_enable
			// 
			resources.ApplyResources(this.checkBox_qrcode_enable, "checkBox_qrcode_enable");
			this.checkBox_qrcode_enable.Checked = true;
			this.checkBox_qrcode_enable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_qrcode_enable.Name = "checkBox_qrcode_enable";
			this.checkBox_qrcode_enable.UseVisualStyleBackColor = true;
			// 
			// textBox_qedit_qrcode
			// 
			resources.ApplyResources(this.textBox_qedit_qrcode, "textBox_qedit_qrcode");
			this.textBox_qedit_qrcode.AllowDrop = true;
			this.textBox_qedit_qrcode.Name = "textBox_qedit_qrcode";
			// 
			// label_qedit_qrcode
			// 
			resources.ApplyResources(this.label_qedit_qrcode, "label_qedit_qrcode");
			this.label_qedit_qrcode.Name = "label_qedit_qrcode";
			// 
			// groupBox_qedit_headchar
			// 
			resources.ApplyResources(this.groupBox_qedit_headchar, "groupBox_qedit_headchar");
			this.groupBox_qedit_headchar.Controls.Add(this.button_qedit_headchar_setting);
			this.groupBox_qedit_headchar.Controls.Add(this.comboBox_qedit_headchar);
			this.groupBox_qedit_headchar.Name = "groupBox_qedit_headchar";
			this.groupBox_qedit_headchar.TabStop = false;
			// 
			// button_qedit_headchar_setting
			// 
			resources.ApplyResources(this.button_qedit_headchar_setting, "button_qedit_headchar_setting");
			this.button_qedit_headchar_setting.Name = "button_qedit_headchar_setting";
			this.button_qedit_headchar_setting.UseVisualStyleBackColor = true;
			this.button_qedit_headchar_setting.Click += new System.EventHandler(this.button_qedit_headchar_setting_Click);
			// 
			// comboBox_qedit_headchar
			// 
			resources.ApplyResources(this.comboBox_qedit_headchar, "comboBox_qedit_headchar");
			this.comboBox_qedit_headchar.FormattingEnabled = true;
			this.comboBox_qedit_headchar.Items.AddRange(new object[] {
            resources.GetString("comboBox_qedit_headchar.Items"),
            resources.GetString("comboBox_qedit_headchar.Items1"),
            resources.GetString("comboBox_qedit_headchar.Items2"),
            resources.GetString("comboBox_qedit_headchar.Items3"),
            resources.GetString("comboBox_qedit_headchar.Items4"),
            resources.GetString("comboBox_qedit_headchar.Items5"),
            resources.GetString("comboBox_qedit_headchar.Items6"),
            resources.GetString("comboBox_qedit_headchar.Items7"),
            resources.GetString("comboBox_qedit_headchar.Items8"),
            resources.GetString("comboBox_qedit_headchar.Items9"),
            resources.GetString("comboBox_qedit_headchar.Items10"),
            resources.GetString("comboBox_qedit_headchar.Items11"),
            resources.GetString("comboBox_qedit_headchar.Items12"),
            resources.GetString("comboBox_qedit_headchar.Items13"),
            resources.GetString("comboBox_qedit_headchar.Items14"),
            resources.GetString("comboBox_qedit_headchar.Items15"),
            resources.GetString("comboBox_qedit_headchar.Items16"),
            resources.GetString("comboBox_qedit_headchar.Items17"),
            resources.GetString("comboBox_qedit_headchar.Items18"),
            resources.GetString("comboBox_qedit_headchar.Items19"),
            resources.GetString("comboBox_qedit_headchar.Items20"),
            resources.GetString("comboBox_qedit_headchar.Items21"),
            resources.GetString("comboBox_qedit_headchar.Items22"),
            resources.GetString("comboBox_qedit_headchar.Items23"),
            resources.GetString("comboBox_qedit_headchar.Items24"),
            resources.GetString("comboBox_qedit_headchar.Items25"),
            resources.GetString("comboBox_qedit_headchar.Items26"),
            resources.GetString("comboBox_qedit_headchar.Items27"),
            resources.GetString("comboBox_qedit_headchar.Items28"),
            resources.GetString("comboBox_qedit_headchar.Items29"),
            resources.GetString("comboBox_qedit_headchar.Items30"),
            resources.GetString("comboBox_qedit_headchar.Items31"),
            resources.GetString("comboBox_qedit_headchar.Items32"),
            resources.GetString("comboBox_qedit_headchar.Items33"),
            resources.GetString("comboBox_qedit_headchar.Items34"),
            resources.GetString("comboBox_qedit_headchar.Items35"),
            resources.GetString("comboBox_qedit_headchar.Items36"),
            resources.GetString("comboBox_qedit_headchar.Items37"),
            resources.GetString("comboBox_qedit_headchar.Items38"),
            resources.GetString("comboBox_qedit_headchar.Items39"),
            resources.GetString("comboBox_qedit_headchar.Items40"),
            resources.GetString("comboBox_qedit_headchar.Items41"),
            resources.GetString("comboBox_qedit_headchar.Items42"),
            resources.GetString("comboBox_qedit_headchar.Items43"),
            resources.GetString("comboBox_qedit_headchar.Items44"),
            resources.GetString("comboBox_qedit_headchar.Items45"),
            resources.GetString("comboBox_qedit_headchar.Items46"),
            resources.GetString("comboBox_qedit_headchar.Items47"),
            resources.GetString("comboBox_qedit_headchar.Items48"),
            resources.GetString("comboBox_qedit_headchar.Items49"),
            resources.GetString("comboBox_qedit_headchar.Items50"),
            resources.GetString("comboBox_qedit_headchar.Items51"),
            resources.GetString("comboBox_qedit_headchar.Items52"),
            resources.GetString("comboBox_qedit_headchar.Items53"),
            resources.GetString("comboBox_qedit_headchar.Items54"),
            resources.GetString("comboBox_qedit_headchar.Items55"),
            resources.GetString("comboBox_qedit_headchar.Items56"),
            resources.GetString("comboBox_qedit_headchar.Items57"),
            resources.GetString("comboBox_qedit_headchar.Items58"),
            resources.GetString("comboBox_qedit_headchar.Items59"),
            resources.GetString("comboBox_qedit_headchar.Items60"),
            resources.GetString("comboBox_qedit_headchar.Items61")});
			this.comboBox_qedit_headchar.Name = "comboBox_qedit_headchar";
			// 
			// button_qedit_return
			// 
			resources.ApplyResources(this.button_qedit_return, "button_qedit_return");
			this.button_qedit_return.Name = "button_qedit_return";
			this.button_qedit_return.UseVisualStyleBackColor = true;
			this.button_qedit_return.Click += new System.EventHandler(this.button_qedit_return_Click);
			// 
			// queue_edit
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.button_qedit_return);
			this.Controls.Add(this.groupBox_qedit_headchar);
			this.Controls.Add(this.checkBox_qedit_top_log);
			this.Controls.Add(this.textBox_qedit_tips2);
			this.Controls.Add(this.textBox_qedit_tips1);
			this.Controls.Add(this.comboBox_qedit_type);
			this.Controls.Add(this.groupBox_qedit);
			this.Name = "queue_edit";
			this.groupBox_qedit.ResumeLayout(false);
			this.groupBox_qedit.PerformLayout();
			this.groupBox_qedit_headchar.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region cs

		private void button_qedit_return_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Writes one tip line (tips is 0, 1 or 2) at index and returns the new end position; any
		/// other tips value writes nothing and returns 0, not index.
		/// </summary>
		private int get_tips_command(byte[] data, int index, int tips) {

			if (tips < 0 || tips > 2) {
				return 0;
			}

			int p = index;

			CheckBox[] tips_bold = new CheckBox[3];
			ComboBox[] tips_align = new ComboBox[3];
			ComboBox[] tips_enlarge = new ComboBox[3];
			TextBox[] tips_text = new TextBox[3];
			tips_bold[0] = this.checkBox_qedit_tips1_bold;
			tips_bold[1] = this.checkBox_qedit_tips2_bold;
			tips_bold[2] = this.checkBox_qedit_tips3_bold;
			tips_align[0] = this.comboBox_qedit_tips1_align;
			tips_align[1] = this.comboBox_qedit_tips2_align;
			tips_align[2] = this.comboBox_qedit_tips3_align;
			tips_enlarge[0] = this.comboBox_qedit_tips1_enlarge;
			tips_enlarge[1] = this.comboBox_qedit_tips2_enlarge;
			tips_enlarge[2] = this.comboBox_qedit_tips3_enlarge;
			tips_text[0] = this.textBox_qedit_tips1;
			tips_text[1] = this.textBox_qedit_tips2;
			tips_text[2] = this.textBox_qedit_tips3;


			// Print-mode byte: bold adds 8, and enlarge index 1, 2 or 3 adds 32, 16 or both; for
			// example, bold with index 3 gives 8|16|32 = 56 (0x38), while index 0 or no selection
			// adds nothing.
			byte t = 0;
			if (tips_bold[tips].Checked) {
				t |= 8;
			}
			if (tips_enlarge[tips].SelectedIndex == 1) {
				t |= 32;
			}
			else if (tips_enlarge[tips].SelectedIndex == 2) {
				t |= 16;
			}
			else if (tips_enlarge[tips].SelectedIndex == 3) {
				t |= 16;
				t |= 32;
			}
			data[p++] = 0x1b;
			data[p++] = 0x21;
			data[p++] = t;

			data[p++] = 0x1b;
			data[p++] = 0x61;
			// Index 0 writes 0 and index 2 writes 2; index 1 and no selection (-1) both fall
			// through to 1.
			if (tips_align[tips].SelectedIndex == 0) {
				data[p++] = 0x00;
			}
			else if (tips_align[tips].SelectedIndex == 2) {
				data[p++] = 0x02;
			}
			else {
				data[p++] = 0x01;
			}

			string tips_str;
			tips_str = tips_text[tips].Text;
			// GetBytes writes the encoded text straight into data at p and returns the byte count,
			// so multi-byte characters advance p by their encoded length; empty text adds 0 bytes,
			// and a CR, LF and NUL still follow.
			int byte_count = System.Text.Encoding.Default.GetBytes(tips_str, 0, tips_str.Length, data, p);
			p += byte_count;

			data[p++] = 0x0d;
			data[p++] = 0x0a;
			data[p++] = 0x00;

			return p;
		}

		private int get_qrcode_command(byte[] data, int index) {
			string qrcode_str;
			int byte_count;
			int p = index;

			data[p++] = 0x1d;
			data[p++] = 0x28;
			data[p++] = 0x6b;
			data[p++] = 0x03;
			data[p++] = 0x00;
			data[p++] = 0x31;
			data[p++] = 0x43;
			int qr_size;
			// A parsed size keeps only its low byte; text that does not parse, including an empty
			// box, sends 5.
			if (Int32.TryParse(this.comboBox_qrcode_size.Text, out qr_size)) {
				data[p++] = (byte)(qr_size & 0x00ff);
			}
			else {
				data[p++] = 0x05;
			}

			data[p++] = 0x1d;
			data[p++] = 0x28;
			data[p++] = 0x6b;
			data[p++] = 0x03;
			data[p++] = 0x00;
			data[p++] = 0x31;
			data[p++] = 0x45;
			// The error-correction byte is 0x30 plus the selected index, so items 0 to 3 give 0x30
			// to 0x33.
			data[p++] = (byte)(0x30 + this.comboBox_qrcode_ecc.SelectedIndex);

			data[p++] = 0x1d;
			data[p++] = 0x28;
			data[p++] = 0x6b;
			// The two length bytes are skipped here and filled in after the text is encoded,
			// because the length is unknown until GetBytes returns.
			int length_pos = p;
			p += 2;
			data[p++] = 0x31;
			data[p++] = 0x50;
			data[p++] = 0x30;
			qrcode_str = this.textBox_qedit_qrcode.Text;
			byte_count = System.Text.Encoding.Default.GetBytes(qrcode_str, 0, qrcode_str.Length, data, p);
			p += byte_count;
			// The stored length counts the three bytes written after the length field plus the
			// text; for example, 10 text bytes give 13, stored low byte first as 0x0D, 0x00.
			byte_count += 3;
			data[length_pos++] = (byte)(byte_count & 0x00ff);
			data[length_pos++] = (byte)((byte_count>>8) & 0x00ff);

			data[p++] = 0x0d;
			data[p++] = 0x0a;
			data[p++] = 0x00;

			data[p++] = 0x1d;
			data[p++] = 0x28;
			data[p++] = 0x6b;
			data[p++] = 0x03;
			data[p++] = 0x00;
			data[p++] = 0x31;
			data[p++] = 0x51;
			data[p++] = 0x30;

			data[p++] = 0x0a;

			return p;
		}

		#endregion


		/// <summary>
		/// Writes a line feed and a fixed-form logo command whose single parameter comes from text,
		/// then returns the new position.
		/// </summary>
		private int get_logo_command(byte[] data, int index, string text) {
			
			int p = index;

			data[p++] = 0x0a;
			data[p++] = 0x1c;
			data[p++] = 0x70;
			int temp;
			// A parsed number is cast to byte, so only its low 8 bits are kept (258 becomes 2);
			// text that does not parse sends 1.
			if (Int32.TryParse(text, out temp)) {
				data[p++] = (byte)temp;
			}
			else {
				data[p++] = 0x01;
			}
			data[p++] = 0x30;

			return p;
		}

		private void button_qedit_setting_Click(object sender, EventArgs e) {

			if(_parent.SerialVailedCheck()==0){
				return;
			}

			int p;
			// Everything from the header to the trailer must fit in these 8192 bytes; the three
			// tips and QR text have no length check, so longer text makes the index writes or
			// GetBytes throw.
			byte[] data = new byte[0x2000];

			Array.Clear(data, 0, data.Length);

			p = 0;

			data[p++] = 0x1f;
			data[p++] = 0x1b;
			data[p++] = 0x1f;
			data[p++] = 0x84;
			data[p++] = 0x02;

			// 初期化
			data[p++] = 0x1b;
			data[p++] = 0x40;

			// 印刷位置_中揃え
			data[p++] = 0x1b;
			data[p++] = 0x61;
			data[p++] = 0x01;

			// The QR code goes here only when both boxes are checked; the matching test after tip
			// 2 requires the top box unchecked, so an enabled code is written exactly once.
			if (this.checkBox_qrcode_top.Checked && this.checkBox_qrcode_enable.Checked) {
				p = get_qrcode_command(data, p);
			}

			if (this.checkBox_qedit_top_log.Checked) {
				p = get_logo_command(data, p, this.textBox_qedit_top_logo.Text);
			}

			// Tip 1 is always written, even with an empty text box.
			p = get_tips_command(data, p, 0);

			data[p++] = 0x0a;

			//1B 61 01
			data[p++] = 0x1b;
			data[p++] = 0x61;
			data[p++] = 0x01;

			//1D 21 66 40 63 6e 74 1B 4A ff 0a
			data[p++] = 0x1d;
			data[p++] = 0x21;
			data[p++] = 0x66;
			data[p++] = 0x40;
			data[p++] = 0x63;
			data[p++] = 0x6e;
			data[p++] = 0x74;
			data[p++] = 0x1b;
			data[p++] = 0x4a;
			data[p++] = 0xff;
			data[p++] = 0x0a;

			p = get_tips_command(data, p, 1);
			// With the top box unchecked, the QR code goes between tip 2 and tip 3.
			if (!this.checkBox_qrcode_top.Checked && this.checkBox_qrcode_enable.Checked) {
				p = get_qrcode_command(data, p);
			}
			p = get_tips_command(data, p, 2);

			if (this.checkBox_qedit_bottom_logo.Checked) {
				p = get_logo_command(data, p, this.textBox_qedit_bottom_logo.Text);
			}

			data[p++] = 0x0a;

			//1d 21 00, 1b 21 20, 40 64 61 74 65 1B 4A ff 0a
			data[p++] = 0x1d;
			data[p++] = 0x21;
			data[p++] = 0x00;

			data[p++] = 0x1b;
			data[p++] = 0x21;
			data[p++] = 0x20;

			data[p++] = 0x40;
			data[p++] = 0x64;
			data[p++] = 0x61;
			data[p++] = 0x74;
			data[p++] = 0x65;
			data[p++] = 0x1b;
			data[p++] = 0x4a;
			data[p++] = 0xff;
			data[p++] = 0x0a;


			// カット
			// 1D 56 00
			// 0A
			data[p++] = 0x1d;
			data[p++] = 0x56;
			data[p++] = 0x00;

			data[p++] = 0x0a;

			// 40 65 6E 64 00 00 00 00
			data[p++] = 0x40;
			data[p++] = 0x65;
			data[p++] = 0x6e;
			data[p++] = 0x64;
			data[p++] = 0x00;
			data[p++] = 0x00;
			data[p++] = 0x00;
			data[p++] = 0x00;

			// Pending input is discarded before the write, so later reads see only data received
			// after this command.
			_parent.io.SkipAvailable();
			_parent.io.Write(data, 0, p, WRITE_TIME_OUT);
		}

		private void button_qedit_headchar_setting_Click(object sender, EventArgs e) {

			if (_parent.SerialVailedCheck() == 0) {
				return;
			}

			int p;
			// The frame below is exactly 10 bytes, so any byte added to it needs a larger buffer.
			byte[] data = new byte[10];

			Array.Clear(data, 0, data.Length);

			p = 0;
			data[p++] = 0x1f;
			data[p++] = 0x1b;
			data[p++] = 0x1f;
			data[p++] = 0x84;
			data[p++] = 0x10;
			data[p++] = 0x0c;
			if (this.comboBox_qedit_headchar.SelectedIndex >= 0) {
				// Only the first character of the selected item is sent, cast to a byte, so a
				// character above 0xFF loses its high bits; with no selection 0x4F is sent.
				data[p++] = (byte)this.comboBox_qedit_headchar.Text[0];
			}
			else {
				data[p++] = 0x4f;
			}
			data[p++] = 0x30;
			data[p++] = 0x4f;
			data[p++] = 0x4f;

			_parent.io.SkipAvailable();
			_parent.io.Write(data, 0, p, WRITE_TIME_OUT);
		}
	}
}
