/*
 * Starts the application through AppHost with no printer connected and checks its opening state:
 * the version suffix of the window title, the disconnected status text, the tab list without the
 * printer information tab, and a running status-bar clock.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class StartTests
    {
        [Fact]
        public void Main_window_opens_disconnected_without_the_printer_info_tab()
        {
            using (var app = new AppHost())
            {
                Assert.Matches(@" V1\.0\.\d{8}$", app.Ui(() => app.Form.Text));
                Assert.Equal(AppHost.Res("label_connect_disconnect"), app.Status);
                var pages = app.Ui(() => app.Get<TabControl>("Raster").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray());
                Assert.Equal(9, pages.Length);
                Assert.Equal("tabPage_config", pages[0]);
                Assert.DoesNotContain("tabPage_printer_inf", pages);
                string clock = app.Text("StripStatus_date");
                // The pause is longer than a second, so a clock that updates each second must show
                // a different text afterwards.
                System.Threading.Thread.Sleep(1500);
                Assert.NotEqual(clock, app.Text("StripStatus_date"));
            }
        }
    }
}
