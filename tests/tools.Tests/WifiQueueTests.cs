using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static tools.Tests.SingleParamTests;

namespace tools.Tests
{
    [Collection("program")]
    public class WifiQueueTests
    {
        static string Joined(AppHost app, string boxes, int count, string sep) =>
            string.Join(sep, Enumerable.Range(1, count).Select(i => app.Text("textBox_wifi_" + boxes + i)));

        /// <summary>Moves the focus from one box to another, so the first one's Leave rule runs.</summary>
        static void Leave(AppHost app, string from, string to) =>
            app.Ui(() => { app.Form.ActiveControl = app.Get<TextBox>(from); app.Form.ActiveControl = app.Get<TextBox>(to); });

        [Fact]
        public void Wifi_configuration_is_read_and_written_without_the_mac()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_wifi"))
            {
                app.Click("button_wifi_config_read");
                Assert.Equal(AppHost.Res("read_wifi_config_ok"), app.Status);
                // Picked gives the selected index of each combo, so after the read the mode shows
                // entry 1 and DHCP and AP suffix show entry 0.
                Assert.Equal(new[] { 1, 0, 0 }, new[] { "mode", "dhcp", "ap_suffix" }.Select(c => Picked(app, "comboBox_wifi_" + c)));
                Assert.Equal("standin-ap 12345678", app.Text("textBox_wifi_ssid") + " " + app.Text("textBox_wifi_password"));
                Assert.Equal("192.168.1.100 255.255.255.0 192.168.1.1", Joined(app, "ip", 4, ".") + " " + Joined(app, "mask", 4, ".") + " " + Joined(app, "gateway", 4, "."));
                Assert.Equal("00:11:22:33:44:55", Joined(app, "mac", 6, ":"));

                Pick(app, "comboBox_wifi_mode", 2);
                app.SetText("textBox_wifi_ssid", "shop");
                // Each box is cleared before typing so the key rules act on the new text alone;
                // the expected KW_IP line shows the results, with 300 becoming 255 and 7x7
                // becoming 77.
                app.SetText("textBox_wifi_ip3", "");
                Type(app, "textBox_wifi_ip3", "300");      // at most 255
                app.SetText("textBox_wifi_ip4", "");
                Type(app, "textBox_wifi_ip4", "7x7");      // digits only
                app.SetText("textBox_wifi_mask1", "");
                Leave(app, "textBox_wifi_mask1", "textBox_wifi_ssid");   // an empty box gets its default
                app.Click("button_wifi_config_write");
                Assert.Equal(AppHost.Res("write_wifi_config_ok"), app.Status);
                // WaitLog blocks until the gateway line is logged; the other settings are then
                // only checked as present in Lines, so they must have arrived by that point.
                printer.WaitLog("setvar LSG_WLAN KW_GATEWAY \"192.168.1.1\"");
                foreach (string set in new[] { "KW_MODE \"2\"", "KW_SSID \"shop\"", "KW_PWD \"12345678\"", "KW_IP \"192.168.255.77\"", "KW_NETMASK \"255.255.255.0\"" })
                    Assert.Contains("setvar LSG_WLAN " + set, printer.Lines);
                Assert.DoesNotContain(printer.Lines, l => l.Contains("KW_MAC \"") || l.Contains("FAC_PARA"));

                app.SetText("textBox_wifi_ssid", "");
                app.Click("button_wifi_config_read");
                Assert.Equal("shop 192.168.255.77", app.Text("textBox_wifi_ssid") + " " + Joined(app, "ip", 4, "."));
                Assert.Equal(2, Picked(app, "comboBox_wifi_mode"));
            }
        }

        [Fact]
        public void Factory_mode_writes_the_mac_between_fac_para_open_and_close()
        {
            using (var printer = new PrinterStandIn())
            {
                // The string names this class and Write_the_mac below; keep it in step if either
                // is renamed.
                FactoryMode.Steps("WifiQueueTests.Write_the_mac");
                var lines = printer.Lines.ToList();
                int open = lines.IndexOf("setvar FAC_PARA OPEN"), close = lines.IndexOf("setvar FAC_PARA CLOSE");
                int mac = lines.IndexOf("setvar LSG_WLAN KW_MAC \"07:11:22:33:44:AB\"");
                // IndexOf gives -1 for a missing line, so the check passes only when all three
                // lines exist in this order; on failure the message lists every logged line.
                Assert.True(0 <= open && open < mac && mac < close, string.Join("\n", lines));
            }
        }

        /// <summary>Factory-mode steps: the MAC boxes take hex digits in capitals and are padded to two on leaving.</summary>
        public static void Write_the_mac()
        {
            using (var app = Start("tabPage_wifi"))
            {
                app.Click("button_wifi_config_read");
                app.SetText("textBox_wifi_mac1", "");
                // The non-hex g is dropped and leaving pads the 7 to 07, while "ab" is capitalised
                // as it is typed, since mac6 is never left before the check; boxes 2 to 5 keep the
                // values from the read.
                Type(app, "textBox_wifi_mac1", "g7");
                Leave(app, "textBox_wifi_mac1", "textBox_wifi_mac6");
                app.SetText("textBox_wifi_mac6", "");
                Type(app, "textBox_wifi_mac6", "ab");
                Assert.Equal("07:11:22:33:44:AB", Joined(app, "mac", 6, ":"));
                app.Click("button_wifi_config_write");
            }
        }

