using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tools.Tests
{
    /// <summary>Runs the program as Program.Main does, on its own UI thread, and reaches its controls.</summary>
    public sealed class AppHost : IDisposable
    {
        static readonly Assembly App = typeof(tools.Form1).Assembly;
        readonly Thread thread;
        public Form1 Form { get; private set; }
        /// <summary>What the program wrote to the console.</summary>
        public readonly System.IO.StringWriter Log = new System.IO.StringWriter();
        public Exception Crash { get; private set; }

        public AppHost()
        {
            Console.SetOut(Log);
            // Mono's file dialog falls back to the desktop folder and stops on a notice when it is missing
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            thread = new Thread(() =>
            {
                try { App.GetType("tools.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null); }
                catch (Exception ex) { Crash = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Mono shows the window before Form1_Load has run; Load ends by setting sys_op.port_open
            var sysOp = typeof(Form1).GetField("sys_op", BindingFlags.Instance | BindingFlags.NonPublic);
            var portOpen = sysOp.FieldType.GetField("port_open");
            Form = WaitFor(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible && f.IsHandleCreated
                && f.InvokeRequired && portOpen.GetValue(sysOp.GetValue(f)) != null), 30000);
            Ui(() => Application.DoEvents());
        }

        /// <summary>Runs f on the UI thread.</summary>
        public T Ui<T>(Func<T> f)
        {
            if (!Form.IsHandleCreated) throw new Exception("the window is gone; program log: " + Log);
            return (T)Form.Invoke(f);
        }
        public void Ui(Action a) => Form.Invoke(a);

        public T Get<T>(string name) where T : class =>
            (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);

        public string Text(string name) => Ui(() => (string)((dynamic)Get<object>(name)).Text);
        public void SetText(string name, string text) => Ui(() => { ((dynamic)Get<object>(name)).Text = text; });
        /// <summary>Clicks a button, first bringing up the tab page it stands on, as a user does.</summary>
        public void Click(string name) => Ui(() => Show(Get<Button>(name)).PerformClick());

        T Show<T>(T c) where T : Control
        {
            for (Control p = c; p != null; p = p.Parent)
                if (p is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            return c;
        }
        /// <summary>Clicks without waiting, for a click that opens a dialog; then use Dialog or EndClick.</summary>
        public IAsyncResult ClickAsync(string name) => Form.BeginInvoke(new Action(() => Show(Get<Button>(name)).PerformClick()));
        public void EndClick(IAsyncResult r) => Form.EndInvoke(r);

        /// <summary>Waits for a dialog over the main window (a message box, a file dialog), returns its
        /// caption and message, and closes it (or lets act fill and close it).</summary>
        public string Dialog(Action<Form> act = null, int ms = 10000)
        {
            Form d = WaitFor(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible), ms);
            return Ui(() =>
            {
                string message = string.Join(" ", d.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(d)).Where(v => !string.IsNullOrEmpty(v)));
                if (act != null) act(d); else d.Close();
                return d.Text + "|" + message;
            });
        }

        /// <summary>Types keys into an empty box as a user does (each key through the box's KeyPress
        /// handlers, kept unless one handles it) and returns its text.</summary>
        public string Type(string box, string keys) => Ui(() =>
        {
            var t = Get<TextBox>(box);
            t.Text = "";
            var onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char c in keys)
            {
                var e = new KeyPressEventArgs(c);
                onKeyPress.Invoke(t, new object[] { e });
                if (!e.Handled) { t.Text += c; t.SelectionStart = t.Text.Length; }   // the caret follows the typed key
            }
            return t.Text;
        });

        public string Status => Ui(() => Get<ToolStripStatusLabel>("StripStatus_info").Text);

        /// <summary>A string of the program's Properties/Resources in the current UI culture.</summary>
        public static string Res(string key) => new System.Resources.ResourceManager("tools.Properties.Resources", App).GetString(key);

        public T WaitFor<T>(Func<T> probe, int ms = 10000) where T : class
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (Crash != null) throw new Exception("program stopped", Crash);
                T v = probe();
                if (v != null) return v;
                Thread.Sleep(50);
            }
            throw new TimeoutException("waited " + ms + " ms; program log: " + Log);
        }

        public void Dispose()
        {
            try { Ui(() => Form.Close()); } catch (Exception) { }
            thread.Join(10000);
        }
    }

    [CollectionDefinition("program", DisableParallelization = true)]
    public class ProgramCollection { }
}
