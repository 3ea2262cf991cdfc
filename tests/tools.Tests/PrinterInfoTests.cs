/*
 * Runs InfoSteps in factory mode through FactoryMode.Steps while PrinterStandIn runs. Afterwards
 * it checks the printer's log for the model write, the reset and the SN, brand and model save.
 * InfoSteps reads the info tab, writes a changed model and cutter, clears the form and reads back
 * to show that the values came from the printer. It then resets the printer to its defaults and
 * saves a new SN and name from the configuration tab.
 */
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class PrinterInfoTests
    {
        [Fact]
        public void Factory_mode_reads_writes_and_resets_the_printer_info()
        {
            using (var printer = new PrinterStandIn())
            {
                FactoryMode.Steps("PrinterInfoTests.InfoSteps");
                // WaitLog searches every line logged so far, so these checks hold even though
                // InfoSteps has already finished.
                printer.WaitLog("model=\"X1\"");
                printer.WaitLog("printer reset");
                printer.WaitLog("sn=\"SN42\" brand=\"Stand-in\" model=\"M2\"");
            }
        }

        public static void InfoSteps()
        {
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                Assert.Equal("tabPage_printer_inf", app.Ui(() => app.Get<TabControl>("Raster").SelectedTab.Name));

                app.Click("button_read_inf");
                Assert.Equal(AppHost.Res("read_info_ok"), app.Status);
                Assert.StartsWith("SN20260801000001", app.Text("textBox_sn"));
                Assert.StartsWith("TP80-STUB", app.Text("textBox_model"));
                Assert.True(app.Ui(() => app.Get<RadioButton>("radioButton_yes").Checked));

                app.SetText("textBox_model", "X1");
                app.Ui(() => app.Get<ComboBox>("comboBox_cutter").SelectedIndex = 1);
                app.Click("button_write_inf");
                Assert.Equal(AppHost.Res("write_info_ok"), app.Status);
                // Clearing empties the form only; the next read then shows that X1 and cutter
                // index 1 were stored at the printer.
                app.Click("button_clear_info");
                Assert.Equal("", app.Text("textBox_model"));
                Assert.Equal(-1, app.Ui(() => app.Get<ComboBox>("comboBox_cutter").SelectedIndex));
                app.Click("button_read_inf");
                Assert.StartsWith("X1", app.Text("textBox_model"));
                Assert.Equal(1, app.Ui(() => app.Get<ComboBox>("comboBox_cutter").SelectedIndex));

                // After reset the form is cleared, and the next read returns the printer's default
                // model.
                app.Click("button_printer_reset");
                Assert.Equal("", app.Text("textBox_model"));
                app.Click("button_read_inf");
                Assert.StartsWith("TP80-STUB", app.Text("textBox_model"));

                // the configuration tab's SN/name box: read with the configuration, saved into the info
                Assert.True(app.Ui(() => app.Get<GroupBox>("groupBox_tabpage_info").Enabled));
                app.Click("button_read_cfg");
                Assert.Equal("SN20260801000001", app.Text("textBox_printer_sn"));
                Assert.Equal("TP80-STUB", app.Text("textBox_printer_name"));
                app.SetText("textBox_printer_sn", "SN42");
                app.SetText("textBox_printer_name", "M2");
                // Saving the configuration also writes the SN and name into the info, which
                // produces the sn/brand/model line the outer test waits for.
                app.Click("button_save_cfg");
                Assert.Equal(AppHost.Res("write_info_ok"), app.Status);
            }
        }
    }
}
