using System.IO;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class BitmapTests
    {
        [Fact]
        public void Bitmaps_are_added_downloaded_and_printed()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                var list = app.Get<ListBox>("listBox_bitmap");
                // Pick's result is the pending click, ended with EndClick only after its dialog
                // has been read and closed. The colour file is refused with a message naming
                // monochrome and adds nothing to the list.
                var click = app.Pick("button_add", Files.Bmp("colour.bmp", 8, 8, 24));
                Assert.Contains("monochrome", app.Dialog());
                app.EndClick(click);
                // Five bitmaps, from 8×4 up to 40×20, fill the list. The assertions below show
                // that no sixth is offered until one is deleted.
                for (int i = 1; i <= 5; i++)
                    app.EndClick(app.Pick("button_add", Files.Bmp("bitmap" + i + ".bmp", 8 * i, 4 * i)));
                Assert.Equal(5, app.Ui(() => list.Items.Count));
                Assert.False(app.Ui(() => app.Get<Button>("button_add").Enabled));
                // Index 1 is bitmap2 (16×8), so bitmaps 1, 3, 4 and 5 remain for the download.
                app.Ui(() => list.SelectedIndex = 1);
                app.Click("button_delete");
                Assert.Equal(4, app.Ui(() => list.Items.Count));
                Assert.True(app.Ui(() => app.Get<Button>("button_add").Enabled));

                app.Click("button_bitmap_download");
                Assert.Equal("Send Picture OK", app.Status);
                // The expected figures fit the four sizes left. Bands are 8 rows (20 rows → 3). A
                // row is width/8 bytes rounded up to a multiple of 4 (40 px → 5 → 8). Bytes are
                // row × bands × 8, so 8 × 3 × 8 = 192.
                printer.WaitLog("nv bitmaps download n=4 [1: row 4 bytes, 1 bands, 32 bytes] [2: row 4 bytes, 2 bands, 64 bytes]"
                    + " [3: row 4 bytes, 2 bands, 64 bytes] [4: row 8 bytes, 3 bands, 192 bytes]");
                // Index 3 of the bitmap list and index 2 of the mode list are expected to arrive
                // as n=4 and m=2.
                app.Ui(() => { app.Get<ComboBox>("comboBox_bitmap").SelectedIndex = 3; app.Get<ComboBox>("comboBox_mode").SelectedIndex = 2; });
                app.Click("button_prn_bitmap");
                printer.WaitLog("nv bitmap print n=4 m=2");
            }
        }

        [Fact]
        public void Logo_is_opened_downloaded_saved_and_printed()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                // A 656×500 picture is refused, and the logo path stays empty, as checked below.
                var click = app.Pick("button_open_logo", Files.Bmp("big.bmp", 656, 500));
                Assert.Contains("Bitmap too large!", app.Dialog());
                app.EndClick(click);
                Assert.Equal("", app.Text("textBox_logo"));
                string logo = Files.Bmp("logo.bmp", 40, 20);
                app.EndClick(app.Pick("button_open_logo", logo));
                Assert.Equal(logo, app.Text("textBox_logo"));
                app.Click("button_logo_down");
                Assert.Equal("Send Logo OK", app.Status);
                // A 40×20 logo gives the same figures as the 40×20 bitmap in the first test.
                printer.WaitLog("logo download m=1 row 8 bytes, 3 bands, 192 bytes");
                File.Delete("logo.bin");
                click = app.ClickAsync("button_logo_save");
                Assert.Contains("Logo Save OK!", app.Dialog());
                app.EndClick(click);
                // The file was deleted before the save, so this length comes from that save: the
                // 192 logged bytes plus 7 more.
                Assert.Equal(7 + 192, new FileInfo("logo.bin").Length);
                app.Click("button_logo_prn");
                printer.WaitLog("logo print 01 00");
            }
        }

        [Fact]
        public void A_refused_logo_leaves_download_and_save_off()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                // A refusal for colour and then one for size must both leave download and save
                // disabled.
                var click = app.Pick("button_open_logo", Files.Bmp("colour.bmp", 8, 8, 24));
                Assert.Contains("monochrome", app.Dialog());
                app.EndClick(click);
                click = app.Pick("button_open_logo", Files.Bmp("big.bmp", 656, 500));
                Assert.Contains("Bitmap too large!", app.Dialog());
                app.EndClick(click);
                Assert.False(app.Ui(() => app.Get<Button>("button_logo_down").Enabled));
                Assert.False(app.Ui(() => app.Get<Button>("button_logo_save").Enabled));
            }
        }
    }
}
