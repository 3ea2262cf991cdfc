/*
 * Opens a bitmap for raster printing, prints it in each of the four modes, saves the command as
 * hex text and clears it. An 865-pixel-wide image is refused with a dialog and leaves the box
 * empty. Clearing also disables the print button.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class RasterTests
    {
        [Fact]
        public void Raster_image_is_opened_printed_in_each_mode_saved_and_cleared()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                var click = app.Pick("button_rastar_open", Files.Bmp("wide.bmp", 865, 8));
                Assert.Contains("Bitmap Width too large!", app.Dialog());
                app.EndClick(click);
                Assert.Equal("", app.Text("textBox_raster"));
                string image = Files.Bmp("raster.bmp", 100, 30);
                app.EndClick(app.Pick("button_rastar_open", image));
                Assert.Equal(image, app.Text("textBox_raster"));
                for (int m = 0; m < 4; m++)
                {
                    app.Ui(() => app.Get<ComboBox>("comboBox_raster_mode").SelectedIndex = m);
                    app.Click("button_rastar_print");
                    Assert.Equal("Send Image OK", app.Status);
                    // The 100 by 30 image goes out as 16 bytes per row times 30 rows, 480 bytes,
                    // in every mode.
                    printer.WaitLog("raster image m=" + m + " x=16 y=30 480 bytes");
                }
                // The save writes to the working directory; the old file is deleted so the read
                // sees this run's output.
                File.Delete("raster bit image.txt");
                click = app.ClickAsync("button_rastar_save");
                Assert.Contains("Image Save OK!", app.Dialog());
                app.EndClick(click);
                string hex = File.ReadAllText("raster bit image.txt");
                // The header carries mode 3, left over from the last loop pass, then 0x10 = 16 and
                // 0x1E = 30 as the low and high bytes of x and y.
                Assert.StartsWith("1D 76 30 03 10 00 1E 00 ", hex);
                // 8 header bytes plus 480 image bytes, each written as two hex digits and a space.
                Assert.Equal((8 + 480) * 3, hex.Length);
                app.Click("button_rastar_det");
                Assert.Equal("", app.Text("textBox_raster"));
                Assert.False(app.Ui(() => app.Get<Button>("button_rastar_print").Enabled));
            }
        }
    }
}
