using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class ConnectionTests
    {
        /// <summary>Picks TCP, types 127.0.0.1 and connects to the printer stand-in.</summary>
        public static void ConnectTcp(AppHost app)
        {
            app.Ui(() => app.Get<RadioButton>("radioButton_tcp").Checked = true);
            app.SetText("textBox_ip1", "127");
            app.SetText("textBox_ip2", "0");
            app.SetText("textBox_ip3", "0");
            app.SetText("textBox_ip4", "1");
            app.Click("button_connect");
            Assert.Equal(AppHost.Res("label_connect_connect"), app.Text("label_connect"));
        }

        [Fact]
        public void Tcp_connects_disconnects_and_sees_the_printer_go()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                Assert.False(app.Ui(() => app.Get<Button>("button_read_cfg").Enabled));
                ConnectTcp(app);
                Assert.True(app.Ui(() => app.Get<Button>("button_read_cfg").Enabled));
                printer.WaitLog("tcp connection 2 opened");

                app.Click("button_connect");
                Assert.Equal(AppHost.Res("label_connect_disconnect"), app.Text("label_connect"));
                Assert.False(app.Ui(() => app.Get<Button>("button_read_cfg").Enabled));

                app.Click("button_connect");
                Assert.Equal(AppHost.Res("label_connect_connect"), app.Text("label_connect"));
                printer.Dispose();
                Assert.Contains(AppHost.Res("tcp_disconnect"), app.Dialog(ms: 15000));
                Assert.Equal(AppHost.Res("label_connect_disconnect"), app.Text("label_connect"));
            }
        }

        [Fact]
        public void Com_lists_the_port_on_drop_down_and_connects()
        {
            using (var app = new AppHost())
            {
                app.Ui(() => app.Get<RadioButton>("radioButton_com").Checked = true);
                using (var printer = new PrinterStandIn("/dev/ttyUSB9"))
                {
                    var port = app.Get<ComboBox>("comboBox_port");
                    app.Ui(() => typeof(ComboBox).GetMethod("OnDropDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(port, new object[] { System.EventArgs.Empty }));
                    Assert.Contains("/dev/ttyUSB9", app.Ui(() => port.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
                    app.Ui(() => { port.Text = "/dev/ttyUSB9"; app.Get<ComboBox>("comboBox_rate").Text = "115200"; });
                    app.Click("button_connect");
                    Assert.Equal(AppHost.Res("label_connect_connect"), app.Text("label_connect"));
                    app.Click("button_read_cfg");
                    Assert.Equal(AppHost.Res("read_config_ok"), app.Status);
                    app.Click("button_connect");
                    Assert.Equal(AppHost.Res("label_connect_disconnect"), app.Text("label_connect"));
                }
            }
        }

        [Fact]
        public void Tcp_with_an_empty_ip_box_is_refused()
        {
            using (var app = new AppHost())
            {
                app.Ui(() => app.Get<RadioButton>("radioButton_tcp").Checked = true);
                app.SetText("textBox_ip1", "127");
                app.SetText("textBox_ip2", "");
                var click = app.ClickAsync("button_connect");
                Assert.Contains(AppHost.Res("tcp_ip_error"), app.Dialog());
                app.EndClick(click);
                Assert.Equal(AppHost.Res("label_connect_disconnect"), app.Status);
            }
        }
    }
}
