using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;

namespace DorreBex
{
    /// <summary>
    /// The Windows calls the suite makes. Messages between the suite's programs go to user32; the
    /// rest is done by .NET itself.
    /// </summary>
    public static class Win32API
    {
        public const int WM_COPYDATA = 0x004A;
        public const int WM_USER_SHAREMESSAGE = LibShareMemory.WM_USER_SHAREMESSAGE;
        public const int WM_USER_SHOWEVENTDETAIL = LibShareMemory.WM_USER_SHOWEVENTDETAIL;
        public const int WM_USER_SETFAILVIEW = LibShareMemory.WM_USER_FAILSTARTSTREAM;
        public const uint SPI_GETWORKAREA = 0x0030;
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// dwData carries the ENUM_SHARECOMMAND number of a LibShareMemory.SendShareCommand.
        /// </summary>
        public enum ENUM_COPYDATASTRUCT
        {
            SNAPSHOTREADYNOTIFY = (int)ENUM_SHARECOMMAND.SHARECOMMAND_SNAPSHOTREADY,
            DOWNLOADREADYNOTIFY = (int)ENUM_SHARECOMMAND.SHARECOMMAND_DOWNLOADREADY,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        public static extern uint GetWindowModuleFileName(IntPtr hWnd, System.Text.StringBuilder lpszFileName, uint cchFileNameMax);

        [DllImport("user32.dll")]
        public static extern int PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public static int PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
        {
            return PostMessage(hWnd, Msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
        {
            return SendMessage(hWnd, Msg, (IntPtr)wParam, (IntPtr)lParam);
        }

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Brings the window of the running program processname to the front; false when it is not
        /// running.
        /// </summary>
        public static bool SetForegroundApplication(string processname)
        {
            IntPtr hWnd = Utils.FindWindowHandle(processname, "", "", "", 0);
            return hWnd != IntPtr.Zero && SetForegroundWindow(hWnd);
        }

        [DllImport("kernel32.dll")]
        public static extern void CopyMemory(IntPtr dest, IntPtr src, uint count);

        public static int GetTickCount()
        {
            return Environment.TickCount;
        }

        public static bool ReadFile(IntPtr hFile, IntPtr lpBuffer, int nNumberOfBytesToRead, out int lpNumberOfBytesRead, IntPtr lpOverlapped)
        {
            byte[] data = new byte[nNumberOfBytesToRead];
            using (FileStream stream = new FileStream(new SafeFileHandle(hFile, false), FileAccess.Read))
                lpNumberOfBytesRead = stream.Read(data, 0, nNumberOfBytesToRead);
            Marshal.Copy(data, 0, lpBuffer, lpNumberOfBytesRead);
            return true;
        }

        public static bool WriteFile(IntPtr hFile, IntPtr lpBuffer, int nNumberOfBytesToWrite, out int lpNumberOfBytesWritten, IntPtr lpOverlapped)
        {
            byte[] data = new byte[nNumberOfBytesToWrite];
            Marshal.Copy(lpBuffer, data, 0, nNumberOfBytesToWrite);
            using (FileStream stream = new FileStream(new SafeFileHandle(hFile, false), FileAccess.Write))
                stream.Write(data, 0, nNumberOfBytesToWrite);
            lpNumberOfBytesWritten = nNumberOfBytesToWrite;
            return true;
        }

        // Cursors stay referenced here, so the handles given out stay valid.
        private static List<Cursor> m_lstCursors = new List<Cursor>();

        /// <summary>
        /// IntPtr.Zero when the file is missing or not a cursor .NET can read.
        /// </summary>
        public static IntPtr LoadCursorFromFile(string path)
        {
            try
            {
                Cursor cursor = new Cursor(path);
                m_lstCursors.Add(cursor);
                return cursor.Handle;
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Only SPI_GETWORKAREA is asked for: the primary screen's area without the task bars.
        /// </summary>
        public static bool SystemParametersInfo(uint uiAction, uint uiParam, ref RECT pvParam, uint fWinIni)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            pvParam.left = area.Left;
            pvParam.top = area.Top;
            pvParam.right = area.Right;
            pvParam.bottom = area.Bottom;
            return true;
        }

        /// <summary>
        /// Only the topmost state is used: HWND_TOPMOST sets it on the form of hWnd, anything else
        /// clears it.
        /// </summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null) return false;
            form.TopMost = hWndInsertAfter == HWND_TOPMOST;
            return true;
        }
    }
}
