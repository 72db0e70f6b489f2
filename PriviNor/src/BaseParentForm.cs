/*
 * Base window that records its last non-minimized position, size and window state, and offers
 * empty hooks for profiles, views and skins that subclasses override. Load and ResizeEnd store
 * LastLocation and LastSize. SizeChanged stores the last state that is not Minimized. ActivateEx
 * uses that state to restore a minimized window before raising it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;

namespace PriviNor
{
    public partial class BaseParentForm : Form
    {
        const uint TOPMOST_FLAGS = 0x0013; // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE
        /// <summary>
        /// The enum default is Normal, so a window that never changed state is restored to Normal.
        /// </summary>
        FormWindowState m_LastState;
        #region public properties
        public Point LastLocation { get; set; } = new Point();
        public Size LastSize { get; set; } = new Size();
        public bool ProfileReady { get; set; } = false;
        #endregion

        public BaseParentForm()
        {
            InitializeComponent();
        }

        private void BaseParentForm_ResizeEnd(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                this.LastLocation = this.Location;
                this.LastSize = this.Size;
                Console.WriteLine("BaseParentForm_ResizeEnd {0}, {1}", LastLocation.X, LastLocation.Y);
            }
        }

        private void BaseParentForm_Load(object sender, EventArgs e)
        {
            this.LastLocation = this.Location;
            this.LastSize = this.Size;
            Console.WriteLine("BaseParentForm_Load : Name = {0}, Location = {1}, {2}", this.Text, Location.X, Location.Y);
        }

        public void ActivateEx()
        {
            // Invoke runs the body on the form's UI thread, so ActivateEx can be called from
            // another thread once the window handle exists.
            this.Invoke((Action)(() =>
            {

                if(this.WindowState == FormWindowState.Minimized)
                    this.WindowState = m_LastState;
                // Making the window topmost and then not topmost raises it above other windows
                // without leaving it pinned on top.
                Win32API.SetWindowPos(Handle, Win32API.HWND_TOPMOST, 0, 0, 0, 0, TOPMOST_FLAGS);
                Win32API.SetWindowPos(Handle, Win32API.HWND_NOTOPMOST, 0, 0, 0, 0, TOPMOST_FLAGS);
            }));
        }

        private void BaseParentForm_SizeChanged(object sender, EventArgs e)
        {
            if (m_LastState == WindowState)
                return;

            // Minimizing is not recorded, so m_LastState keeps the state to return to when
            // ActivateEx restores the window.
            if (WindowState != FormWindowState.Minimized)
            {
                m_LastState = WindowState;
            }
        }

        public virtual void LoadUserViewProfiles() { }
        public virtual bool LoadProfile(string strProfile = "")
        {
            // The base version only unloads and reports that no profile was loaded.
            UnloadProfile();
            return false;
        }

        public virtual void UnloadProfile()
        {
        }
        public virtual void NotifyChangeDefaultView(string strTitle, ViewContainer vsView) { }
        public virtual bool DeleteView(ViewContainer vc, bool bForce) { return false; }
        public virtual void OnChangeViewLayer(ViewContainer vc, int index, int ratiomode = 0, int switchinterval = -1) { }
        public virtual void RefreshTitle() { }
        public virtual void ApplySkin() { }
    }
}
