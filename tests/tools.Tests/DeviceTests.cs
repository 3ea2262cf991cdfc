using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class DeviceTests
    {
        static string[] Items(AppHost app, string combo) => app.Ui(() => app.Get<ComboBox>(combo).Items.Cast<object>().Select(i => i.ToString()).ToArray());

        [Fact]
        public void Usb_list_refreshes_on_drop_down()
        {
            using (var app = new AppHost())
            {
                app.Ui(() => app.Get<RadioButton>("radioButton_usb").Checked = true);
                var list = app.Get<ComboBox>("comboBox_usbenum");
                app.Ui(() => typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty }));
                // no USB printer is attached to this machine: the list is empty and Connect stays off
                Assert.Equal(NativeIOCSharp.NativeIOHelper.EnumUsb()?.Length ?? 0, Items(app, "comboBox_usbenum").Length);
                Assert.Equal(Items(app, "comboBox_usbenum").Length > 0, app.Ui(() => app.Get<Button>("button_connect").Enabled));
            }
        }

        [Fact]
        public void Device_change_closes_a_com_port_that_went_away()
        {
            using (var app = new AppHost())
            {
                app.Ui(() => app.Get<RadioButton>("radioButton_com").Checked = true);
                using (var printer = new PrinterStandIn("/dev/ttyUSB9"))
                {
                    app.Ui(() => { app.Get<ComboBox>("comboBox_port").Text = "/dev/ttyUSB9"; app.Get<ComboBox>("comboBox_rate").Text = "115200"; });
                    app.Click("button_connect");
                    Assert.Equal(AppHost.Res("label_connect_connect"), app.Text("label_connect"));
                }
                // the port is gone; Windows would now send WM_DEVICECHANGE / DBT_DEVICEREMOVECOMPLETE
                IntPtr hdr = Marshal.AllocHGlobal(12);
                Marshal.WriteInt32(hdr, 0, 12);
                Marshal.WriteInt32(hdr, 4, 3);   // DBT_DEVTYP_PORT
                Marshal.WriteInt32(hdr, 8, 0);
                app.Ui(() =>
                {
                    var m = Message.Create(app.Form.Handle, 0x0219, (IntPtr)0x8004, hdr);
                    typeof(Form1).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, new object[] { m });
                });
                Marshal.FreeHGlobal(hdr);
                Assert.Equal(AppHost.Res("label_connect_disconnect"), app.Text("label_connect"));
                Assert.DoesNotContain("/dev/ttyUSB9", Items(app, "comboBox_port"));
            }
        }
    }
}
