/*
 * Reads and writes single printer parameters on the tab page and checks what reaches the printer
 * through PrinterStandIn's log. Start opens the program connected over TCP with the tab shown.
 * WriteRead runs the common cycle: set, write, wait for the log line, empty the control, read back
 * and compare, so the compared value can only have come from the printer. Offsets show in
 * millimetres but travel in dots at the printer's dpi, and invalid or empty fields must send
 * nothing. The last test puts its own listener on the printer's port to answer with a wrong sum.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class SingleParamTests
    {
        /// <summary>Starts the program, connects it over TCP and shows the tab page.</summary>
        internal static AppHost Start(string tab)
        {
            var app = new AppHost();
            // If connecting or choosing the tab throws, the program is disposed before rethrowing,
            // since no caller would own it.
            try
            {
                ConnectionTests.ConnectTcp(app);
                app.Ui(() => app.Get<TabControl>("Raster").SelectedTab = app.Get<TabPage>(tab));
                return app;
            }
            catch (Exception)
            {
                app.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Index -1 clears the selection, which WriteRead uses to empty a combo box.
        /// </summary>
        internal static void Pick(AppHost app, string combo, int index) => app.Ui(() => app.Get<ComboBox>(combo).SelectedIndex = index);
        internal static int Picked(AppHost app, string combo) => app.Ui(() => app.Get<ComboBox>(combo).SelectedIndex);

        /// <summary>Types into a box key by key (WM_CHAR, as the keyboard does), so its KeyPress rules apply.</summary>
        internal static void Type(AppHost app, string box, string keys) => app.Ui(() =>
        {
            var tb = app.Get<TextBox>(box);
            // Reflection finds Control's non-public WndProc, and Invoke dispatches to the
            // TextBox's override, so each character arrives as its own message.
            foreach (char c in keys)
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tb, new object[] { Message.Create(tb.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
        });

        /// <summary>Fills the box (a string) or picks in the combo box (an index), writes, empties it and reads
        /// it back (as value, or as shown when given).</summary>
        static void WriteRead(AppHost app, PrinterStandIn printer, string control, string write, string read, object value, string log, string shown = null)
        {
            // A string value means a text box, an int value means a combo box index.
            bool box = value is string;
            if (box) app.SetText(control, (string)value); else Pick(app, control, (int)value);
            app.Click(write);
            printer.WaitLog(log);
            // Emptying the control first makes the read prove that the value came back from the
            // printer.
            if (box) app.SetText(control, ""); else Pick(app, control, -1);
            app.Click(read);
            // shown replaces the expected value where the printer's rounding changes it; ints
            // compare boxed, so value 3 equals a picked index of 3.
            Assert.Equal(shown ?? value, box ? app.Text(control) : (object)Picked(app, control));
        }

        [Fact]
        public void Software_version_and_dpi_are_read()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                app.Click("button_soft_ver_read");
                Assert.Equal("V1.0.0 stand-in", app.Text("textBox_soft_ver"));
                app.Click("button_line_dpi");
                Assert.Equal("203", app.Text("textBox_dpi"));
                Assert.Equal(AppHost.Res("read_param_ok"), app.Status);
                printer.WaitLog("get parameter id=1 group=0");
                printer.WaitLog("get parameter id=3 group=0 -> 203");
            }
        }

        [Fact]
        public void Volume_is_written_into_the_parameter_block_and_read_back()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                app.Click("button_read_volume");
                // The volume read before writing is index 1, which the log's 108:1->3 records as
                // the old value.
                Assert.Equal(1, Picked(app, "comboBox_param_volume"));
                WriteRead(app, printer, "comboBox_param_volume", "button_write_volume", "button_read_volume", 3, "write parameters: ok changed 108:1->3");
            }
        }

        [Fact]
        public void Offsets_are_millimetres_on_screen_and_dots_at_the_printer()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                app.Click("button_print_offset_read");
                Assert.Equal("1.0", app.Text("textBox_print_offset"));   // 8 dots at 203 dpi
                Assert.Equal("203", app.Text("textBox_dpi"));
                // 2.5 mm at 203 dpi is 19.98 dots, cut to 19, which reads back as 2.4 mm
                WriteRead(app, printer, "textBox_print_offset", "button_print_offset_write", "button_print_offset_read", "2.5", "put parameter id=1 group=2 value=19", "2.4");
                // -1.5 mm is -11.99 dots, cut toward zero to -11, which reads back as -11 × 25.4 /
                // 203 = -1.376 and shows as -1.4.
                WriteRead(app, printer, "textBox_tear_offset", "button_tear_offset_write", "button_tear_offset_read", "-1.5", "put parameter id=2 group=2 value=-11", "-1.4");
            }
        }

        [Fact]
        public void Character_font_line_paper_and_black_mark_settings_are_written_and_read()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                WriteRead(app, printer, "textBox_param_charspace", "button_param_charspace_write", "button_param_charspace_read", "3", "put parameter id=7 group=2 value=3");
                WriteRead(app, printer, "comboBox_font_en_type", "button_font_en_write", "button_font_en_read", 4, "put parameter id=3 group=2 value=4");
                WriteRead(app, printer, "textBox_param_line_heigh", "button_line_heigh_write", "button_line_heigh_read", "40", "put parameter id=5 group=2 value=40");
                WriteRead(app, printer, "comboBox_param_papertype", "button_param_papertype_write", "button_param_papertype_read", 2, "put parameter id=6 group=2 value=2");
                WriteRead(app, printer, "comboBox_bm_setting", "button_bm_setting_write", "button_bm_setting_read", 1, "put parameter id=4 group=2 value=1");
                Assert.Equal(AppHost.Res("read_param_ok"), app.Status);
                app.Click("button_param_papertype_read");   // the black-mark setting leaves the paper type as it was
                Assert.Equal(2, Picked(app, "comboBox_param_papertype"));
            }
        }

        [Fact]
        public void Offsets_and_character_spacing_that_are_not_numbers_are_not_written()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                foreach (var (box, write, keys) in new[] { ("textBox_print_offset", "button_print_offset_write", "-"),
                    ("textBox_tear_offset", "button_tear_offset_write", "-"), ("textBox_param_charspace", "button_param_charspace_write", "70000") })
                {
                    // Type returns the box text, which must equal the keys, so it is the write
                    // that refuses them, not the box.
                    Assert.Equal(keys, app.Type(box, keys));
                    app.Click(write);
                    // Each refusal sets write_param_err.
                    Assert.Equal(AppHost.Res("write_param_err"), app.Status);
                }
                app.Click("button_param_charspace_read");   // the stand-in takes a connection's commands in order
                printer.WaitLog("get parameter id=7 group=2");
                // Because the read's log line has appeared, any put sent by the writes before it
                // would already be logged.
                Assert.DoesNotContain(printer.Lines, l => l.StartsWith("put parameter"));
            }
        }

        [Fact]
        public void Margin_barcode_and_line_ratios_are_written_and_read()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                WriteRead(app, printer, "comboBox_param_Excessive_Top_Margin", "button_Excessive_Top_Margin_Write", "button_Excessive_Top_Margin_Read", 1, "put parameter id=0 group=5 value=1");
                WriteRead(app, printer, "comboBox_param_Excessive_Bottom_Margin", "Excessive_Bottom_Margin_Write", "button_Excessive_Bottom_Margin_Read", 1, "put parameter id=1 group=5 value=1");
                WriteRead(app, printer, "comboBox_param_Line_Spacing", "button_Line_Spacing_Write", "button_Line_Spacing_Read", 2, "put parameter id=3 group=5 value=2");
                WriteRead(app, printer, "comboBox_Param_Line_Feeds", "button_Line_Feeds_Write", "button_Line_Feeds_Read", 3, "put parameter id=4 group=5 value=3");
                WriteRead(app, printer, "comboBox_param_Barcode_Height", "button_Barcode_Height_Write", "button_Barcode_Height_Read", 1, "put parameter id=2 group=5 value=1");
            }
        }

        [Fact]
        public void Express_mode_goes_to_the_printer_in_its_own_numbering()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                // item 7 (ExpressType.YUANTONG) is GARVANEX_YUANTONGSUDI, 35, at the printer
                WriteRead(app, printer, "comboBox_express_mode", "button_express_mode_write", "button_express_mode_read", 7, "setvar LSG_PARA KP_APP \"35\"");
                // The express read sets its own status text rather than read_param_ok.
                Assert.Equal(AppHost.Res("read_express_mode_ok"), app.Status);
            }
        }

        [Fact]
        public void Auto_feed_is_written_and_read()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                WriteRead(app, printer, "textBox_auto_feed", "button_auto_feed_write", "button_auto_feed_read", "35", "setvar LSG_PARA KP_AUTO_FEEDS \"35\"");
                Assert.Equal(AppHost.Res("read_print_after_auto_feed_ok"), app.Status);
            }
        }

        [Fact]
        public void Writes_with_an_empty_field_send_nothing()
        {
            using (var printer = new PrinterStandIn())
            using (var app = Start("tabPage_single_param"))
            {
                // Just after start every listed field is empty, so none of these writes may send
                // anything.
                foreach (string write in new[] { "button_write_volume", "button_print_offset_write", "button_tear_offset_write",
                    "button_param_charspace_write", "button_font_en_write", "button_line_heigh_write", "button_param_papertype_write",
                    "button_bm_setting_write", "button_Excessive_Top_Margin_Write", "Excessive_Bottom_Margin_Write", "button_Line_Spacing_Write",
                    "button_Line_Feeds_Write", "button_Barcode_Height_Write", "button_express_mode_write", "button_auto_feed_write" })
                    app.Click(write);
                app.Click("button_line_dpi");   // the stand-in takes a connection's commands in order
                printer.WaitLog("get parameter id=3 group=0");
                // Apart from start-up and connection lines, the dpi read must be the only line
                // logged.
                Assert.Equal(new[] { "get parameter id=3 group=0 -> 203" }, printer.Lines.Where(l => !l.StartsWith("listening") && !l.StartsWith("tcp connection")));
            }
        }

        [Fact]
        public void A_read_whose_sum_is_wrong_fails()
        {
            // a printer that answers anything with 2 data bytes and a sum of 0
            var listener = new TcpListener(IPAddress.Loopback, 9100);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // Each accepted connection gets a background thread that answers every
                    // received chunk with the same six bytes; AcceptSocket throwing ends the loop
                    // through the catch.
                    for (Socket s; (s = listener.AcceptSocket()) != null; )
                        new Thread(() => { var b = new byte[256]; while (s.Receive(b) > 0) s.Send(new byte[] { 2, 0, 0xCB, 0, 0, 0 }); }) { IsBackground = true }.Start();
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            using (var app = Start("tabPage_single_param"))
            {
                app.Click("button_line_dpi");
                // A wrong sum leaves the dpi box empty and sets read_param_err.
                Assert.Equal("", app.Text("textBox_dpi"));
                Assert.Equal(AppHost.Res("read_param_err"), app.Status);
                // The paper type read fails the same way.
                app.Click("button_param_papertype_read");
                Assert.Equal(AppHost.Res("read_param_err"), app.Status);
            }
            // Stopping the listener makes AcceptSocket throw, which ends the accept thread.
            listener.Stop();
        }
    }
}
