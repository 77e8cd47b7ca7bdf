using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rainbow_Configurator.Tests
{
    /// <summary>
    /// Runs a test's body in a process of its own started from the test output folder, so that
    /// the program finds its files where it looks for them (Application.StartupPath), as when it
    /// is started from its own folder. A test begins with "if (InProgram.Run(this)) return;".
    /// </summary>
    static class InProgram
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        private static bool inside;

        public static bool Inside
        {
            get { return inside; }
        }

        static int Main(string[] args)
        {
            inside = true;
            string[] name = args[0].Split(':');
            object test = Activator.CreateInstance(typeof(InProgram).Assembly.GetType(name[0]));
            try
            {
                Ui.Call(test, name[1]);
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return 1;
            }
            finally
            {
                (test as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// The seven lines of opt.inf beside the program, pointed at this machine.
        /// </summary>
        public static void WriteOptions(string iface = "lo", bool fwRuleCreated = true)
        {
            File.WriteAllLines(Path.Combine(Folder, "opt.inf"), new[] { "CC:C8:D7:02:02:00", "127.255.255.255", "1", "1.0.0", "", iface, fwRuleCreated.ToString() });
        }

        /// <summary>
        /// Inside: the main window shown, its Load run, as the program starts.
        /// </summary>
        public static frmMain Start(string iface = "lo")
        {
            WriteOptions(iface);
            var fm = new frmMain();
            fm.Show();
            return fm;
        }

        /// <summary>
        /// Inside: a search through the Search button, then the row picked as a click would.
        /// </summary>
        public static ListView Search(frmMain fm, int select = -1)
        {
            Ui.Call(fm, "btnSearch_Click");
            var list = Ui.Control<ListView>(fm, "lstElements");
            if (select >= 0)
                list.Items[select].Selected = true;
            return list;
        }

        public static bool Run(object test, Dictionary<string, string> env = null, bool units = false, [CallerMemberName] string method = null)
        {
            string output;
            return Run(test, out output, env, units, method);
        }

        /// <summary>
        /// Outside: runs the calling test in its own process, with the stand-in units on 127.0.0.2
        /// and 127.0.0.3 when asked, fails with its output when it fails, and returns true with
        /// the output of the test and the units. Inside that process: returns false, and the test
        /// goes on.
        /// </summary>
        public static bool Run(object test, out string output, Dictionary<string, string> env = null, bool units = false, [CallerMemberName] string method = null)
        {
            output = null;
            if (inside)
                return false;
            var start = new ProcessStartInfo("mono", "--debug \"" + Path.Combine(Folder, "RainbowConfigurator.Tests.exe") + "\" " + test.GetType().FullName + ":" + method);
            start.UseShellExecute = false;
            start.WorkingDirectory = Folder;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            // Nothing leaves the machine: the camera database update check goes to a closed
            // loopback port unless the test points it at the stand-in server.
            start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:9/";
            start.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(Folder, "libttyshim.so");
            foreach (var e in env ?? new Dictionary<string, string>())
                start.EnvironmentVariables[e.Key] = e.Value;
            Process unitsProcess = null;
            if (units)
            {
                unitsProcess = Process.Start(new ProcessStartInfo(Path.Combine(Folder, "rainbowfield"), "127.0.0.2 127.0.0.3")
                {
                    UseShellExecute = false,
                    WorkingDirectory = Folder,
                    RedirectStandardOutput = true
                });
                // Ready once both have printed their first line.
                unitsProcess.StandardOutput.ReadLine();
                unitsProcess.StandardOutput.ReadLine();
            }
            using (Process p = Process.Start(start))
            {
                var err = p.StandardError.ReadToEndAsync();
                var outText = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(180000))
                    p.Kill();
                p.WaitForExit();
                output = outText.Result + err.Result;
                if (unitsProcess != null)
                {
                    if (!unitsProcess.HasExited)
                        unitsProcess.Kill();
                    output += unitsProcess.StandardOutput.ReadToEnd();
                }
                Assert.True(p.ExitCode == 0, output);
            }
            return true;
        }
    }

    /// <summary>
    /// Answers the modal boxes a handler opens, one step each in turn, and keeps their texts.
    /// </summary>
    class Dialogs
    {
        public readonly List<string> Seen = new List<string>();
        private readonly Timer timer = new Timer { Interval = 200 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public Dialogs(params Action<Form>[] steps)
        {
            var next = new Queue<Action<Form>>(steps);
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && !answered.Contains(x));
                if (f == null || next.Count == 0)
                    return;
                answered.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                next.Dequeue()(f);
            };
            timer.Start();
        }

        /// <summary>
        /// A step that closes a box as its button would.
        /// </summary>
        public static Action<Form> Press(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        /// <summary>
        /// A step that picks a file in Mono's open-file box: its file name box, then Open.
        /// </summary>
        public static Action<Form> Open(string path)
        {
            return f =>
            {
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
        }

        /// <summary>
        /// A step that types into a dialog's text boxes, then presses its OK button.
        /// </summary>
        public static Action<Form> Type(params string[] fieldAndText)
        {
            return f =>
            {
                for (int i = 0; i < fieldAndText.Length; i += 2)
                    Ui.Control<Control>(f, fieldAndText[i]).Text = fieldAndText[i + 1];
                Ui.Call(f, "btnOK_Click");
            };
        }
    }
}
