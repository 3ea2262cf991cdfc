/*
 * Opens program files through the file dialogs and downloads them to the printer over a serial
 * port. PrinterStandIn or SilentPty provides that port as a pseudo-terminal at /dev/ttyUSB9.
 * Files.Key gives the key file paths; one made with false as its third argument is refused with a
 * dialog and leaves its text box empty. Each download test waits for the printer's log of packs
 * and totals. The silent case checks the timeout status and that the USB buttons are enabled
 * again, and the USB test sends over TCP instead.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    [Collection("program")]
    public class ProgramTests
    {
        /// <summary>
        /// PrinterStandIn and SilentPty both link their pseudo-terminal at this path, and
        /// ConnectCom opens it.
        /// </summary>
        const string Pty = "/dev/ttyUSB9";

        /// <summary>Picks COM, the stand-in's port and 115200 baud, and connects.</summary>
        static void ConnectCom(AppHost app)
        {
            app.Ui(() => app.Get<RadioButton>("radioButton_com").Checked = true);
            app.Ui(() => { app.Get<ComboBox>("comboBox_port").Text = Pty; app.Get<ComboBox>("comboBox_rate").Text = "115200"; });
            app.Click("button_connect");
            Assert.Equal(AppHost.Res("label_connect_connect"), app.Text("label_connect"));
        }

        [Fact]
        public void Program_is_opened_and_updated_over_com_resending_a_pack_whose_ack_was_lost()
        {
            using (var printer = new PrinterStandIn(Pty, "--lose-ack 1"))
            using (var app = new AppHost())
            {
                ConnectCom(app);
                // The dialog for the invalid file is modal, so the click stays pending until
                // Dialog has read and closed it.
                var click = app.Pick("button_open_program", Files.Key("bad.key", 5000, false));
                Assert.Contains(AppHost.Res("program_file_invalid"), app.Dialog());
                app.EndClick(click);
                Assert.Equal("", app.Text("textBox_program"));
                string key = Files.Key("program.key", 5000);
                app.EndClick(app.Pick("button_open_program", key));
                Assert.Equal(key, app.Text("textBox_program"));
                app.Click("button_update");
                Assert.Equal("Program Download OK", app.Status);
                // --lose-ack 1 makes the printer drop the ack for pack 1, so the program sends
                // pack 1 again and the printer logs it as a repeat.
                printer.WaitLog("program pack 1 count 2048 ok (ack lost)");
                printer.WaitLog("program pack 1 count 2048 ok (repeat)");
                printer.WaitLog("program download end: 3 packs, 4958 bytes");
            }
        }

        [Fact]
        public void Factory_program_is_updated_after_the_handshake()
        {
            using (var printer = new PrinterStandIn(Pty))
            using (var app = new AppHost())
            {
                ConnectCom(app);
                string key = Files.Key("factory.key", 3000);
                app.EndClick(app.Pick("button_factory_program_open", key));
                Assert.Equal(key, app.Text("textBox_factory_program"));
                // A refused file clears the box that held the good path, so the good file is
                // picked again before the update.
                var click = app.Pick("button_factory_program_open", Files.Key("bad.key", 3000, false));
                Assert.Contains("Program file is invalid!", app.Dialog());
                app.EndClick(click);
                Assert.Equal("", app.Text("textBox_factory_program"));
                app.EndClick(app.Pick("button_factory_program_open", key));
                app.Click("button_factory_update");
                Assert.Equal("Program Download OK", app.Status);
                printer.WaitLog("factory program handshake: answered CCCC");
                printer.WaitLog("program download end: 2 packs, 2958 bytes");
            }
        }

        /// <summary>The stand-in's pseudo-terminal at the port path with no printer behind it: it takes
        /// what the program writes and answers nothing.</summary>
        sealed class SilentPty : IDisposable
        {
            /// <summary>
            /// PtyLink is looked up by name in the printer assembly; true makes a missing type
            /// throw at once.
            /// </summary>
            static readonly Type Link = Type.GetType("PrinterStandIn.PtyLink, printer", true);
            readonly Thread reader;
            volatile bool open = true;

            public SilentPty()
            {
                // A PtyLink is created at the port path, and its Read method is bound as a
                // delegate so the loop calls it without reflection.
                var read = (Func<byte[], int, int>)Delegate.CreateDelegate(typeof(Func<byte[], int, int>), Activator.CreateInstance(Link, Pty), "Read");
                // Everything read is thrown away; as a background thread it cannot keep the test
                // process alive.
                reader = new Thread(() => { var chunk = new byte[4096]; while (open) read(chunk, 50); }) { IsBackground = true };
                reader.Start();
            }

            public void Dispose()
            {
                open = false;
                // Join comes before Unlink so that no Read is running while the link is removed.
                reader.Join();
                Link.GetMethod("Unlink").Invoke(null, new object[] { Pty });
            }
        }

        [Fact]
        public void Factory_program_handshake_without_answer_times_out_and_gives_back_the_usb_buttons()
        {
            using (new SilentPty())
            using (var app = new AppHost())
            {
                ConnectCom(app);
                app.EndClick(app.Pick("button_factory_program_open", Files.Key("factory.key", 3000)));
                app.Click("button_factory_update");
                // With no answer to the handshake, the download gives up with this status.
                Assert.Equal("Factory Program Timeout,Download ERROR", app.Status);
                Assert.True(app.Ui(() => app.Get<Button>("button_usb_program").Enabled));
                Assert.True(app.Ui(() => app.Get<Button>("button_usb_update").Enabled));
            }
        }

        [Fact]
        public void Usb_update_sends_a_key_raw_and_checks_a_ufw()
        {
            using (var printer = new PrinterStandIn(null, "--jobs " + Files.Dir))
            using (var app = new AppHost())
            {
                ConnectionTests.ConnectTcp(app);
                string key = Files.Key("usb.key", 3000);
                app.EndClick(app.Pick("button_usb_program", key));
                Assert.Equal(key, app.Text("textBox_usb"));
                app.Click("button_usb_update");
                Assert.Equal(AppHost.Res("send_file_ok"), app.Status);
                printer.WaitLog("print job 3000 bytes saved");
                Assert.Equal(File.ReadAllBytes(key), File.ReadAllBytes(Path.Combine(Files.Dir, "job-0001.bin")));

                // a .ufw is checked by the upgrade library; it is sent through the chip in mass-storage mode only
                string ufw = Path.Combine(Files.Dir, "image.ufw");
                // 512 zero bytes only need to be accepted by the picker; nothing is sent here.
                File.WriteAllBytes(ufw, new byte[512]);
                app.EndClick(app.Pick("button_usb_program", ufw));
                Assert.Equal(ufw, app.Text("textBox_usb"));
            }
        }
    }
}
