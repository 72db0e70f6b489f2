/*
 * Sets up the main window's front end and manages its view tabs. The Load methods fill menu, tool
 * tip and column captions from DALBENOAppString, read every icon and cursor from the images
 * folder, place the PTZ panels, and build the event panel with its show/hide button. LoadImages
 * has to run before LoadToolPanels and LoadEventPanels, because they use the PTZ background and
 * the image lists it fills. The rest keeps tabView, m_lstViewForm and the toolbar's user-view
 * buttons in step as views are floated, docked, deleted or made default. tabView_Selected treats
 * the last tab as the page for creating a new view and tracks the single active view in
 * m_nCurrentActiveViewTabIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DorreBex;
using DorreBex.Resources;

using ZalvaTor;

using TelveTia;


using LibXmlDatabase;

namespace PriviNor
{
    public partial class MainForm : BaseParentForm
    {
        /*************************************************************************************
         * Front
         * */

        // Context Menu
        private void LoadContextMenus()
        {
            mnitemSiteOpenSetup.Text = DALBENOAppString.OpenSetup;
            mnitemSiteRefreshDevices.Text = DALBENOAppString.RefreshDevices;
            mnitemOutputOn.Text = DALBENOAppString.On;
            mnitemOutputOff.Text = DALBENOAppString.Off;
            // The chained assignment gives the four Rename items (output, input, camera and site)
            // the same caption in one statement.
            mnitemOutputRename.Text = mnitemInputRename.Text = mnitemCameraRename.Text = mnitemSiteRename.Text = DALBENOAppString.Rename;
            mnitemGroupNew.Text = DALBENOAppString.NewGroup;
            mnitemGroupRename.Text = DALBENOAppString.Rename;
            mnitemGroupDelete.Text = DALBENOAppString.Delete;
            mnitemSiteReboot.Text = DALBENOAppString.Reboot;
            mnitemSiteSynchTime.Text = DALBENOAppString.SynchTime + "...";

            // The profile menu items that open a dialog get a trailing "..." and the empty
            // placeholder is shown in brackets, so with a caption of Empty it reads "[Empty]".
            tsMainProfileSave.Text = DALBENOAppString.Save;
            tsMainProfileNew.Text = DALBENOAppString.SaveNew + "...";
            tsMainProfileEdit.Text = DALBENOAppString.Edit + "...";
            tsMainProfileLoad.Text = DALBENOAppString.Load;
            tsMainProfileEmpty.Text = "[" + DALBENOAppString.Empty + "]";
            tsMainProfileSwitchUser.Text = DALBENOAppString.SwitchUser;
            // Change Password stays hidden, and so does output Rename further down, even though
            // both captions were set above.
            tsMainProfileChangePassword.Visible = false;

            mnitemOutputRename.Visible = false;
        }

        // ToolStrip
        private void LoadToolPanels()
        {
            // PTZ 패널을 SplitContainer로 구조로 변경되어 Form에 컨트롤을 배치한다.
            m_toolPtz = new ToolPTZ(this);
            // The PTZ control fills the content panel of the cePtzPanel container rather than
            // being placed on the form directly.
            this.cePtzPanel.ContantsPanel.Controls.Add(m_toolPtz);
            m_toolPtz.Dock = DockStyle.Fill;
            m_toolPtz.Visible = true;
            // m_ImagePTZBack is set in LoadImages, so this background is only present when
            // LoadImages has already run.
            m_toolPtz.BackgroundImage = m_ImagePTZBack;

            // PTZ Preset 패널
            m_toolPtzPreset = new ToolPTZPreset(this);
            this.cePtzPresetPanel.ContantsPanel.Controls.Add(m_toolPtzPreset);
            m_toolPtzPreset.Dock = DockStyle.Fill;
            m_toolPtzPreset.Visible = true;

            tsMainServerSetup.ToolTipText = DALBENOAppString.Server + " " + DALBENOAppString.Setup;
            tsMainLogViewer.ToolTipText = DALBENOAppString.ViewLog;
            tsMainFullScreen.ToolTipText = DALBENOAppString.FullScreen;
            tsMainProfile.ToolTipText = DALBENOAppString.Profile;
            tsMainRemoteSearch.ToolTipText = DALBENOAppString.Search;
            tsMainAbout.ToolTipText = DALBENOAppString.Help;
            tsMainAboutSetting.Text = DALBENOAppString.Setting;
            tsMainAboutAbout.Text = DALBENOAppString.About;
            tsMainAutoSwitch.ToolTipText = DALBENOAppString.AutoSwitch;

            // Mono's ToolStrip hands no drag to its items: the strip takes it and gives the drop to
            // the user-view button under the mouse.
            tsMainToolbar.AllowDrop = true;
            tsMainToolbar.DragEnter += item_DragEnter;
            tsMainToolbar.DragDrop += (s, e) =>
            {
                // Drag events carry screen coordinates, so the point is converted to toolbar
                // client coordinates before looking up the item under the mouse; a drop over a gap
                // or over an item that does not accept drops is ignored.
                ToolStripItem item = tsMainToolbar.GetItemAt(tsMainToolbar.PointToClient(new Point(e.X, e.Y)));
                if (item != null && item.AllowDrop)
                    item_DragDrop(item, e);
            };
        }

        // Event
        private void LoadEventPanels()
        {
            tpEventDefault.Text = DALBENOAppString.RecentEvent;
            chID.Text = DALBENOAppString.Num;
            chTime.Text = DALBENOAppString.Time;
            chSite.Text = DALBENOAppString.Site;
            chEvent.Text = DALBENOAppString.Event;
            chStatus.Text = DALBENOAppString.Status;
            chDevice.Text = DALBENOAppString.Device;
            chCode.Text = DALBENOAppString.Manufacture + " " + DALBENOAppString.Code;
            chDetail.Text = DALBENOAppString.Detail;


            // !!!! Message MovingText Visible 여부는 반드시 스플리터의 위치를 확정 한 후에 한다.
            btHideEvent.Left = scMainSplit.Panel2.Width - btHideEvent.Width - 1;
            // Tag holds the event panel's height while the panel is hidden; 0 here makes the first
            // show fall back to the default height in ShowEventPanel.
            btHideEvent.Tag = 0;

            // The scrolling message strip shares Panel2 with the event tabs and takes the space to
            // the left of the hide button, 1 pixel short of it, so the two never overlap.
            scRightSplit.Panel2.Controls.Add(m_MovingMessage);
            m_MovingMessage.Visible = false;
            m_MovingMessage.Left = 0;
            m_MovingMessage.Top = 0;
            m_MovingMessage.Width = btHideEvent.Left - 1;
            m_MovingMessage.Height = btHideEvent.Height - 1;
            // Interval and the empty message are set before the panel is first hidden, which is
            // when the strip starts scrolling.
            m_MovingMessage.Interval = 10;
            m_MovingMessage.Message = "";

            // The keys used here must match those LoadImages adds to m_ImageListShowHide; the
            // checked images belong to the panel's shown state.
            btHideEvent.SetImageUpByKey(m_ImageListShowHide, "toolshow");
            btHideEvent.SetImageDownByKey(m_ImageListShowHide, "toolshow_d");
            btHideEvent.SetImageCheckedUpByKey(m_ImageListShowHide, "toolhide");
            btHideEvent.SetImageCheckedDownByKey(m_ImageListShowHide, "toolhide_d");
            btHideEvent.Image = btHideEvent.ImageUp;

            // Hiding the panel records the current Panel2 height in Tag, so the first show
            // restores the designer's height unless it is under 30 pixels.
            ShowEventPanel(false);
            
            listEvent.SmallImageList = m_ImageListEvent;
            // Removes the second event tab page, so the first one, Recent Event, remains.
            tabEvent.TabPages.RemoveAt(1);                
        }

        // Image
        private void LoadImages()
        {
            // The path is written with backslashes and then converted to the platform separator;
            // for example a base directory of /app becomes /app/images/.
            string strImageDir = (Utils.BaseDirectory + "\\images\\").Replace('\\', Path.DirectorySeparatorChar);

            // If any file below is missing, loading stops at that file; the images after it are
            // never added, and the catch reports the error.
            try
            {
                // ShowHide
                m_ImageListShowHide.ColorDepth = ColorDepth.Depth32Bit;
                m_ImageListShowHide.ImageSize = new Size(27, 20);
                // Each image is stored under a string key, and other code looks it up by that key
                // (ImageKey, GetImageByKey, the SetImage…ByKey calls), so a key renamed here must
                // be renamed wherever it is used.
                m_ImageListShowHide.Images.Add("toolshow", Image.FromFile(strImageDir + "toolshow.png"));
                m_ImageListShowHide.Images.Add("toolhide", Image.FromFile(strImageDir + "toolhide.png"));
                m_ImageListShowHide.Images.Add("toolshow_d", Image.FromFile(strImageDir + "toolshow_d.png"));
                m_ImageListShowHide.Images.Add("toolhide_d", Image.FromFile(strImageDir + "toolhide_d.png"));

                // Toolbar
                m_ImageListToolbar.ColorDepth = ColorDepth.Depth32Bit;
                m_ImageListToolbar.ImageSize = new Size(48, 48);

                m_ImageListToolbar.Images.Add("nobody", Image.FromFile(strImageDir + "nobody.png"));
                m_ImageListToolbar.Images.Add("search", Image.FromFile(strImageDir + "search.png"));
                m_ImageListToolbar.Images.Add("setup", Image.FromFile(strImageDir + "setup.png"));
                m_ImageListToolbar.Images.Add("logview", Image.FromFile(strImageDir + "logview.png"));
                m_ImageListToolbar.Images.Add("fullscreen", Image.FromFile(strImageDir + "fullscreen.png"));
                m_ImageListToolbar.Images.Add("fullscreen_s", Image.FromFile(strImageDir + "fullscreen_s.png"));
                m_ImageListToolbar.Images.Add("profileload", Image.FromFile(strImageDir + "profileload.png"));
                m_ImageListToolbar.Images.Add("profilesave", Image.FromFile(strImageDir + "profilesave.png"));
                m_ImageListToolbar.Images.Add("userview", Image.FromFile(strImageDir + "userview.png"));
                m_ImageListToolbar.Images.Add("about", Image.FromFile(strImageDir + "about.png"));
                m_ImageListToolbar.Images.Add("autoswitch", Image.FromFile(strImageDir + "autoswitch.png"));
                m_ImageListToolbar.Images.Add("autoswitch_s", Image.FromFile(strImageDir + "autoswitch_s.png"));

                // Setting ImageScalingSize to the image list's 48×48 size keeps the toolbar icons
                // at their natural size.
                tsMainToolbar.ImageScalingSize = new Size(48, 48);
                tsMainToolbar.ImageList = m_ImageListToolbar;

                tsMainServerSetup.ImageKey = "setup";
                tsMainLogViewer.ImageKey = "logview";
                tsMainFullScreen.ImageKey = "fullscreen";
                tsMainProfile.ImageKey = "profileload";
                tsMainRemoteSearch.ImageKey = "search";
                tsMainAutoSwitch.ImageKey = "autoswitch";
                tsMainAbout.ImageKey = "about";

                // Login

                stLoginLabel.Image = Constants.GetImageByKey(m_ImageListToolbar, "nobody");

                // The login photo falls back to the default figure only when none has been set, so
                // an existing photo is kept.
                if (m_LoginInfo.photo == null)
                {
                    m_LoginInfo.photo = Constants.GetImageByKey(m_ImageListToolbar, "nobody");
                }

                // Logo
                tsMainLogo.Image = Image.FromFile(strImageDir + "logo.png");
                // The logo item is sized to the logo image's own width.
                tsMainLogo.Width = tsMainLogo.Image.Width;

                // Event
                m_ImageListEvent.ImageSize = new Size(24, 20);
                m_ImageListEvent.ColorDepth = ColorDepth.Depth32Bit;

                // Button images for the view containers and child views come from the toolbar
                // subfolder, while the other images come from the images folder itself.
                string strImageButtonDir = strImageDir + "toolbar" + Path.DirectorySeparatorChar;

                m_ImageListEvent.Images.Add("haveimage", Image.FromFile(strImageDir + "haveimage.png"));
                m_ImageListEvent.Images.Add("havememo", Image.FromFile(strImageDir + "havememo.png"));
                m_ImageListEvent.Images.Add("haveall", Image.FromFile(strImageDir + "haveall.png"));

                // View Container
                m_ImageListViewContainer.ImageSize = new Size(24, 24);
                m_ImageListViewContainer.ColorDepth = ColorDepth.Depth32Bit;

                m_ImageListViewContainer.Images.Add("deleteview", Image.FromFile(strImageDir + "deleteview.png"));
                m_ImageListViewContainer.Images.Add("setdefault", Image.FromFile(strImageDir + "setdefault.png"));
                m_ImageListViewContainer.Images.Add("float", Image.FromFile(strImageDir + "float.png"));
                m_ImageListViewContainer.Images.Add("clearall", Image.FromFile(strImageDir + "clearall.png"));

                m_ImageListViewContainer.Images.Add("ratio", Image.FromFile(strImageDir + "ratio.png"));
                m_ImageListViewContainer.Images.Add("ratio_s", Image.FromFile(strImageDir + "ratio_s.png"));
                m_ImageListViewContainer.Images.Add("changesplit", Image.FromFile(strImageDir + "changesplit.png"));
                m_ImageListViewContainer.Images.Add("hidebar", Image.FromFile(strImageDir + "hidebar.png"));
                m_ImageListViewContainer.Images.Add("hidebar_s", Image.FromFile(strImageDir + "hidebar_s.png"));
                m_ImageListViewContainer.Images.Add("rename", Image.FromFile(strImageDir + "rename.png"));                
                m_ImageListViewContainer.Images.Add("full", Image.FromFile(strImageDir + "full.png"));
                m_ImageListViewContainer.Images.Add("preview", Image.FromFile(strImageDir + "preview.png"));
                m_ImageListViewContainer.Images.Add("keepquality", Image.FromFile(strImageDir + "keepquality.png"));
                m_ImageListViewContainer.Images.Add("keepquality_s", Image.FromFile(strImageDir + "keepquality_s.png"));
                m_ImageListViewContainer.Images.Add("keepliveview", Image.FromFile(strImageDir + "keepliveview.png"));
                m_ImageListViewContainer.Images.Add("keepliveview_s", Image.FromFile(strImageDir + "keepliveview_s.png"));
                m_ImageListViewContainer.Images.Add("as_play", Image.FromFile(strImageDir + "as_play.png"));
                m_ImageListViewContainer.Images.Add("as_pause", Image.FromFile(strImageDir + "as_pause.png"));
                m_ImageListViewContainer.Images.Add("as_prev", Image.FromFile(strImageDir + "as_prev.png"));
                m_ImageListViewContainer.Images.Add("as_next", Image.FromFile(strImageDir + "as_next.png"));
                m_ImageListViewContainer.Images.Add("as_setup", Image.FromFile(strImageDir + "as_setup.png"));

                // The edisplay, iplayback, live and quality images are loaded into both the
                // container list and the child list, each in its own size.
                m_ImageListViewContainer.Images.Add("edisplay", Image.FromFile(strImageButtonDir + "edisplay.png"));
                m_ImageListViewContainer.Images.Add("iplayback", Image.FromFile(strImageButtonDir + "iplayback.png"));
                m_ImageListViewContainer.Images.Add("live", Image.FromFile(strImageButtonDir + "live.png"));
                m_ImageListViewContainer.Images.Add("quality", Image.FromFile(strImageButtonDir + "quality.png"));

                // View Child
                m_ImageListViewChild.ImageSize = new Size(16, 16);
                m_ImageListViewChild.ColorDepth = ColorDepth.Depth32Bit;

                m_ImageListViewChild.Images.Add("clear", Image.FromFile(strImageButtonDir + "clear.png"));
                m_ImageListViewChild.Images.Add("quality", Image.FromFile(strImageButtonDir + "quality.png"));
                m_ImageListViewChild.Images.Add("quality_s", Image.FromFile(strImageButtonDir + "quality_s.png"));
                m_ImageListViewChild.Images.Add("snapshot", Image.FromFile(strImageButtonDir + "snapshot.png"));
                m_ImageListViewChild.Images.Add("listen", Image.FromFile(strImageButtonDir + "listen.png"));
                m_ImageListViewChild.Images.Add("listen_s", Image.FromFile(strImageButtonDir + "listen_s.png"));
                m_ImageListViewChild.Images.Add("talk", Image.FromFile(strImageButtonDir + "talk.png"));
                m_ImageListViewChild.Images.Add("talk_s", Image.FromFile(strImageButtonDir + "talk_s.png"));
                m_ImageListViewChild.Images.Add("ptzmode", Image.FromFile(strImageButtonDir + "ptzmode.png"));
                m_ImageListViewChild.Images.Add("ptzmode_s", Image.FromFile(strImageButtonDir + "ptzmode_s.png"));
                m_ImageListViewChild.Images.Add("digitalzoom", Image.FromFile(strImageButtonDir + "digitalzoom.png"));
                m_ImageListViewChild.Images.Add("digitalzoom_s", Image.FromFile(strImageButtonDir + "digitalzoom_s.png"));
                m_ImageListViewChild.Images.Add("magnifier", Image.FromFile(strImageButtonDir + "magnifier.png"));
                m_ImageListViewChild.Images.Add("magnifier_s", Image.FromFile(strImageButtonDir + "magnifier_s.png"));

                m_ImageListViewChild.Images.Add("edisplay", Image.FromFile(strImageButtonDir + "edisplay.png"));
                m_ImageListViewChild.Images.Add("edisplay_s", Image.FromFile(strImageButtonDir + "edisplay_s.png"));
                m_ImageListViewChild.Images.Add("iplayback", Image.FromFile(strImageButtonDir + "iplayback.png"));
                m_ImageListViewChild.Images.Add("live", Image.FromFile(strImageButtonDir + "live.png"));
                m_ImageListViewChild.Images.Add("play", Image.FromFile(strImageButtonDir + "play.png"));
                m_ImageListViewChild.Images.Add("pause", Image.FromFile(strImageButtonDir + "pause.png"));

                // m_ImageListViewStatus gets no size or colour depth here, so it keeps whatever
                // settings it already has.
                m_ImageListViewStatus.Images.Add("status_motion", Image.FromFile(strImageButtonDir + "status_motion.png"));
                m_ImageListViewStatus.Images.Add("status_record", Image.FromFile(strImageButtonDir + "status_record.png"));
                m_ImageListViewStatus.Images.Add("status_all", Image.FromFile(strImageButtonDir + "status_all.png"));

                // PTZ
                string strImagePtzDir = strImageDir + "ptz" + Path.DirectorySeparatorChar;

                m_ImagePTZBack = Image.FromFile(strImagePtzDir + "ptzback.png");

                // New PTZ Arrow
                m_ImageListPTZ.ImageSize = new Size(27, 26);
                m_ImageListPTZ.ColorDepth = ColorDepth.Depth32Bit;
                // White pixels in the arrow images are drawn as transparent.
                m_ImageListPTZ.TransparentColor = Color.White;

                // New PTZ Arrow 
                for (int i = 0; i < Constants.strPtzArrowKeys.Length; i++)
                    m_ImageListPTZ.Images.Add(Constants.strPtzArrowKeys[i], Image.FromFile(strImagePtzDir + Constants.strPtzArrowKeys[i] + ".png"));

                for (int i = 0; i < Constants.strPtzArrowDownKeys.Length; i++)
                    m_ImageListPTZ.Images.Add(Constants.strPtzArrowDownKeys[i], Image.FromFile(strImagePtzDir + Constants.strPtzArrowDownKeys[i] + ".png"));

                for (int i = 0; i < Constants.strPtzArrowHoverKeys.Length; i++)
                    m_ImageListPTZ.Images.Add(Constants.strPtzArrowHoverKeys[i], Image.FromFile(strImagePtzDir + Constants.strPtzArrowHoverKeys[i] + ".png"));

                // New PTZ Zoom/Focus/Iris
                m_ImageListPTZEx.ImageSize = new Size(60, 24);
                m_ImageListPTZEx.ColorDepth = ColorDepth.Depth32Bit;

                for (int i = 0; i < Constants.strPtzPlusMinusKeys.Length; i++)
                    m_ImageListPTZEx.Images.Add(Constants.strPtzPlusMinusKeys[i], Image.FromFile(strImagePtzDir + Constants.strPtzPlusMinusKeys[i] + ".png"));

                for (int i = 0; i < Constants.strPtzPlusMinusDownKeys.Length; i++)
                    m_ImageListPTZEx.Images.Add(Constants.strPtzPlusMinusDownKeys[i], Image.FromFile(strImagePtzDir + Constants.strPtzPlusMinusDownKeys[i] + ".png"));

                for (int i = 0; i < Constants.strPtzPlusMinusHoverKeys.Length; i++)
                    m_ImageListPTZEx.Images.Add(Constants.strPtzPlusMinusHoverKeys[i], Image.FromFile(strImagePtzDir + Constants.strPtzPlusMinusHoverKeys[i] + ".png"));

                // New PTZ Preset
                string strImagePtzPresetDir = strImagePtzDir + "keypad" + Path.DirectorySeparatorChar;

                m_ImageListPTZPreset.ImageSize = new Size(48, 48);
                m_ImageListPTZPreset.ColorDepth = ColorDepth.Depth32Bit;

                for (int i = 0; i < Constants.strPtzPresetKeys.Length; i++)
                    m_ImageListPTZPreset.Images.Add(Constants.strPtzPresetKeys[i], Image.FromFile(strImagePtzPresetDir + Constants.strPtzPresetKeys[i] + ".png"));

                for (int i = 0; i < Constants.strPtzPresetHoverKeys.Length; i++)
                    m_ImageListPTZPreset.Images.Add(Constants.strPtzPresetHoverKeys[i], Image.FromFile(strImagePtzPresetDir + Constants.strPtzPresetHoverKeys[i] + ".png"));

                // Event Message
                m_ImageListEventMessage.ImageSize = new Size(60, 60);
                m_ImageListEventMessage.ColorDepth = ColorDepth.Depth32Bit;

                m_ImageListEventMessage.Images.Add("event_alarminput", Image.FromFile(strImageDir + "event_alarminput.png"));
                m_ImageListEventMessage.Images.Add("event_cameramask", Image.FromFile(strImageDir + "event_cameramask.png"));
                m_ImageListEventMessage.Images.Add("event_videoloss", Image.FromFile(strImageDir + "event_videoloss.png"));
                m_ImageListEventMessage.Images.Add("event_diskerror", Image.FromFile(strImageDir + "event_diskerror.png"));
                m_ImageListEventMessage.Images.Add("event_disconnect", Image.FromFile(strImageDir + "event_disconnect.png"));
               
                // New PTZ Cursor 
                string strCurPath = "";
                // m_PtzCursors sets the count, and m_PtzSetCursors is indexed the same way, so it
                // must be at least as long. Files are numbered from 1: at i = 0 the loop loads
                // ptz1.cur and ptzset1.ani.
                for (int i = 0; i < m_PtzCursors.Length; i++)
                {
                    strCurPath = String.Format("{0}{1}ptz{2}.cur", Utils.BaseDirectory, "\\images\\cursor\\", i + 1);
                    m_PtzCursors[i] = new Cursor(Win32API.LoadCursorFromFile(strCurPath));

                    strCurPath = String.Format("{0}{1}ptzset{2}.ani", Utils.BaseDirectory, "\\images\\cursor\\", i + 1);
                    m_PtzSetCursors[i] = new Cursor(Win32API.LoadCursorFromFile(strCurPath));
                }

                // Search Overlay
                m_ilViewerOverlay.ColorDepth = ColorDepth.Depth32Bit;
                m_ilViewerOverlay.ImageSize = new Size(48, 48);

                // The overlay images come in pairs, a normal image and a pressed "_d" image, read
                // from Constants.strSearchFolder inside the images folder.
                m_ilViewerOverlay.Images.Add("ol_play", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_play.png"));
                m_ilViewerOverlay.Images.Add("ol_play_d", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_play_d.png"));

                m_ilViewerOverlay.Images.Add("ol_pause", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_pause.png"));
                m_ilViewerOverlay.Images.Add("ol_pause_d", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_pause_d.png"));

                m_ilViewerOverlay.Images.Add("ol_next", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_next.png"));
                m_ilViewerOverlay.Images.Add("ol_next_d", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_next_d.png"));

                m_ilViewerOverlay.Images.Add("ol_prev", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_prev.png"));
                m_ilViewerOverlay.Images.Add("ol_prev_d", Image.FromFile(strImageDir + Constants.strSearchFolder + "ol_prev_d.png"));

                m_ilServerStatus.ImageSize = new Size(20, 20);
                m_ilServerStatus.ColorDepth = ColorDepth.Depth32Bit;

                m_ilServerStatus.Images.Add("s_online", Image.FromFile(strImageDir + "s_online.png"));
                m_ilServerStatus.Images.Add("s_offline", Image.FromFile(strImageDir + "s_offline.png"));

                // The status strip's items pick their online and offline icons from this list.
                ssMainStatus.ImageList = m_ilServerStatus;
            }
            catch (FileNotFoundException eFNF)
            {
                // Only a missing file is caught here. The user sees an error box with the file
                // message as detail, and the lists keep whatever was loaded before the failure.
                // Any other exception is passed on to the caller.
                string szMsg = string.Format(DALBENOAppString.MsgNotFoundFile, DALBENOAppString.Image);
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, szMsg, DALBENOAppString.Error, eFNF.Message);
                Console.WriteLine(eFNF.Message);
                return;
            }
        }

        /*************************************************************************************
         * View Container
         * */

        public void NotifyFloatedView(ViewContainer vsView)
        {
            // Virtual matrix views have no tab page, so the tab is removed only for ordinary
            // views; either way the view gets its floated notification.
            if (!vsView.IsVirtualMatrixView)
                RemoveViewPage(vsView.Title);

            vsView.OnFloated();
        }

        public void NotifyCloseView(string strKey, ViewContainer vsView)
        {
            // Docks a closed floating view back into tabView as a new page; virtual matrix views
            // get no page and no docking notification.
            if (!vsView.IsVirtualMatrixView)
            {
                string strTitle = "";

                if (vsView.Default)
                    strTitle = strKey + " (" + DALBENOAppString.Default + ")";
                else
                    strTitle = strKey;

                // The page's Name is the plain key without the Default suffix, which is what
                // RemoveViewPage and IndexOfKey look up.
                TabPage pageControl = new TabPage(strTitle);
                pageControl.Name = strKey;
                pageControl.Controls.Add(vsView);

                int nInsertIndex = 0;

                // The default view goes first, and other views go just before the last page, which
                // is the new-view page. For example, with pages [Default, A, New] there are 3
                // pages, so the view is inserted at 2, giving [Default, A, B, New].
                if (!vsView.Default)
                    nInsertIndex = tabView.TabPages.Count - 1;

                InsertViewPage(nInsertIndex, pageControl);
                // InsertViewPage keeps the old selection, so the docked page has to be selected
                // explicitly afterwards.
                tabView.SelectedIndex = nInsertIndex;

                vsView.BaseForm = this;
                vsView.OnDocked();
            }
        }

        /// <summary>
        /// Inserts a view's page and keeps the selected page selected, as the Windows tab control does
        /// (Mono's keeps the selected index, so the new page would count as selected while the old one shows).
        /// </summary>
        private void InsertViewPage(int index, TabPage page)
        {
            // Selection is captured before the insert and put back afterwards; with no page
            // selected, nothing is restored.
            TabPage selected = tabView.SelectedTab;
            tabView.TabPages.Insert(index, page);
            if (selected != null)
                tabView.SelectedTab = selected;
        }

        /// <summary>
        /// Removes a view's page; when it was the selected one, the first page is selected, as on Windows
        /// (Mono keeps the index and shows no page).
        /// </summary>
        private void RemoveViewPage(string strKey)
        {
            // Pages are looked up by Name, which matches the view's title, and an unknown title
            // does nothing.
            int index = tabView.TabPages.IndexOfKey(strKey);
            if (index < 0)
                return;
            // This comparison must happen before RemoveAt, because removing the page shifts the
            // indexes that follow it.
            bool selected = (index == tabView.SelectedIndex);
            tabView.TabPages.RemoveAt(index);
            if (selected)
                tabView.SelectedIndex = 0;
        }

        /// <summary>
        /// Deletes a view for good. Its tab, its entry in m_lstViewForm and its toolbar button are
        /// removed, and then it is disposed, so the caller must not use vsView afterwards.
        /// </summary>
        public void NotifyDeleteView(ViewContainer vsView)
        {
            // Remove from list
            RemoveViewPage(vsView.Title);

            m_lstViewForm.Remove(vsView);

            // Delete View Container Button
            DeleteUserViewButton(vsView.Title);

            // Add ComboBox Data
            if (tabView.SelectedIndex == (tabView.TabCount - 1))
                SetViewTypeComboData();

            vsView.Dispose();
        }

        public override void NotifyChangeDefaultView(string strTitle, ViewContainer vsView)
        {
            // The current default is always taken from the first page and must be a ViewContainer
            // as its first control; the cast throws otherwise.
            ViewContainer vsDefaultView = (ViewContainer)tabView.TabPages[0].Controls[0];

            // Tab 변경
            // Default View 
            TabPage pageControl;
            string strNewTitle = strTitle + " (" + DALBENOAppString.Default + ")";

            pageControl = new TabPage(strNewTitle);
            pageControl.Name = strTitle;
            // Adding vsView to the new page moves it out of the page that held it, leaving that
            // page empty.
            pageControl.Controls.Add(vsView);

            // The new default page goes in at index 0; InsertViewPage keeps the previously
            // selected page selected, and every other page shifts right by one.
            InsertViewPage(0, pageControl);

            // DefaultView Variable Reset...
            vsView.Default = true;
            vsDefaultView.Default = false;


            // The new default loses its user-view toolbar button and the old default gains one, so
            // only non-default views have a button.
            DeleteUserViewButton(vsView.Title);
            AddUserViewButton(vsDefaultView.Title);

            // After the insert, the old default's page is at index 1, so its title loses the
            // Default suffix.
            tabView.TabPages[1].Text = vsDefaultView.Title;
            // The page removed is whichever page was selected before the insert. When the request
            // comes from the selected view, that is the page vsView just left. Page 0, the new
            // default, is then selected.
            tabView.TabPages.Remove(tabView.SelectedTab);
            tabView.SelectTab(0);
        }

        private void scMainSplit_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SplitContainer ZSplitContainerObject = (SplitContainer)sender;
            // Keeps the tool hide button 1 pixel inside Panel1's right edge; for example, a width
            // of 300 with a 27-pixel button puts it at 272.
            btHideTool.Left = ZSplitContainerObject.Panel1.Width - btHideTool.Width - 1;
        }

        private void btHideEvent_Click(object sender, EventArgs e)
        {
            // The button's Checked state decides whether the panel is shown: checked shows it and
            // unchecked hides it.
            ShowEventPanel(btHideEvent.Checked);
        }

        private void ShowEventPanel(bool bShow)
        {
            if (bShow)
            {
                // Heights under 30 count as never recorded or too small, so the default height of
                // 180 pixels is used. Otherwise the stored height comes back: a Tag of 250 puts
                // the splitter 250 pixels above the bottom.
                if (btHideEvent.Tag != null && (int)btHideEvent.Tag < 30)
                    scRightSplit.SplitterDistance = scRightSplit.Height - 180;
                else
                    scRightSplit.SplitterDistance = scRightSplit.Height - (int)btHideEvent.Tag;

                // Resetting Tag while the panel is shown means it only holds a height while the
                // panel is hidden.
                btHideEvent.Tag = 0;

                m_MovingMessage.Visible = false;
                tabEvent.Visible = true;
                scRightSplit.IsSplitterFixed = false;
                m_MovingMessage.Stop();
            }
            else
            {
                // Records Panel2's height so the next show can restore it. The panel then shrinks
                // to a 22-pixel strip holding only the scrolling message, and the splitter is
                // locked until the panel is shown again.
                btHideEvent.Tag = scRightSplit.Panel2.Height;
                scRightSplit.SplitterDistance = scRightSplit.Height - 22;
                m_MovingMessage.Visible = true;
                tabEvent.Visible = false;
                scRightSplit.IsSplitterFixed = true;
                m_MovingMessage.Start();
            }   
        }

        private void scMainSplit_SizeChanged(object sender, EventArgs e)
        {
            SplitContainer ZSplitContainerObject = (SplitContainer)sender;
            // Keeps the event hide button on Panel2's right edge and stretches the message strip
            // to fill the width to its left, using the same sizes as LoadEventPanels.
            btHideEvent.Left = ZSplitContainerObject.Panel2.Width - btHideEvent.Width - 1;

            if (m_MovingMessage != null)
            {
                m_MovingMessage.Left = 0;
                m_MovingMessage.Top = 0;
                m_MovingMessage.Width = btHideEvent.Left - 1;
                m_MovingMessage.Height = btHideEvent.Height - 1;
            }
        }

        private void tvByCamera_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode tnNode = e.Item as TreeNode;

            if (tnNode != null)
            {
                Console.WriteLine(tnNode.FullPath);

                // Set object
                string strNodeString = tnNode.FullPath;

                Console.WriteLine("treeView1_ItemDrag=" + strNodeString);


                // Start drag
                DoDragDrop(tnNode, DragDropEffects.Copy);
            }
        }

        //
        // View Container Tabcontrol Event
        //

        // View Type 변경 값 바인딩
        // Tab 변경에 따른 Button state Update
        private void tabView_Selected(object sender, TabControlEventArgs e)
        {
            Console.WriteLine("***************** tabView_Selected : {0}", tabView.SelectedIndex );

            try
            {
                // Deactivate the previously active view, on a switch to another view and to the
                // "New" page alike, so only one view is active at a time.
                if (m_nCurrentActiveViewTabIndex >= 0)
                {
                    if(tabView.TabPages[m_nCurrentActiveViewTabIndex].Controls.Count == 1)
                        ((ViewContainer)tabView.TabPages[m_nCurrentActiveViewTabIndex].Controls[0]).IsActiveView = false;
                }
            }
            catch{

            }

            // 
            // Add User ViewContrainer
            //
            if (e.TabPageIndex == (tabView.TabCount - 1))
            {
                int nPostFix = 1;
                string strTitle = "";

                while (true)
                {
                    strTitle = String.Format("UserView{0}", nPostFix);

                    if (CheckNewTitle(strTitle))
                        break;

                    nPostFix++;
                }

                txtTitle.Text = strTitle;
                SetViewTypeComboData();

                // No view is active while the new-view page is selected.
                m_nCurrentActiveViewTabIndex = -1;
            }
            else
            {
                // The selected page's first control is marked as the active view; if the cast or
                // lookup fails, the exception is ignored and the recorded index is left unchanged.
                try
                {
                    ((ViewContainer)tabView.TabPages[tabView.SelectedIndex].Controls[0]).IsActiveView = true;

                    m_nCurrentActiveViewTabIndex = tabView.SelectedIndex;
                }
                catch{

                }
            }
        }

    
        /// <summary>
        /// Returns false only when a non-empty title matches an existing view's title exactly, so
        /// an empty title always counts as free. The check is case-sensitive and looks only at
        /// m_lstViewForm.
        /// </summary>
        public bool CheckNewTitle(string strNewTitle)
        {
            for (int i = 0; i < m_lstViewForm.Count; i++)
            {
                if (strNewTitle != "" && strNewTitle == m_lstViewForm[i].Title)
                {
                    return false;
                }
            }

            return true;
        }

        public void ChangeViewTitle(string oldtitle, string newtitle)
        {
            // Find matches items by Name and searches inside drop-downs as well; only the first
            // match is renamed, and its Name and Text both take the new title.
            ToolStripItem[] items = tsMainToolbar.Items.Find(oldtitle, true);
            if (items.Length > 0)
            {
                items[0].Name = items[0].Text = newtitle;
            }

            // The toolbar separator is found by its Name, the title plus "_seperator", so it is
            // renamed as well to keep the pair linked.
            items = tsMainToolbar.Items.Find(oldtitle + "_seperator", true);
            if (items.Length > 0)
            {
                items[0].Name = newtitle + "_seperator";
            }
        }

        private void OnChangeCameraName(int deviceid, int channel, string newname)
        {
            // A camera rename goes to the overload that takes the device and channel, then to the
            // device's channel name list, and then to the site tree.
            ChangeViewTitle(deviceid, channel, newname);

            ST_DEVICELOGININFOEX device;
            if (GetDeviceInfoByID(deviceid, out device))
            {
                // The stored channel name is updated only when the device is known and the channel
                // index is inside the channelnames array.
                if (device.channelnames != null && device.channelnames.Length > channel)
                    device.channelnames[channel] = newname;
            }

            TreeNode tnCamera = dtBySite.FindTreeNodeByCamera(deviceid, channel);
            // Only nodes whose Name is "camera" are renamed, and a node that already has the new
            // name is left alone.
            if (tnCamera != null &&  tnCamera.Name == "camera")
            {
                if (DeviceTreeView.GetGroupItemDataByTreeNode(tnCamera).Name == newname) return;

                dtBySite.UpdateGroupItemName(tnCamera, newname);
            }
        }
    }
}
