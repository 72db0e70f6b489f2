/*
 * Shows progress while recorded video for queued channel rows is downloaded from devices, one row
 * at a time. A 10 ms timer drives the work: its Tag holds a stage number (0 starts the current
 * row, 1 shows download progress, 2 shows AVI conversion progress). The SDK callbacks update the
 * shared counters m_nDownloadSum and m_nTotalSum and the flag m_bAllDone, and the timer polls
 * them. When a row finishes, StartNextDownload stops it, keeps or drops it and resets the stage to
 * 0 for the next row; after the last row the form closes with OK. Callers queue rows with
 * AddDownloadInfoEx and set OwnerForm to a MainForm before the form loads, then read results
 * through GetDownloadChannelList and GetDownloadFileList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using TelveTia;
using ZalvaTor;
using DorreBex;
using DorreBex.Resources;

namespace TorroDex
{
    public class DownloadStatusForm : Form
    {
        /// <summary>
        /// Collapsed and expanded form heights used by ShowDetail; only the expanded height leaves
        /// room for lstDetail.
        /// </summary>
        private const int constMinimumHeight = 128;
        private const int constMaximumHeight = 292;

        /// <summary>
        /// Compared against logininfo.protocoltype; m_protocoltype starts at -1, which matches
        /// neither.
        /// </summary>
        private const int constProtocolTcp = 0;
        private const int constProtocolUdp = 1;

        /// <summary>
        /// Values returned by PlayerType.
        /// </summary>
        private const int constPlayerNone = 0;
        private const int constPlayerTcp = 2;
        private const int constPlayerUdp = 3;
        private const int constPlayerAviFile = 4;

        /// <summary>
        /// downloadstate values the two callback handlers test for; a state not listed here falls
        /// through to a handler's progress branch where it has one.
        /// </summary>
        private const int constStateFileName = 1;
        private const int constStateInfo = 90;
        private const int constStateEnd = 91;
        private const int constStateError = 92;
        private const int constStateUserStop = 94;

        public int Index { get; set; }
        /// <summary>
        /// Setting the directory also calls Utils.CheckFolderExist on it with true. For TCP the
        /// saved path is this value joined directly to the SDK's file name, with no separator
        /// added.
        /// </summary>
        public string BackupDirectory
        {
            get { return m_backupdirectory; }
            set { m_backupdirectory = value; Utils.CheckFolderExist(m_backupdirectory, true); }
        }
        public int SaveFormat
        {
            get { return m_nSaveFormat; }
            set { m_nSaveFormat = value; }
        }
        public Form OwnerForm { get; set; }
        /// <summary>
        /// AVI save format takes precedence over protocol, so an AVI download over UDP gives
        /// constPlayerAviFile (4), not constPlayerUdp (3). Before any row is added, m_protocoltype
        /// is -1 and the result is constPlayerNone unless the format is AVI.
        /// </summary>
        public int PlayerType
        {
            get
            {
                if (SaveFormat == (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.AVI)
                {
                    return constPlayerAviFile; 
                }
                if (m_protocoltype == constProtocolTcp)
                {
                    return constPlayerTcp;
                }
                else if (m_protocoltype == constProtocolUdp)
                {
                    return constPlayerUdp;
                }
                return constPlayerNone;
            }
        }
        /// <summary>
        /// Protocol of the active row, set from the last row added by AddDownloadInfoEx and again
        /// from each row StartNextDownload moves to; the callbacks, StopDownload and
        /// GetDownloadFileList branch on it.
        /// </summary>
        int m_protocoltype = -1;

        int m_nSaveFormat;
        private string m_backupdirectory = "";        
        /// <summary>
        /// Row being downloaded; StartDownload, the callbacks and StopDownload fill in its handles
        /// and file names, and StartNextDownload writes it back into m_lstDownloadInfo.
        /// </summary>
        private ST_DOWLOADINFO m_stDownloadInfo;
        // Every row added by AddDownloadInfoEx; m_stDownloadInfo is the one being downloaded.
        private List<ST_DOWLOADINFO> m_lstDownloadInfo = new List<ST_DOWLOADINFO>();
        /// <summary>
        /// Position of m_stDownloadInfo in m_lstDownloadInfo; StartNextDownload steps it back when
        /// it removes a row so its following increment lands on the next row.
        /// </summary>
        private int m_nDownloadIndex = 0;

        /// <summary>
        /// Polling timer whose Tag holds the stage number read by tmStart_Tick.
        /// </summary>
        Timer m_tmStart;
        /// <summary>
        /// Set by the callbacks, or by stage 1 for UDP, when the current transfer or conversion
        /// ends; StartNextDownload clears it.
        /// </summary>
        bool m_bAllDone;
        /// <summary>
        /// The counters' units depend on mode: file counts for UDP original format, percent with a
        /// total of 100 for AVI, bytes for TCP.
        /// </summary>
        int m_nTotalSum = 0;
        int m_nDownloadSum = 0;
        /// <summary>
        /// Holding the delegates in fields keeps them referenced for the form's lifetime, which a
        /// callback handed to the SDK needs.
        /// </summary>
        fDownloadCallback m_fDownloadCallback;
        fDownloadAviCallback m_fDownloadAviCallback;

        #region Initalize functions
        public DownloadStatusForm()
        {
            InitializeComponent();
            LoadResources();
            // Created once here and passed again to every row's download call.
            m_fDownloadCallback = new fDownloadCallback(DownloadCallbackHandler);
            m_fDownloadAviCallback = new fDownloadAviCallback(DownloadAviCallbackHandler);            
        }

        public void LoadResources()
        {    
            this.Text = DALBENOAppString.DownloadStatus;
            
            lblMessage.Text  = DALBENOAppString.MsgWaitInitialize;

            btStop.Text      = DALBENOAppString.Stop;
            // Starts in the collapsed ' >>' form, matching ShowDetail(false).
            btDetail.Text    = DALBENOAppString.Detail + " >>";
        }

        private void btDetail_Click(object sender, EventArgs e)
        {
            // The Tag is null until ShowDetail first runs and null counts as collapsed, so the
            // first click expands.
            if ((btDetail.Tag == null) || ((int)btDetail.Tag == 0))
            {
                ShowDetail(true);
                return; 
            }
            ShowDetail(false);
        }

        private void ShowDetail(bool show)
        {
            // Tag 1 marks expanded, 0 collapsed; the arrow in the button text flips to match.
            if (show == true)
            {
                btDetail.Tag = 1;
                this.Height = constMaximumHeight;
                btDetail.Text = DALBENOAppString.Detail + " <<";
                return;
            }
            btDetail.Tag = 0;
            this.Height = constMinimumHeight;
            btDetail.Text = DALBENOAppString.Detail + " >>";
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which stops the active download and deletes its device
            // connection.
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        /// <summary>
        /// Queues one row for a channel and a time window on one date. m_protocoltype takes the
        /// protocol of the row just added, while m_stDownloadInfo is reset to the first row, so
        /// after adding rows A then B the form starts with A.
        /// </summary>
        public void AddDownloadInfoEx(ST_DEVICELOGININFO logininfo, ChannelItem item, DateTime currentdate, TimeSpan starttime, TimeSpan endtime)
        {
            ST_DOWLOADINFO downloadinfo = new ST_DOWLOADINFO();
            downloadinfo.logininfo   = logininfo;
            downloadinfo.channel     = item.Channel;
            downloadinfo.currentdate = currentdate;
            downloadinfo.starttime   = starttime;
            downloadinfo.endtime     = endtime;
            downloadinfo.devicehandle = item.DeviceHandle;
            downloadinfo.channelitem = item;

            m_protocoltype = downloadinfo.logininfo.protocoltype;
            m_lstDownloadInfo.Add(downloadinfo);
            m_stDownloadInfo = m_lstDownloadInfo[0];
        }


        private void DownloadStatusForm_Load(object sender, EventArgs e)
        {
            // The first row starts on the first timer tick, after Load has returned, not inside
            // Load; Tag 0 means it has not started.
            m_tmStart = new Timer();
            m_tmStart.Tick += new EventHandler(tmStart_Tick);
            m_tmStart.Interval = 10;
            m_tmStart.Enabled = true;
            m_tmStart.Tag = 0;
        }
        #endregion

        #region Control variables
        /// <summary>
        /// Steps the stage held in m_tmStart.Tag. Stage 0 starts the current row and moves to 1.
        /// Stage 1 copies the counters to the bar and label and, once m_bAllDone is set, either
        /// starts AVI conversion (TCP with AVI format, moving to 2) or advances to the next row.
        /// Stage 2 shows conversion percent and, when done, deletes the raw stream file and
        /// advances. A null Tag does nothing.
        /// </summary>
        private void tmStart_Tick(object sender, EventArgs e)
        {
            if(m_tmStart.Tag == null) return;

            if ((int)m_tmStart.Tag == 0)
            {
                // Paused while StartDownload runs so that a tick raised while it pumps messages,
                // such as during an error message box, cannot enter stage 0 again.
                m_tmStart.Enabled = false;
                
                StartDownload();

                m_tmStart.Tag = 1;
                m_tmStart.Enabled = true;

                // A row that could not start has been reported; the next row goes on. After the
                // last row, the rows that had data end the download.
                if ((m_stDownloadInfo.downloadhandle == IntPtr.Zero) && !StartNextDownload() && (m_lstDownloadInfo.Count > 0))
                {
                    m_tmStart.Enabled = false;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else if ((int)m_tmStart.Tag == 1)
            {
                // Maximum is set before Value and Value is clamped to it because ProgressBar
                // rejects a Value above Maximum; 105 downloaded of 100 shows 100.
                pbStatusBar.Maximum = m_nTotalSum;
                if (m_nDownloadSum > m_nTotalSum)
                {
                    pbStatusBar.Value = m_nTotalSum;
                }
                else
                {
                    pbStatusBar.Value = m_nDownloadSum;
                }

                // UDP original format counts files, e.g. '3 of 5' where 5 came from the info
                // callback; UDP AVI shows a percent and TCP shows bytes.
                if (m_protocoltype == constProtocolUdp)
                {
                    if (SaveFormat == (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.ORIGINAL)
                    {
                        lblDownloadStatus.Text = String.Format("{0} of {1}", m_nDownloadSum, m_nTotalSum);
                        // Done is also set here when the counts meet; a total of 0 never counts,
                        // so '0 of 0' keeps waiting.
                        if ((m_nTotalSum > 0) && (m_nDownloadSum == m_nTotalSum))
                        {
                            m_bAllDone = true;
                        }
                    }
                    else
                    {
                        lblDownloadStatus.Text = String.Format("{0} %", m_nDownloadSum);
                    }
                }
                else if (m_protocoltype == constProtocolTcp)
                {
                    lblDownloadStatus.Text = String.Format("{0} bytes / {1} bytes", m_nDownloadSum, m_nTotalSum);
                }

                if (m_bAllDone == true)
                {
                    // TCP with AVI format first downloads a raw stream and converts it afterward:
                    // the counters move to a 0 to 100 percent scale and conversion runs on the
                    // path the info callback stored.
                    if ((m_protocoltype == constProtocolTcp) && (m_nSaveFormat == (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.AVI))
                    {
                        m_bAllDone = false;
                        m_nTotalSum = 100;
                        m_nDownloadSum = 0;

                        // If conversion cannot start, the timer stops and the form stays open with
                        // the error shown; the queue does not advance.
                        if (LibDeviceSDK.DSDK_StartAviConvert(m_stDownloadInfo.filename, m_fDownloadAviCallback, this.Handle) == false)
                        {
                            string errormsg = "Fail to start AVI converting";
                            ProcessError(m_stDownloadInfo.channel, errormsg);
                            this.Enabled = true;
                            m_tmStart.Enabled = false;
                            return;
                        }

                        pbStatusBar.Maximum = m_nTotalSum;
                        pbStatusBar.Value = m_nDownloadSum;
                        // Stage 2 waits for DownloadAviCallbackHandler to report the end state.
                        m_tmStart.Tag = 2;
                    }
                    else
                    {
                        // Row finished: move on to the next row, or close with OK after the last
                        // one.
                        if (StartNextDownload()) return;
                        m_tmStart.Enabled = false;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            else if ((int)m_tmStart.Tag == 2)
            {
                lblDownloadStatus.Text = String.Format("{0} %", m_nDownloadSum);
                if (m_nDownloadSum > m_nTotalSum)
                {
                    pbStatusBar.Value = m_nTotalSum;
                }
                else
                {
                    pbStatusBar.Value = m_nDownloadSum;
                }

                if (m_bAllDone == true)
                {
                    // The timer stops before the delete; StartNextDownload enables it again if a
                    // row remains.
                    m_tmStart.Enabled = false;
                    try
                    {
                        // orgfilename holds the raw stream path that the AVI info callback
                        // replaced with the converted file's name, so deleting it leaves only the
                        // AVI. A failed delete is written to the console and the queue still
                        // advances.
                        if (m_stDownloadInfo.orgfilename.Length > 0)
                        {
                            System.IO.File.Delete(m_stDownloadInfo.orgfilename);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("[Exception] tmStart_Tick : {0}", ex.Message);
                    }
                    if (StartNextDownload()) return;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Keeps the finished row with its file name, or drops a row that could not start (it has
        /// no download handle), and sets up the next row to start on the next tick. False once
        /// every row is done.
        /// </summary>
        private bool StartNextDownload()
        {
            // A row with no download handle is removed and the index stepped back so the increment
            // below reaches the row that slid into its place; failing row 0 of 3 gives index -1,
            // then 0 for the former row 1.
            if (m_stDownloadInfo.downloadhandle == IntPtr.Zero)
            {
                StopDownload();
                m_lstDownloadInfo.RemoveAt(m_nDownloadIndex--);
            }
            else
            {
                // StopDownload zeroes the handles on m_stDownloadInfo before it is stored, so a
                // kept row holds its file name but no live handles.
                StopDownload();
                m_lstDownloadInfo[m_nDownloadIndex] = m_stDownloadInfo;
            }
            if (++m_nDownloadIndex >= m_lstDownloadInfo.Count)
                return false;
            m_stDownloadInfo = m_lstDownloadInfo[m_nDownloadIndex];
            m_protocoltype = m_stDownloadInfo.logininfo.protocoltype;
            m_bAllDone = false;
            // Counters and the done flag start fresh, and Tag 0 makes the next tick start this
            // row.
            m_nTotalSum = m_nDownloadSum = 0;
            m_tmStart.Tag = 0;
            m_tmStart.Enabled = true;
            return true;
        }

        /// <summary>
        /// Opens a second device connection for the current row and starts the SDK download that
        /// matches its protocol and save format, storing the result in downloadhandle. A failing
        /// start call returns a zero handle and is reported through ProcessError; tmStart_Tick then
        /// moves past the row. Without an OwnerForm nothing starts.
        /// </summary>
        private void StartDownload()
        {
            if (OwnerForm == null) return;
            MainForm mainform = (MainForm)OwnerForm;

            // create the duplicated handle.
            IntPtr newdevicehandle = mainform.CreateDeviceHandle(m_stDownloadInfo.logininfo, m_stDownloadInfo.logininfo.id + 1000);
            // The id passed is the login id plus 1000, e.g. 7 gives 1007. With no connection the
            // row gets no download handle and the queue moves past it.
            if (newdevicehandle == IntPtr.Zero)
            {
                string errormsg = string.Format("Fail to connect to {0}.", m_stDownloadInfo.logininfo.name);
                ProcessError(m_stDownloadInfo.channel, errormsg);
                this.Enabled = true;
                return;
            }

            // Kept on the row so StopDownload can delete this connection.
            m_stDownloadInfo.downloaddevicehandle = newdevicehandle;            

            // start download
            if (m_stDownloadInfo.logininfo.protocoltype == constProtocolUdp)
            {
                // Both times take the row's date, and only hours, minutes and seconds come from
                // the TimeSpans, so start and end fall on the same date and any days part of a
                // TimeSpan is dropped.
                SYSTEMTIME starttime = new SYSTEMTIME();
                SYSTEMTIME endtime = new SYSTEMTIME();

                starttime.wYear = endtime.wYear = (ushort)m_stDownloadInfo.currentdate.Year;
                starttime.wMonth = endtime.wMonth = (ushort)m_stDownloadInfo.currentdate.Month;
                starttime.wDay = endtime.wDay = (ushort)m_stDownloadInfo.currentdate.Day;
                starttime.wHour = (ushort)(m_stDownloadInfo.starttime.Hours);
                starttime.wMinute = (ushort)(m_stDownloadInfo.starttime.Minutes);
                starttime.wSecond = (ushort)(m_stDownloadInfo.starttime.Seconds);
                endtime.wHour = (ushort)(m_stDownloadInfo.endtime.Hours);
                endtime.wMinute = (ushort)(m_stDownloadInfo.endtime.Minutes);
                endtime.wSecond = (ushort)(m_stDownloadInfo.endtime.Seconds);

                // The stream call takes a pointer to an array of channels; the one-element array
                // is pinned so its address stays fixed during the call and is released after the
                // log call below.
                int[] channelarray = new int[1];
                channelarray[0] = m_stDownloadInfo.channelitem.Channel;

                GCHandle pinnedchannel = GCHandle.Alloc(channelarray, GCHandleType.Pinned);
                IntPtr channelptr = pinnedchannel.AddrOfPinnedObject();

                // The form stays disabled while the start call runs and is enabled again
                // afterward.
                this.Enabled = false;
                Console.WriteLine("Begin .. DSDK_StartDownloadStreamByTimeEx >>");

                if (m_nSaveFormat == (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.ORIGINAL)
                {
                    m_stDownloadInfo.downloadhandle = LibDeviceSDK.DSDK_StartDownloadStreamByTimeEx(m_stDownloadInfo.downloaddevicehandle, channelptr, channelarray.Length, ref starttime, ref endtime, m_backupdirectory, m_fDownloadCallback, this.Handle);
                    Console.WriteLine("End .. DSDK_StartDownloadStreamByTimeEx >>");
                    if (m_stDownloadInfo.downloadhandle == IntPtr.Zero)
                    {
                        string errormssage = String.Format("Fail to start download for the camera {0}.", m_stDownloadInfo.channel + 1);
                        ProcessError(m_stDownloadInfo.channel, errormssage);
                    }
                }
                else
                {
                    // UDP AVI reports progress in percent, so the total is fixed at 100.
                    m_nDownloadSum = 0;
                    m_nTotalSum = 100;

                    m_stDownloadInfo.downloadhandle = LibDeviceSDK.DSDK_StartDownloadAVIByTime(m_stDownloadInfo.downloaddevicehandle, m_stDownloadInfo.channel, m_stDownloadInfo.channelitem.Width, m_stDownloadInfo.channelitem.Height, ref starttime, ref endtime, m_backupdirectory, m_fDownloadAviCallback);
                    if (m_stDownloadInfo.downloadhandle == IntPtr.Zero)
                    {
                        string errormssage = String.Format("Fail to start download for the camera {0}.", m_stDownloadInfo.channel + 1);
                        ProcessError(m_stDownloadInfo.channel, errormssage);
                    }
                }

                // Logged whether or not the start call returned a handle.
                mainform.WriteRemoteLog(DorreBex.ENUM_LOGCATEGORY.LOG_DOWNLOAD,
                                        (int)ENUM_LOGACTIVE.LOGACTIVE_ACCESSS_BACKUP,
                                        m_stDownloadInfo.channelitem.DeviceID,
                                        m_stDownloadInfo.channel, -1, 0, 0, 0);
                
                this.Enabled = true;
                pinnedchannel.Free();
            }
            else
            {
                SYSTEMTIME starttime = new SYSTEMTIME();
                SYSTEMTIME endtime = new SYSTEMTIME();

                starttime.wYear = endtime.wYear = (ushort)m_stDownloadInfo.currentdate.Year;
                starttime.wMonth = endtime.wMonth = (ushort)m_stDownloadInfo.currentdate.Month;
                starttime.wDay = endtime.wDay = (ushort)m_stDownloadInfo.currentdate.Day;
                starttime.wHour = (ushort)(m_stDownloadInfo.starttime.Hours);
                starttime.wMinute = (ushort)(m_stDownloadInfo.starttime.Minutes);
                starttime.wSecond = (ushort)(m_stDownloadInfo.starttime.Seconds);
                endtime.wHour = (ushort)(m_stDownloadInfo.endtime.Hours);
                endtime.wMinute = (ushort)(m_stDownloadInfo.endtime.Minutes);
                endtime.wSecond = (ushort)(m_stDownloadInfo.endtime.Seconds);

                m_stDownloadInfo.downloadhandle = LibDeviceSDK.DSDK_StartDownloadStreamByTime(m_stDownloadInfo.downloaddevicehandle, m_stDownloadInfo.channel, ref starttime, ref endtime, m_backupdirectory, m_fDownloadCallback, this.Handle);
                if (m_stDownloadInfo.downloadhandle == IntPtr.Zero)
                {
                    string errormssage = "";
                    // The SDK's last error picks the message: the no-data code gets a readable
                    // text, and any other code is shown with its number.
                    uint nerrorcode = LibDeviceSDK.DSDK_GetSDKLastError(m_stDownloadInfo.downloaddevicehandle);
                    if ((nerrorcode == LibDeviceSDK.CONST_DAHUAERROR_NO_DATA))
                    {
                        errormssage = String.Format("There is no data to download for the camera {0} in the selected time period.", m_stDownloadInfo.channel + 1);
                    }
                    else
                    {
                        errormssage = String.Format("Fail to start download for the camera {0}. (Error code : {1})", m_stDownloadInfo.channel + 1, nerrorcode);
                    }
                    
                    ProcessError(m_stDownloadInfo.channel, errormssage);
                }
                mainform.WriteRemoteLog(DorreBex.ENUM_LOGCATEGORY.LOG_DOWNLOAD,
                                      (int)ENUM_LOGACTIVE.LOGACTIVE_ACCESSS_BACKUP,
                                      m_stDownloadInfo.channelitem.DeviceID,
                                      m_stDownloadInfo.channel, -1, 0, 0, 0);
            }
            // The waiting message is hidden after a start call for either protocol, successful or
            // not.
            lblMessage.Visible = false;            
        }        

        /// <summary>
        /// Adds the message to the detail list under its channel, shows it in a message box, then
        /// expands the detail panel. The list and panel updates go through Invoke, which runs them
        /// on the controls' thread.
        /// </summary>
        void ProcessError(int channel, string errormssage)
        {
            lstDetail.Invoke(new Action(() =>
            {
                SimpleComboItem item = new SimpleComboItem(channel, errormssage, null);
                lstDetail.Items.Add(item);                
            }));

            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, errormssage, DALBENOAppString.Error, "");

            this.Invoke(new Action(() =>
            {
                ShowDetail(true);
            }));
        }

        /// <summary>
        /// Checks only the current row: returns its device handle when the login id matches, else
        /// zero.
        /// </summary>
        private IntPtr FindDeviceHandle(int id)
        {
            if (m_stDownloadInfo.logininfo.id == id)
            {
                return m_stDownloadInfo.devicehandle;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Same match on the current row, but it also needs a nonzero device handle; on a match the
        /// row is assigned to downloadinfo and true is returned.
        /// </summary>
        private bool FindDeviceInfoWithValidHandle(int id, ref ST_DOWLOADINFO downloadinfo)
        {
            if ((m_stDownloadInfo.logininfo.id == id) && (m_stDownloadInfo.devicehandle != IntPtr.Zero))
            {
                downloadinfo = m_stDownloadInfo;
                return true;
            }
            return false;
        }
        #endregion

        #region Download callback functions
        /// <summary>
        /// Serves both UDP AVI downloads and TCP AVI conversion. Info carries the output file: it
        /// is listed, and the previous file name moves to orgfilename for stage 2 to delete. End
        /// sets the final percent and the done flag. Error and user stop only report.
        /// </summary>
        public void DownloadAviCallbackHandler(IntPtr downloadhandle, int downloadstate, string filename, int percent, int error, IntPtr userdata)
        {   
            if (downloadstate == constStateInfo)
            {
                lstDetail.Invoke(new Action(() =>
                {
                    SimpleComboItem item = new SimpleComboItem(m_stDownloadInfo.channel, filename, filename);
                    lstDetail.Items.Add(item);

                    m_stDownloadInfo.orgfilename = m_stDownloadInfo.filename;
                    m_stDownloadInfo.filename = filename;
                }));                
                return;
            }
            else if (downloadstate == constStateEnd)
            {
                m_nDownloadSum = percent;
                m_bAllDone = true;
                return;
            }
            else if (downloadstate == constStateError)
            {
                string errormsg = string.Format("A error happens while downloading data. (Error : {0})", error);
                ProcessError(0, errormsg);
                return;
            }
            else if (downloadstate == constStateUserStop)
            {
                string errormsg = "Download process is aborted";
                ProcessError(0, errormsg);
                return;
            }
            // Any other state is a percent update, e.g. 40 shows '40 %'.
            m_nDownloadSum = percent;
        }
        
        /// <summary>
        /// Reads the same callback differently by protocol. For UDP, Info gives the file count and
        /// each FileName state adds one saved file, shown with its size. For TCP, Info gives the
        /// output file name and every other state carries byte counts.
        /// </summary>
        public void DownloadCallbackHandler(IntPtr downloadhandle, int downloadstate, string filename, int totalsize, int downloadsize, IntPtr userdata)
        {   // check download state value...
            if (m_protocoltype == constProtocolUdp)
            {// udp donwload..
                if (downloadstate == constStateInfo)
                {
                    m_nTotalSum = totalsize;
                }
                else if (downloadstate == constStateError)
                {
                    ProcessError(0, "A error happens while downloading data.");
                    return;
                }
                else if (downloadstate == constStateFileName)
                {
                    lstDetail.Invoke(new Action(() =>
                    {
                        string sxmessage = string.Format("{0} ({1})         ", filename, downloadsize);
                        SimpleComboItem item = new SimpleComboItem(0, sxmessage, filename);
                        lstDetail.Items.Add(item);
                    }));
                    // With a total of 5, the fifth FileName call makes 5 equal 5 and sets done;
                    // before Info arrives the total is 0 and the check cannot match.
                    m_nDownloadSum++;
                    if (m_nDownloadSum == m_nTotalSum)
                    {
                        m_bAllDone = true;
                    }                    
                }
            }
            else if (m_protocoltype == constProtocolTcp)
            {// tcp download..
                if (downloadstate == constStateInfo)
                {
                    lstDetail.Invoke(new Action(() =>
                    {
                        SimpleComboItem item = new SimpleComboItem(m_stDownloadInfo.channel, m_backupdirectory + filename, m_stDownloadInfo.downloadhandle);
                        lstDetail.Items.Add(item);
                    }));
                    // This path is what stage 1 passes to DSDK_StartAviConvert and what
                    // GetDownloadFileList returns for TCP rows.
                    m_stDownloadInfo.filename = m_backupdirectory + filename;
                }
                else
                {
                    // A negative downloadsize marks the end: done is set and both counters take
                    // totalsize, so a total of 2048 shows '2048 bytes / 2048 bytes'.
                    if (downloadsize < 0)
                    {
                        m_bAllDone = true;
                        m_nDownloadSum = m_nTotalSum = totalsize;
                        return;
                    }
                    m_nTotalSum = totalsize;
                    m_nDownloadSum = downloadsize;
                }
            }
        }
        #endregion

        #region File List
        /// <summary>
        /// Ends the current row's transfer and deletes its second device connection, zeroing each
        /// handle after use, so a repeat call does nothing more. With no download handle only the
        /// connection is deleted. UDP stops with the call for its save format; TCP stops the stream
        /// and, in AVI format, also stops conversion.
        /// </summary>
        private void StopDownload()
        {
            if(m_stDownloadInfo.downloadhandle == IntPtr.Zero)
            {
                if (m_stDownloadInfo.downloaddevicehandle != IntPtr.Zero)
                {
                    LibDeviceSDK.DSDK_DeleteDeviceHandle(m_stDownloadInfo.downloaddevicehandle);
                    m_stDownloadInfo.downloaddevicehandle = IntPtr.Zero;
                }
                return;
            }
            
            if (m_protocoltype == constProtocolUdp)
            {
                if (SaveFormat == (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.ORIGINAL)
                {
                    LibDeviceSDK.DSDK_StopDownloadStream(m_stDownloadInfo.downloadhandle);
                }
                else
                {
                    LibDeviceSDK.DSDK_StopDownloadAVI(m_stDownloadInfo.downloadhandle);
                }
                m_stDownloadInfo.downloadhandle = IntPtr.Zero;
            }
            else
            {
                LibDeviceSDK.DSDK_StopDownloadStream(m_stDownloadInfo.downloadhandle);
                m_stDownloadInfo.downloadhandle = IntPtr.Zero;

                if (m_nSaveFormat == (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.AVI)
                {
                    LibDeviceSDK.DSDK_StopAviConvert();
                }                
            }

            // delete duplicated handle..            
            if (m_stDownloadInfo.downloaddevicehandle != IntPtr.Zero)
            {
                LibDeviceSDK.DSDK_DeleteDeviceHandle(m_stDownloadInfo.downloaddevicehandle);
                m_stDownloadInfo.downloaddevicehandle = IntPtr.Zero;
            }
        }

        private void DownloadStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether from Stop, OK after the last row or the window's close
            // box.
            StopDownload();
            m_tmStart.Dispose();            
        }

        #endregion

        #region export subfunctions
        /// <summary>
        /// One entry per row still in the list; rows that could not start were removed by
        /// StartNextDownload. The device name falls back to the login address when the name is null
        /// or empty. Returns true in every case.
        /// </summary>
        public bool GetDownloadChannelList(out DownloadChannelList list)
        {
            list = new DownloadChannelList();
            foreach (ST_DOWLOADINFO info in m_lstDownloadInfo)
            {
                DownloadChannel dnchannel = new DownloadChannel();
                dnchannel.DeviceID = (int)info.logininfo.id;

                dnchannel.DeviceName = (info.logininfo.name == null || 
                                        info.logininfo.name == "") ? 
                                        info.logininfo.address : info.logininfo.name;

                dnchannel.Channel = info.channel;
                
                list.Add(dnchannel);
            }
            return true;
        }

        /// <summary>
        /// For UDP every list row is one saved file, with its path in the tag. For TCP each
        /// downloaded row gives its last file name: the raw stream, or the AVI once converted.
        /// </summary>
        public bool GetDownloadFileList(out DownloadFileList list)
        {
            list = new DownloadFileList();
            // The branch follows m_protocoltype, the protocol of the row handled last, for all
            // rows.
            if (m_protocoltype == constProtocolUdp)
            {
                for (int i = 0; i < lstDetail.Items.Count; i++)
                {
                    SimpleComboItem item = (SimpleComboItem)lstDetail.Items[i];
                    DownloadFile dfile = new DownloadFile();
                    dfile.filename = (string)item.tag;
                    list.Add(dfile);
                }
            }
            else
            {
                foreach (ST_DOWLOADINFO info in m_lstDownloadInfo)
                {
                    DownloadFile dfile = new DownloadFile();
                    dfile.filename = info.filename;

                    list.Add(dfile);
                }
            }            
            return true;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        private ProgressBar pbStatusBar;
        private Label lblDownloadStatus;
        private Button btStop;
        private Button btDetail;
        private ListBox lstDetail;
        private Label lblMessage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lstDetail starts at y 101, below the 93-pixel client area, so it is seen only after
        /// ShowDetail enlarges the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbStatusBar = new ProgressBar();
            this.lblDownloadStatus = new Label();
            this.btStop = new Button();
            this.btDetail = new Button();
            this.lstDetail = new ListBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // pbStatusBar
            // 
            this.pbStatusBar.Location = new Point(12, 12);
            this.pbStatusBar.Name = "pbStatusBar";
            this.pbStatusBar.Size = new Size(438, 23);
            this.pbStatusBar.TabIndex = 0;
            // 
            // lblDownloadStatus
            // 
            this.lblDownloadStatus.Location = new Point(200, 38);
            this.lblDownloadStatus.Name = "lblDownloadStatus";
            this.lblDownloadStatus.Size = new Size(250, 23);
            this.lblDownloadStatus.TabIndex = 2;
            this.lblDownloadStatus.Text = "0/0";
            this.lblDownloadStatus.TextAlign = ContentAlignment.TopRight;
            // 
            // btStop
            // 
            this.btStop.Location = new Point(297, 62);
            this.btStop.Name = "btStop";
            this.btStop.Size = new Size(75, 23);
            this.btStop.TabIndex = 3;
            this.btStop.Text = "Stop";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new EventHandler(this.btStop_Click);
            // 
            // btDetail
            // 
            this.btDetail.ImageAlign = ContentAlignment.MiddleLeft;
            this.btDetail.Location = new Point(375, 62);
            this.btDetail.Name = "btDetail";
            this.btDetail.Size = new Size(75, 23);
            this.btDetail.TabIndex = 4;
            this.btDetail.Text = "Detail >>";
            this.btDetail.UseVisualStyleBackColor = true;
            this.btDetail.Click += new EventHandler(this.btDetail_Click);
            // 
            // lstDetail
            // 
            this.lstDetail.FormattingEnabled = true;
            this.lstDetail.HorizontalScrollbar = true;
            this.lstDetail.Location = new Point(12, 101);
            this.lstDetail.Name = "lstDetail";
            this.lstDetail.Size = new Size(438, 147);
            this.lstDetail.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(13, 39);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(154, 13);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "Wait for a second to initialize ...";
            // 
            // DownloadStatusForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(462, 93);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lstDetail);
            this.Controls.Add(this.btDetail);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.lblDownloadStatus);
            this.Controls.Add(this.pbStatusBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadStatusForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Download Status";
            this.FormClosing += new FormClosingEventHandler(this.DownloadStatusForm_FormClosing);
            this.Load += new EventHandler(this.DownloadStatusForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
