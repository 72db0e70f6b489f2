/*
 * Starts an external program, waits for its main window, and lets the host embed that window under
 * a parent handle and later release it, using the user32 calls declared here. Load must run first:
 * it records the process, the window handle and the window's original style, which Atatch, Resize
 * and Detatch then use. Detatch restores the recorded style, and Dispose ends the process if it is
 * still running.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace DorreBex
{
    public class HostApplication : IDisposable
    {
        /// <summary>
        /// Win32 style and positioning values. The code below uses GWL_STYLE and WS_VISIBLE.
        /// </summary>
        private const int SWP_NOOWNERZORDER = 0x200;
        private const int SWP_NOREDRAW = 0x8;
        private const int SWP_NOZORDER = 0x4;
        private const int SWP_SHOWWINDOW = 0x0040;

        private const int WS_EX_MDICHILD = 0x40;
        private const int SWP_FRAMECHANGED = 0x0020;
        private const int SWP_NOACTIVATE = 0x0010;
        private const int SWP_ASYNCWINDOWPOS = 0x4000;

        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOSIZE = 0x0001;
        private const int GWL_STYLE = (-16);
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CHILD = 0x40000000;

        [DllImport("user32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern long GetWindowThreadProcessId(long hWnd, long lpdwProcessId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongA", SetLastError = true)]
        private static extern long GetWindowLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLongA(
         [In()] IntPtr hWnd,         // window handle
         int nIndex,                 // offset of value to set
         int dwNewLong               // new value
         );

        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetWindowPos(IntPtr hwnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        /// <summary>
        /// _iscreated is set at the start of the first Load, even if that Load fails. Later calls
        /// then return true without starting anything, and _appWin stays zero.
        /// </summary>
        bool _iscreated;
        bool _isdisposed;
        IntPtr _appWin;
        Process _childp;

        /// <summary>
        /// Captured at the end of a successful Load and written back by Detatch.
        /// </summary>
        long _originalstyle;

        /// <summary>
        /// 嵌入執行
        /// </summary>
        public bool Load(string exenname, string parameter = "")
        {
            if (!_iscreated)
            {
                _iscreated = true;
                _appWin = IntPtr.Zero;
                try
                {
                    // The working directory is the executable's own folder. WaitForInputIdle
                    // throws for a process without a message loop, and the catch below turns that
                    // into false.
                    ProcessStartInfo startinfo = new ProcessStartInfo(exenname);
                    startinfo.WorkingDirectory = Path.GetDirectoryName(exenname);
                    startinfo.Arguments = parameter;
                    _childp = System.Diagnostics.Process.Start(startinfo);
                    _childp.WaitForInputIdle();

                    // Polls until the process reports a main window; a process that ends first, or
                    // shows none within 10 seconds, fails the load.
                    DateTime deadline = DateTime.Now.AddSeconds(10);
                    while (_childp.MainWindowHandle == IntPtr.Zero)
                    {
                        if (_childp.HasExited || DateTime.Now > deadline)
                            return false;
                        System.Threading.Thread.Sleep(1);
                    }
                    _appWin = _childp.MainWindowHandle;
                }
                catch (Exception)
                {
                    return false;
                }
                // Reached only when a main window was found, so the style is always read from a
                // real handle.
                _originalstyle = GetWindowLong(_appWin, GWL_STYLE);
            }
            return true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_isdisposed)
            {
                // Cleanup runs only on an explicit Dispose. A process from a Load that failed
                // after starting is also ended here.
                if (disposing)
                {
                    if (_iscreated)
                    {
                        // Acts while the started process is still running, with or without a window.
                        if (_childp != null && !_childp.HasExited)
                        {
                            // Posts message 2 to the window, if any, waits up to 300 ms for the process
                            // to end, then kills it.
                            if (_appWin != IntPtr.Zero)
                                Win32API.PostMessage(_appWin, 2u, 0, 0);
                            if (!_childp.WaitForExit(300))
                                _childp.Kill();
                            
                            _appWin = IntPtr.Zero;
                        }
                    }
                }

                _isdisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Nothing is left for a finalizer to do after Dispose(true).
            GC.SuppressFinalize(this);
        }

        public void Resize(int width, int height)
        {
            // Places the window at 0,0 in the parent's client area with the given size and
            // repaints it. Before a window is known, this does nothing.
            if (_appWin != IntPtr.Zero)
                MoveWindow(_appWin, 0, 0, width, height, true);
        }


        /// <summary>
        /// 嵌入主程式內
        /// </summary>
        public void Atatch(IntPtr parenthandle, int width, int height)
        {
            if (_appWin == IntPtr.Zero)
                return;

            SetParent(_appWin, parenthandle);
            // Replaces the whole style with WS_VISIBLE alone, which drops the frame and caption
            // bits. The window is then sized to fill the given area.
            SetWindowLongA(_appWin, GWL_STYLE, WS_VISIBLE);

            Resize(width, height);
        }

        /// <summary>
        /// 取消嵌入的程式
        /// </summary>
        public void Detatch()
        {
            if (_appWin == IntPtr.Zero)
                return;

            // A zero parent makes the window top-level again, and the style saved by Load is
            // restored.
            SetParent(_appWin, IntPtr.Zero);
            SetWindowLongA(_appWin, GWL_STYLE, (int)_originalstyle);
        }
    }
}
