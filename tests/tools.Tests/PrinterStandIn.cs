/*
 * Runs printer.exe from the test assembly's folder under mono as a child process and gathers its
 * stdout and stderr lines into one list. Tests wait on that list with WaitLog. The constructor
 * itself waits for the ready line, so a test can connect as soon as construction returns. Dispose
 * asks the process to stop with SIGTERM and kills it if it is still running after five seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace tools.Tests
{
    /// <summary>Starts the printer stand-in (stubs/printer) on 127.0.0.1:9100 and collects its log lines.</summary>
    public sealed class PrinterStandIn : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// Filled from the process's reader threads, so every access locks it.
        /// </summary>
        readonly List<string> lines = new List<string>();

        public PrinterStandIn(string pty = null, string options = "")
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(PrinterStandIn).Assembly.Location), "printer.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + options + (pty != null ? " --pty " + pty : ""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // With a pty the process reports "linked at", otherwise "listening on"; waiting here
            // keeps tests from connecting before it is ready.
            WaitLog(pty != null ? "linked at" : "listening on");
        }

        /// <summary>
        /// Returns a copy, so callers can enumerate it while lines keep arriving.
        /// </summary>
        public string[] Lines { get { lock (lines) return lines.ToArray(); } }

        /// <summary>Waits for a log line containing text and returns it.</summary>
        public string WaitLog(string text, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // All lines so far are searched, so a line from an earlier step also matches; the
                // last match is returned.
                string line = Lines.LastOrDefault(l => l.Contains(text));
                if (line != null) return line;
                // The log is checked before the exit test, so a line written just before the
                // process ended still counts.
                if (process.HasExited) break;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no log line with \"" + text + "\"; log:\n" + string.Join("\n", Lines));
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                // kill -TERM lets the process shut down by itself; Kill follows only if it is
                // still running after 5 s.
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                if (!process.WaitForExit(5000)) process.Kill();
            }
            process.WaitForExit();
        }
    }
}
