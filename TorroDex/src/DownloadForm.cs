/*
 * Runs a dialog that collects download settings: a title, a target folder, a save format and
 * whether to include the player, above a list of queued recordings. The constructor fills a
 * default folder and title and measures the window frame. Callers add rows with AddDownloadInfo,
 * which enables Start and selects AVI. After the dialog closes with OK, callers read
 * BackupFullDirectory, IncludePlayer and SaveFormat. Checking AVI collapses the include-player row
 * and shrinks the form; checking the original format restores it.
 */
using System;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;

namespace TorroDex
{
    /// <summary>
    /// 다운로드 폼 입니다.
    /// </summary>
    public partial class DownloadForm : Form
    {
        /// <summary>
        /// Window height minus client height, measured once in the constructor, so the form can be
        /// resized to fit the table exactly.
        /// </summary>
        int m_nTitleHeight;
        /// <summary>
        /// 루트 다운로드 파일경로.
        /// </summary>
        public string BackupRootDirectory
        {
            get
            {
                string strPath = txtFolder.Text;

                // For "C:\dl" the last backslash is at 2, not 4, so one is appended giving
                // "C:\dl\"; an empty path gives -1 on both sides and is returned unchanged.
                if (strPath.LastIndexOf('\\') == strPath.Length - 1)
                    return strPath;
                else
                    return strPath + "\\";
            }
        }

        /// <summary>
        /// 타이틀
        /// </summary>
        public string BackupTitle
        {
            get
            {
                return txtTitle.Text;
            }
        }

        /// <summary>
        /// 다운로드 파일경로.
        /// </summary>
        public string BackupFullDirectory
        {
            get
            {
                // With root "C:\dl\" and title "cam1" the result is "C:\dl\cam1\".
                return BackupRootDirectory + BackupTitle + "\\";
            }
        }

        /// <summary>
        /// 플레이어 포함 여부.
        /// </summary>
        public bool IncludePlayer
        {
            get
            {
                if (ckIncludePlayer.Checked == true)
                    return true;
                else
                    return false;
            }
        }

        public int SaveFormat
        {
            get
            {
                // Returns ORIGINAL whenever AVI is unchecked, including when neither radio button
                // has been checked yet.
                if (rbAviSave.Checked == true)
                    return (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.AVI;
                else
                    return (int)DorreBex.Common.ENUM_DOWNLOADFORMAT.ORIGINAL;
            }
        }

        /// <summary>
        /// 생성자 메서드 입니다.
        /// </summary>
        public DownloadForm()
        {
            InitializeComponent();
            LoadResources();

            txtFolder.Text = Utils.ProgramDataDirectory(null) + @"\download\";
            // The default title is derived from the default folder only; picking another folder
            // later does not recompute it.
            txtTitle.Text = DownloadIndexFileUtil.GetDefaultTitle(txtFolder.Text);

            // Must follow InitializeComponent, since the sizes it compares are set there.
            m_nTitleHeight = this.Height - ClientRectangle.Height;
        }

        /// <summary>
        /// 리소스 로드
        /// </summary>
        public void LoadResources()
        {
            this.Text = DALBENOAppString.Download;

            lblTitle.Text = DALBENOAppString.Title;
            lblDownloadFolder.Text = DALBENOAppString.Directory;
            btBrowse.Text = DALBENOAppString.Browse;

            rbOriginalSave.Text = DALBENOAppString.OriginalFormat;
            rbAviSave.Text = DALBENOAppString.AVI;
            ckIncludePlayer.Text = DALBENOAppString.IncludePlayer;
            
            chDevice.Text = DALBENOAppString.Device;
            chCamera.Text = DALBENOAppString.Camera;
            chStartTime.Text = DALBENOAppString.StartTime;
            chEndTime.Text = DALBENOAppString.EndTime;
            
            btStart.Text = DALBENOAppString.Start;
            btCancel.Text = DALBENOAppString.Cancel;
        }

        public void AddDownloadInfo(ST_DEVICELOGININFO logininfo, int channel, DateTime currentdate, TimeSpan starttime, TimeSpan endtime)
        {
            // Uses the device name when it is non-empty and falls back to its address otherwise.
            ListViewItem item = new ListViewItem(logininfo.name.Length > 0 ? logininfo.name : logininfo.address);
            // The channel is stored zero-based and shown one-based, so channel 0 appears as 1.
            item.SubItems.Add((channel+1).ToString());
            item.SubItems.Add(starttime.ToString());
            item.SubItems.Add(endtime.ToString());
            // The login info rides on the row's Tag so it can be recovered from the list item.
            item.Tag = logininfo;

            lstDownload.Items.Add(item);

            // Start stays disabled until at least one row has been added.
            btStart.Enabled = true;

            // Checking AVI raises its CheckedChanged handler, which hides the include-player row.
            rbAviSave.Checked = true;
        }

        private void DownloadForm_Load(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// 찾아보기 버튼을 클릭했을 때 호출되는 메서드입니다.
        /// </summary>
        private void btBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.ShowNewFolderButton = true;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                string strPath = fd.SelectedPath;
                txtFolder.Text = strPath;
            }
        }

        /// <summary>
        /// 시작 버튼을 클릭했을 때 호출되는 메서드 입니다.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            // Empty fields are rejected before the title is validated against the folder.
            if (txtTitle.TextLength == 0 || txtFolder.TextLength == 0)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.ENUM_DISPLAYTYPE.WARN, DALBENOAppString.MsgFillInformation, DALBENOAppString.Warning);
                return;
            }

            if (DownloadIndexFileUtil.CheckValidation(txtTitle.Text, txtFolder.Text) == false)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.ENUM_DISPLAYTYPE.WARN, DALBENOAppString.MsgInvalidTitle, DALBENOAppString.Warning);
                txtTitle.Focus();
                txtTitle.SelectAll();
                return;
            }

            // Setting DialogResult tells the caller of ShowDialog that the settings were accepted.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 폼을 종료합니다.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void rbOriginalSave_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbAviSave_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck, so selecting the original format, which unchecks
            // AVI, shows the row again.
            ShowIncludePlayerPanel(!rbAviSave.Checked);
        }

        void ShowSelectFormatPanel(bool show)
        {
            if (show == true)
            {
                // Row 1 holds the format radio buttons; height 0 collapses it, and the table drops
                // from 300 to 270.
                tblDownloadMain.RowStyles[1].Height = 30;
                tblDownloadMain.Height = 300;
            }
            else
            {
                tblDownloadMain.RowStyles[1].Height = 0;

                tblDownloadMain.Height = 270;
            }

            // For example, a frame height of 39 with a table height of 270 gives a form height of
            // 309.
            this.Height = tblDownloadMain.Height + m_nTitleHeight;
        }

        void ShowIncludePlayerPanel(bool show)
        {
            if (show == true)
            {
                // Row 2 holds the include-player check box; it gets 30 pixels when shown and 0
                // when hidden.
                tblDownloadMain.RowStyles[2].Height = 30;
                tblDownloadMain.Height = 300;
            }
            else
            {
                tblDownloadMain.RowStyles[2].Height = 0;

                tblDownloadMain.Height = 270;
            }

            this.Height = tblDownloadMain.Height + m_nTitleHeight;
        }
    }
}