        [Fact]
        public void Queue_modes_and_the_clock_are_set()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_queue"))
            {
                Pick(app, "comboBox_queue_type", 0);
                Pick(app, "comboBox_queue_function", 1);
                // The letter is dropped, so the initial number is logged as 300; the second
                // setting logs the same 300 because the box is not changed again.
                Type(app, "textBox_queue_initial", "3a00");
                app.Click("button_queue_setting");
                printer.WaitLog("queue numeric mode func=1 initial=300 tail 00 26 03 25");
                Pick(app, "comboBox_queue_type", 2);
                Pick(app, "comboBox_queue_function", 2);
                Pick(app, "comboBox_queue_copies", 3);
                app.Click("button_queue_setting");
                printer.WaitLog("queue single mode type=1 func=2 copies=3 initial=300 tail 00 00");

                app.Ui(() => app.Get<DateTimePicker>("dateTimePicker_queue_date").Value = new DateTime(2026, 8, 1));
                app.Ui(() => app.Get<DateTimePicker>("dateTimePicker_time").Value = new DateTime(2026, 1, 1, 15, 4, 5));
                // The format index carries two flags: bit 0 is the logged format and bit 1 the
                // ampm value, so indexes 0 to 3 give the pairs (0,0), (1,0), (0,1) and (1,1).
                for (int format = 0; format < 4; format++)
                {
                    Pick(app, "comboBox_time_format", format);
                    app.Click("button_queue_set_time");
                    printer.WaitLog($"queue clock format={format & 1} date=26-08-01 ampm={format >> 1} time=15:04:05");
                }
            }
        }

        [Fact]
        public void Queue_edit_window_sends_the_template_and_the_head_character()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_queue"))
            {
                int[] items = null;
                // The edit window is modal, so the click is started without waiting for it, Dialog
                // acts on the open window, and EndClick collects the finished click afterwards.
                var click = app.ClickAsync("button_queue_edit");
                string shown = app.Dialog(d =>
                {
                    // Reads a private instance field of the window by name, so these strings must
                    // match the window's field names and the cast types must match the field
                    // types.
                    T F<T>(string name) => (T)d.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
                    items = new[] { "qedit_type", "qedit_tips1_align", "qedit_tips2_enlarge", "qrcode_size", "qrcode_ecc", "qedit_headchar" }
                        .Select(c => F<ComboBox>("comboBox_" + c).Items.Count).ToArray();
                    F<TextBox>("textBox_qedit_top_logo").Text = "1";
                    F<TextBox>("textBox_qedit_tips1").Text = "Welcome";
                    F<ComboBox>("comboBox_qedit_tips1_enlarge").SelectedIndex = 3;
                    F<TextBox>("textBox_qedit_qrcode").Text = "http://q";
                    F<ComboBox>("comboBox_qrcode_size").SelectedIndex = 5;
                    F<ComboBox>("comboBox_qrcode_ecc").SelectedIndex = 1;
                    // The setting button sends the template built from the values above; the head
                    // character goes out separately through its own button after its combo is
                    // picked.
                    F<Button>("button_qedit_setting").PerformClick();
                    F<ComboBox>("comboBox_qedit_headchar").SelectedIndex = 2;
                    F<Button>("button_qedit_headchar_setting").PerformClick();
                    F<Button>("button_qedit_return").PerformClick();
                });
                app.EndClick(click);   // Return closed the window
                Assert.StartsWith("排队编辑|", shown);
                // These are the entry counts of the six combo boxes, in the order they are listed
                // in the lambda.
                Assert.Equal(new[] { 5, 3, 4, 9, 4, 62 }, items);
                // one block before "@end": ESC @ and centring (5), logo 1 (5), tips 1 (16), empty tips 2 and 3 (9 each),
                // the QR code (44), the number and date lines and the cut (35)
                printer.WaitLog("queue template 123 bytes");
                printer.WaitLog("queue head char 43 30 4F 4F");   // the chosen "C"
            }
        }

        [Fact]
        public void Queue_edit_template_has_the_bottom_logo()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_queue"))
            {
                var click = app.ClickAsync("button_queue_edit");
                app.Dialog(d =>
                {
                    T F<T>(string name) => (T)d.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
                    F<CheckBox>("checkBox_qedit_bottom_logo").Checked = true;
                    F<TextBox>("textBox_qedit_bottom_logo").Text = "2";
                    F<Button>("button_qedit_setting").PerformClick();
                    F<Button>("button_qedit_return").PerformClick();
                });
                app.EndClick(click);
                // The 2 entered with the bottom-logo box checked must appear in the logged line;
                // the top logo box is left as the window set it.
                printer.WaitLog("logos 1 2");
            }
        }
    }
}
