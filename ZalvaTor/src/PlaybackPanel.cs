/*
 * Combines a play/pause image button and a timeline in one panel and raises their clicks as the
 * panel's own events. The button's Tag holds the state: 1 means playing and shows the pause image,
 * while 0 or null means paused and shows the play image. Clicks flip that state through
 * ChangePlayAndPauseButtonStatus, which callers can also use directly to keep the button in sync.
 * Resize stretches both children to the panel height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelveTia;

namespace ZalvaTor {
    public partial class PlaybackPanel : UserControl {
        #region
        public const string constPlayKey = "play";
        public const string constPauseKey = "pause";
        public event EventHandler OnPlayButtonClick;
        public event EventHandler OnPauseButtonClick;

        public event TimelineTable.TimelineEventHandler OnTimelineGridClick;
        #endregion
        
        #region 公开属性
        public TimelineUnit TimelineUnit {
            get {
                return ucTimelineUnit;
            }
        }
        public ImageList m_ilButton;
        /// <summary>
        /// Sets the paused look (play image up, pause image down); assign it before changing the
        /// status, because ChangePlayAndPauseButtonStatus reads m_ilButton.
        /// </summary>
        public ImageList ButtonImageList {
            set {
                m_ilButton = value;
                btPlayAndPause.ImageList = m_ilButton;
                btPlayAndPause.SetImageUpByKey(this.m_ilButton, constPlayKey);
                btPlayAndPause.SetImageDownByKey(this.m_ilButton, constPauseKey);
            }
        }
                
        public ImageButton PlayButton {
            get {
                return btPlayAndPause;
            }
        }
        #endregion

        #region 建构函式
        public PlaybackPanel() {
            InitializeComponent();
        }
        #endregion

        #region events

        private void PlaybackPanel_Resize(object sender, EventArgs e) {

            btPlayAndPause.Location = new Point(1, 1);
            // Keeps the button about square: with Height 19, the width becomes 18 and the height
            // below becomes 17.
            btPlayAndPause.Width = Height - 1;
            ucTimelineUnit.Location = new Point(btPlayAndPause.Right + 1, 1);
            // The timeline takes the remaining width and leaves a 2-pixel right margin.
            ucTimelineUnit.Width = Width - ucTimelineUnit.Left - 2;
            btPlayAndPause.Height = ucTimelineUnit.Height = Height - 2;
        }

        private void btPlayAndPause_Click(object sender, EventArgs e) {
            // A null or 0 Tag means the panel is paused, so this click starts playback.
            bool play = btPlayAndPause.Tag == null || Convert.ToInt32(btPlayAndPause.Tag) == 0;

            ChangePlayAndPauseButtonStatus(play);
            if (play) {
                if (OnPlayButtonClick != null) {
                    OnPlayButtonClick(sender, e);
                }
            } else {
                if (OnPauseButtonClick != null) {
                    OnPauseButtonClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Passing false always resets to the paused look, even when the panel is already paused.
        /// </summary>
        public void ChangePlayAndPauseButtonStatus(bool play) {
            // Asking to play while already playing does nothing, so the images and Enabled stay as
            // they are.
            if (play && btPlayAndPause.Tag != null && Convert.ToInt32(btPlayAndPause.Tag) == 1) {
                return;
            }
            if (play) {
                btPlayAndPause.Tag = 1;
            } else {
                btPlayAndPause.Tag = 0;
            }

            if (Convert.ToInt32(btPlayAndPause.Tag) == 1) {
                if (!btPlayAndPause.Enabled) {
                    btPlayAndPause.InvokeSafeEnabled = true;
                }
                btPlayAndPause.SetImageUpByKey(this.m_ilButton, constPauseKey);
                btPlayAndPause.SetImageDownByKey(this.m_ilButton, constPlayKey);
            } else {
                btPlayAndPause.Tag = 0;
                btPlayAndPause.SetImageUpByKey(this.m_ilButton, constPlayKey);
                btPlayAndPause.SetImageDownByKey(this.m_ilButton, constPauseKey);
            }
        }

        /// <summary>
        /// Passes the timeline's row and time on to subscribers unchanged.
        /// </summary>
        private void ucTimelineUnit_OnGridClick(object sender, int row, TimeSpan ts) {
            if (OnTimelineGridClick != null) {
                OnTimelineGridClick(sender, row, ts);
            }
        }

        #endregion
    }
}
