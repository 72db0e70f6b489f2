/*
 * Handles the main window's device and camera status callbacks, the site and group tree views with
 * their right-click menus and rename flow, the tree search bar, instant playback forwarding, the
 * license warning bar, the window title and device time synchronization. Camera status arriving
 * from the SDK is stored in m_dicDeviceDetailData and read back by the local API methods, while
 * extended status also updates camera node text in the site tree on a background task.
 * Right-clicking a site node stores its NodeTag in mnSite.Tag, and GetSelectedDeviceID and the
 * site menu handlers read it back from there. Time sync shares m_wndSynchTime across the open
 * click, the device time response, the sync button and the close handler, so at most one sync
 * window is tracked at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Threading.Tasks;

using System.Runtime.InteropServices;

using DorreBex;
using ZalvaTor;
using TelveTia;
using System.Linq;

using Resources = DorreBex.Resources;

namespace PriviNor
{
    public partial class MainForm : BaseParentForm
    {
        #region device status

        /// <summary>
        /// Copies the unmanaged status block and stores one byte per camera, using the byte's
        /// position as the camera index, so a block of 8 bytes updates cameras 0 through 7 of that
        /// device.
        /// </summary>
        void OnReceiveCameraStatus(int command, int deviceid, IntPtr subdata, int subdatacount)
        {
            // An empty or negative count means there is nothing to copy, and Marshal.Copy is never
            // called with a zero-length buffer.
            if (subdatacount <= 0)
            {
                return;
            }

            byte[] status = new byte[subdatacount];
            Marshal.Copy(subdata, status, 0, subdatacount);

            for (int i = 0; i < status.Length; i++)
            {
                m_dicDeviceDetailData.SetCameraStatus(deviceid, i, status[i]);
            }
        }

        /// <summary>
        /// Carries the device id and the per-channel status words together, because a Task started
        /// with a state object accepts only one object argument.
        /// </summary>
        struct ST_ASYNCCAMERASTATUS
        {
            public int deviceid;
            public int[] status;
        }

        /// <summary>
        /// Reads the payload as 32-bit status words, one per channel, and hands the tree and status
        /// update to a background task so the SDK callback returns without waiting for it.
        /// </summary>
        void OnReceiveCameraStatusEx(int command, int deviceid, IntPtr subdata, int subdatacount)
        {
            if (subdatacount <= 0)
            {
                return;
            }

            // The count is in bytes, so it is divided by four to get whole ints: 16 bytes give 4
            // channels, and 18 bytes also give 4 because the trailing 2 bytes are dropped by
            // integer division.
            int[] status = new int[subdatacount / 4];
            Marshal.Copy(subdata, status, 0, status.Length);

            ST_ASYNCCAMERASTATUS sacs = new ST_ASYNCCAMERASTATUS();
            sacs.deviceid = deviceid;
            sacs.status = status;

            // The struct is boxed as the task state; the status array inside it is not copied, so
            // the task reads the same array allocated just above.
            Task task = new Task(AsyncSetCameraStatus, sacs);
            task.Start();
        }

        /// <summary>
        /// Runs on a thread-pool task, not on the SDK callback thread, so anything it calls has to
        /// cope with being called off the UI thread.
        /// </summary>
        void AsyncSetCameraStatus(object param)
        {
            ST_ASYNCCAMERASTATUS sacs = (ST_ASYNCCAMERASTATUS)param;
            int[] status = sacs.status;

            // The full status array is stored before any node text changes, so code reading
            // m_dicDeviceDetailData sees the new values no later than the tree does.
            m_dicDeviceDetailData.SetCameraStatusEx(sacs.deviceid, sacs.status);

            //// update treeview camera node text for disconnected or bitrate exceeded
            for (int ch = 0; ch < status.Length; ch++)
            {
                // Bit 0x8000 of a channel's word sets the disconnected flag, and either bit 0x40
                // or bit 0x10 sets the usage flag; for example 0x8010 sets both flags and 0x0020
                // sets neither.
                bool bDisconnected = (0x8000 == (status[ch] & 0x8000)) ? true : false;
                bool bUsage = ((0x40 == (status[ch] & 0x40)) ||
                               (0x10 == (status[ch] & 0x10))) ? true : false;
                //update node text
                dtBySite.SetCameraTreeNodeUnkownStateByCamera(sacs.deviceid, ch, bDisconnected, bUsage);
            }
        }

        void OnReceiveSensorStatus(int command, int deviceid, IntPtr subdata, int subdatacount)
        {
            byte[] status = new byte[subdatacount];
            Marshal.Copy(subdata, status, 0, subdatacount);
        }

        #endregion

        #region terminal management

        /// <summary>
        /// Pushes the virtual matrix view's user profile to a terminal, and does nothing unless a
        /// virtual matrix view and its user view both exist.
        /// </summary>
        public void RequestChangeTerminalProfileInfo(string terminalid)
        {
            ViewContainer vc = GetVirtualMatrixView();
            if (vc == null)
            {
                return;
            }

            UserViewObject uvo = null;
            if (vc.GetVirtualMatrixUserView(out uvo) == false)
            {
                return;
            }

            //
            // if we have local profile, reload local info and transmit it
            //
            if (true == ProfileManager.WriteDefaultProfileView(m_LoginInfo.servername, terminalid, uvo.profile, uvo))
            {
                //
                // Profile setprofileinfoex command..
                LibClientSDK.CSDK_CommandSetProfileInfoEx(m_handle, terminalid, null, IntPtr.Zero, 0);
            }
        }

        /// <summary>
        /// Builds display names for a device and a zero-based camera index, and returns false with
        /// both outputs left empty when the device id is unknown.
        /// </summary>
        public bool GetDeviceInfoStringByID(int deviceid, int camera, out string devicename, out string cameraname)
        {
            devicename = "";
            cameraname = "";

            ST_DEVICELOGININFOEX di;
            if (GetDeviceInfoByID(deviceid, out di) == true)
            {
                // A device with an empty name is shown by its address instead.
                string strDevice = (di.deviceinfo.name.Length > 0) ? di.deviceinfo.name : di.deviceinfo.address;

                string strCamera;
                // A configured channel name is used only when the array is long enough for this
                // index and the entry is non-empty; otherwise camera 2 is shown as the Cam
                // resource text followed by 3.
                if ((di.channelnames != null) && (di.channelnames.Length > camera) && (di.channelnames[camera] != null) && (di.channelnames[camera].Length > 0))
                {
                    strCamera = di.channelnames[camera];
                }
                else
                {
                    strCamera = string.Format("{0}{1}", Resources.DALBENOAppString.Cam, (camera + 1));
                }

                devicename = strDevice;
                cameraname = strCamera;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first virtual matrix view whose terminal id equals the given string, or
        /// null; views that are not virtual matrix views are never matched.
        /// </summary>
        public ViewContainer FindViewByTerminalID(string terminalid)
        {
            for (int i = 0; i < m_lstViewForm.Count; i++)
            {
                if (m_lstViewForm[i].IsVirtualMatrixView == true)
                {
                    if (m_lstViewForm[i].GetTerminalID() == terminalid)
                    {
                        return m_lstViewForm[i];
                    }
                }
            }

            return null;
        }

        public void OnReceiveTeminalProfile(string terminalid)
        {
            ViewContainer vc = FindViewByTerminalID(terminalid);
            if (vc == null)
            {
                return;
            }

            try
            {
                // The terminal id must parse as an int, so a non-numeric id throws here and the
                // exception is only logged to the console.
                LibClientSDK.CSDK_CommandGetGeneralDeviceList(m_handle, 0, Convert.ToInt32(terminalid));
            }
            catch (Exception ex)
            {
                Console.WriteLine("OnReceiveTeminalProfile : error = {0}", ex.Message);
            }

            // The view is marked profile-ready even when the device list request threw above.
            vc.BaseForm.ProfileReady = true;
        }

        #endregion

        #region Sites Treeview

        /// <summary>
        /// With bForce false the user is asked first, and answering No leaves the view untouched
        /// and returns false.
        /// </summary>
        public override bool DeleteView(ViewContainer vc, bool bForce)
        {
            if (bForce == false)
            {
                if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, Resources.DALBENOAppString.MsgDeleteView, Resources.DALBENOAppString.TitleDeleteView, "") == DialogResult.No)
                {
                    return false;
                }
            }

            // The view is cleared before the delete notification goes out, so listeners are
            // notified about an already emptied container.
            vc.ClearAll();
            NotifyDeleteView(vc);

            return true;
        }
        /// <summary>
        /// Ignores the layer index, ratio mode and interval and only bumps m_nChangeFlag, recording
        /// that the layout changed.
        /// </summary>
        public override void OnChangeViewLayer(ViewContainer vc, int index, int ratiomode = 0, int switchinterval = -1)
        {
            System.Console.WriteLine("OnChangeViewLayer .............. ");
            m_nChangeFlag++;
        }

        /// <summary>
        /// Runs for the site tree; a single selection is left alone, while in a multi-selection any
        /// newly selected node that is not a camera is deselected, so multi-select holds only
        /// camera nodes.
        /// </summary>
        private void dtBySite_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeViewEx tv = sender as TreeViewEx;
            if (e.Node == null)
            {
                return;
            }
            if (tv.SelectedNodes.Count > 1)
            {
                TreeNode tn = e.Node;
                if (tn.Name != "camera")
                {
                    tv.ToggleNode(tn, false, false);
                }
                dtBySite.CheckCameraSelection();
            }
        }

        /// <summary>
        /// Chooses a context menu by the right-clicked node's Name ("site", "camera" or "output");
        /// left clicks and other node names do nothing.
        /// </summary>
        private void dtBySite_TreeView_NodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewEx tv = sender as TreeViewEx;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Node.Name == "site")
                {
                    Console.WriteLine("Site : {0}", e.Node.Text);

                    NodeTag ni = (NodeTag)e.Node.Tag;
                    // Stored on the menu so that mnSite_Opening, GetSelectedDeviceID and the site
                    // menu item handlers know which site the menu is for.
                    mnSite.Tag = ni;

                    // The enable/disable motion events item is hidden for a site with no child
                    // nodes, and otherwise its text offers the opposite of the site's current
                    // EventDisabled state.
                    if (e.Node.Nodes.Count == 0)
                    {
                        mnitemSiteDisbaleEvents.Visible = false;
                    }
                    else
                    {
                        mnitemSiteDisbaleEvents.Visible = true;
                        if (ni.EventDisabled)
                        {
                            mnitemSiteDisbaleEvents.Text = Resources.DALBENOAppString.EnableMotionEvents;
                        }
                        else
                        {
                            mnitemSiteDisbaleEvents.Text = Resources.DALBENOAppString.DisableMotionEvents;
                        }
                    }

                    // The critical events submenu is rebuilt on every right-click from the alert
                    // form's pending alerts for this device id, and is hidden when that device has
                    // none.
                    if (m_EventAlertForm.ExistAlertMessageByDevice(ni.ID))
                    {
                        mnitemSiteCriticalEvents.Visible = true;
                        mnitemSiteCriticalEvents.DropDownItems.Clear();

                        List<ST_EVENTDATAEX> lstItem = new List<ST_EVENTDATAEX>();
                        if (m_EventAlertForm.GetAlertMessageByDevice(ni.ID, ref lstItem) > 0)
                        {
                            for (int i = 0; i < lstItem.Count(); i++)
                            {
                                ToolStripMenuItem item = new ToolStripMenuItem();
                                item.Text = String.Format("{0} ({1})", lstItem[i].eventtypestring, lstItem[i].eventtimestring);
                                // Each item is named by the event id and tagged with the full
                                // event record, so a click handler can tell which alert was
                                // picked.
                                item.Name = lstItem[i].eventdata.id.ToString();
                                item.Tag = lstItem[i];
                                mnitemSiteCriticalEvents.DropDownItems.Add(item);
                            }
                        }
                    }
                    else
                    {
                        mnitemSiteCriticalEvents.Visible = false;
                    }

                    mnSite.Show(tv, e.Location);
                }
                else if (e.Node.Name == "camera")
                {
                    // The camera menu opens only when exactly one node is selected; mnCamera.Tag
                    // records which tree it came from, since the group tree uses the same menu.
                    if (dtBySite.TreeView.SelectedNodes != null)
                    {
                        if (dtBySite.TreeView.SelectedNodes.Count == 1)
                        {
                            Console.WriteLine("Camera : {0}", e.Node.Text);
                            mnCamera.Show(tv, e.Location);
                            mnCamera.Tag = dtBySite;
                        }
                    }
                }
                else if (e.Node.Name == "output")
                {
                    Console.WriteLine("Output : {0}", e.Node.Text);
                    mnOutput.Tag = e.Node.Tag;
                    mnOutput.Show(tv, e.Location);
                }
            }
        }

        /// <summary>
        /// Site and group trees share one rename path, so an edit in either tree sends the same
        /// device command.
        /// </summary>
        private void dtBySite_TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            OnAfterLabelEdit(sender as TreeViewEx, e.Node, e.Label);
        }

        private void dtBySite_TreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (OnBeforeLabelEdit(sender as TreeViewEx, e.Node) == false)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Group menu items: creating and renaming groups have no behaviour here, and delete
        /// returns at once.
        /// </summary>
        private void mnitemGroupNew_Click(object sender, EventArgs e)
        {

        }

        private void mnitemGroupRename_Click(object sender, EventArgs e)
        {

        }

        private void mnitemGroupDelete_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Same camera menu rule as the site tree, single selection only; right-clicking a site
        /// node in the group tree opens nothing.
        /// </summary>
        private void dtByGroup_TreeView_NodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewEx tv = sender as TreeViewEx;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Node.Name == "site")
                {
                }
                else if (e.Node.Name == "camera")
                {
                    if (dtByGroup.TreeView.SelectedNodes != null)
                    {
                        if (dtByGroup.TreeView.SelectedNodes.Count == 1)
                        {
                            Console.WriteLine("Camera : {0}", e.Node.Text);
                            mnCamera.Show(tv, e.Location);
                            mnCamera.Tag = dtByGroup;
                        }
                    }
                }
            }
        }

        private void dtByGroup_TreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (OnBeforeLabelEdit(sender as TreeViewEx, e.Node) == false)
            {
                e.CancelEdit = true;
            }
        }

        private void dtByGroup_TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            OnAfterLabelEdit(sender as TreeViewEx, e.Node, e.Label);
        }

        /// <summary>
        /// Same multi-selection rule as the site tree: in a multi-selection, nodes that are not
        /// cameras get deselected.
        /// </summary>
        private void dtByGroup_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeViewEx tv = sender as TreeViewEx;
            if (e.Node == null)
            {
                return;
            }
            if (tv.SelectedNodes.Count > 1)
            {
                TreeNode tn = e.Node;
                if (tn.Name != "camera")
                {
                    tv.ToggleNode(tn, false, false);
                }
                dtByGroup.CheckCameraSelection();
            }
        }

        private void dtByGroup_TreeView_NCNodeClick(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Renaming any node needs the camera rename authority; when it is missing, returning false
        /// makes both BeforeLabelEdit handlers cancel the edit.
        /// </summary>
        private bool OnBeforeLabelEdit(TreeViewEx tv, TreeNode node)
        {
            if (LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.AUTH_RENAME_CAMERA) == false)
            {
                return false;
            }

            // The node's Tag must be a NodeTag whose Extra is a GroupItemData, otherwise these
            // casts throw.
            GroupItemData data = (GroupItemData)((NodeTag)node.Tag).Extra;
            Console.WriteLine("Current ... {0},  New ... {1}", node.Text, data.Name);
            // The node text is swapped to the stored item name before the editor opens, so the
            // user edits that name and not whatever the node is currently showing.
            tv.UpdateNodeTextWithInvokeSafe(node, data.Name, null);

            return true;
        }

        /// <summary>
        /// Sends a rename to the device after a label edit and returns early when the label is null
        /// (no new text), empty or unchanged, or when the node carries no item data.
        /// </summary>
        void OnAfterLabelEdit(TreeViewEx tv, TreeNode node, string newlabel)
        {
            if (newlabel == null || newlabel == "" || newlabel == node.Text)
            {
                return;
            }

            if (node.Tag == null)
            {
                return;
            }

            NodeTag nt = (NodeTag)node.Tag;

            if (nt.Extra == null)
            {
                return;
            }

            GroupItemData data = (GroupItemData)nt.Extra;

            int deviceid, subid;
            byte type = 0;

            // Sites are addressed by their own id with subid -1; cameras, inputs and outputs are
            // addressed by their parent device id and their own id as subid.
            if (data.Type == GroupItemData.ITEMTYPE_SITE)
            {
                deviceid = data.ID;
                subid = -1;
                type = 0; // device
            }
            else
            {
                deviceid = data.ParentID;
                subid = data.ID;

                if (data.Type == GroupItemData.ITEMTYPE_CAMERA)
                {
                    type = 1; // camera
                }
                else if (data.Type == GroupItemData.ITEMTYPE_INPUT)
                {
                    type = 2; // input
                }
                else if (data.Type == GroupItemData.ITEMTYPE_OUTPUT)
                {
                    type = 3; // output
                }
            }

            // Sites, and any item type not matched above, keep type 0 and stop here, so only
            // camera (1), input (2) and output (3) renames reach the device.
            if (type == 0)
            {
                return;
            }

            LibClientSDK.CSDK_CommandSetDeviceName(m_handle, deviceid, subid, type, newlabel);
        }

        #endregion

        #region Time Based Search

        /// <summary>
        /// Starts playback on the viewer from the recording device's info; an unknown device id
        /// does nothing, and a failed start switches the viewer back to live mode.
        /// </summary>
        public void StartInstantPlayback(Viewer viewer, int recdeviceid, int recchannel, int streamtype, DateTime? time = null)
        {
            ST_DEVICELOGININFOEX dd;
            if (GetDeviceInfoByID(recdeviceid, out dd) == true)
            {
                if (m_InstantPlaybackManager.Start(viewer, dd.deviceinfo, recchannel, streamtype, time) == false)
                {
                    viewer.GoToLiveMode();
                }
            }
        }

        public void StopInstantPlayback(Viewer viewer)
        {
            m_InstantPlaybackManager.Stop(viewer);
        }

        /// <summary>
        /// Play and seek assume the viewer already holds an InstantPlayObject from
        /// StartInstantPlayback, since it is cast directly.
        /// </summary>
        public void PlayInstantPlayback(Viewer viewer, ENUM_PLAYBACKMODE playbackmode)
        {
            m_InstantPlaybackManager.Play((InstantPlayObject)viewer.InstantPlayObject, playbackmode);
        }

        public void SeekInstantPlayback(Viewer viewer, TimeSpan ts)
        {
            m_InstantPlaybackManager.Seek((InstantPlayObject)viewer.InstantPlayObject, ts);
        }

        #endregion

        #region Local API

        /// <summary>
        /// Local API: reads status kept by the camera status callbacks and looks nodes up in the
        /// site tree only.
        /// </summary>
        public bool CheckCameraAvailability(int deviceid, int channel)
        {
            return m_dicDeviceDetailData.CheckCameraAvailability(deviceid, channel);
        }

        public int GetCurrentCameraStatus(int deviceid, int channel)
        {
            return m_dicDeviceDetailData.GetCameraStatus(deviceid, channel);
        }

        public TreeNode FindTreeNode(int deviceid, int channel)
        {
            return dtBySite.FindTreeNodeByCamera(deviceid, channel, null);
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// Acts only when the license checker has flagged a change and clears the flag first, so
        /// later calls do nothing until it is flagged again; returns false on a version mismatch or
        /// a disposed warning bar, true otherwise.
        /// </summary>
        private bool CheckLicenseAndDisplay()
        {
            // Check...
            if (m_LicenseChecker.ChangeLicenseInformation == true)
            {
                m_LicenseChecker.ChangeLicenseInformation = false;

                // Invalid License Information...
                if (System.Windows.Forms.Application.ProductVersion.Contains(m_LicenseChecker.ShortServerVersion) == false)
                {
                    return false;
                }

                if (tsLicenseWarning.IsDisposed == true)
                {
                    return false;
                }

                // Invoke blocks this thread until the bar has been updated on the thread that owns
                // it.
                tsLicenseWarning.Invoke((MethodInvoker)delegate
                {
                    // When IsNone is set, a visible warning bar is hidden; when the license is
                    // neither IsNone nor trial, nothing changes.
                    if (m_LicenseChecker.IsNone == true)
                    {
                        if (tsLicenseWarning.Visible == true)
                        {
                            tsLicenseWarning.Visible = false;
                            scMainSplit.BringToFront();
                        }
                    }
                    else
                    {
                        if (m_LicenseChecker.IsTrial == true)
                        {
                            string strWarningInformation;

                            string strProductName = GetProductNameText() + " " + m_LicenseChecker.ServerVersion;
                            // A nonzero checker error takes priority, then zero remaining days
                            // shows the expired text, otherwise the warning text shows the day
                            // count.
                            if (m_LicenseChecker.Error != 0)
                            {
                                strWarningInformation = String.Format(Resources.DALBENOAppString.TrialCheckError, strProductName);
                                tsLicenseWarningLabel.Text = strWarningInformation;
                            }
                            else
                            {
                                if (m_LicenseChecker.RemainingDays == 0)
                                {
                                    strWarningInformation = String.Format(Resources.DALBENOAppString.TrialExpired, strProductName);
                                    tsLicenseWarningLabel.Text = strWarningInformation;
                                }
                                else
                                {
                                    strWarningInformation = String.Format(Resources.DALBENOAppString.TrialWarning, strProductName, m_LicenseChecker.RemainingDays);
                                    tsLicenseWarningLabel.Text = strWarningInformation;
                                }
                            }
                            
                            if (tsLicenseWarning.Visible == false)
                            {
                                // A bar the user closed keeps Tag set by
                                // btCloseLicenseWarning_Click and is not shown again.
                                if (btCloseLicenseWarning.Tag == null)
                                {
                                    tsLicenseWarning.Visible = true;
                                    scMainSplit.BringToFront();
                                }
                            }

                            // 프로그람 타이틀에 남은 날자 표시
                            SetTitle();
                        }
                    }
                });
            }

            return true;
        }

        /// <summary>
        /// The text and the image key both follow bOnline, so the status strip's image list has to
        /// contain the keys "s_online" and "s_offline".
        /// </summary>
        private void DisplayServerStatus(bool bOnline)
        {
            stServerStatus.Text = string.Format("{0} : {1}", Resources.DALBENOAppString.Server, 
                (bOnline == true) ? Resources.DALBENOAppString.OnLine : Resources.DALBENOAppString.OffLine);

            stServerStatus.ImageKey = (bOnline == true) ? "s_online" : "s_offline";
        }

        #endregion

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape always returns the window to normal, non-full-screen mode.
            if (e.KeyCode == Keys.Escape)
            {
                ChangeFullScreenMode(Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_NOTFULLSCREEN);
            }
        }

        /// <summary>
        /// Camera rename is enabled from the user's rename authority each time the menu opens.
        /// </summary>
        private void mnCamera_Opening(object sender, CancelEventArgs e)
        {
            mnitemCameraRename.Enabled = LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.AUTH_RENAME_CAMERA);
        }

        /// <summary>
        /// Site rename also uses the camera rename authority, while refresh uses its own refresh
        /// authority.
        /// </summary>
        private void mnSite_Opening(object sender, CancelEventArgs e)
        {
            mnitemSiteRename.Enabled = LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.AUTH_RENAME_CAMERA);
            mnitemSiteRefreshDevices.Enabled = LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.AUTH_REFRESH_SITE);

            string strDeviceName;

            // Current Site Info.
            int deviceid = GetSelectedDeviceID(out strDeviceName);
            // When no device can be resolved the method returns early, and the time sync, reboot
            // and setup items keep whatever state they had the last time the menu opened.
            if (deviceid <= 0)
            {
                return;
            }

            ST_DEVICELOGININFOEX dd;
            if (GetDeviceInfoByID(deviceid, out dd) == false)
            {
                return;
            }

            // Time sync and reboot are enabled only for devices using the DALBENO protocol.
            mnitemSiteSynchTime.Enabled = mnitemSiteReboot.Enabled = dd.deviceinfo.protocoltype == (byte)ENUM_SDKTYPE.SDKTYPE_MELNOLIOSDK ? true : false; // DALBENO Device Only Reboot.. and Open
            // Opening the setup page is enabled only when the device reports a non-empty setup
            // URL.
            mnitemSiteOpenSetup.Enabled = (string.IsNullOrEmpty(dd.deviceinfo.setupurl) == false) ? true : false;
        }

        /// <summary>
        /// Every child is resized to the panel width minus 5 pixels, so a 250-pixel panel gives
        /// 245-pixel children.
        /// </summary>
        private void flLeftSplit_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control ctrl in flLeftSplit.Controls)
            {
                ctrl.Width = flLeftSplit.Width - 5;
                ctrl.Update();
            }
        }

        #region Search Tools
        /// <summary>
        /// Lays the search bar out from the right edge: btSort is flush right, btSearch and btNext
        /// share the slot to its left because only one of them is visible at a time, btClear sits
        /// left of btNext, and the text box fills the rest up to btSearch.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            btSort.Location = new Point(panel1.Width - btSort.Width, 1);
            btSearch.Location = new Point(btSort.Left - btSearch.Width, 1);
            btNext.Location = new Point(btSort.Left - btNext.Width, 1);
            btClear.Location = new Point(btNext.Left - btClear.Width, 1);
            // For example, a 200-wide panel with 20-wide buttons puts btSort at 180 and btSearch
            // at 160, so the text box becomes 160 wide.
            txtSearch.Width = btSearch.Left;

            Console.WriteLine("panel1_SizeChanged : txtSearch Size : {0}", txtSearch.Size.ToString());
        }

        /// <summary>
        /// The button's Tag holds the sort direction to use next, starting with true when Tag is
        /// unset; each click flips between Sort(true) and Sort(false).
        /// </summary>
        private void btSort_Click(object sender, EventArgs e)
        {
            if (btSort.Tag == null || (int)btSort.Tag == 0)
            {
                dtBySite.Sort(true);
                btSort.Tag = 1;
            }
            else
            {
                dtBySite.Sort(false);
                btSort.Tag = 0;
            }
        }

        /// <summary>
        /// An empty query does nothing; otherwise the inputs are locked and repainted at once, and
        /// they stay locked until OnSearchComplete runs.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            if (txtSearch.Text == "")
            {
                return;
            }

            btSearch.Enabled = false;
            txtSearch.Enabled = false;
            txtSearch.Update();
            dtBySite.SearchByName(txtSearch.Text, true, OnSearchComplete);
        }

        /// <summary>
        /// Called when the tree search ends; it reports the match count in a message box, then
        /// updates the buttons through Invoke so the change runs on the form's thread.
        /// </summary>
        public void OnSearchComplete(object sender, EventArgs e)
        {
            if (dtBySite.SearchedCount == 0)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, Resources.DALBENOAppString.MsgNotFound, Resources.DALBENOAppString.MsgTitleFindResult, "");
            }
            else
            {
                string strMessage = String.Format(Resources.DALBENOAppString.MsgFound, dtBySite.SearchedCount);
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, strMessage, Resources.DALBENOAppString.MsgTitleFindResult, "");
            }

            this.Invoke((MethodInvoker)delegate
            {
                // With matches, Search is swapped for Next and Clear and the inputs stay locked
                // until Clear; with none, the inputs are unlocked for a new query.
                if (dtBySite.SearchedCount > 0)
                {
                    btSearch.Visible = false;
                    btNext.Visible = true;
                    btClear.Visible = true;
                }
                else
                {
                    btSearch.Enabled = true;
                    txtSearch.Enabled = true;
                }
            });
        }

        /// <summary>
        /// Both buttons are disabled and repainted while the tree clears its search, and then the
        /// bar goes back to its starting state with only Search visible.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            btNext.Enabled = btClear.Enabled = false;
            btNext.Update();
            btClear.Update();
            dtBySite.ClearSearch();

            btNext.Enabled = btClear.Enabled = true;
            txtSearch.Text = "";
            btSearch.Enabled = txtSearch.Enabled = true;
            btSearch.Visible = true;
            btNext.Visible = false;
            btClear.Visible = false;
            btNext.Tag = 0;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            dtBySite.GotoNextSearchedNode();
        }
        #endregion

        /// <summary>
        /// Opens a single time sync window for the site in mnSite.Tag; any previous window is
        /// closed first, and its close handler nulls the field before the new form is assigned.
        /// </summary>
        private void mnitemSiteSynchTime_Click(object sender, EventArgs e)
        {
            string strDeviceName;

            // Current Site Info.
            int deviceid = GetSelectedDeviceID(out strDeviceName);
            if (deviceid <= 0)
            {
                return;
            }

            if (m_wndSynchTime != null)
            {
                m_wndSynchTime.Close();
            }

            m_wndSynchTime = new SynchTimeForm();
            m_wndSynchTime.DeviceID = deviceid;
            m_wndSynchTime.DeviceName = strDeviceName;

            // 현재 시각 요청
            if (LibClientSDK.CSDK_CommandGetDeviceTime(m_handle, deviceid) == false)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, Resources.DALBENOAppString.MsgFailToSendCommand, "", "");
                m_wndSynchTime = null;
                return;
            }

            // The close handler clears m_wndSynchTime so that late time replies are ignored once
            // the window is gone.
            m_wndSynchTime.FormClosed += new FormClosedEventHandler(SynchTimeFormClosedHandler);
            m_wndSynchTime.SynchronizeTimeButtonClick += new EventHandler(SynchTimeClickHandler);
            m_wndSynchTime.Show(this);
        }

        private void SynchTimeFormClosedHandler(object sender, FormClosedEventArgs e)
        {
            System.Console.WriteLine("SynchTimeFormClosedHandler");
            m_wndSynchTime = null;
        }

        /// <summary>
        /// Sends the PC's current local time to the device shown in the window; a send failure is
        /// reported, and the window stays open.
        /// </summary>
        private void SynchTimeClickHandler(object sender, EventArgs e)
        {
            SynchTimeForm frm = sender as SynchTimeForm;
            SYSTEMTIME systime = Utils.ConvertDateTimeToSystemTime(DateTime.Now);
            if (LibClientSDK.CSDK_CommandSetDeviceTime(m_handle, frm.DeviceID, ref systime) == false)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, Resources.DALBENOAppString.MsgFailToSendCommand, Resources.DALBENOAppString.Error, "");
                return;
            }
        }

        /// <summary>
        /// Fills the sync window only when its device id matches the reply; replies for other
        /// devices, or with no window open, are ignored.
        /// </summary>
        private void OnReceiveDeviceTime(ST_DEVICETIME devicetime)
        {
            if (m_wndSynchTime != null)
            {
                if (m_wndSynchTime.DeviceID == devicetime.deviceid)
                {
                    // A year of zero is treated as a failed read, so the window is set to the
                    // request-error status and no DateTime is built from the zero fields.
                    if (devicetime.time.wYear == 0)
                    {
                        m_wndSynchTime.SetStatus((int)SynchTimeStatus.Tm_GetRequest_Err);
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, Resources.DALBENOAppString.MsgFailToGetResponse, Resources.DALBENOAppString.Error, "");
                        return;
                    }

                    DateTime datetimedevice = new DateTime(
                        devicetime.time.wYear, 
                        devicetime.time.wMonth, 
                        devicetime.time.wDay,
                        devicetime.time.wHour, 
                        devicetime.time.wMinute, 
                        devicetime.time.wSecond);

                    m_wndSynchTime.DeviceTime = datetimedevice;
                }
            }
        }

        /// <summary>
        /// Reads the site chosen by the last right-click from mnSite.Tag and returns the item's
        /// ParentID and ParentName, or -1 with an empty name when the tag has no item data.
        /// </summary>
        private int GetSelectedDeviceID(out string devicename)
        {
            devicename = "";

            NodeTag ni = (NodeTag)mnSite.Tag;
            if (ni.Extra == null)
            {
                return -1;
            }

            GroupItemData data = (GroupItemData)ni.Extra;

            devicename = data.ParentName;

            return data.ParentID;
        }

        IntPtr GetProductVersion()
        {
            byte[] bvv = new byte[4];
            string[] strversion = Application.ProductVersion.Split(new char[] { '.' });
            int bIndex = 0;
            foreach (string str in strversion)
            {
                // Each part must be a number from 0 to 255, or Convert.ToByte throws.
                bvv[bIndex++] = System.Convert.ToByte(str);
                if (bIndex >= bvv.Length)
                {
                    break;
                }
            }

            // The block comes from AllocHGlobal and is not freed here, so whoever receives the
            // pointer owns it and must release it with FreeHGlobal.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bvv.Length);
            System.Runtime.InteropServices.Marshal.Copy(bvv, 0, ptr, bvv.Length);
            return ptr;
        }

        /// <summary>
        /// Copies authority, disabled length and result into the secure response, and gives it a
        /// new default license in place of any license it held.
        /// </summary>
        void ConvertLoginInfoToSecureLoginInfo(ref ST_LOGIN_RESP stLoginResp, ref ST_SECURELOGIN_RESP stSecureLoginResp)
        {
            stSecureLoginResp.authority = stLoginResp.authority;
            stSecureLoginResp.disabledlength = stLoginResp.disabledlength;

            stSecureLoginResp.license = new ST_LICENSE();
            stSecureLoginResp.result = stLoginResp.result;
        }

        private void tsMainProfileSwitchUser_Click(object sender, EventArgs e)
        {
            SwitchUser(3);
        }

        private void tsMainProfileChangePassword_Click(object sender, EventArgs e)
        {
        }

        #region logging

        /// <summary>
        /// Wrting remote log... - Refer to ENUM_LOGCATEGORY - LOG_CATEGORY_CLIENT_USER
        /// </summary>
        public void WriteRemoteLog(ENUM_LOGCATEGORY category, int subtype, int arg1 = 0, int arg2 = 0, int arg3 = 0, int arg4 = 0, int arg5 = 0, int arg6 = 0)
        {
            LibClientSDK.CSDK_CommandWriteLog(m_handle, (int)category, subtype, arg1, arg2, arg3, arg4, arg5, arg6);
        }

        #endregion

        #region License Warning

        /// <summary>
        /// Setting Tag records the dismissal, and CheckLicenseAndDisplay checks it so a closed bar
        /// is not shown again.
        /// </summary>
        private void btCloseLicenseWarning_Click(object sender, EventArgs e)
        {
            tsLicenseWarning.Visible = false;
            btCloseLicenseWarning.Tag = 1;
        }

        #endregion

        /// <summary>
        /// Builds the title from the product name and version, and adds the remaining day count for
        /// trials, for example " Trial (Remaining 5 days)".
        /// </summary>
        private void SetTitle()
        {
            string title = "";

            title = Resources.DALBENOAppString.ProductTitleLite + " " + Application.ProductVersion;
            if (m_LicenseChecker.IsTrial == true)
            {
                title += string.Format(" Trial (Remaining {0} days)", m_LicenseChecker.RemainingDays);
            }

            // Callers such as the license check may run off the UI thread, so the title is set
            // through Invoke when that is required.
            if (this.InvokeRequired == true)
            {
                this.Invoke((MethodInvoker)(delegate { this.Text = title; }));
            }
            else
            {
                this.Text = title;
            }
        }

        /// <summary>
        /// Input and output rename both start a label edit in the site tree, which then goes
        /// through the same before-edit and after-edit checks as other renames.
        /// </summary>
        private void mnitemOutputRename_Click(object sender, EventArgs e)
        {
            dtBySite.CheckTreeviewBeginLabelEdit();
        }

        private void mnitemInputRename_Click(object sender, EventArgs e)
        {
            dtBySite.CheckTreeviewBeginLabelEdit();
        }
    }

    public partial class MainForm : BaseParentForm
    {
        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here before the base class runs
            // its own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
