/*
 * Handles the main form's session and view-profile work: logging in, switching user, logging out
 * and re-checking the password through the same login dialog, then building view containers from
 * saved profiles and templates. Each server request resets m_waitHandle, sends a command through
 * LibClientSDK, waits a fixed time for the handle to be signalled, and then branches on
 * m_LoginInfo.status. Successful logins store the credentials in m_LoginInfo, which
 * CheckAuthentication, LoadUserViewProfiles and the view code read later. Profiles are loaded by
 * unloading every container in m_lstViewForm first. Each user view then becomes either a floating
 * window or a tab page with an optional toolbar button.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Configs;
using DorreBex.Resources;
using TelveTia;
namespace PriviNor
{
    public partial class MainForm : BaseParentForm
    {
        /// <summary>
        /// Returns true only after the server reports SUCCESS. trycount caps the rounds, where a
        /// round is one dialog entry or the silent stored-credential try. Cancelling the dialog or
        /// a failed login send ends the loop at once.
        /// </summary>
        private bool LoginServer(int trycount)
        {
            string username = "";
            string password = "";
            int portControl = 0, portEvent = 0, portVideo = 0;
            TelveTia.LoginForm dlg_login = new TelveTia.LoginForm();
            dlg_login.Text = DALBENOAppString.Login;
            dlg_login.Icon = this.Icon;
            dlg_login.AutoValidation = true;
            dlg_login.ValidationErrorMessage = DALBENOAppString.MsgFillArgument;
            dlg_login.HideServerAddress();
            dlg_login.HideServerPort();
            dlg_login.LoginNamePanel.Label = DALBENOAppString.User;
            dlg_login.LoginPasswordPanel.Label = DALBENOAppString.Password;
            dlg_login.AutoLoginBox.Text = DALBENOAppString.SetAutoLogin;
            dlg_login.OKButton.Text = DALBENOAppString.OK;
            dlg_login.CancelButton.Text = DALBENOAppString.Cancel;

            // Stored credentials are used only on the first pass of the loop below, without
            // showing the dialog.
            if (m_confSetting.ConfigSettingValue.autologin)
            {
                username = m_confSetting.ConfigSettingValue.user;
                password = m_confSetting.ConfigSettingValue.password;
            }
            #region Get ServerInfo form ConfigFile
            ConfServerRegister confServerReg = new ConfServerRegister();
            confServerReg.Initialize();
            // Ports come from the first registered server only. With no server registered, all
            // three stay 0 and are passed to CSDK_CreateHandle as they are.
            if (confServerReg.GetServerCount() > 0)
            {
                ConfServerRegister.ST_SERVERINFO stServerInfo = confServerReg.GetServerByIndex(0);
                portControl = stServerInfo.port1;
                portEvent = stServerInfo.port2;
                portVideo = stServerInfo.port3;
            }
            confServerReg.Uninitialize();
            #endregion

            int attempt = 0;
            bool successLogin = false;
            // This stays false after a silent stored-credential login, because it is only set from
            // the dialog's checkbox. The config is therefore rewritten only when the user ticks
            // the box.
            bool autologin = false;

            while (attempt < trycount)
            {
                DialogResult iResult = DialogResult.Cancel;

                // On the first round with autologin on, the dialog is skipped and the credentials
                // read from config above are sent as they are.
                if (attempt == 0 && m_confSetting.ConfigSettingValue.autologin)
                {
                    iResult = DialogResult.OK;
                }
                else
                {
                    iResult = dlg_login.ShowDialog();
                    if (iResult != DialogResult.OK)
                    {
                        break;
                    }
                    username = dlg_login.LoginNamePanel.Text;
                    password = dlg_login.LoginPasswordPanel.Text;
                    autologin = dlg_login.AutoLoginBox.Checked;
                }
                if (iResult == DialogResult.OK)
                {
                    // Every round builds a fresh handle, so any handle from an earlier round or
                    // session is disconnected and deleted first.
                    if (m_handle != IntPtr.Zero)
                    {
                        LibClientSDK.CSDK_DisconnectCommandSocket(m_handle);
                        LibClientSDK.CSDK_DisconnectEventSocket(m_handle);
                        LibClientSDK.CSDK_DeleteHandle(m_handle);
                    }
                    m_handle = LibClientSDK.CSDK_CreateHandle(0, null, (uint)portControl, (uint)portEvent, (uint)portVideo, null);
                    if (m_handle == IntPtr.Zero)
                    {
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgInvalidServer, DALBENOAppString.Error);
                    }
                    else
                    {
                        bool bResult = false;
                        string msg = "";
                        string errorMessage = DALBENOAppString.MsgFailService;

                        int tryConnect = 0;
                        // Up to four connect attempts, with a 500 ms pause after each failure.
                        // tryConnect goes 0,1,2,3 with a failed call each time, reaches 4, and the
                        // check at the top of the loop breaks, after about 2 seconds of sleeping.
                        while (!bResult)
                        {
                            if (tryConnect > 3)
                                break;

                            bResult = LibClientSDK.CSDK_ConnectCommandSocket(m_handle);
                            if (bResult)
                                break;
                            Thread.Sleep(500);
                            tryConnect++;
                            Console.WriteLine("Try CSDK_ConnectCommandSocket ... ");
                        }
                        if(!bResult)
                        {
                            msg = string.Format("{0} (code:{1})", errorMessage, LibClientSDK.CSDK_GetCommandLastError(m_handle));
                            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, msg, DALBENOAppString.Error);
                        }
                        else
                        {
                            // Reset before sending the command so that WaitOne below only succeeds
                            // on a signal raised after this request.
                            m_waitHandle.Reset();

                            // A false return here means the request could not be sent, and the
                            // whole login gives up rather than offering another round.
                            if (!LibClientSDK.CSDK_CommandLoginW(m_handle, username, password, ENUM_APPTYPE.DALBENO_APP_VIEWER))
                            {
                                msg = string.Format("{0} (code:{1})", DALBENOAppString.MsgLoginErrorNetwork, LibClientSDK.CSDK_GetCommandLastError(m_handle));
                                Console.WriteLine("error login control socket!!");
                                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, msg, DALBENOAppString.Error);
                                break;
                            }

                            // Waits up to 15 seconds. After the signal, m_LoginInfo.status is read
                            // as the outcome of this request.
                            if (m_waitHandle.WaitOne(1000 * 15))
                            {
                                if (m_LoginInfo.status == ENUM_LOGINSTATUS.SUCCESS)
                                {
                                    successLogin = true;
                                    // The session id is read from the handle only on success. The
                                    // server address is left empty and the control port is stored
                                    // as the server port.
                                    m_LoginInfo.sessionid = LibClientSDK.CSDK_GetSessoinID(m_handle);
                                    m_LoginInfo.serveraddress = "";
                                    m_LoginInfo.serverport = portControl;
                                    m_LoginInfo.loginid = username;
                                    m_LoginInfo.password = password;
                                    stLoginLabel.Text = m_LoginInfo.loginid;
                                    stLoginLabel.Enabled = true;
                                    // Device information is requested straight after a successful
                                    // login, before the method returns.
                                    LibClientSDK.CSDK_CommandGetDeviceInfo(m_handle, 0);
                                    break;
                                }
                                else if (m_LoginInfo.status == ENUM_LOGINSTATUS.FAIL)
                                {
                                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgLoginError, DALBENOAppString.Error, LibClientSDK.GetLoginResultString((ENUM_LOGINRESULT)m_LoginResult.result));
                                    // FAIL and BUSY count one round here and skip the shared
                                    // increment below, so each costs exactly one round of
                                    // trycount.
                                    ++attempt;
                                    continue;
                                }
                                else if (m_LoginInfo.status == ENUM_LOGINSTATUS.BUSY)
                                {
                                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgServerBusy, DALBENOAppString.Error);
                                    ++attempt;
                                    continue;
                                }
                            }
                            else
                            {
                                Console.WriteLine("time out!!");
                                // A timeout, a handle that could not be created, or a failed
                                // connect all fall through to the increment below and show the
                                // dialog on the next round.
                                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgTimeOut, DALBENOAppString.Error); //timeout
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
                ++attempt;
            }
            // The non-short-circuit & still needs both flags true. Only a dialog login with the
            // autologin box ticked writes the user and password back to the config.
            if (successLogin & autologin)
            {
                DorreBex.Configs.ST_CONFIGSETTING stConfSetting = m_confSetting.ConfigSettingValue;
                stConfSetting.user = username;
                stConfSetting.password = password;
                stConfSetting.autologin = true;
                m_confSetting.Write(stConfSetting);
            }
            if (successLogin)
            {
                // Called only after a successful login, passing the session id, empty server
                // address and control port set above.
                SendServerInfoToClientHost(m_LoginInfo.sessionid, m_LoginInfo.serveraddress, m_LoginInfo.serverport, m_LoginInfo.hostaddress);
            }
            return successLogin;
        }
        public bool IsRunWithAlarmCenter()
        {
            return m_confSetting.ConfigSettingValue.runwithalarmcenter;
        }
        /// <summary>
        /// Logs a different user in on the already connected m_handle, with no reconnect. It
        /// returns true on SUCCESS and false on cancel, send failure or when trycount rounds are
        /// used up.
        /// </summary>
        private bool SwitchUser(int trycount)
        {
            string username = "";
            string password = "";
            TelveTia.LoginForm dlg_switchuser = new TelveTia.LoginForm();
            dlg_switchuser.Text = DALBENOAppString.Login;
            dlg_switchuser.Icon = this.Icon;
            dlg_switchuser.AutoValidation = true;
            dlg_switchuser.ValidationErrorMessage = DALBENOAppString.MsgFillArgument;
            dlg_switchuser.HideServerAddress();
            dlg_switchuser.HideServerPort();
            dlg_switchuser.LoginNamePanel.Label = DALBENOAppString.User;
            dlg_switchuser.LoginPasswordPanel.Label = DALBENOAppString.Password;
            dlg_switchuser.AutoLoginBox.Text = DALBENOAppString.SetAutoLogin;
            dlg_switchuser.OKButton.Text = DALBENOAppString.OK;
            dlg_switchuser.CancelButton.Text = DALBENOAppString.Cancel;

            int attempt = 0;
            bool successLogin = false;
            bool autologin = false;
            
            while (attempt < trycount)
            {
                if (dlg_switchuser.ShowDialog() == DialogResult.OK)
                {
                    username = dlg_switchuser.LoginNamePanel.Text;
                    password = dlg_switchuser.LoginPasswordPanel.Text;
                    autologin = dlg_switchuser.AutoLoginBox.Checked;

                    // Entering the name of the user already logged in clears the dialog and asks
                    // again. This path does not increase attempt.
                    if (m_LoginInfo.loginid == username)
                    {
                        dlg_switchuser.LoginNamePanel.Text = "";
                        dlg_switchuser.LoginPasswordPanel.Text = "";
                        dlg_switchuser.AutoLoginBox.Checked = false;
                        dlg_switchuser.LoginNamePanel.Focus();
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgSwitchUserSame, DALBENOAppString.Error);
                        continue;
                    }
                    m_waitHandle.Reset();
                    if (!LibClientSDK.CSDK_CommandLoginW(m_handle, username, password, ENUM_APPTYPE.DALBENO_APP_VIEWER))
                    {
                        Console.WriteLine("error login control socket!!");
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgLoginError, DALBENOAppString.Error);
                        break;
                    }

                    // The wait here is 5 seconds, shorter than the 15 used by LoginServer.
                    if (m_waitHandle.WaitOne(1000 * 5))
                    {
                        if (m_LoginInfo.status == ENUM_LOGINSTATUS.SUCCESS)
                        {
                            successLogin = true;
                            m_LoginInfo.loginid = username;
                            m_LoginInfo.password = password;
                            stLoginLabel.Text = m_LoginInfo.loginid;
                            // Unlike LoginServer, the session id, port and server info are left as
                            // they were, and only the name, password and label change.
                            LibClientSDK.CSDK_CommandGetDeviceInfo(m_handle, 0);
                            break;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.FAIL)
                        {
                            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgLoginError, DALBENOAppString.Error, LibClientSDK.GetLoginResultString((ENUM_LOGINRESULT)m_LoginResult.result));
                            ++attempt;
                            continue;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.BUSY)
                        {
                            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgServerBusy, DALBENOAppString.Error);
                            // A BUSY reply loops back to the dialog without increasing attempt, so
                            // it does not use up trycount.
                            continue;
                        }
                    }
                    else
                    {
                        // A timeout shows no message. The shared increment below counts it as a
                        // round and the dialog reappears.
                        Console.WriteLine("time out!!");
                    }
                }
                else
                {
                    successLogin = false;
                    break;
                }
                ++attempt;
            }
            // As in LoginServer, both flags must be true before the credentials are saved to
            // config.
            if (successLogin & autologin)
            {
                DorreBex.Configs.ST_CONFIGSETTING stConfSetting = m_confSetting.ConfigSettingValue;
                stConfSetting.user = username;
                stConfSetting.password = password;
                stConfSetting.autologin = true;
                m_confSetting.Write(stConfSetting);
            }
            return successLogin;
        }
        /// <summary>
        /// Sends a logout with credentials and returns true when the server answers SUCCESS or
        /// ERROR. Cancel, a send failure or running out of rounds returns false.
        /// </summary>
        private bool LogoutServer(int trycount)
        {
            string username = "";
            string password = "";
            TelveTia.LoginForm dlg_logout = new TelveTia.LoginForm();
            dlg_logout.Text = DALBENOAppString.Logout;
            dlg_logout.Icon = this.Icon;
            dlg_logout.AutoValidation = true;
            dlg_logout.ValidationErrorMessage = DALBENOAppString.MsgFillArgument;
            dlg_logout.HideServerAddress();
            dlg_logout.HideServerPort();
            // The autologin box is hidden because logout never writes settings back.
            dlg_logout.HideAutoLogin();
            dlg_logout.LoginNamePanel.Label = DALBENOAppString.User;
            dlg_logout.LoginPasswordPanel.Label = DALBENOAppString.Password;
            dlg_logout.OKButton.Text = DALBENOAppString.OK;
            dlg_logout.CancelButton.Text = DALBENOAppString.Cancel;

            // With autologin on, the stored user and password are tried silently on the first
            // round. Otherwise the name is fixed to the current login and disabled, so only the
            // password can be typed.
            if (m_confSetting.ConfigSettingValue.autologin)
            {
                username = m_confSetting.ConfigSettingValue.user;
                password = m_confSetting.ConfigSettingValue.password;
            }
            else
            {
                username = dlg_logout.LoginNamePanel.Text = m_LoginInfo.loginid;
                dlg_logout.LoginNamePanel.Enabled = false;
            }

            int attempt = 0;
            bool successLogin = false;
            
            while (attempt < trycount)
            {
                DialogResult iResult = DialogResult.Cancel;

                if (attempt == 0 && m_confSetting.ConfigSettingValue.autologin)
                {
                    iResult = DialogResult.OK;
                }
                else
                {
                    iResult = dlg_logout.ShowDialog();
                    if (iResult != DialogResult.OK)
                    {
                        break;
                    }
                    username = dlg_logout.LoginNamePanel.Text;
                    password = dlg_logout.LoginPasswordPanel.Text;
                }
                if (iResult == DialogResult.OK)
                {
                    m_waitHandle.Reset();
                    if (!LibClientSDK.CSDK_CommandLogoutW(m_handle, username, password, ENUM_APPTYPE.DALBENO_APP_VIEWER))
                    {
                        Console.WriteLine("error login control socket!!");
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgLoginError, DALBENOAppString.Error);
                        break;
                    }

                    // Logout waits up to 10 seconds for the signal before reading
                    // m_LoginInfo.status.
                    if (m_waitHandle.WaitOne(1000 * 10))
                    {
                        if (m_LoginInfo.status == ENUM_LOGINSTATUS.SUCCESS)
                        {
                            successLogin = true;
                            m_LoginInfo.loginid = username;
                            stLoginLabel.Text = m_LoginInfo.loginid;
                            break;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.FAIL)
                        {
                            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgLoginError, DALBENOAppString.Error, LibClientSDK.GetLoginResultString((ENUM_LOGINRESULT)m_LoginResult.result));
                            ++attempt;
                            continue;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.BUSY)
                        {
                            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgServerBusy, DALBENOAppString.Error);
                            ++attempt;
                            continue;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.ERROR)
                        {
                            successLogin = true;
                            break;
                        }
                    }
                    else
                    {
                        Console.WriteLine("time out!!");
                    }
                }
                else
                {
                    successLogin = false;
                    break;
                }
                ++attempt;
            }
            return successLogin;
        }
        /// <summary>
        /// Checks the password locally against m_LoginInfo, filled in by a successful LoginServer
        /// or SwitchUser, with no server call. The name field is fixed to the current login id and
        /// cannot be changed.
        /// </summary>
        private bool CheckAuthentication()
        {
            string username = "";
            string password = "";
            TelveTia.LoginForm dlg_logout = new TelveTia.LoginForm();
            dlg_logout.Text = DALBENOAppString.Logout;
            dlg_logout.Icon = this.Icon;
            dlg_logout.AutoValidation = true;
            dlg_logout.ValidationErrorMessage = DALBENOAppString.MsgFillArgument;
            dlg_logout.HideServerAddress();
            dlg_logout.HideServerPort();
            dlg_logout.HideAutoLogin();
            dlg_logout.LoginNamePanel.Label = DALBENOAppString.User;
            dlg_logout.LoginPasswordPanel.Label = DALBENOAppString.Password;
            dlg_logout.OKButton.Text = DALBENOAppString.OK;
            dlg_logout.CancelButton.Text = DALBENOAppString.Cancel;
            username = dlg_logout.LoginNamePanel.Text = m_LoginInfo.loginid;
            dlg_logout.LoginNamePanel.Enabled = false;
            DialogResult iResult = dlg_logout.ShowDialog();
            if (iResult != DialogResult.OK)
            {
                return false;
            }

            username = dlg_logout.LoginNamePanel.Text;
            password = dlg_logout.LoginPasswordPanel.Text;
            // Both the name and the password must equal the stored values exactly. Cancel or any
            // mismatch gives false.
            if (iResult == DialogResult.OK && m_LoginInfo.loginid == username && m_LoginInfo.password == password)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a new user view from the title, type and template chosen on the New page.
        /// Terminal views reject a terminal id that already has a view. User views need a detail
        /// array held in btSetting.Tag.
        /// </summary>
        private void btApply_Click(object sender, EventArgs e)
        {
            // CheckNewTitle is called only for a non-empty title, because || stops at the first
            // true test.
            if (txtTitle.Text == "" || !CheckNewTitle(txtTitle.Text))
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgFillArgument, DALBENOAppString.Warning);
                return;
            }
            SimpleComboItem csBoxItem = (SimpleComboItem)cbType.SelectedItem;
            UserViewObject.ST_VIEWDETAIL[]  stViewArray = null;
            // "0" is the no-terminal value. The terminal combo only holds ids 1 to 256, so a real
            // terminal never uses it.
            string terminalid = "0";
            string terminalname = "";
            if (csBoxItem.id == (int)ENUM_VIEWTYPE.DALBENO_VC_TYPE_TERMINAL)
            {
                SimpleComboItem terminalItem = (SimpleComboItem)cbTerminalID.SelectedItem;
                terminalid = terminalItem.id.ToString();
                
                if (FindViewByTerminalID(terminalid) != null)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgDuplicateTerminalID, DALBENOAppString.Warning);
                    return;
                }
                terminalname = terminalItem.name;
            }
            if (csBoxItem.id == (int)ENUM_VIEWTYPE.DALBENO_VC_TYPE_USER)
            {
                // Casting a null Tag yields null without throwing, and the null check just after
                // handles that case.
                stViewArray = (UserViewObject.ST_VIEWDETAIL[])btSetting.Tag;
                if (btSetting.Tag == null)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgFillArgument, DALBENOAppString.Warning);
                    // When no detail array was prepared, the setup form is opened. Cancelling it
                    // aborts the apply, and a confirmed array is kept in the Tag.
                    if (ShowAutoswitchSeupForm(ref stViewArray) == false)
                    {
                        return;
                    }
                    btSetting.Tag = stViewArray;
                }
            }
            // New tab views are inserted at TabCount - 1, just before the current last tab.
            int tabpageCount = tabView.TabCount - 1;
            
            // Terminal views always use the default virtual-matrix template. Every other type uses
            // the split layout selected in pnSelectSplit.
            int templateIndex = Constants.constDefaultVirtualMatrixViewIndex;
            if(csBoxItem.id != (int)ENUM_VIEWTYPE.DALBENO_VC_TYPE_TERMINAL)
                templateIndex = pnSelectSplit.SelectedIndex;
            ConfUserViewTemplate.ST_USERVIEWTEMPLATE stTemplate = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE();
            // If the template index cannot be read, nothing is created and no message is shown.
            if (m_confUserViewTemplate.GetDataByIndex(templateIndex, ref stTemplate) == true)
            {
                UserViewObject stUserView = new UserViewObject();
                stUserView.template = stTemplate;
                stUserView.name = txtTitle.Text;
                // Normal views start with an empty slot array the size of the template's split
                // count. Only USER views replace it with the prepared array.
                stUserView.items = new UserViewObject.ST_VIEWDETAIL[stTemplate.splits];
                stUserView.isdefault = false;
                stUserView.type = (ENUM_VIEWTYPE)csBoxItem.id;

                if (stUserView.type == ENUM_VIEWTYPE.DALBENO_VC_TYPE_AUTOSWITCH)
                {
                    stUserView.isfloated = true;
                }
                if (stUserView.type == ENUM_VIEWTYPE.DALBENO_VC_TYPE_TERMINAL)
                {
                    stUserView.isfloated = true;
                }
                if (stUserView.type == ENUM_VIEWTYPE.DALBENO_VC_TYPE_USER)
                {
                    stUserView.items = stViewArray;
                }
                stUserView.terminalid = terminalid;
                stUserView.terminalname = terminalname;
                ViewContainer newViewContainer = LoadNewViewContainer(tabpageCount, stUserView.name, stUserView.name, stUserView);
                // Floating views get no tab page, so the first tab is selected instead of the new
                // index.
                if (stUserView.isfloated)
                {
                    tabView.SelectTab(0);
                }
                else
                {
                    tabView.SelectTab(tabpageCount);
                }
      
                if (stUserView.type == ENUM_VIEWTYPE.DALBENO_VC_TYPE_USER)
                {
                    if(newViewContainer != null)
                    {
                        newViewContainer.StartStream(0);
                    }
                    // Clearing the Tag after use means the next USER view must go through the
                    // setup form again.
                    btSetting.Tag = null; // clear tag data
                }
                
            }
        }
        public bool GetUserTemplateByIndex(int index, ref ConfUserViewTemplate.ST_USERVIEWTEMPLATE usertemplate)
        {
            return m_confUserViewTemplate.GetDataByIndex(index, ref usertemplate);
        }
        public bool GetUserTemplateByID(int id, ref ConfUserViewTemplate.ST_USERVIEWTEMPLATE usertemplate)
        {
            return m_confUserViewTemplate.GetDataByID(id, ref usertemplate);
        }
        /// <summary>
        /// Creates a view container for one user view and registers it in m_lstViewForm, which
        /// UnloadProfile later empties. Floating views are placed on their saved monitor. Others
        /// are wrapped in a tab page keyed and titled by the given strings and inserted at index.
        /// </summary>
        private ViewContainer LoadNewViewContainer(int index, string strKey, string strTitle, DorreBex.UserViewObject stUserView)
        {
            ViewContainer newForm = new ViewContainer(this, stUserView);
            newForm.ShowFrameCount = PriviNor.Properties.Settings.Default.FrameCount;
            newForm.FrameCountRefreshTime = PriviNor.Properties.Settings.Default.FrameCountRefreshTime;
            newForm.Visible = true;
            newForm.Default = stUserView.isdefault;
            newForm.Dock = DockStyle.Fill;
            if (stUserView.isfloated)
            {
                int x = stUserView.position.x;
                int y = stUserView.position.y;

                // The saved position is passed through GetPointByMonitorIndex together with the
                // monitor index before the window is floated there.
                GetPointByMonitorIndex(stUserView.monitor, ref x, ref y);
                newForm.FloatView(stUserView.windowstate, x, y, stUserView.position.width, stUserView.position.height);
            }
            else
            {
                TabPage newPage = new TabPage(strTitle);
                newPage.Name = strKey;
                newPage.Controls.Add(newForm);
                InsertViewPage(index, newPage);
                // BaseForm is set only for tab-hosted views. UnloadProfile uses it to delete the
                // view.
                newForm.BaseForm = this;
            }
            if (stUserView.fullscreenmode > 0)
            {
                newForm.SetFullScreenMode(true);
            }
            m_lstViewForm.Add(newForm);
            
            // Only non-default NORMAL views get a toolbar button, named after the key so
            // DeleteUserViewButton can remove it by the same key.
            if (stUserView.isdefault == false && stUserView.type == ENUM_VIEWTYPE.DALBENO_VC_TYPE_NORMAL)
            {
                AddUserViewButton(strKey);
            }
            return newForm;
        }
        private void AddUserViewButton(string strKey)
        {
            ToolStripButton newButton = new ToolStripButton();
            newButton.Name = strKey;
            newButton.Text = strKey;
            newButton.AllowDrop = true;
            newButton.ImageKey = "userview";
            newButton.ForeColor = m_SkinData.TopBannerForeColor;
            this.tsMainToolbar.Items.Add(newButton);
            // The separator's name is the key plus "_seperator". DeleteUserViewButton removes it
            // under the same name, so both spellings must stay the same.
            ToolStripLabel newLabel = this.MakeSkinSeperator(strKey + "_seperator");
            this.tsMainToolbar.Items.Add(newLabel);
        }
        private void DeleteUserViewButton(string strKey)
        {
            this.tsMainToolbar.Items.RemoveByKey(strKey);
            this.tsMainToolbar.Items.RemoveByKey(strKey + "_seperator");
        }
        /// <summary>
        /// Panels and context menus are loaded before EventAction is created and started. The site
        /// tree's blink colour is set before blinking begins.
        /// </summary>
        private void Initialize()
        {
            LoadToolPanels();
            LoadEventPanels();
            LoadContextMenus();
            m_EventAction = new EventAction(this);
            m_EventAction.StartEventAction();
            dtBySite.TreeView.BlinkForeColor = DorreBex.Constants.crBlinkForeColor;
            dtBySite.TreeView.StartBlinking(1000);
        }
        /// <summary>
        /// Sets the New-page captions, loads the templates into the split selector, and fills the
        /// terminal combo with ids 1 to 256 (index i holds id i + 1), selecting id 1.
        /// </summary>
        private void LoadViewTemplates()
        {
            lblTitle.Text = DALBENOAppString.Title + ":";
            lblTemplate.Text = DALBENOAppString.Template + ":";
            lblType.Text = DALBENOAppString.Type + ":";            
            lblTerminalID.Text = DALBENOAppString.TerminalID + ":";
            btApply.Text = DALBENOAppString.Apply;
            btSetting.Text = DALBENOAppString.Setting;
            tpViewNew.Text = DALBENOAppString.New;

            // Templates must be initialised before LoadSplitButtons reads them, and before
            // btApply_Click or LoadProfile look them up by index.
            m_confUserViewTemplate.Initialize();
            pnSelectSplit.LoadSplitButtons(m_confUserViewTemplate);
            #region "Load TerminalID"
            for (int i = 0; i < 256; i++)
            {
                int id = (i + 1);
                SimpleComboItem simpleComboItem = new SimpleComboItem(id, id.ToString(), null);
                this.cbTerminalID.Items.Add(simpleComboItem);
            }
            this.cbTerminalID.SelectedIndex = 0;
            #endregion
        }
        /// <summary>
        /// Always takes the first container in m_lstViewForm and relies on DeleteView removing it
        /// from that list, so the count falls to zero.
        /// </summary>
        public override void UnloadProfile()
        {
            while (m_lstViewForm.Count > 0)
            {
                ViewContainer viewForm = m_lstViewForm[0];
                if (viewForm.BaseForm != null)
                {
                    viewForm.BaseForm.DeleteView(viewForm, true);
                }
            }
        }
        /// <summary>
        /// Load UserViewProfile
        /// </summary>
        public override void LoadUserViewProfiles()
        {
            // Profiles are scoped by server name and login id from m_LoginInfo, so this runs after
            // a successful login has filled them in.
            m_confUserView.Initialize(m_LoginInfo.servername, m_LoginInfo.loginid, this.m_confUserViewTemplate);
            // The empty string makes LoadProfile below pick the default profile.
            m_confUserView.LoadProfiles("");
            LoadProfile("");
            AddProfileMenu();
            DisplayProfileText(m_confUserView.GetCurrentProfileObject());
        }
        /// <summary>
        /// Rebuilds the sub-profile of the virtual-matrix view for a terminal id. For example, "12"
        /// stops the stream, drops the old sub-profile, loads terminal 12's profiles and restarts
        /// the stream. "0" leaves no sub-profile and the stream stopped.
        /// </summary>
        private void LoadTerminalViewProfiles(string terminalid)
        {
            ViewContainer viewcontainer = GetVirtualMatrixView();
            if (viewcontainer == null)
            {
                return;
            }

            if (viewcontainer == null)
            {
                return;
            }
            DorreBex.UserViewObject stUserView = viewcontainer.GetUserViewReference();
            if (stUserView == null)
            {
                return;
            }
            // Streaming stops before the sub-profile is swapped, and restarts only once
            // SetUserView has taken the new one.
            viewcontainer.StopStream(0, false);
            if (stUserView.subprofile != null)
            {
                stUserView.subprofile.Uninitialize();
            }
            stUserView.subprofile = null;
            if (terminalid != "0")
            {
                stUserView.subprofile = new ProfileManager();
                stUserView.subprofile.Initialize(m_LoginInfo.servername, terminalid, m_confUserViewTemplate);
                stUserView.subprofile.LoadProfiles("");
            }
            viewcontainer.SetUserView(stUserView);
            if (terminalid != "0")
            {
                viewcontainer.StartStream(0);
            }
        }
        /// <summary>
        /// Clears all current views, then builds containers for the chosen profile, or the default
        /// one when strProfile is empty. Returns true only when that profile held at least one
        /// view.
        /// </summary>
        public override bool LoadProfile(string strProfile = "")
        {
            System.Console.WriteLine("LoadProfile ********************************************************************* ");
            this.UnloadProfile();
            if (strProfile == "")
            {
                m_confUserView.SetCurrentProfileObjectByDefault();
            }
            else
            {
                m_confUserView.SetCurrentProfileObjectByName(strProfile);
            }
            string newKey = "";
            string newTitle = "";
            DorreBex.UserViewObjectList currUserViewList = m_confUserView.GetCurrentUserViewList();

            int currViewCount = (currUserViewList == null || currUserViewList.Count == 0) ? 0 : currUserViewList.Count;

            ConfUserViewTemplate.ST_USERVIEWTEMPLATE usertemplate;
            usertemplate = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE();
            
            // An empty profile gets a single default view named "UserView1", titled "UserView1
            // (Default)", built from the default template. If that template is missing, no view is
            // created.
            if (currViewCount == 0)
            {
                newKey = String.Format("UserView{0}", 1);
                newTitle = String.Format("{0} ({1})", newKey, DALBENOAppString.Default);

                DorreBex.UserViewObject stUserView = new DorreBex.UserViewObject();
                if (m_confUserViewTemplate.GetDefaultData(ref usertemplate))
                {
                    stUserView.template = usertemplate;
                    stUserView.name = newKey;
                    stUserView.items = new DorreBex.UserViewObject.ST_VIEWDETAIL[usertemplate.splits];
                    stUserView.isdefault = true;
                    LoadNewViewContainer(0, newKey, newTitle, stUserView);
                }
            }
            else
            {
                int viewContainerIndex = 0;
                for (int i = 0; i < currUserViewList.Count; i++)
                {
                    DorreBex.UserViewObject stUserView = currUserViewList[i];
                    // Terminal views are skipped here and are not restored with the profile.
                    if (stUserView.type == ENUM_VIEWTYPE.DALBENO_VC_TYPE_TERMINAL)
                    {
                        continue;
                    }

                    // The default view also restores the main window's state, position and size,
                    // adjusted for its saved monitor, along with the event panel's toggle state.
                    if (stUserView.isdefault)
                    {
                        viewContainerIndex = 0;
                        newKey = stUserView.name;
                        newTitle = String.Format("{0} ({1})", stUserView.name, DALBENOAppString.Default);
                        int x = stUserView.position.x;
                        int y = stUserView.position.y;

                        GetPointByMonitorIndex(stUserView.monitor, ref x, ref y);

                        WindowState = (FormWindowState)stUserView.windowstate;
                        Location = new Point(x, y);
                        Size = new Size(stUserView.position.width, stUserView.position.height);

                        // A positive eventheight checks btHideEvent and keeps the height in its
                        // Tag. Zero or less leaves it unchecked.
                        if (stUserView.eventheight > 0)
                        {
                            btHideEvent.Checked = true;
                            btHideEvent.Tag = stUserView.eventheight;
                        }
                        else
                        {
                            btHideEvent.Checked = false;
                        }
                        ShowEventPanel(btHideEvent.Checked);

                        // LastLocation and LastSize are taken after the window has been moved and
                        // resized, so they match the restored bounds.
                        LastLocation = this.Location;
                        LastSize = this.Size;

                    }
                    else
                    {
                        // Non-default views go at TabCount - 1, read again on each pass, so they
                        // keep the list order before the last tab.
                        viewContainerIndex = tabView.TabCount - 1;
                        newKey = stUserView.name;
                        newTitle = stUserView.name;
                    }
                    LoadNewViewContainer(viewContainerIndex, newKey, newTitle, stUserView);
                }
            }

            // The first tab is selected whatever was loaded.
            this.tabView.SelectTab(0);
            System.Console.WriteLine("End of LoadView");
            return (currViewCount > 0);
        }

        /// <summary>
        /// Rebuilds the profile-load menu from the current profile list, marking the default
        /// profile with a suffix and keeping each profile object in its item's Tag.
        /// </summary>
        private void AddProfileMenu()
        {
            tsMainProfileLoad.DropDownItems.Clear();
            DorreBex.ProfileInfoObjectList profileList = m_confUserView.GetCurrentProfileList();
            // With no profiles, a single disabled "[Empty]" item with a null Tag is shown instead.
            if (profileList.Count == 0)
            {
                ToolStripMenuItem menuitem = new ToolStripMenuItem();
                if (tsMainProfileLoad.DropDownItems.Count > 0)
                {
                    return;
                }
                menuitem.Text = "[" + DALBENOAppString.Empty + "]";
                menuitem.Tag = null;
                menuitem.Enabled = false;
                tsMainProfileLoad.DropDownItems.Add(menuitem);
                return;
            }
            for (int i = 0; i < profileList.Count; i++)
            {
                ToolStripMenuItem menuitem = new ToolStripMenuItem();
                menuitem.Tag = profileList[i];
                menuitem.Enabled = true;
                if (profileList[i].isdefault)
                {
                    menuitem.Text = String.Format("{0} ({1})", profileList[i].name, DALBENOAppString.Default);
                }
                else
                {
                    menuitem.Text = profileList[i].name;
                }
                tsMainProfileLoad.DropDownItems.Add(menuitem);
            }
        }

    }
}
