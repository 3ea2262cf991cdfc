/*
 * Sends prints and files to PrinterStandIn over TCP and checks that each arrived by waiting for
 * its log line. With --jobs, the printer process saves each raw job as a numbered file in
 * Files.Dir, so the file test can compare bytes. An 8 MiB file must be refused without any job
 * reaching the printer. The dump test picks its folder through the folder browser dialog and reads
 * two dump files into it. It then deletes them on the printer and enters dump mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class PrintTestTests
    {
        [Fact]
        public void Test_prints_and_factory_tests_are_sent()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                // The two arrays are paired by index: buttons[i] must produce logs[i], so adding a
                // button means adding its log text at the same position.
                string[] buttons = { "button_testpage", "button_fontcrc", "button_label_calibration", "button_black", "button_max_width", "button_module", "button_ratio_12_5" };
                string[] logs = { "test page", "font crc print", "label calibration 00", "black level", "max width", "module", "ratio 12.5" };
                for (int i = 0; i < buttons.Length; i++)
                {
                    app.Click(buttons[i]);
                    printer.WaitLog(logs[i]);
                }
            }
        }

        [Fact]
        public void A_file_is_sent_raw()
        {
            using (var printer = new PrinterStandIn(null, "--jobs " + Files.Dir))
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                string file = Path.Combine(Files.Dir, "receipt.txt");
                // 17 characters per line times 10 lines is 170 bytes, the size the printer logs
                // for the job.
                File.WriteAllText(file, string.Concat(Enumerable.Repeat("Hello, printer!\r\n", 10)));
                // Pick answers the file dialog the button opens with this path.
                app.EndClick(app.Pick("button_openfile", file));
                Assert.Equal(file, app.Text("textBox_sendfile"));
                app.Click("button_sendfile");
                Assert.Equal("Send file OK", app.Status);
                printer.WaitLog("print job 170 bytes saved");
                // job-0001.bin is the first saved job and must equal the file byte for byte, so
                // nothing may be added or converted on the way.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(Files.Dir, "job-0001.bin")));
            }
        }

        [Fact]
        public void A_file_of_the_buffer_size_is_refused_not_sent()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                string file = Path.Combine(Files.Dir, "big.bin");
                // 8 MiB of zeros, refused by size before any byte is sent.
                File.WriteAllBytes(file, new byte[8 * 1024 * 1024]);
                app.SetText("textBox_sendfile", file);
                app.Click("button_sendfile");
                Assert.Equal("The Send file is too large", app.Status);
                // The pause gives any wrongly sent job time to show up in the log before the check
                // that none did.
                System.Threading.Thread.Sleep(1000);
                Assert.DoesNotContain(printer.Lines, l => l.StartsWith("print job"));
            }
        }

        [Fact]
        public void Dump_files_are_read_into_a_folder_deleted_and_dump_mode_entered()
        {
            using (var printer = new PrinterStandIn())
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                // the folder browser starts at the desktop; the dump folder is picked under Personal (home)
                string dir = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "tools-tests-dumps")).FullName;
                foreach (string f in Directory.GetFiles(dir))
                    File.Delete(f);
                var click = app.ClickAsync("button_select_path");
                app.Dialog(f =>
                {
                    var tree = f.Controls.OfType<TreeView>().First();
                    // Personal is looked up under the first root node and expanded so its child
                    // nodes exist before the folder is selected.
                    TreeNode home = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                    home.Expand();
                    tree.SelectedNode = home.Nodes.Cast<TreeNode>().First(n => n.Text == "tools-tests-dumps");
                    f.AcceptButton.PerformClick();
                });
                app.EndClick(click);
                Assert.Equal(dir, app.Text("textBox_save_path"));
                app.Click("button_dump_file_read");
                Assert.Equal("2", app.Text("textBox_file_num"));
                printer.WaitLog("dump read 2 -> 64 bytes");
                // Sorting by name puts dump file 1 first; its text is checked, and the second file
                // is checked by its 64-byte size.
                var files = Directory.GetFiles(dir, "dump_file*_*.dat").OrderBy(f => f).ToArray();
                Assert.Equal(2, files.Length);
                Assert.Equal("dump file 1: stand-in receipt\r\n", File.ReadAllText(files[0]));
                Assert.Equal(64, new FileInfo(files[1]).Length);
                app.Click("button_del_dump");
                printer.WaitLog("dump delete: 2 files deleted");
                app.Click("button_into_dump_mode");
                printer.WaitLog("dump mode 1");
                // The folder lies under home rather than Files.Dir, so it is removed here.
                Directory.Delete(dir, true);
            }
        }
    }
}
