/*
 * Routes the printer settings window's Windows Forms events to matching action methods, keeping
 * each handler a one-line call so event wiring stays apart from the work it triggers. Key press
 * and text handlers pass sender and event arguments on, so one action can serve whichever text box
 * raised the event; click handlers forward with no arguments. Leaving a MAC box acts only while
 * factory_start is set, and leaving an IP octet box hands its action a fixed default octet string.
 * Dispose frees the component container before the base form releases its controls.
 */
namespace tools
{
    using System;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Forwards sender and e unchanged and adds no filtering of its own, so any rejection of
        /// the typed key has to come from the action.
        /// </summary>
        private void textBox_start_x_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_start_x_KeyPress_action(sender, e);
        }

        /// <summary>
        /// The settings boxes each have their own KeyPress action instead of the shared OnlyDigit
        /// one, so the characters they accept can differ from box to box.
        /// </summary>
        private void textBox_print_offset_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_print_offset_KeyPress_action(sender, e);
        }

        private void textBox_tear_offset_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_tear_offset_KeyPress_action(sender, e);
        }

        private void textBox_param_line_heigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_param_line_heigh_KeyPress_action(sender, e);
        }

        private void textBox_param_charspace_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_param_charspace_KeyPress_action(sender, e);
        }

        /// <summary>
        /// Read and write are separate buttons with separate actions, so either can be triggered
        /// without the other.
        /// </summary>
        private void button_express_mode_read_Click(object sender, EventArgs e)
        {
            button_express_mode_read_Click_action();
        }

        private void button_express_mode_write_Click(object sender, EventArgs e)
        {
            button_express_mode_write_Click_action();
        }

        private void button_auto_feed_read_Click(object sender, EventArgs e)
        {
            button_auto_feed_read_Click_action();
        }

        private void button_auto_feed_write_Click(object sender, EventArgs e)
        {
            button_auto_feed_write_Click_action();
        }

        /// <summary>
        /// The auto feed box reuses the shared OnlyDigit action, so any change to that action also
        /// changes what this box accepts.
        /// </summary>
        private void textBox_auto_feed_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_OnlyDigit_KeyPress_action(sender, e);
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            button_add_Click_action();
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            button_delete_Click_action();
        }

        private void button_bitmap_download_Click(object sender, EventArgs e)
        {
            button_bitmap_download_Click_action();
        }

        private void button_prn_bitmap_Click(object sender, EventArgs e)
        {
            button_prn_bitmap_Click_action();
        }

        /// <summary>
        /// MouseClick is raised only by the mouse, so choosing an entry with the arrow keys does
        /// not run this action.
        /// </summary>
        private void listBox_bitmap_MouseClick(object sender, MouseEventArgs e)
        {
            listBox_bitmap_MouseClick_action();
        }

        private void button_open_font_Click(object sender, EventArgs e)
        {
            button_open_font_Click_action();
        }

        private void button_font_dw_Click(object sender, EventArgs e)
        {
            button_font_dw_Click_action();
        }

        private void button_usb_program_Click(object sender, EventArgs e)
        {
            button_usb_program_Click_action();
        }

        private void button_usb_update_Click(object sender, EventArgs e)
        {
            button_usb_update_Click_action();
        }

        private void button_open_program_Click(object sender, EventArgs e)
        {
            button_open_program_Click_action();
        }

        private void button_update_Click(object sender, EventArgs e)
        {
            button_update_Click_action();
        }

        private void button_factory_program_open_Click(object sender, EventArgs e)
        {
            button_factory_program_open_Click_action();
        }

        private void button_factory_update_Click(object sender, EventArgs e)
        {
            button_factory_update_Click_action();
        }

        private void button_openfile_Click(object sender, EventArgs e)
        {
            button_openfile_Click_action();
        }

        private void button_sendfile_Click(object sender, EventArgs e)
        {
            button_sendfile_Click_action();
        }

        private void button_testpage_Click(object sender, EventArgs e)
        {
            button_testpage_Click_action();
        }

        private void button_fontcrc_Click(object sender, EventArgs e)
        {
            button_fontcrc_Click_action();
        }

        private void button_label_calibration_Click(object sender, EventArgs e)
        {
            button_label_calibration_Click_action();
        }

        private void button_black_Click(object sender, EventArgs e)
        {
            button_black_Click_action();
        }

        private void button_max_width_Click(object sender, EventArgs e)
        {
            button_max_width_Click_action();
        }

        private void button_module_Click(object sender, EventArgs e)
        {
            button_module_Click_action();
        }

        private void button_ratio_12_5_Click(object sender, EventArgs e)
        {
            button_ratio_12_5_Click_action();
        }

        private void button_select_path_Click(object sender, EventArgs e)
        {
            button_select_path_Click_action();
        }

        private void button_del_dump_Click(object sender, EventArgs e)
        {
            button_del_dump_Click_action();
        }

        private void button_dump_file_read_Click(object sender, EventArgs e)
        {
            button_dump_file_read_Click_action();
        }

        private void button_into_dump_mode_Click(object sender, EventArgs e)
        {
            button_into_dump_mode_Click_action();
        }

        private void button_rastar_open_Click(object sender, EventArgs e)
        {
            button_rastar_open_Click_action();
        }

        private void button_rastar_det_Click(object sender, EventArgs e)
        {
            button_rastar_det_Click_action();
        }

        private void button_rastar_print_Click(object sender, EventArgs e)
        {
            button_rastar_print_Click_action();
        }

        private void button_rastar_save_Click(object sender, EventArgs e)
        {
            button_rastar_save_Click_action();
        }

        /// <summary>
        /// A general handler that any numeric box can be wired to; it calls the same action as
        /// textBox_auto_feed_KeyPress, so both follow one input rule.
        /// </summary>
        private void textBox_OnlyDigit_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_OnlyDigit_KeyPress_action(sender, e);
        }

        /// <summary>
        /// TextChanged fires after the text has changed, including when code sets Text, so this
        /// action also runs when a value is loaded into the box, not only when the user types.
        /// </summary>
        private void textBox_OnlyDigit_MaxValue255_TextChanged(object sender, EventArgs e)
        {
            textBox_OnlyDigit_MaxValue255_TextChanged_action(sender, e);
        }

        /// <summary>
        /// Passing sender lets a single action check input for every box wired to this handler.
        /// </summary>
        private void textBox_OnlyHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_OnlyHex_KeyPress_action(sender, e);
        }

        /// <summary>
        /// Leaving a MAC box does nothing unless factory_start is true when focus leaves, so
        /// outside that mode the typed text stays as entered.
        /// </summary>
        private void textBox_MacNode_Leave(object sender, EventArgs e)
        {
            if (factory_start)
            {
                textBox_MacNode_Leave_action(sender, e);
            }
        }

        /// <summary>
        /// These Leave handlers differ only in the string given as the third argument, so a box
        /// gets its default from the handler it is wired to: a box wired here gets "192", one wired
        /// to the _168 variant gets "168". A new default needs another wrapper of this shape.
        /// </summary>
        private void textBox_IPNode_Leave_default_192(object sender, EventArgs e)
        {
            textBox_IPNode_Leave_default_action(sender, e, "192");
        }

        private void textBox_IPNode_Leave_default_168(object sender, EventArgs e)
        {
            textBox_IPNode_Leave_default_action(sender, e, "168");
        }

        private void textBox_IPNode_Leave_default_10(object sender, EventArgs e)
        {
            textBox_IPNode_Leave_default_action(sender, e, "10");
        }

        private void textBox_IPNode_Leave_default_1(object sender, EventArgs e)
        {
            textBox_IPNode_Leave_default_action(sender, e, "1");
        }

        private void textBox_IPNode_Leave_default_0(object sender, EventArgs e)
        {
            textBox_IPNode_Leave_default_action(sender, e, "0");
        }

        private void textBox_IPNode_Leave_default_255(object sender, EventArgs e)
        {
            textBox_IPNode_Leave_default_action(sender, e, "255");
        }

        private void button_wifi_config_read_Click(object sender, EventArgs e)
        {
            button_wifi_config_read_Click_action();
        }

        private void button_wifi_config_write_Click(object sender, EventArgs e)
        {
            button_wifi_config_write_Click_action();
        }

        /// <summary>
        /// The queue actions are spelled with a capital B, unlike their neighbours, and calls must
        /// match that spelling.
        /// </summary>
        private void button_queue_setting_Click(object sender, EventArgs e)
        {
            Button_queue_setting_Click_action();
        }

        private void button_queue_edit_Click(object sender, EventArgs e)
        {
            Button_queue_edit_Click_action();
        }

        /// <summary>
        /// Only e is forwarded, so the action gets no sender and is bound to this box alone.
        /// </summary>
        private void textBox_queue_initial_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_queue_initial_KeyPress_action(e);
        }

        private void button_queue_set_time_Click(object sender, EventArgs e)
        {
            button_queue_set_time_Click_action();
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is false when this runs from a finalizer, where other managed objects may
            // already be finalized, so components are freed only on an explicit Dispose call; the
            // null check covers a form with no component container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on every path, so the base Form still releases its window handle and child
            // controls when components is null or disposing is false.
            base.Dispose(disposing);
        }
    };
}
