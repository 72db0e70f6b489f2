using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Configs;
using DorreBex.Resources;
using LibXmlDatabase;

namespace SnapshotSaver
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Largest gap, in pixels, that OnResizeEnd closes by snapping the window to a working-area
        /// edge.
        /// </summary>
        private const int SnapDist = 130;
        /// <summary>
        /// Fading stops once Left reaches minus this width. Left is then set to -125, so a window
        /// 130 pixels wide keeps 5 pixels on screen.
        /// </summary>
        private const int BasicWidth = 130;
        /// <summary>
        /// Height given to every item panel, and also the distance each up or down click scrolls
        /// flMainLayer.
        /// </summary>
        private const int PanelHeight = 127;
        /// <summary>
        /// File name looked for under the ProgramData configs folder by ReadPlayerInfo and
        /// WritePlayerInfo.
        /// </summary>
        private const string CONST_PLAYERSETTING = "players.xml";

        /// <summary>
        /// XML text of the player table. ReadPlayerInfo fills it, and WritePlayerInfo edits it and
        /// reloads it after saving. It stays empty when the file cannot be loaded.
        /// </summary>
        public string m_strPlayerXmlData = "";
        public string m_strDahuaPlayer = "";
        public string m_strNuuoPlayer = "";
        public string DahuaPlayer
        {
            get
            {
                return m_strDahuaPlayer;
            }
        }
        public string NuuoPlayer
        {
            get
            {
                return m_strNuuoPlayer;
            }
        }

        /// <summary>
        /// Mark shown on download panels. It stays null if LoadImages fails before reaching it.
        /// </summary>
        Image m_imgDownloadMark;
        private ImageList m_ilMain = new ImageList();
        private ConfSetting m_confSetting = new ConfSetting();
        private SkinData m_SkinData = new SkinData();

        private void ShowMe()
        {
            // Restoring a minimized window comes first, because raising it would otherwise leave
            // nothing visible.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // get our current "TopMost" value
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was
            TopMost = top;
        }

        public MainForm()
        {
            // The resource culture is taken from the configured language before the designer
            // controls are built.
            DALBENOAppString.Culture = new CultureInfo(new DorreBex.Data.LanguageTypeData{Value = m_confSetting.ConfigSettingValue.languagetype}.ValueExtraString);
            InitializeComponent();
            Utils.CraeteBasicDirectories();
            LoadImages();
            flMainLayer.Location = new Point(0, 0);
            btDown.Enabled = true;
            btUp.Enabled = true;
            ReadPlayerInfo();

            // Colours are applied after InitializeComponent, because ApplySkin sets them on the
            // designer's controls.
            ApplySkin();
        }

        private void ApplySkin()
        {
            // m_confSetting.Initialize runs on every call, before skintype is read, so a repeated
            // call works from the current settings.
            m_confSetting.Initialize();
            m_SkinData.LoadTheme((ENUM_SKINTYPE)m_confSetting.ConfigSettingValue.skintype);
            Color backColor = m_SkinData.SnapSaverBackColor;
            pnMainPanel.BackColor = flMainLayer.BackColor = this.BackColor = backColor;
            backColor = m_SkinData.SnapSaverButtonBackColor;
            btUp.BackColor = btDown.BackColor = backColor;
        }

        private void LoadImages()
        {
            // The images\snapsaver folder is preferred, and plain images is used when it does not
            // exist.
            string strPath = Utils.BaseDirectory + "\\images\\snapsaver\\";
            if (!Utils.CheckFolderExist(strPath, false))
            {
                strPath = Utils.BaseDirectory + "\\images\\";
            }
            strPath = strPath.Replace('\\', System.IO.Path.DirectorySeparatorChar); // Image.FromFile takes the path as the system writes it

            // Any load failure is only logged, which leaves every later step undone. A missing
            // move-down file, for instance, leaves both ImageKeys unset and m_imgDownloadMark
            // null.
            try
            {
                m_ilMain.ColorDepth = ColorDepth.Depth32Bit;
                m_ilMain.Images.Add(Constants.strMoveUp, Image.FromFile(strPath + Constants.strMoveUp + ".png"));
                m_ilMain.Images.Add(Constants.strMoveDown, Image.FromFile(strPath + Constants.strMoveDown + ".png"));
                btUp.ImageList = m_ilMain;
                btDown.ImageList = m_ilMain;
                btUp.ImageKey = Constants.strMoveUp;
                btDown.ImageKey = Constants.strMoveDown;

                m_imgDownloadMark = Image.FromFile(strPath + Constants.strBackup + ".png");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when pos lies past edge by 1 to SnapDist pixels. With the edge at 0, Left
        /// 100 snaps; Left 200 and Left -5 do not.
        /// </summary>
        private bool DoSnap(int pos, int edge)
        {
            int dist = pos - edge;
            return (dist > 0) && (dist <= SnapDist);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);

            Screen scr = Screen.FromPoint(Location);

            if (DoSnap(Left, scr.WorkingArea.Left))
                Left = scr.WorkingArea.Left;

            if (DoSnap(Top, scr.WorkingArea.Top))
                Top = scr.WorkingArea.Top;

            // For the right and bottom edges the arguments are swapped, so dist is the gap between
            // the window edge and the working-area edge. Setting Left or Top then puts the window
            // flush against that edge.
            if (DoSnap(scr.WorkingArea.Right, Right))
                Left = scr.WorkingArea.Right - Width;

            if (DoSnap(scr.WorkingArea.Bottom, Bottom))
                Top = scr.WorkingArea.Bottom - Height;
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            Console.WriteLine("MainForm_Deactivate");
            // The window only slides away on deactivation while the idle timer is running, so the
            // delete dialog does not start a fade.
            if (tmIdle.Enabled)
            {
                tmFading.Enabled = true;
            }
        }

        private void tmFading_Tick(object sender, EventArgs e)
        {
            // Each tick moves the window 10 pixels left. Starting from 0, the 13th tick reaches
            // -130, which meets -BasicWidth; Left becomes -125 and the timer stops.
            int left = this.Left;
            left -= 10;
            if (left <= -BasicWidth)
            {
                left = -125;
                tmFading.Enabled = false;
            }
            this.Left = left;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Screen scr = Screen.FromPoint(Location);
            // The window is pinned to the top-left corner and stretched to the full working-area
            // height of its screen.
            this.Top = this.Left = 0;
            this.Height = scr.WorkingArea.Height;
        }

        private void MainForm_MouseEnter(object sender, EventArgs e)
        {
            Console.WriteLine("MainForm_MouseEnter");
            RestorePosition();
        }

        private void MainForm_MouseLeave(object sender, EventArgs e)
        {
            Console.WriteLine("MainForm_MouseLeave");
        }

        private void flMainLayer_MouseEnter(object sender, EventArgs e)
        {
            Console.WriteLine("flMainLayer_MouseEnter");
        }

        private void flMainLayer_MouseLeave(object sender, EventArgs e)
        {
            Console.WriteLine("flMainLayer_MouseLeave");
        }

        private void RestorePosition()
        {
            // Fading is stopped first, so a pending tick cannot move the window off again right
            // after Left is reset.
            tmFading.Enabled = false;
            this.Left = 0;
        }

        private void EnableIdleTimer(bool enable)
        {
            // Turning the idle timer off also brings the window back. The delete handler relies on
            // this to keep the window in place while its dialog is open.
            tmIdle.Enabled = enable;
            if (!enable)
            {
                RestorePosition();
            }
        }

        private void AddSnapPanel(int deviceid, int channel, string devicename, string filename)
        {
            ucItemPanel panel = new ucItemPanel();
            panel.Height = PanelHeight;
            panel.LoadSnapshotPanel(deviceid, channel, devicename, filename);
            flMainLayer.Controls.Add(panel);
            // Child index 0 puts the newest snapshot at the top of the flow, whereas
            // AddDownloadPanel appends its panel at the end.
            flMainLayer.Controls.SetChildIndex(panel, 0);

            // The down button is enabled once the list grows taller than the visible panel.
            if (flMainLayer.Height > pnMainPanel.Height)
            {
                btDown.Enabled = true;                
            }
        }

        private void AddDownloadPanel(string filename)
        {
            ucItemPanel panel = new ucItemPanel();
            panel.Height = PanelHeight;
            panel.LoadDownloadPanel(m_imgDownloadMark, filename);
            flMainLayer.Controls.Add(panel);

            if (flMainLayer.Height > pnMainPanel.Height)
            {
                btDown.Enabled = true;
            }
        }

        private void flMainLayer_ControlAdded(object sender, ControlEventArgs e)
        {
            // The cast means every control added to flMainLayer must be a ucItemPanel; any other
            // control throws InvalidCastException here.
            ucItemPanel panel = (ucItemPanel)e.Control;
            panel.OnDeleteClick += new EventHandler(SnapPanel_OnDeleteClick);
            panel.OnSaveClick += new EventHandler(SnapPanel_OnSaveClick);
            panel.OnImageDoublClick += new EventHandler(SnapPanel_OnImageDoublClick);
        }

        private void flMainLayer_ControlRemoved(object sender, ControlEventArgs e)
        {
            ucItemPanel panel = (ucItemPanel)e.Control;
            // Handlers are detached on removal, so a removed panel no longer calls back into this
            // form for delete or save.
            panel.OnDeleteClick -= new EventHandler(SnapPanel_OnDeleteClick);
            panel.OnSaveClick -= new EventHandler(SnapPanel_OnSaveClick);
        }

        private void SnapPanel_OnDeleteClick(object sender, EventArgs e)
        {
            // The idle timer is paused around the dialog so the window does not slide away while
            // the user answers.
            EnableIdleTimer(false);
            ucItemPanel panel = (ucItemPanel)sender;
            if (MessageBox.Show("Are you sure want to delete this file?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                panel.DeleteFile();
                flMainLayer.Controls.Remove((Control)sender);
                RecalcList();                
            }
            EnableIdleTimer(true);
        }

        private void SnapPanel_OnSaveClick(object sender, EventArgs e)
        {
            // Saving only takes the panel out of the list; unlike delete, it does not call
            // DeleteFile.
            flMainLayer.Controls.Remove((Control)sender);
            RecalcList();
        }

        /// <summary>
        /// Keeps the list's bottom from floating above the viewport after a panel is removed. For
        /// example, with a viewport of 500, content of 635 and Top -254, the bottom sits at 381, so
        /// Top becomes Math.Min(500-635, 0) = -135 and the down button is disabled. Content that
        /// fits gets Top 0 and a disabled up button.
        /// </summary>
        private void RecalcList()
        {
            if (flMainLayer.Height > pnMainPanel.Height)
            {
                if (flMainLayer.Height + flMainLayer.Top <= pnMainPanel.Height)
                {
                    flMainLayer.Top = Math.Min(pnMainPanel.Height - flMainLayer.Height, 0);
                    btDown.Enabled = false;
                }
            }
            else
            {
                flMainLayer.Top = 0;
                btUp.Enabled = false;
            }
        }

        private void SnapPanel_OnImageDoublClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves the list down by one panel, clamped so Top never goes above 0. Top -200 becomes
        /// -73, while Top -100 would give 27, so it is set to 0 and up is disabled.
        /// </summary>
        private void btUp_Click(object sender, EventArgs e)
        {
            int iTop = flMainLayer.Top;
            iTop += PanelHeight;
            if (iTop > 0)
            {
                iTop = 0;
                btUp.Enabled = false;
            }

            flMainLayer.Top = iTop;
            btDown.Enabled = true;
        }

        /// <summary>
        /// Moves the list up by one panel, clamped so its bottom never rises above the viewport's
        /// bottom. With a viewport of 500 and content of 635, Top goes from 0 to -127, then to -135
        /// instead of -254, and down is disabled.
        /// </summary>
        private void btDown_Click(object sender, EventArgs e)
        {
            int iTop = flMainLayer.Top;
            iTop -= PanelHeight;
            if (flMainLayer.Height + iTop <= pnMainPanel.Height)
            {
                iTop = pnMainPanel.Height - flMainLayer.Height;
                btDown.Enabled = false;
            }

            flMainLayer.Top = iTop;
            btUp.Enabled = true;
        }

        private void OnSnapshotReady(SHARECOMMANDDATA data)
        {
            // The window slides back into view before the new entry is added, so the user sees it
            // arrive.
            RestorePosition();
            AddSnapPanel(data.nDeviceID, data.nChannel, data.szDeviceName, data.szStringData);
        }

        private void OnDownloadReady(SHARECOMMANDDATA data)
        {
            RestorePosition();
            AddDownloadPanel(data.szStringData);
        }

        protected override void WndProc(ref Message m)
        {
            // A WM_SHOWME message raises the window; every message, handled or not, still reaches
            // base.WndProc at the end.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            else
            {
                switch (m.Msg)
                {
                    case Win32API.WM_COPYDATA:
                        if (m.LParam != IntPtr.Zero)
                        {
                            // The COPYDATASTRUCT and the SHARECOMMANDDATA it points to are copied
                            // into managed structs here, while the message is being handled,
                            // because the sender's WM_COPYDATA buffer is valid only for the
                            // duration of the message.
                            Win32API.COPYDATASTRUCT cds = (Win32API.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(Win32API.COPYDATASTRUCT));
                            if ((int)cds.dwData == (int)Win32API.ENUM_COPYDATASTRUCT.SNAPSHOTREADYNOTIFY)
                            {
                                if (cds.lpData != IntPtr.Zero)
                                {
                                    SHARECOMMANDDATA sdata = (SHARECOMMANDDATA)Marshal.PtrToStructure(cds.lpData, typeof(SHARECOMMANDDATA));
                                    Console.WriteLine("deviceid = {0}, channel = {1}, filename = {2}", sdata.nDeviceID, sdata.nChannel, sdata.szStringData);
                                    OnSnapshotReady(sdata);
                                }
                            }
                            else if ((int)cds.dwData == (int)Win32API.ENUM_COPYDATASTRUCT.DOWNLOADREADYNOTIFY)
                            {
                                if (cds.lpData != IntPtr.Zero)
                                {
                                    SHARECOMMANDDATA sdata = (SHARECOMMANDDATA)Marshal.PtrToStructure(cds.lpData, typeof(SHARECOMMANDDATA));
                                    Console.WriteLine("deviceid = {0}, channel = {1}, filename = {2}", sdata.nDeviceID, sdata.nChannel, sdata.szStringData);
                                    OnDownloadReady(sdata);
                                }
                            }
                        }
                        Console.WriteLine("Receive WM_COPYDATA");
                        break;
                    // This message re-runs ApplySkin so the colours follow the current skin
                    // setting.
                    case 1124:
                        ApplySkin();
                        break;
                    default:
                        break;
                }
            }
            base.WndProc(ref m);
        }

        private void tmIdle_Tick(object sender, EventArgs e)
        {
            // Fading starts only when the window is not focused, is not already fading and the
            // cursor is outside its client area.
            if (!Focused && !tmFading.Enabled)
            {
                Point point = Cursor.Position;
                point = this.PointToClient(point);
                if (!ClientRectangle.Contains(point))
                {
                    tmFading.Enabled = true;
                }
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Activation cancels any fade in progress and puts the window back at the left edge.
            tmFading.Enabled = false;
            RestorePosition();
        }

        private void ReadPlayerInfo()
        {
            //set default value
            m_strDahuaPlayer = Utils.BaseDirectory + "\\backupplayers\\QuickPlayer.exe";
            m_strNuuoPlayer = Utils.BaseDirectory + "\\backupplayers\\Netflow Playback\\Playback.exe";

            //read data from "ProgramData", if success, replace default value
            string strConfigPath = Utils.ProgramDataDirectory(null) + "\\configs\\" + CONST_PLAYERSETTING;
            CXmlDatabase xmlDB = new CXmlDatabase();
            m_strPlayerXmlData = "";
            if (!xmlDB.LoadFromXmlFile(strConfigPath, ref m_strPlayerXmlData))
            {
                return;
            }
            CXmlTable xmlTable = new CXmlTable();
            if (xmlTable.LoadFromXml(m_strPlayerXmlData, "player"))
            {
                // The "exe" field of the records named "netflow" and "mpix" overrides the matching
                // default path; any other record is ignored.
                CXmlRecord record = xmlTable.GetRecordByFieldValue("name", "netflow");
                if (record != null)
                {
                    m_strNuuoPlayer = record.GetFieldValue("exe");
                }

                record = xmlTable.GetRecordByFieldValue("name", "mpix");
                if (record != null)
                {
                    m_strDahuaPlayer = record.GetFieldValue("exe");
                }
            }
        }

        public void WritePlayerInfo(string name, string exevalue)
        {
            CXmlTable xmlTable = new CXmlTable();
            // If the cached XML does not load as a player table, a new table holding only this
            // record is built, which drops whatever the cache held before.
            if (xmlTable.LoadFromXml(m_strPlayerXmlData, "player"))
            {
                CXmlRecord record = xmlTable.GetRecordByFieldValue("name", name);
                if (record != null)     //update
                {
                    record.SetFieldValue("exe", exevalue);
                }
                else                    //create new
                {
                    record = new CXmlRecord();
                    record.AddField("name", name, ENUM_FIELDTYPE.TEXT);
                    record.AddField("exe", exevalue, ENUM_FIELDTYPE.TEXT);
                    xmlTable.AddRecord(record);
                }
            }
            else // create new xml
            {
                CXmlRecord record = new CXmlRecord();
                record.AddField("name", name, ENUM_FIELDTYPE.TEXT);
                record.AddField("exe", exevalue, ENUM_FIELDTYPE.TEXT);
                xmlTable.AddRecord(record);
            }

            // Only the names "netflow" and "mpix" update the in-memory paths; any other name is
            // written to the file only.
            if (name == "netflow")
            {
                m_strNuuoPlayer = exevalue;
            }
            else if (name == "mpix")
            {
                m_strDahuaPlayer = exevalue;
            }
            string strConfigPath = Utils.ProgramDataDirectory(null) + "\\configs\\" + CONST_PLAYERSETTING;

            m_strPlayerXmlData = xmlTable.GetXml("player");
            CXmlDatabase xmlDB = new CXmlDatabase();
            xmlDB.SaveToXmlFile(m_strPlayerXmlData, strConfigPath);
            // The file is read back after saving, so m_strPlayerXmlData matches what is actually
            // on disk.
            xmlDB.LoadFromXmlFile(strConfigPath, ref m_strPlayerXmlData);
        }
    }
}
