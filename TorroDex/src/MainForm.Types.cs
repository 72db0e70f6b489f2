/*
 * Declares MainForm's private structs, enums and static locks, plus ThreadVideoWorks, which runs a
 * loop on its own thread. The loop calls the owner's DoVideoWork, sleeps 1 ms, and repeats until
 * RequestStopWork sets a volatile flag. The flag is tested only between calls, so a stop takes
 * effect after the current DoVideoWork returns. The static locks and the event belong to the
 * class, not to one form, so every MainForm instance shares them.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

using DorreBex;
using TelveTia;
using ZalvaTor;

namespace TorroDex
{
    public partial class MainForm : Form
    {
        #region - Struct -        
        private struct ST_LOGININFO
        {
            public string user;
            public string ipaddress;
            public int port;
        }

        private struct ST_ADDDEVICEPARAM
        {
            public int devicdeid;
            public GroupItemData groupdata;
            public GroupItemDataList grouplist;
        }

        private struct ST_VIDEOPARAM
        {
            public IntPtr streamhandle;
            public int state;
            public SYSTEMTIME time;
            public int pixelformat;
            public int width;
            public int height;
            public IntPtr buffer;
            public int size;
        }

        private struct ST_STARTPARAM
        {
            public ENUM_STARTMODE startmode;
            public string server;
            public int port;
            public string user;
            public string password;
        }
        #endregion
        
        #region - Enum -
        private enum ENUM_SEARCHMODE
        {
            NONE = 0,
            TIMELINE = 1,
            THUMBNAIL = 2
        };

        private enum ENUM_STARTMODE
        {
            NORMAL = 0,
            LOADFORCLIENT = 1,
        }
        #endregion
                
        #region - Members -        
        /// <summary>
        /// It starts unsignaled; each Set releases a single waiter and then resets on its own.
        /// </summary>
        private static AutoResetEvent m_waitHandle = new AutoResetEvent(false);
        private static object m_lockButton = new Object();
        /// <summary>
        /// Marked readonly so the lock target cannot be replaced while another thread holds it.
        /// </summary>
        private static readonly object m_objDeviceHandleLock = new object();
        private static readonly object m_objQueryDatesLock = new object();
        #endregion
    }

    /// <summary>
    /// Background worker that repeatedly calls the owner's DoVideoWork until a stop is requested.
    /// </summary>
    internal class ThreadVideoWorks
    {
        MainForm m_Owner;

        public ThreadVideoWorks(MainForm owner)
        {
            m_Owner = owner;
        }
        
        /// <summary>
        /// Volatile, so the loop sees a stop written by another thread instead of a cached false.
        /// </summary>
        private volatile bool m_bStopWork;

        public void RequestStopWork()
        {
            m_bStopWork = true;
        }

        // This method will be called when the thread is started. 
        public void DoWork()
        {
            // The try encloses the whole loop, so an interrupt during Sleep or DoVideoWork ends
            // the worker, not just one pass.
            try
            {
                while (!m_bStopWork)
                {
                    m_Owner.DoVideoWork();
                    // The 1 ms pause keeps the loop from spinning the CPU between calls.
                    Thread.Sleep(1);
                }
            }
            catch (ThreadInterruptedException e) { Console.WriteLine(e.Message); }
            Console.WriteLine("Terminated Thread *******************************  ");
        }
    }
}
