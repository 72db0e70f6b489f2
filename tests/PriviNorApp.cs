using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorreBex;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// PriviNor's main window on an STA thread of its own, as its Main runs it, against the stand-ins; a timer
    /// hands every visible modal dialog (the login dialogs among them) to the test's answer.
    /// </summary>
    static class PriviNorApp
    {
        public static bool Until(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (done())
                    return true;
            }
            return false;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static object Field(PriviNor.MainForm main, string name)
        {
            return typeof(PriviNor.MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        // admin / admin to a login dialog, OK to any other dialog.
        public static void LogIn(Form form)
        {
            TelveTia.LoginForm login = form as TelveTia.LoginForm;
            if (login == null)
                form.DialogResult = DialogResult.OK;
            else
            {
                login.LoginNamePanel.Text = login.LoginPasswordPanel.Text = "admin";
                login.OKButton.PerformClick();
            }
        }

        public static void Run(Action<Form> answer, Action<PriviNor.MainForm> job)
        {
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList().ForEach(answer);
                        timer.Start();
                        using (PriviNor.MainForm main = new PriviNor.MainForm())
                        {
                            job(main);
                            main.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(120000));
            Assert.Null(error);
        }

        // A copy of stubs/vms-data.txt for the server stand-in (VMS_STANDIN_DATA) whose server version is the
        // program's (here the test host's): a shown main window closes itself on a version that doesn't match.
        public static string DataFile(string more = "")
        {
            string file = Path.GetTempFileName();
            string data = File.ReadAllText(Path.Combine(Utils.BaseDirectory, "..", "stubs", "vms-data.txt"));
            File.WriteAllText(file, data.Replace("\nserver 1.0.0.0", "\nserver " + Application.ProductVersion) + more);
            Environment.SetEnvironmentVariable("VMS_STANDIN_DATA", file);
            return file;
        }

        // The command line of a process folder of /proc.
        public static string[] CommandLine(string proc)
        {
            try { return File.ReadAllText(proc + "/cmdline").Split('\0'); }
            catch (Exception) { return new string[0]; }
        }

        // The /proc folder of a process that this test process started (its parent id, the fourth field of
        // /proc/<pid>/stat, is ours) and whose command line holds the text; null while there is none.
        public static string Child(string text)
        {
            string self = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
            return Directory.GetDirectories("/proc").FirstOrDefault(d =>
            {
                try
                {
                    string stat = File.ReadAllText(d + "/stat");
                    return stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] == self && string.Join(" ", CommandLine(d)).Contains(text);
                }
                catch (Exception) { return false; }
            });
        }
    }
}
