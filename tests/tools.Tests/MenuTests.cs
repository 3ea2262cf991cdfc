/*
 * Drives the running program's menus and captions through AppHost. The English test sets the saved
 * DefaultLanguage setting and the thread's UI culture before AppHost starts the program, so the
 * form builds with English resources. It restores both in finally, because later tests in the
 * program collection start the program under the same settings. The factory test runs its steps
 * through FactoryMode.Steps by name. The About test posts its click so the test thread can handle
 * the modal dialog.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class MenuTests
    {
        [Fact]
        public void English_setting_shows_english_captions_list_words_and_status()
        {
            // Settings is reached by reflection on the program's assembly; DefaultLanguage is
            // changed here and put back in finally.
            var settings = typeof(Form1).Assembly.GetType("tools.Properties.Settings");
            object s = settings.GetProperty("Default").GetValue(null);
            var language = settings.GetProperty("DefaultLanguage");
            object saved = language.GetValue(s);
            var culture = Thread.CurrentThread.CurrentUICulture;
            language.SetValue(s, "en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                using (var printer = new PrinterStandIn())
                using (var app = new AppHost())
                {
                    Assert.Equal("Read configuration", app.Text("button_read_cfg"));
                    Assert.Equal("&Language", app.Ui(() => app.Get<ToolStripMenuItem>("languageToolStripMenuItem").Text));
                    Assert.Equal("France", app.Ui(() => app.Get<ComboBox>("comboBox_set_interchar").Items[1]));
                    // Before any connection the status bar already shows the English disconnected
                    // text.
                    Assert.Equal("Printer disconnected(_W)", app.Status);
                    ConnectionTests.ConnectTcp(app);
                    app.Click("button_read_cfg");
                    // Waiting for the printer's log line makes sure the read reached it before the
                    // status is checked.
                    printer.WaitLog("read parameters");
                    Assert.Equal("Read configuration: success", app.Status);
                }
            }
            finally
            {
                language.SetValue(s, saved);
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void Factory_start_keeps_the_info_tab_and_opens_sn_and_mac() => FactoryMode.Steps("MenuTests.FactorySteps");

        public static void FactorySteps()
        {
            using (var app = new AppHost())
            {
                Assert.EndsWith("(Factory)", app.Ui(() => app.Form.Text));
                var tabs = app.Get<TabControl>("Raster");
                Assert.Equal("tabPage_printer_inf", app.Ui(() => tabs.SelectedTab.Name));
                Assert.Equal(1, app.Ui(() => tabs.SelectedIndex));
                Assert.True(app.Ui(() => app.Get<GroupBox>("groupBox_tabpage_info").Enabled));
                Assert.False(app.Ui(() => app.Get<TextBox>("textBox_wifi_mac1").ReadOnly || app.Get<TextBox>("textBox_wifi_mac6").ReadOnly));
            }
        }

        [Fact]
        public void About_shows_title_and_version_and_exit_closes()
        {
            using (var app = new AppHost())
            {
                string version = null;
                // PerformClick opens a modal form, so it is posted with BeginInvoke; a blocking Ui
                // call would not return until the dialog closed.
                var click = app.Form.BeginInvoke(new Action(() => app.Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick()));
                string about = app.Dialog(d =>
                {
                    // labelVersion is a private field of the dialog, read by reflection before
                    // Close.
                    version = ((Label)d.GetType().GetField("labelVersion", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).Text;
                    d.Close();
                });
                // EndClick waits for the posted click to finish now that the dialog has closed.
                app.EndClick(click);
                Assert.StartsWith("About tools|", about);
                Assert.Equal("Version 1.0.0.0", version);

                app.Ui(() => app.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick());
                // The test ends only once the form is disposed.
                app.WaitFor(() => app.Form.IsDisposed ? "closed" : null);
            }
        }
    }
}
