/*
 * Handles the form's printer and update actions. It can reset the printer and clear its info tab,
 * pick, send, save and print a monochrome logo, and pick and send firmware or program files. It
 * also frames and acknowledges a paged program download. Logo send and logo save use the same byte
 * layout: a 3-byte command, a 4-byte little-endian width/height header, then the padded bitmap
 * buffer filled by ReadBMPFileToBuffer. File selection loads the shared sys_op.file_bin and
 * sys_op.file_len and sets update_file_type, which the update handler reads to choose its send
 * path. program_data_pack writes the next packet into the shared pack array and records
 * sys_op.pack_num and current_len. program_ack checks the reply in ack against those values and
 * either advances sys_op.offset_len or resends.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using NativeIOCSharp;
using firmware_update;
using Microsoft.Win32.SafeHandles;
using System.Drawing.Imaging;
using System.ComponentModel.Composition.Primitives;

namespace tools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Visits only the tab page whose Name is exactly "tabPage_printer_inf". On that page it
        /// blanks every TextBox and deselects every ComboBox, both directly on the page and as
        /// direct children of a GroupBox. Buttons and radio buttons are only logged. Controls
        /// nested deeper than one GroupBox level, or inside other containers such as panels, are
        /// not reached.
        /// </summary>
        private void printer_reset_Control()
        {
            foreach(TabPage pg in Raster.TabPages)
            {
                Console.WriteLine("cur page is " + pg.Name);
                // Plain string comparison on the designer name, so renaming the tab page makes
                // this method clear nothing.
                if(pg.Name == "tabPage_printer_inf")
                {
                    foreach(Control ctl in pg.Controls)
                    {
                        Console.WriteLine("cur Control is " + ctl.Name);
                        // The GroupBox itself also runs through the type checks below, but none of
                        // them match it, so only its children are changed.
                        if(ctl is GroupBox)
                        {
                            foreach(Control c_child in ctl.Controls)
                            {
                                if ( c_child is TextBox)
                                {
                                    Console.WriteLine("cur GroupBox TextBox is " + c_child.Name);
                                    ((TextBox)c_child).Text = "";
                                }
                                // SelectedIndex -1 leaves the combo box with no selected item
                                // rather than the first one.
                                if ( c_child is ComboBox)
                                {
                                    Console.WriteLine("cur GroupBox ComboBox is " + c_child.Name);
                                    ((ComboBox)c_child).SelectedIndex = -1;
                                }
                                if ( c_child is Button)
                                {
                                    Console.WriteLine("cur GroupBox Button is " + c_child.Name);
                                }
                                if( c_child is RadioButton)
                                {
                                    Console.WriteLine("cur GroupBox RadioButton is " + c_child.Name);
                                }
                            }
                        }
                        if ( ctl is TextBox)
                        {
                            Console.WriteLine("cur TextBox is " + ctl.Name);
                            ((TextBox)ctl).Text = "";
                        }
                        if ( ctl is ComboBox)
                        {
                            Console.WriteLine("cur ComboBox is " + ctl.Name);
                            ((ComboBox)ctl).SelectedIndex = -1;
                        }
                        if ( ctl is Button)
                        {
                           Console.WriteLine("cur Button is " + ctl.Name);
                        }
                        if( ctl is RadioButton)
                        {
                            Console.WriteLine("cur RadioButton is " + ctl.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a fixed command and then clears the printer info tab. The clearing call sits
        /// inside the same try after the write, so the tab is cleared only when io.Write returns
        /// without throwing.
        /// </summary>
        private void button_printer_reset_Click_action()
        {
            // Fixed byte command sent as is; the whole array length is written.
            byte[] action = new byte[] {0x12,0xB9,0xA4,0xB3,0xCC,0xC3,0xFC,0xC1,0xEE,0x49,0x46};

            // A zero from SerialVailedCheck ends the handler before any bytes are written.
            if(0 == SerialVailedCheck())
            {
              return;
            }           
            try
            {
                io.Write(action, 0, action.Length, WRITE_TIME_OUT);

                printer_reset_Control();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        
        /// <summary>
        /// Lets the user pick a .bmp file and accepts it only if it is 1 bit per pixel indexed and
        /// its width times height divided by 8 is at most 40960. On acceptance it stores the path
        /// in textBox_logo, enables the logo buttons and shows a preview.
        /// </summary>
        private void button_open_logo_Click_action()
        {
            // RestoreDirectory set below returns the process current directory to its old value
            // after the dialog closes. This matters because the logo save handler writes logo.bin
            // by a relative path.
            openFileDialog_bitmap.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog_bitmap.Title = "Select File";  
            openFileDialog_bitmap.Filter = "bmp file(*.bmp)|*.bmp";  
            openFileDialog_bitmap.FileName = "";
            openFileDialog_bitmap.RestoreDirectory = true;  

            if (openFileDialog_bitmap.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Bitmap img = new System.Drawing.Bitmap(openFileDialog_bitmap.FileName, true);
                // Any other pixel format is rejected and the bitmap released, so later handlers
                // can assume textBox_logo names a 1bpp image.
                if (img.PixelFormat != PixelFormat.Format1bppIndexed)
                {
                    MessageBox.Show("Support only monochrome bitmap!");
                    img.Dispose();
                    return;
                }
                Console.WriteLine("bitmap size:{0},{1}", img.Height,img.Width);
                // The limit uses the raw width, not the 32-pixel padded width used when sending.
                // Example: 384 x 800 gives 38400 and passes, while 512 x 800 gives 51200 and is
                // rejected.
                if (img.Height*img.Width/8 > 40960)
                {
                    MessageBox.Show("Bitmap too large!");
                    img.Dispose();
                    return;
                }

                // Both download buttons become usable only while sys_op.port_open is "OPEN";
                // saving to a file is enabled either way.
                if(sys_op.port_open == "OPEN")
                {
                    button_logo_down.Enabled = true;
                    button_bitmap_download.Enabled = true;
                }
                button_logo_save.Enabled = true;
                // The previous preview image is disposed before a new one is assigned, so repeated
                // opens do not keep old bitmaps alive.
                if (pictureBox_logo.Image != null)
                {

                    pictureBox_logo.Image.Dispose();

                }
                textBox_logo.Text = this.openFileDialog_bitmap.FileName;
                // GetHbitmap creates a GDI bitmap handle; DeleteObject releases it once
                // FromHbitmap has built the preview image from it.
                IntPtr hbitmap = img.GetHbitmap();
                pictureBox_logo.Image = System.Drawing.Image.FromHbitmap(hbitmap);
                DeleteObject(hbitmap);

                img.Dispose();
                // The handle-based preview is disposed and immediately replaced by a copy of the
                // file image.
                pictureBox_logo.Image.Dispose();
                // The file is loaded through Image.FromFile and copied into a new Bitmap inside
                // the using block. The preview then keeps no lock on the .bmp once the loaded
                // image is disposed.
                using (System.Drawing.Image file = System.Drawing.Image.FromFile(openFileDialog_bitmap.FileName))
                    pictureBox_logo.Image = new System.Drawing.Bitmap(file);

                
                StripStatus_info.Text = "Open Logo File OK";
                StripStatus_info.ForeColor = System.Drawing.Color.Green;
            }
        }

        /// <summary>
        /// Sends the logo stored at textBox_logo to the printer in three steps. It writes a 3-byte
        /// command, then the 4-byte size header, then the bitmap buffer in chunks of at most 512
        /// bytes. It updates the status bar and calls Delay(1000) after each chunk, and stops
        /// quietly if SerialVailedCheck fails between chunks.
        /// </summary>
        private void button_logo_down_Click_action()
        {
            byte[] action = new byte[] {0x1C,0x73,0x01};
            int length,sendlen;
            ushort wl,wh;

            if(0 == SerialVailedCheck())
            {
              return;
            }           

            try
            {
                // The command goes out before the bitmap is read, so the printer receives it even
                // if the later steps stop.
                io.Write(action, 0, 3, WRITE_TIME_OUT); 
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return;
            }         
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(textBox_logo.Text, true);
            byte[] wx_wy = new byte[4] { 0, 0, 0, 0 };
            // wl is the padded row size in bytes (width rounded up to a multiple of 32 pixels,
            // then 4 bytes per 32 pixels), and wh is the height in 8-row bands. Example: 384 x 200
            // gives wl = 12*4 = 48 and wh = (200+7)/8 = 25. The buffer length is then 25*48*8 =
            // 9600 bytes.
            wl = (ushort)(((img.Width + 31) / 32) * 4);
            wh = (ushort)((img.Height + 7) / 8);
            length = sendlen = ((img.Height + 7) / 8) * (((img.Width + 31) / 32) * 4) * 8;
            /*idx传输、bmp底层数据保存的数据列数（一行字节数），影响显示图片，
             wx*8表示x轴每一行像素数，wy表示y轴一共几行，数据保存格式是(wy*(wx*8))个像素点，
             直接write，又不是使用fwrite和缓存，所以一次传200多k的数据会有问题，传不完整，需要拆分，
             参照单片机的串口接收，数据过大会丢失，串口接收若是放在指令核中传输，应该不会有这个问题*/
            wx_wy[0] = (byte)wl;
            // Each 16-bit value is split low byte first; for wl = 48 and wh = 25 the header is
            // 0x30, 0x00, 0x19, 0x00.
            wx_wy[1] = (byte)(wl >> 8);
            wx_wy[2] = (byte)wh;
            wx_wy[3] = (byte)(wh >> 8);

            

            Console.WriteLine("0:{0:X},{1:X},{2:X},{3:X}", wx_wy[0], wx_wy[1], wx_wy[2], wx_wy[3]);
            /*regular bmp size*/
            byte[] p0 = new byte[length];
            // p0 is sized from the padded dimensions above, and the bitmap is released right after
            // the buffer is filled.
            ReadBMPFileToBuffer(img, p0);
            img.Dispose();
            try
            {
                // The header follows the command byte for byte, before any image data; a failed
                // write ends the handler without sending data.
                io.Write(wx_wy, 0, 4, WRITE_TIME_OUT);                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return;
            }
            
            if(length > 0)
            {
                int send_offset = 0;
                int send;

                while(length > 0)
                {
                    // Chunking example: 9600 bytes go out as 18 writes of 512 and one of 384. With
                    // the Delay(1000) call after each, that makes 19 waits in total.
                    if(length > 512)
                    {
                        send = 512;
                    }
                    else
                    {
                        send = length;
                    }
                    try
                    {
                        io.Write(p0, send_offset, send, WRITE_TIME_OUT);
                    }
                    catch (Exception err)
                    {
                      MessageBox.Show(err.Message);
                      return;
                    }
                    // send_offset doubles as the source index for the next write and the progress
                    // figure shown below; length counts what is still unsent.
                    send_offset += send;
                    length = length - send;

                    // Shows the total as sendlen, which keeps the original length because length
                    // itself is counted down during the loop.
                    StripStatus_info.Text = "Logo(" + (Convert.ToUInt32(sendlen).ToString()) + "Bytes):" + (Convert.ToUInt32(send_offset).ToString()) + "/" + (Convert.ToUInt32(sendlen).ToString());
                    StripStatus_info.ForeColor = System.Drawing.Color.Black;

                    Delay(1000);
                    // The port is checked again after every chunk. If the check fails, the loop
                    // returns and the status keeps the last partial progress text instead of the
                    // OK message.
                    if(0 == SerialVailedCheck())
                    {
                        return;
                    }   
                }
                StripStatus_info.Text = "Send Logo OK";
                StripStatus_info.ForeColor = System.Drawing.Color.Green;
            }
        }

        /// <summary>
        /// Writes the same byte stream that a logo download would send into logo.bin in the current
        /// directory: the 3 command bytes, the 4 header bytes, then the padded bitmap buffer. No
        /// port is needed. For a 384 x 200 image the file is 3 + 4 + 9600 = 9607 bytes.
        /// </summary>
        private void button_logo_save_Click_action()
        {
            byte[] action = new byte[] { 0x1C, 0x73, 0x01 };
            int length;
            ushort wl, wh;
            
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(textBox_logo.Text);
            byte[] wx_wy = new byte[4] { 0, 0, 0, 0 };
            // Same padding arithmetic as the download handler, so a saved file matches the bytes a
            // download would send.
            wl = (ushort)(((img.Width + 31) / 32) * 4);
            wh = (ushort)((img.Height + 7) / 8);
            length = ((img.Height + 7) / 8) * (((img.Width + 31) / 32) * 4) * 8;
            wx_wy[0] = (byte)wl;
            wx_wy[1] = (byte)(wl >> 8);
            wx_wy[2] = (byte)wh;
            wx_wy[3] = (byte)(wh >> 8);



            Console.WriteLine("0:{0:X},{1:X},{2:X},{3:X}", wx_wy[0], wx_wy[1], wx_wy[2], wx_wy[3]);
            /*regular bmp size*/
            byte[] p0 = new byte[length];
            ReadBMPFileToBuffer(img, p0);
            img.Dispose();
            try
            {

                // Deleting first means OpenOrCreate starts from an empty file. Without it, a
                // shorter new logo would overwrite only the start of a longer old logo.bin and
                // leave stale bytes at the end.
                if (System.IO.File.Exists("logo.bin"))
                {
                    System.IO.File.Delete("logo.bin");
                }

                // Relative file name, resolved against the process current directory.
                System.IO.FileStream fLogo = new System.IO.FileStream("logo.bin", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                System.IO.BinaryWriter bf = new System.IO.BinaryWriter(fLogo);
                UInt32 i = 0;
                // Bytes are written one at a time in the fixed order command, header, image data.
                while (i < 3)
                {
                    bf.Write(action[i]);
                    i++;
                }
                i = 0;
                while (i < 4)
                {
                    bf.Write(wx_wy[i]);
                    i++;
                }
                i = 0;
                while (i < length)
                {
                    bf.Write(p0[i]);
                    i++;
                }
                // The writer is closed before the stream, and both before the confirmation box is
                // shown.
                bf.Close();
                fLogo.Close();
                System.Windows.Forms.MessageBox.Show("Logo Save OK!", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return;
            }
            // The status bar is set only when no exception occurred; the catch returns before this
            // point.
            StripStatus_info.Text = "Save Logo OK";
            StripStatus_info.ForeColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Sends a fixed 4-byte command after the port check. A write error is shown in a message
        /// box and nothing else changes.
        /// </summary>
        private void button_logo_prn_Click_action()
        {
            byte[] action = new byte[] { 0x1C, 0x74, 0x01 ,0x00};
            if (0 == SerialVailedCheck())
            {
                return;
            }   
            try
            {
                io.Write(action, 0, 4, WRITE_TIME_OUT);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }



        /// <summary>
        /// Refreshes the device list each time the drop-down opens. The connect button is enabled
        /// only when usb_enum_add left at least one entry.
        /// </summary>
        private void comboBox_usbenum_DropDown_action()
        {
            usb_enum_add();
            if (comboBox_usbenum.Items.Count > 0)
            {
                button_connect.Enabled = true;
            }
            else
            {
                button_connect.Enabled = false;
            }


        }


        /// <summary>
        /// Runs once when the timeout set by TimerTimeOutSet expires. If by then usb_connect_state
        /// has not become USB_CONNECT_MASS, the update is treated as failed: update_state returns
        /// to UPDATE_EMPTY and an error box is shown. The timer is stopped in both cases.
        /// </summary>
        private void timerElapsed(object sender,EventArgs e)
        {
            if (usb_connect_state != USB_CONNECT_MASS)
            {
                update_state = UPDATE_EMPTY;
                MessageBox.Show(tools.Properties.Resources.MsgUpdateFailed, "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            timer_tmout.Stop();
        }
        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, however many times
        /// this is called. Without the removal, timerElapsed would run once per earlier call.
        /// AutoReset false makes the timer fire a single time per call.
        /// </summary>
        private void TimerTimeOutSet(int ms)
        {
            timer_tmout.Interval = ms;
            timer_tmout.Elapsed -= new System.Timers.ElapsedEventHandler(timerElapsed);
            timer_tmout.Elapsed += new System.Timers.ElapsedEventHandler(timerElapsed);
            timer_tmout.AutoReset = false;
            timer_tmout.Enabled = true;
            timer_tmout.Start();
        }

        /// <summary>
        /// Loads a chosen .key or .ufw file into sys_op.file_bin and validates it. A .ufw file is
        /// checked through the jl ufw_* calls and marked UPDATE_FILE_TYPE_UFW; any other file is
        /// marked UPDATE_FILE_TYPE_KEY and checked by flag and CRC fields at fixed offsets. Only a
        /// file that passes keeps its path in textBox_usb, which the update handler requires to be
        /// non-empty.
        /// </summary>
        private void button_usb_program_Click_action()
        {
            openFileDialog_program.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog_program.Title = "Select File";
            openFileDialog_program.Filter = "program file(*.key;*.ufw)|*.key;*.ufw";
            openFileDialog_program.FileName = "";
            openFileDialog_program.RestoreDirectory = true;
            if (openFileDialog_program.ShowDialog() == DialogResult.OK)
            {
                // GetExtension keeps the original letter case, so only a lower-case ".ufw" takes
                // the ufw branch; anything else goes down the key path.
                string file_ext = System.IO.Path.GetExtension(openFileDialog_program.FileName);
                using (System.IO.Stream fs = openFileDialog_program.OpenFile())
                {
                    // The file length is stored before reading; the whole file is read into the
                    // preallocated sys_op.file_bin.
                    sys_op.file_len = (UInt32)fs.Length;
                    fs.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                    fs.Close();
                }
                if (file_ext == ".ufw")
                {
                    // 64-byte buffers for ufw_check to fill; trailing zero bytes are trimmed only
                    // for the log output.
                    byte[] vid = new byte[64];
                    byte[] pid = new byte[64];
                    int err;
                    Console.WriteLine("ufw file");
                    // The ufw_load result and the CRC values are logged only; acceptance depends
                    // on the ufw_check result alone.
                    err = jl.ufw_load(sys_op.file_bin, sys_op.file_len);
                    Console.WriteLine("load err:{0}", err);
                    UInt16[] crc16 = new UInt16[1];
                    UInt32[] crc32 = new UInt32[1];
                    // One-element arrays act as output slots for the two CRC values.
                    jl.ufw_crc(crc16, crc32);
                    Console.WriteLine("ufw crc:0x{0:x},0x{1:x}",crc16[0],crc32[0]);
                    err = jl.ufw_check(pid, (uint)pid.Length, vid, (uint)vid.Length);
                    Console.WriteLine("udw vid:" + System.Text.Encoding.Default.GetString(vid).TrimEnd('\0'));
                    Console.WriteLine("udw pid:" + System.Text.Encoding.Default.GetString(pid).TrimEnd('\0'));
                    Console.WriteLine("udw err:{0}", err);
                    if (err != 0)
                    {
                        // On rejection, the path, update_file_type and update_state are all reset,
                        // so the update button cannot act on this file.
                        MessageBox.Show(tools.Properties.Resources.program_file_invalid + jl.GetErrorReason(err), "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        update_state = UPDATE_EMPTY;
                        textBox_usb.Text = "";
                        update_file_type = UPDATE_FILE_TYPE_EMPTY;

                    }
                    else
                    {
                        this.textBox_usb.Text = this.openFileDialog_program.FileName;
                        update_file_type = UPDATE_FILE_TYPE_UFW;
                    }
                    // Returns so a .ufw file never reaches the key-file checks below.
                    return;
                }
                update_file_type = UPDATE_FILE_TYPE_KEY;
                // Files shorter than INF_OFFSET cannot hold the checked region and are rejected
                // without a message box.
                if (sys_op.file_len >= INF_OFFSET)
                {
                    UInt32 crc32_inf;
                    UInt32 flag_data = 0;
                    UInt32 rdcrc_inf = 0;
                    UInt32 crc_inf = 0;
                    // Little-endian 32-bit fields: bytes 10 to 13 hold the flag and bytes 14 to 17
                    // the stored CRC. For example, bytes 0x78, 0x56, 0x34, 0x12 read as
                    // 0x12345678.
                    flag_data = sys_op.file_bin[10] | ((UInt32)(sys_op.file_bin[11]) << 8) | ((UInt32)(sys_op.file_bin[12]) << 16) | ((UInt32)(sys_op.file_bin[13]) << 24);
                    rdcrc_inf = sys_op.file_bin[14] | ((UInt32)(sys_op.file_bin[15]) << 8) | ((UInt32)(sys_op.file_bin[16]) << 16) | ((UInt32)(sys_op.file_bin[17]) << 24);
                    crc_inf = 0xFFFFFFFF;
                    crc_inf = u16CRC_Calc16(0, sys_op.file_bin, (int)INF_OFFSET, (int)(sys_op.file_len - INF_OFFSET));
                    // crc_inf ends up as the CRC of everything from INF_OFFSET to the end of the
                    // file, XORed with the CRC of the first 8 bytes of Rand_Table_CopyRight
                    // shifted into the upper 16 bits.
                    crc_inf ^= ((UInt32)(u16CRC_Calc16(0, Rand_Table_CopyRight, 0, 8))) << 16;
                    crc32_inf = 0;
                    // crc32_inf is the same region's CRC without the XOR term; the stored value
                    // may match either form.
                    crc32_inf = u16CRC_Calc16(0, sys_op.file_bin, (int)INF_OFFSET, (int)(sys_op.file_len - INF_OFFSET));
                    Console.WriteLine("crc_inf:0x{0:X},rdcrc_inf:0x{1:X},crc_inf_old:0x{2:X}", crc32_inf, rdcrc_inf, crc_inf);
                    
                    Console.WriteLine("crc_inf:0x{0:X},rdcrc_inf:0x{1:X},crc_inf_old:0x{2:X}", crc32_inf, rdcrc_inf, crc_inf);
                    Console.WriteLine("read flag:0x{0:X},need flag:0x{1:X},need bt flag:0x{2:X}", flag_data, TAG_FLAG_DATA, BT_TAG_FLAG_DATA);
                    // Accepted only if the stored CRC equals either computed form and the flag
                    // equals TAG_FLAG_DATA or BT_TAG_FLAG_DATA.
                    if ((rdcrc_inf == crc32_inf || rdcrc_inf == crc_inf) && (flag_data == TAG_FLAG_DATA || flag_data == BT_TAG_FLAG_DATA))
                    {
                        this.textBox_usb.Text = this.openFileDialog_program.FileName;
                        StripStatus_info.Text = tools.Properties.Resources.open_program_file_ok;
                        StripStatus_info.ForeColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        this.textBox_usb.Text = "";
                        StripStatus_info.Text = tools.Properties.Resources.program_file_invalid;
                        StripStatus_info.ForeColor = System.Drawing.Color.Red;
                        MessageBox.Show(tools.Properties.Resources.program_file_invalid, "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    this.textBox_usb.Text = "";
                    StripStatus_info.Text = tools.Properties.Resources.program_file_invalid;
                    StripStatus_info.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        /// <summary>
        /// Reports jl progress as a percentage in the status bar, passing through Invoke so the
        /// label is changed on the form's thread. DoEvents then lets the form repaint while the
        /// upgrade call is still running. The upgrade handler also calls it directly with 100 once
        /// the upgrade returns.
        /// </summary>
        void jl_progress_callback(UInt32 u32Progress)
        {
            this.Invoke(new EventHandler(delegate
            {
                StripStatus_info.Text = tools.Properties.Resources.send_file + System.Convert.ToString(u32Progress) + "%";
                StripStatus_info.ForeColor = System.Drawing.Color.Black;
            }));
            Application.DoEvents();
        }
        /// <summary>
        /// Starts a firmware update along one of three paths. For a .ufw file while the printer
        /// supports the command, it sends a fixed command and arms the timeout. For a .ufw file in
        /// mass-storage mode, it runs jl.device_check and jl.device_upgrade on the drive. Otherwise
        /// it sends the file named in textBox_usb in fixed-size chunks.
        /// </summary>
        private void button_usb_update_Click_action()
        {
            Console.WriteLine("button_usb_update_Click");
            // A failed port check is allowed only in mass-storage mode, where the upgrade goes to
            // a drive rather than through io.Write.
            if(0 == SerialVailedCheck())
            {
                if(this.usb_connect_state == USB_CONNECT_MASS)
                {
                    Console.WriteLine("usb mass mode");
                }
                else
                {
                    Console.WriteLine("port close");
                    return;
                }
            }
            UInt32 i;
            ushort pack_size;
            Console.WriteLine("button_usb_update_Click start");
            // A .ufw selection whose connection state is neither printer-supported nor mass
            // storage falls through both inner branches and does nothing.
            if ((update_file_type == UPDATE_FILE_TYPE_UFW) && (this.textBox_usb.Text != ""))
            {
                if (this.usb_connect_state == USB_CONNECT_PRINT_SUPPORT)
                {
                    byte[] upgrade = new byte[10] { 0x12, 0xB9, 0xA4, 0xB3, 0xCC, 0xC3, 0xFC, 0xC1, 0xEE, 0x4A };

                    try
                    {
                        io.Write(upgrade, 0, upgrade.Length, WRITE_TIME_OUT);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }

                    // The state and timeout are set even if the write threw, because the catch
                    // only shows the message. timerElapsed reports failure if mass-storage mode is
                    // not reached in time.
                    this.update_state = UPDATE_SEND_CMD;
                    TimerTimeOutSet(GARVANEX_WRITE_TIME_OUT);
                }else if (this.usb_connect_state == USB_CONNECT_MASS)
                {
                    byte[] vid = new byte[64];
                    byte[] pid = new byte[64];


                    // update_state stays UPDATE_SEND_FIRMWARE_DATA on the failure returns below.
                    this.update_state = UPDATE_SEND_FIRMWARE_DATA;
                    int err;
                    char ch_disk;
                    // The first character of usb_mass is taken as the drive letter passed to the
                    // jl calls.
                    ch_disk = this.usb_mass.ToCharArray()[0];
                    err = jl.device_check(ch_disk, pid, (uint)pid.Length, vid, (uint)vid.Length);
                    Console.WriteLine("check vid:" + System.Text.Encoding.Default.GetString(vid).TrimEnd('\0'));
                    Console.WriteLine("check pid:" + System.Text.Encoding.Default.GetString(pid).TrimEnd('\0'));
                    Console.WriteLine("check err:{0}", err);
                    if (err != 0)
                    {
                        StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                        StripStatus_info.ForeColor = System.Drawing.Color.Red;
                        return;
                    }
                    // jl_progress_callback is passed as the progress delegate; a nonzero result
                    // from device_check or device_upgrade ends the handler with the download error
                    // status.
                    err = jl.device_upgrade(ch_disk, false,true,jl_progress_callback);
                    if (err != 0)
                    {
                        StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                        StripStatus_info.ForeColor = System.Drawing.Color.Red;
                        return;
                    }
                    // Forces the status to 100% before showing the OK text.
                    jl_progress_callback(100);
                    StripStatus_info.Text = tools.Properties.Resources.program_download_ok;
                    StripStatus_info.ForeColor = System.Drawing.Color.Green;
                }
            }
            else
            {
                if (this.textBox_usb.Text != "")
                {
                    // This branch sends the raw file bytes, used for key files or any path whose
                    // type is not UFW.
                    System.IO.Stream fs = new System.IO.FileStream(this.textBox_usb.Text, System.IO.FileMode.Open);
                    StripStatus_info.Text = "Load Send File";
                    StripStatus_info.ForeColor = System.Drawing.Color.Black;
                    sys_op.file_len = (UInt32)fs.Length;
                    this.update_state = UPDATE_SEND_FIRMWARE_DATA;
                    // The file must be strictly smaller than FILE_TEMP_SIZE to fit in
                    // sys_op.file_bin; otherwise the stream is closed and nothing is sent.
                    if (sys_op.file_len < FILE_TEMP_SIZE)
                    {
                        fs.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                    }
                    else
                    {
                        StripStatus_info.Text = "The Send file is too large";
                        StripStatus_info.ForeColor = System.Drawing.Color.Red;
                        fs.Close();
                        return;
                    }
                    fs.Close();
                    try
                    {
                        sys_op.mode = "SendFile";
                        // The related buttons are disabled while sending. They are enabled again
                        // after the catch, so both success and a write exception restore them; the
                        // early returns above never disabled them.
                        button_update.Enabled = false;
                        button_open_program.Enabled = false;
                        button_open_font.Enabled = false;
                        button_font_dw.Enabled = false;
                        button_openfile.Enabled = false;
                        button_sendfile.Enabled = false;
                        button_usb_program.Enabled = false;
                        button_usb_update.Enabled = false;
                        button_factory_update.Enabled = false;
                        button_factory_program_open.Enabled = false;
                        // Chunk size is 1024 bytes, or 64 when sys_op.port_name is "COM". Example:
                        // a 5000-byte file at 1024 goes as four full chunks covering bytes 0 to
                        // 4095, then 904 bytes from 4096. At 64 it goes as 78 full chunks, then 8
                        // bytes from 4992.
                        pack_size = 1024;
                        if (sys_op.port_name == "COM")
                        {
                            pack_size = 64;
                        }
                        Console.WriteLine("filelen:{0}", sys_op.file_len);
                        for (i = 0; i < sys_op.file_len / pack_size; i++)
                        {
                            io.Write(sys_op.file_bin, (int)(i * pack_size), pack_size, WRITE_TIME_OUT);
                            // The status shows the zero-based index of the chunk just written, so
                            // the final update reads one less than the total. DoEvents keeps the
                            // form responsive during the loop.
                            this.Invoke(new EventHandler(delegate
                            {
                                StripStatus_info.Text = tools.Properties.Resources.send_file + System.Convert.ToString(i) + "/" + System.Convert.ToString(sys_op.file_len / pack_size);
                                StripStatus_info.ForeColor = System.Drawing.Color.Black;
                            }));

                            Application.DoEvents();
                        }
                        // i is reused for the remainder; the tail starts right after the last full
                        // chunk.
                        i = sys_op.file_len % pack_size;
                        if (i != 0)
                        {
                            io.Write(sys_op.file_bin, (int)((sys_op.file_len / pack_size) * pack_size), (int)i, WRITE_TIME_OUT);
                        }
                        // sys_op.mode goes back to empty only on success; after an exception it
                        // stays "SendFile".
                        sys_op.mode = "";
                        StripStatus_info.Text = tools.Properties.Resources.send_file_ok;
                        StripStatus_info.ForeColor = System.Drawing.Color.Green;
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                        StripStatus_info.Text = tools.Properties.Resources.send_file_err;
                        StripStatus_info.ForeColor = System.Drawing.Color.Red;
                    }
                    button_update.Enabled = true;
                    button_open_program.Enabled = true;
                    button_open_font.Enabled = true;
                    button_font_dw.Enabled = true;
                    button_openfile.Enabled = true;
                    button_sendfile.Enabled = true;
                    button_usb_program.Enabled = true;
                    button_usb_update.Enabled = true;
                    button_factory_update.Enabled = true;
                    button_factory_program_open.Enabled = true;
                }
                else
                {
                    MessageBox.Show(tools.Properties.Resources.send_file_empty, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            }
            
        
        /// <summary>
        /// Checks a .key program file more strictly than the USB selection does, and stores the
        /// path in textBox_program only when every check passes. Both a block CRC and an info CRC
        /// must match, and two flags must equal TAG_FLAG_DATA exactly; the BT flag value is not
        /// accepted here.
        /// </summary>
        private void button_open_program_Click_action()
        {
            openFileDialog_program.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog_program.Title = "Select File";
            openFileDialog_program.Filter = "key file(*.key)|*.key";
            openFileDialog_program.FileName = "";
            openFileDialog_program.RestoreDirectory = true;
            if (openFileDialog_program.ShowDialog() == DialogResult.OK)
            {
                using (System.IO.Stream fs = openFileDialog_program.OpenFile())
                {
                    sys_op.file_len = (UInt32)fs.Length;
                    fs.Read(sys_op.file_bin, 0, (int)sys_op.file_len);
                    fs.Close();
                }

                // Files below 1074 bytes are rejected without a message box.
                if (sys_op.file_len >= 1074)
                {
                    UInt32 crc32;
                    UInt32 flag;
                    UInt32 rdcrc32;
                    UInt32 crc32_inf;
                    UInt32 flag_data = 0;
                    // Little-endian fields at fixed offsets: the block flag at bytes 1066 to 1069
                    // and the block CRC at bytes 1074 to 1077.
                    flag = sys_op.file_bin[1066] | ((UInt32)(sys_op.file_bin[1067]) << 8) | ((UInt32)(sys_op.file_bin[1068]) << 16) | ((UInt32)(sys_op.file_bin[1069]) << 24);
                    Console.WriteLine("flag:0x{0:x}", flag);
                    rdcrc32 = sys_op.file_bin[1074] | ((UInt32)(sys_op.file_bin[1075]) << 8) | ((UInt32)(sys_op.file_bin[1076]) << 16) | ((UInt32)(sys_op.file_bin[1077]) << 24);
                    crc32 = 0xFFFFFFFF;
                    crc32 = u16CRC_Calc16(0, sys_op.file_bin, (int)INF_OFFSET, 1024);
                    // The block CRC combines two parts by XOR: the CRC of 1024 bytes starting at
                    // INF_OFFSET and the CRC of everything from byte 1082 to the end. The
                    // Rand_Table_CopyRight CRC term is then merged into the upper 16 bits with OR,
                    // not XOR.
                    crc32 ^= u16CRC_Calc16(0, sys_op.file_bin, 1082, (int)(sys_op.file_len - 1082));
                    crc32 |= ((UInt32)(u16CRC_Calc16(0, Rand_Table_CopyRight, 0, 8))) << 16;
                    Console.WriteLine("crc:0x{0:X},rdcrc:0x{1:X}", crc32, rdcrc32);
                    crc32_inf = 0;
                    UInt32 rdcrc_inf = 0;
                    flag_data = sys_op.file_bin[10] | ((UInt32)(sys_op.file_bin[11]) << 8) | ((UInt32)(sys_op.file_bin[12]) << 16) | ((UInt32)(sys_op.file_bin[13]) << 24);
                    rdcrc_inf = sys_op.file_bin[14] | ((UInt32)(sys_op.file_bin[15]) << 8) | ((UInt32)(sys_op.file_bin[16]) << 16) | ((UInt32)(sys_op.file_bin[17]) << 24);
                    // The info CRC here accepts only the form XORed with the Rand_Table_CopyRight
                    // term, unlike the USB selection path, which also accepts the plain CRC.
                    crc32_inf = u16CRC_Calc16(0, sys_op.file_bin, (int)INF_OFFSET, (int)(sys_op.file_len - INF_OFFSET));
                    crc32_inf ^= ((UInt32)(u16CRC_Calc16(0, Rand_Table_CopyRight, 0, 8))) << 16;
                    Console.WriteLine("crc_inf:0x{0:X},rdcrc_inf:0x{1:X}", crc32_inf, rdcrc_inf);
                    // All four checks must pass together.
                    if ((crc32 == rdcrc32) && (flag == TAG_FLAG_DATA) && (crc32_inf == rdcrc_inf) && (flag_data == TAG_FLAG_DATA))
                    {
                        this.textBox_program.Text = this.openFileDialog_program.FileName;
                        StripStatus_info.Text = tools.Properties.Resources.open_program_file_ok;
                        StripStatus_info.ForeColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        this.textBox_program.Text = "";
                        StripStatus_info.Text = tools.Properties.Resources.program_file_invalid;
                        StripStatus_info.ForeColor = System.Drawing.Color.Red;
                        MessageBox.Show(tools.Properties.Resources.program_file_invalid, "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    this.textBox_program.Text = "";
                    StripStatus_info.Text = tools.Properties.Resources.program_file_invalid;
                    StripStatus_info.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Builds one download packet in the shared pack array. The layout is four marker bytes, a
        /// 32-bit packet number (offset divided by VALID_PROGRAM_BUF_SIZE), a 16-bit byte count,
        /// then the payload from sys_op.file_bin at offset. The payload area is zero-padded to
        /// VALID_PROGRAM_BUF_SIZE, and a 16-bit sum is written at bytes 2058 and 2059. current_len
        /// and pack_num are recorded so program_ack can match the reply and advance by the right
        /// amount.
        /// </summary>
        void program_data_pack(byte[] buffer, UInt32 offset, ushort count)
        {
            pack[0] = 0xdd;
            pack[1] = 0xcc;
            pack[2] = 0xbb;
            pack[3] = 0xaa;
            UInt32 nopack = offset / VALID_PROGRAM_BUF_SIZE;
            pack[4] = (byte)(nopack);
            pack[5] = (byte)(nopack >> 8);
            pack[6] = (byte)(nopack >> 16);
            pack[7] = (byte)(nopack >> 24);
            pack[8] = (byte)count;
            pack[9] = (byte)(count >> 8);
            UInt32 i;
            // The payload area is cleared first, so a short last packet carries zeros after its
            // data instead of bytes from the previous packet.
            for (i = 0; i < VALID_PROGRAM_BUF_SIZE; i++)
            {
                pack[10 + i] = 0;
            }
            for (i = 0; i < count; i++)
            {
                pack[10 + i] = sys_op.file_bin[i + offset];
            }
            UInt32 sum = 0;
            // The sum always covers bytes 0 to 2057, whatever count is, and is stored low byte
            // first. A sum of 0x1A2B3 is stored as 0xB3, 0xA2, and bits above 16 are dropped.
            for (i = 0; i < 2058; i++)
            {
                sum += pack[i];
            }
            pack[2058] = (byte)sum;
            pack[2059] = (byte)(sum >> 8);
            sys_op.current_len = count;
            sys_op.pack_num = nopack;
        }
        /// <summary>
        /// Reads the device reply in ack and has three outcomes. A reply with marker 0xcd, 0xcd,
        /// 0xab, 0xab and a valid sum aborts the download with a product id error. A reply echoing
        /// the packet marker and the current pack_num, with a valid sum, advances to the next
        /// packet. Anything else resends the same packet, up to three times.
        /// </summary>
        void program_ack()
        {

            // Bytes 4 to 7 carry the acknowledged packet number and bytes 10 to 11 the sum, both
            // little-endian.
            UInt32 num = ack[4] | ((UInt32)(ack[5]) << 8) | ((UInt32)(ack[6]) << 16) | ((UInt32)(ack[7]) << 24);
            UInt32 i;
            ushort sum;
            ushort rdsum = (ushort)(ack[10] | (ack[11] << 8));
            sum = 0;
            // Ten bytes sum to at most 2550, so the 16-bit total never wraps here.
            for (i = 0; i < 10; i++)
            {
                sum += ack[i];
            }
            // The error marker is checked before the packet number, so this reply ends the
            // download whatever number it carries.
            if ((ack[0] == 0xcd) && (ack[1] == 0xcd) && (ack[2] == 0xab) && (ack[3] == 0xab) && ((rdsum == sum)))
            {
                this.Invoke(new EventHandler(delegate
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
                // Clearing state, mode and retry puts sys_op back to idle; the buttons are
                // re-enabled through Invoke.
                sys_op.state = "";
                sys_op.mode = "";
                sys_op.retry = 0;
                StripStatus_info.Text = tools.Properties.Resources.program_download_err;
                StripStatus_info.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("Product id recognition ERROR!", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            else if ((num == sys_op.pack_num) && (rdsum == sum) && (ack[0] == 0xdd) && (ack[1] == 0xcc) && (ack[2] == 0xbb) && (ack[3] == 0xaa))
            {
                // offset_len advances only by the byte count of the packet just confirmed, so a
                // resent packet is never counted twice.
                sys_op.offset_len += sys_op.current_len;
                if (sys_op.offset_len == sys_op.file_len)
                {
                    // When the file ends exactly on a full packet, one extra packet built by
                    // empty_pack is written. Its acknowledgement comes back through this method
                    // again.
                    if (((sys_op.offset_len % VALID_PROGRAM_BUF_SIZE) == 0) && (sys_op.current_len == VALID_PROGRAM_BUF_SIZE))
                    {
                        empty_pack(sys_op.offset_len, VALID_PROGRAM_BUF_SIZE, PROGRAM_PACK_SIZE);
                        StripStatus_info.Text = tools.Properties.Resources.send_program_pack + System.Convert.ToString(System.Convert.ToUInt16((sys_op.offset_len + VALID_PROGRAM_BUF_SIZE - 1) / VALID_PROGRAM_BUF_SIZE)) + "/" + System.Convert.ToString(System.Convert.ToUInt16((sys_op.file_len + VALID_PROGRAM_BUF_SIZE - 1) / VALID_PROGRAM_BUF_SIZE));
                        StripStatus_info.ForeColor = System.Drawing.Color.Black;
                        try
                        {
                            io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message);
                        }

                        sys_op.retry = 0;
                    }
                    else
                    {
                        // The download counts as finished only when the last confirmed packet was
                        // not a full-size one ending exactly at the file length.
                        sys_op.state = "ProgramEnd";
                        Console.WriteLine("program pack end");
                    }
                }
                else
                {
                    // The last packet carries only what remains. For example, if 100 bytes are
                    // left and VALID_PROGRAM_BUF_SIZE is larger, count is 100.
                    if ((sys_op.offset_len + VALID_PROGRAM_BUF_SIZE) > sys_op.file_len)
                    {
                        program_data_pack(sys_op.file_bin, sys_op.offset_len, (ushort)(sys_op.file_len - sys_op.offset_len));
                    }
                    else
                    {
                        program_data_pack(sys_op.file_bin, sys_op.offset_len, VALID_PROGRAM_BUF_SIZE);
                    }
                    Console.WriteLine("pack:{0},{1}", (sys_op.offset_len + VALID_PROGRAM_BUF_SIZE - 1) / VALID_PROGRAM_BUF_SIZE, sys_op.current_len);
                    // The packet number shown is offset_len divided by VALID_PROGRAM_BUF_SIZE
                    // rounded up; the total is the file length divided the same way.
                    StripStatus_info.Text = tools.Properties.Resources.send_program_pack + System.Convert.ToString(System.Convert.ToUInt16((sys_op.offset_len + VALID_PROGRAM_BUF_SIZE - 1) / VALID_PROGRAM_BUF_SIZE)) + "/" + System.Convert.ToString(System.Convert.ToUInt16((sys_op.file_len + VALID_PROGRAM_BUF_SIZE - 1) / VALID_PROGRAM_BUF_SIZE));
                    StripStatus_info.ForeColor = System.Drawing.Color.Black;
                    try
                    {
                        io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }

                    // A successful step resets the retry count, so the limit applies to each
                    // packet separately.
                    sys_op.retry = 0;
                }
            }
            else
            {
                // The same pack contents are resent unchanged. The abort happens on the fourth bad
                // reply in a row, when retry reaches 4.
                sys_op.retry++;
                if (sys_op.retry > 3)
                {
                    this.Invoke(new EventHandler(delegate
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
                    StripStatus_info.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    try
                    {
                        io.Write(pack, 0, PROGRAM_PACK_SIZE, WRITE_TIME_OUT);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }

                    // offset_len has not advanced, so offset_len divided by VALID_PROGRAM_BUF_SIZE
                    // is the number of the packet being resent.
                    Console.WriteLine("Retry Program Pack " + System.Convert.ToString(System.Convert.ToUInt16((sys_op.offset_len) / VALID_PROGRAM_BUF_SIZE)) + " Times " + System.Convert.ToString(sys_op.retry));
                    StripStatus_info.Text = tools.Properties.Resources.retry_program_pack + System.Convert.ToString(System.Convert.ToUInt16((sys_op.offset_len) / VALID_PROGRAM_BUF_SIZE)) + tools.Properties.Resources.retry_times + System.Convert.ToString(sys_op.retry);
                    StripStatus_info.ForeColor = System.Drawing.Color.Black;
                }
            }
        }
    }

}
