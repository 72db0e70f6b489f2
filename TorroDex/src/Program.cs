using System;
using System.Windows.Forms;

namespace TorroDex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. MainForm reads its start switches
        /// (/s server, /p port, /u user, /x password) from the command line itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
