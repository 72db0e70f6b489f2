/*
 * Runs the application as a single instance. A named mutex, keyed by the assembly's GUID
 * attribute, decides whether this process shows MainForm. If another process holds the mutex, it
 * reports that and broadcasts WM_SHOWME instead.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using DorreBex;

namespace SnapshotSaver
{
    static class Program
    {
        /// <summary>
        /// The assembly must carry a GuidAttribute, and its value names the mutex shared across
        /// processes.
        /// </summary>
        static GuidAttribute attribute = (GuidAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), true)[0];
        static System.Threading.Mutex mutex = new System.Threading.Mutex(true, attribute.Value);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // With a zero timeout this returns at once, and it is true only in the process
                // that owns the mutex.
                if (mutex.WaitOne(TimeSpan.Zero, true))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                    // Released only after the form closes, so the name stays held while the window
                    // is open.
                    mutex.ReleaseMutex();
                }
                else
                {
                    MessageBox.Show(string.Format("{0} is already running.", Application.ProductName), "Application", MessageBoxButtons.OK);
                    // The message id matches in every process because each one registers the same
                    // name.
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                }
            }
            finally
            {
                // Runs on both paths, so the handle is closed whether or not this process ran the
                // form.
                if (mutex != null)
                {
                    mutex.Close();
                    mutex = null;
                }
            }
        }
    }
}
