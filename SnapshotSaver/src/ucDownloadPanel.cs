/*
 * Shows one download record as a tile. LoadDownlolad reads an index file through
 * DownloadIndexFileUtil, shows its title and fills a tooltip with the folder, time range and
 * channels. Double-clicking the title or the mark calls OpenDetail, which picks a player from the
 * record's player type and launches it on the download folder; for the AVI type it opens the first
 * listed file directly. Player paths fall back to MainForm's values and, if missing on disk, can
 * be browsed for and passed back to MainForm. DeleteFile removes the folder and clears the loaded
 * data.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DorreBex;

namespace SnapshotSaver
{
    public partial class ucDownloadPanel : UserControl, IChildPanelInterface 
    {
        #region IChildPanelInterface
        public Image Mark
        {
            set
            {
                picMark.Image = value;
            }
        }

        public string DetailInformation { get; set; }
        #endregion

        /// <summary>
        /// Path of the index file last passed to LoadDownlolad; empty until then.
        /// </summary>
        private string m_strIndexFile = "";
        /// <summary>
        /// Holds the parsed record that DeleteFile and OpenDetail read, so LoadDownlolad should run
        /// first.
        /// </summary>
        private DownloadIndexFileUtil m_DownloadUtil = new DownloadIndexFileUtil();

        public ucDownloadPanel()
        {
            InitializeComponent();
            // ShowAlways lets the tooltip appear even when the form is not active.
            ttDetail.ShowAlways = true;
        }

        public void LoadDownlolad(Image mark, string filename)
        {
            Mark = mark;
            m_strIndexFile = filename;

            // If the read fails, the mark and file path are still updated but the label and
            // tooltip keep their old text.
            if (m_DownloadUtil.ReadFromFile(m_strIndexFile))
            {
                lblTitle.Text = m_DownloadUtil.DownloadInfo.Title;

                DownloadChannelList list = m_DownloadUtil.DownloadChannelList;
                string strChannelList = "";
                for (int i = 0; i < list.Count; i++)
                {
                    // Channel is shown one-based, so a stored 0 displays as 1.
                    string strInfo = string.Format("Device : {0}, Channel : {1}{2}", list[i].DeviceName, (list[i].Channel + 1), Environment.NewLine);
                    strChannelList += strInfo;
                }

                // Placeholder {0} is the newline, so the fields start at {1}: title, directory and
                // time each get a line, followed by the channel lines.
                DetailInformation = string.Format("Title : {1}{0}Directory : {2}{0}Time : {3} ~ {4}{0}[Download Channels]{0}{5}", Environment.NewLine,
                    m_DownloadUtil.DownloadInfo.Title, m_DownloadUtil.DownloadInfo.FolderName,
                    m_DownloadUtil.DownloadInfo.StartTime.ToString(), m_DownloadUtil.DownloadInfo.EndTime.ToString(), strChannelList);
                ttDetail.SetToolTip(lblTitle, DetailInformation);
            }
        }

        public void DeleteFile()
        {
            // Runs before Clear so the folder name still comes from the loaded record.
            DownloadIndexFileUtil.DeleteDownloadFolder(m_DownloadUtil.DownloadInfo.FolderName);
            m_DownloadUtil.Clear();
        }

        private void lblTitle_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenDetail();
        }

        public void OpenDetail()
        {
            // mainForm is used only when the record has no player path or the user picks a new
            // one.
            MainForm mainForm = this.ParentForm as MainForm;
            string strPlayerPath = "";
            string strPlayerName = "";
            string strDirectory = m_DownloadUtil.DownloadInfo.FolderName;
            if (strDirectory.LastIndexOf("\\") == (strDirectory.Length - 1)) // if the last character is '\'
            {
                strDirectory = strDirectory.Substring(0, strDirectory.Length - 1); // remove the '\' character -> prevent window error
            }
            // Quoted so a folder with spaces reaches the player as one argument, e.g. C:\My Clips
            // becomes "C:\My Clips".
            strDirectory = string.Format("\"{0}\"", strDirectory);
            // A player path stored in the record takes precedence over MainForm's defaults.
            if (m_DownloadUtil.DownloadInfo.PlayerPath != "")
            {
                strPlayerPath = m_DownloadUtil.DownloadInfo.PlayerPath;
            }

            if (m_DownloadUtil.DownloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.DAHUA)
            {
                if (strPlayerPath == "")
                {
                    strPlayerPath = mainForm.DahuaPlayer;
                }
                // This name is the key passed to WritePlayerInfo if the user browses for a new
                // path.
                strPlayerName = "mpix";
            }
            else if (m_DownloadUtil.DownloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.NUUO)
            {
                if (strPlayerPath == "")
                {
                    strPlayerPath = mainForm.NuuoPlayer;
                }
                strPlayerName = "netflow";
            }

            // AVI records skip the player lookup and open the first file with its associated
            // program.
            if (m_DownloadUtil.DownloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.AVIPLAYER)
            {
                if (m_DownloadUtil.DownloadFileList.Count > 0)
                {
                    try
                    {
                        Process.Start(m_DownloadUtil.DownloadFileList[0].filename);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Unknown error happen", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("There is no file to play.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }

            // Other player types land here too. For an unknown type the path and name stay empty,
            // so the file check fails and the user is prompted.
            if (!File.Exists(strPlayerPath))
            {
                if (MessageBox.Show("Cannot find file (" + strPlayerPath + ")\nWould you like to input the player path?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Title = "Select Player File";
                    ofd.Filter = "EXE files|*.exe";
                    ofd.InitialDirectory = @"C:\";
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        strPlayerPath = ofd.FileName;
                        // Hands the chosen path to MainForm under the player name.
                        mainForm.WritePlayerInfo(strPlayerName, strPlayerPath);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            try
            {
                // The quoted directory is passed as the player's only argument.
                Process.Start(strPlayerPath, strDirectory);
            }
            catch (Exception)
            {
                MessageBox.Show("Unknown error happen", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void picMark_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenDetail();            
        }
    }
}
