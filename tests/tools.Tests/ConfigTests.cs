using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class ConfigTests
    {
        /// <summary>
        /// SelectedIndex is read on the UI thread; -1 means no item is chosen.
        /// </summary>
        static int Index(AppHost app, string name) => app.Ui(() => app.Get<ComboBox>(name).SelectedIndex);

        [Fact]
        public void Read_save_restore_and_clear_the_configuration()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                app.Click("button_read_cfg");
                Assert.Equal(AppHost.Res("read_config_ok"), app.Status);
                Assert.Equal("240", app.Text("textBox_maxfeed"));
                Assert.Equal("BT-Printer", app.Text("textBox_bt_name"));
                Assert.Equal(1, Index(app, "comboBox_volume"));
                Assert.True(app.Ui(() => app.Get<RadioButton>("radioButton_mulcode").Checked));

                app.SetText("textBox_maxfeed", "500");
                app.SetText("textBox_bt_name", "Shop");
                app.Ui(() => app.Get<ComboBox>("comboBox_volume").SelectedIndex = 3);
                app.SetText("textBox_start_x", "300");
                app.Click("button_save_cfg");
                Assert.Equal(AppHost.Res("write_config_ok"), app.Status);
                string written = printer.WaitLog("write parameters: ok");
                // The log lists changed bytes as offset:old->new; the volume at 108 goes from
                // index 1 to 3.
                Assert.Contains("108:1->3", written);
                // 300 = 1×256 + 44, so the low byte 44 goes to 142 and the high byte 1 to 143.
                Assert.Contains("142:0->44 143:0->1", written);     // start x is two bytes

                app.Click("button_clear_cfg");
                Assert.Equal("", app.Text("textBox_maxfeed"));
                Assert.Equal(-1, Index(app, "comboBox_volume"));
                // empty fields are not sent: the printer keeps what it has
                app.Click("button_save_cfg");
                printer.WaitLog("write parameters: ok (no change)");

                // The fresh read shows the values of the first save, so the save with empty fields
                // changed nothing on the printer.
                app.Click("button_read_cfg");
                Assert.Equal("500", app.Text("textBox_maxfeed"));
                Assert.Equal("Shop", app.Text("textBox_bt_name"));
                Assert.Equal(3, Index(app, "comboBox_volume"));
                Assert.Equal("300", app.Text("textBox_start_x"));

                app.Click("button_reset_factory");
                printer.WaitLog("factory parameters");
                Assert.Equal("", app.Text("textBox_bt_name"));
                app.Click("button_read_cfg");
                Assert.Equal("240", app.Text("textBox_maxfeed"));
            }
        }

        [Fact]
        public void Encoding_switch_and_input_rules()
        {
            using (var app = new AppHost())
            {
                // Choosing single-byte enables its encoding and code-page lists and disables the
                // multi-byte list. Choosing multi-byte swaps them back.
                app.Ui(() => app.Get<RadioButton>("radioButton_sbcs").Checked = true);
                Assert.True(app.Ui(() => app.Get<ComboBox>("comboBox_sbcs_encoding").Enabled && app.Get<ComboBox>("comboBox_set_codepage").Enabled));
                Assert.False(app.Ui(() => app.Get<ComboBox>("comboBox_encoding").Enabled));
                app.Ui(() => app.Get<RadioButton>("radioButton_mulcode").Checked = true);
                Assert.True(app.Ui(() => app.Get<ComboBox>("comboBox_encoding").Enabled));
                Assert.False(app.Ui(() => app.Get<ComboBox>("comboBox_sbcs_encoding").Enabled));

                Assert.Equal("12", app.Type("textBox_maxfeed", "1a2"));
                // each key is checked with the value it makes: the key that goes over the limit clears the box
                Assert.Equal("", app.Type("textBox_maxfeed", "9000"));
                // The fifth key lands in the box cleared by the fourth.
                Assert.Equal("1", app.Type("textBox_maxfeed", "90001"));
                Assert.Equal("8000", app.Type("textBox_maxfeed", "8000"));
                // The sleep limit is 60000: the key making 60001 clears the box, and a following 2
                // starts a new value.
                Assert.Equal("", app.Type("textBox_sleep_tm", "60001"));
                Assert.Equal("2", app.Type("textBox_sleep_tm", "600012"));
                Assert.Equal("60000", app.Type("textBox_sleep_tm", "60000"));
                // Non-digits are dropped without clearing. Unlike the boxes above, the standby box
                // refuses only the key that would pass 65535, keeping 6553.
                Assert.Equal("75", app.Type("textBox_standby_tm", "7.5"));
                Assert.Equal("6553", app.Type("textBox_standby_tm", "65536"));   // a u16 field
                Assert.Equal("65535", app.Type("textBox_standby_tm", "65535"));
                // The PIN keeps digits only, and the cod box keeps hexadecimal digits of either
                // case only.
                Assert.Equal("1234", app.Type("textBox_bt_pin", "12x34"));
                Assert.Equal("0a6F", app.Type("textBox_cod", "0a6Fg-"));
            }
        }

        [Fact]
        public void A_failed_save_leaves_the_save_button_enabled()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                // 70000 exceeds 65535. The dialog is closed without reading it, and the save
                // button must be usable again.
                app.SetText("textBox_maxdots", "70000");            // no u16: the save stops with a message
                var click = app.ClickAsync("button_save_cfg");
                app.Dialog();
                app.EndClick(click);
                Assert.True(app.Ui(() => app.Get<Button>("button_save_cfg").Enabled));
            }
        }

        [Fact]
        public void A_block_with_a_wrong_head_or_sum_is_refused()
        {
            // The head goes in bytes 0–3 in the machine's byte order, read below as 78 56 34 12.
            // The two-byte sum at 254–255 is left zero, so the first read is refused and the box
            // stays empty.
            var block = new byte[256];
            BitConverter.GetBytes(0x12345678).CopyTo(block, 0);
            block[4] = 0xF0;                    // max feed 240, but the sum at 254 stays 0
            using (var bad = new FakePrinter(block))
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                app.Click("button_read_cfg");
                Assert.Equal(AppHost.Res("read_config_err"), app.Status);
                Assert.Equal("", app.Text("textBox_maxfeed"));

                // 0x78 + 0x56 + 0x34 + 0x12 + 0xF0 = 516 = 0x0204. Since + binds tighter than &,
                // byte 254 gets the low byte 0x04 and byte 255 the high byte 0x02.
                block[254] = 0x78 + 0x56 + 0x34 + 0x12 + 0xF0 & 0xFF;
                block[255] = (0x78 + 0x56 + 0x34 + 0x12 + 0xF0) >> 8;
                block[0] = 0x77;                // sum right, head wrong
                // Zeroing the count keeps only the save's traffic; FakePrinter counts each
                // received chunk as one command.
                bad.Commands = 0;
                app.Click("button_save_cfg");
                Assert.Equal(AppHost.Res("write_config_read_config_err"), app.Status);
                // The pause gives a write-back time to arrive before counting. A count of 1 means
                // only the read went out.
                Thread.Sleep(300);
                Assert.Equal(1, bad.Commands);  // the block was not written back
            }
        }
    }

    /// <summary>A printer on 127.0.0.1:9100 that answers every command with the same block.</summary>
    sealed class FakePrinter : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 9100);
        public int Commands;

        /// <summary>
        /// Accepting starts at once. Each connection gets its own background thread, which replies
        /// to every chunk with the whole answer until the peer closes or a socket error ends it.
        /// </summary>
        public FakePrinter(byte[] answer)
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var s = listener.AcceptSocket();
                        new Thread(() =>
                        {
                            var buf = new byte[4096];
                            try { while (s.Receive(buf) > 0) { Interlocked.Increment(ref Commands); s.Send(answer); } } catch (Exception) { }
                        }) { IsBackground = true }.Start();
                        // The count is reset on each new connection, after that connection's
                        // thread has started.
                        Interlocked.Exchange(ref Commands, 0);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stopping the listener makes AcceptSocket throw, which ends the accept loop. Threads of
        /// connections already open keep running until their sockets end.
        /// </summary>
        public void Dispose() => listener.Stop();
    }
}
