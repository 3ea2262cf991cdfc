using System.Diagnostics;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class FontTests
    {
        [Fact]
        public void Bin_and_yft_fonts_are_opened_and_downloaded()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                var click = app.Pick("button_open_font", Files.Font("bad.bin", 2500, false));
                Assert.Contains(AppHost.Res("font_file_invalid"), app.Dialog());
                app.EndClick(click);
                Assert.Equal("", app.Text("textBox_font"));
                string bin = Files.Font("font.bin", 2500);
                app.EndClick(app.Pick("button_open_font", bin));
                Assert.Equal(bin, app.Text("textBox_font"));
                app.Click("button_font_dw");
                Assert.Equal(AppHost.Res("font_download_ok"), app.Status);
                printer.WaitLog("font pack 2 count 452 ok");
                printer.WaitLog("font download end: 3 packs, 2500 bytes");

                string yft = Files.Font("font.yft", 3000);
                app.EndClick(app.Pick("button_open_font", yft));
                Assert.Equal(yft, app.Text("textBox_font"));
                app.Click("button_font_dw");
                Assert.Equal(AppHost.Res("font_download_ok"), app.Status);
                printer.WaitLog("font file (.yft) 3000 bytes, head \"FONT\", length field 2872: result 0");
            }
        }

        [Fact]
        public void A_read_only_font_is_downloaded()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                string bin = Files.Font("read-only.bin", 2500);
                Process.Start("chattr", "+i \"" + bin + "\"").WaitForExit();   // no writing, even as root
                try
                {
                    app.EndClick(app.Pick("button_open_font", bin));
                    app.Click("button_font_dw");
                    Assert.Equal(AppHost.Res("font_download_ok"), app.Status);
                }
                finally
                {
                    Process.Start("chattr", "-i \"" + bin + "\"").WaitForExit();
                }
            }
        }
    }
}
