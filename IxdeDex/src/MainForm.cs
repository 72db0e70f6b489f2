/*
 * Builds the setup window, picks its start mode from the command line, and switches one visible
 * page at a time inside pnDetail. The constructor sets the string culture, translates the menu
 * titles, then builds image menu buttons from m_nMenuIndex, or, when started with /a, a single
 * Network button. Each page switch goes through HideSelectedItem and then ShowSelectedItem, keyed
 * by m_nSelectedMenuIndex. Login authenticates locally and enables buttons by authority, while
 * btLogout.Tag records whether a session is open. Scan data arriving as WM_COPYDATA is queued in
 * WndProc and drained on tmMessage ticks into pnDevice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Configs;
using DorreBex.Data;
using DorreBex.Resources;
using TelveTia;

namespace IxdeDex
{
	public partial class MainForm : Form
	{
		#region Constant Field
		/// <summary>
		/// Also used as the size of every image in m_ImageList, so the button images and the
		/// buttons match.
		/// </summary>
		private const int constMenuButtonWidth = 55;
		private const int constMenuButtonHeight = 50;
		#endregion

		#region Panels
		public LoginPanel pnLogin;
		public DevicePanel pnDevice;
		public UserPanel pnUser;
		public NetworkPanel pnNetwork;
		public AlarmInPanel pnAlarmIn;
		public EventTriggerPanel pnEventTrigger;
		#endregion

		#region Private Member Fields
		private ImageList m_ImageList = new ImageList();
		/// <summary>
		/// Holds five slots, one per entry of m_nMenuIndex, and lblMenuTitle holds the label under
		/// each. In the /a mode only slot 4 is filled.
		/// </summary>
		private ImageRadioButton[] rdMenuItems = new ImageRadioButton[5];
		private Label[] lblMenuTitle = new Label[5];
		private Point[] ptMenuLocations = new Point[5];
		private Point[] ptLabelLocations = new Point[5];
		/// <summary>
		/// Entries 0 to 5 are replaced by translated strings in LoadResources, while entries 6 and
		/// 7 keep this text.
		/// </summary>
		private string[] m_strMenuTitles = { "Device", "User", "Alarm In", "Event Trigger", "Database", "Network", "Logout", "Client Management" };
		/// <summary>
		/// Maps each button slot to a title index and image key index: slots 0 to 4 become Device,
		/// User, Alarm In, Event Trigger and Network, so title 4 gets no button.
		/// </summary>
		private int[] m_nMenuIndex = { 0, 1, 2, 3, 5 };

		private ConfServerSetup m_ConfServerSetup = new ConfServerSetup();
		/// <summary>
		/// Holds an ENUM_MENU value, not a button slot. -1 means nothing is selected yet, and the
		/// constructor replaces it with LOGOUT or NETWORK.
		/// </summary>
		private int m_nSelectedMenuIndex = -1;

		private string m_strDatabaseVersion = "";
		private bool m_bOpenDatabase = false;

		Queue<ST_SCANDEVICESHAREDATA> m_queScanDeviceData = new Queue<ST_SCANDEVICESHAREDATA>();

		private ConfSetting m_confSetting = new ConfSetting();

		/// <summary>
		/// Filled only by ParseCommandLine, which must run before anything reads it.
		/// </summary>
		private ST_STARTPARAM m_stStartParam;
		private bool m_bLockOperation;
		#endregion

		#region Properties
		public bool LockOperation
		{
			get { return m_bLockOperation; }
			// Can be set from another thread because the control update is marshalled through
			// Invoke, which needs the window handle to exist. While set, FormClosing also refuses
			// to close the form.
			set
			{
				m_bLockOperation = value;
				this.Invoke(new Action(() =>
				{
					flLayoutMenu.Enabled = btLogout.Enabled = !m_bLockOperation;
				}));
			}
		}

		public bool IsDatabaseOpen { get { return m_bOpenDatabase; } }
		#endregion

		#region Constructor
		/// <summary>
		/// The culture must be set before InitializeComponent and LoadResources so that
		/// DALBENOAppString returns strings in the configured language.
		/// </summary>
		public MainForm()
		{
			LanguageTypeData tempData = new LanguageTypeData();
			tempData.Value = m_confSetting.ConfigSettingValue.languagetype;

			DALBENOAppString.Culture = new System.Globalization.CultureInfo(tempData.ValueExtraString);
			InitializeComponent();
			LoadResources();
			// Runs after LoadResources because button names and labels are copied from the
			// translated m_strMenuTitles.
			InitializeDynamicComponent();
		}
		#endregion

		#region Initialize
		private void InitializeDynamicComponent()
		{
			ParseCommandLine();
			// Every setup file is saved into this folder.
			DorreBex.Utils.CheckFolderExist(DorreBex.Utils.ProgramDataDirectory() + "\\configs\\");

			pnLogin = new LoginPanel();
			pnDevice = new DevicePanel();
			pnUser = new UserPanel();
			pnNetwork = new NetworkPanel();
			pnAlarmIn = new AlarmInPanel();
			pnEventTrigger = new EventTriggerPanel();

			string strTitle = "MelnoLio VMS " + System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion;
			this.Text = strTitle;

			// Image.FromFile takes the path as the system writes it.
			string strImgPath = (DorreBex.Utils.BaseDirectory + "\\images\\setup\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
			// Each image is registered under its key so the buttons can fetch their up and down
			// images by name.
			m_ImageList.ImageSize = new Size(constMenuButtonWidth, constMenuButtonHeight);
			m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
			try
			{
				for (int i = 0; i < Constants.strEnabledMenuKey.Length; i++)
				{
					m_ImageList.Images.Add(Constants.strEnabledMenuKey[i], Image.FromFile(strImgPath + Constants.strEnabledMenuKey[i] + ".png"));
				}

				for (int i = 0; i < Constants.strSelectedMenuKey.Length; i++)
				{
					m_ImageList.Images.Add(Constants.strSelectedMenuKey[i], Image.FromFile(strImgPath + Constants.strSelectedMenuKey[i] + ".png"));
				}
			}
			catch (Exception e)
			{
				// A missing or unreadable image ends the whole process with exit code 0 after the
				// message box.
				Console.WriteLine(e.Message);
				MessageBox.Show("Any file is missed to load this program!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
			}

			// In the /a mode only a Network button is built, in slot 4, using the enabled image
			// for both states, and that page becomes the selection.
			if (m_stStartParam.startmode == ENUM_STARTMODE.LOADFORSERVERNETWORK)
			{
				rdMenuItems[4] = new ImageRadioButton();
				rdMenuItems[4].Name = m_strMenuTitles[5];
				rdMenuItems[4].Size = new Size(constMenuButtonWidth, constMenuButtonHeight);
                rdMenuItems[4].Margin = new Padding(7, 0, 0, 0);
                rdMenuItems[4].TabIndex = 1;
				rdMenuItems[4].Click += new EventHandler(rdMenuItem_Click);
				rdMenuItems[4].SetImageUpByKey(m_ImageList, Constants.strEnabledMenuKey[5]);
				rdMenuItems[4].SetImageDownByKey(m_ImageList, Constants.strEnabledMenuKey[5]);
				rdMenuItems[4].Image = rdMenuItems[4].ImageUp;
                rdMenuItems[4].Index = (int)ENUM_MENU.NETWORK;
				lblMenuTitle[4] = new Label();
				lblMenuTitle[4].Text = m_strMenuTitles[5];
				lblMenuTitle[4].AutoSize = false;
                lblMenuTitle[4].TextAlign = ContentAlignment.MiddleCenter;
                lblMenuTitle[4].Size = new Size(70, 28);

				flLayoutMenu.Controls.Add(rdMenuItems[4]);
				flLayoutMenu.Controls.Add(lblMenuTitle[4]);
				m_nSelectedMenuIndex = (int)ENUM_MENU.NETWORK;
			}
			else
			{
				// For slot i, m_nMenuIndex[i] picks the title and the image keys, and it also
				// becomes the button's Index, which rdMenuItem_Click compares with
				// m_nSelectedMenuIndex.
				for (int i = 0; i < m_nMenuIndex.Length; i++)
				{
					rdMenuItems[i] = new ImageRadioButton();
					rdMenuItems[i].Name = m_strMenuTitles[m_nMenuIndex[i]];
                    rdMenuItems[i].Margin = new Padding(7, 0, 0, 0);
					rdMenuItems[i].Size = new Size(constMenuButtonWidth, constMenuButtonHeight);
					rdMenuItems[i].TabIndex = 1 + i;
					rdMenuItems[i].Click += new EventHandler(rdMenuItem_Click);
					rdMenuItems[i].SetImageUpByKey(m_ImageList, Constants.strEnabledMenuKey[m_nMenuIndex[i]]);
					rdMenuItems[i].SetImageDownByKey(m_ImageList, Constants.strSelectedMenuKey[m_nMenuIndex[i]]);
					rdMenuItems[i].Image = rdMenuItems[i].ImageUp;
					rdMenuItems[i].Index = m_nMenuIndex[i];
					lblMenuTitle[i] = new Label();
					lblMenuTitle[i].Text = m_strMenuTitles[m_nMenuIndex[i]];
					lblMenuTitle[i].AutoSize = false;
                    lblMenuTitle[i].TextAlign = ContentAlignment.TopCenter;
                    lblMenuTitle[i].Size = new Size(70, 28);
                    flLayoutMenu.Controls.Add(rdMenuItems[i]);
					flLayoutMenu.Controls.Add(lblMenuTitle[i]);
				}

				// With LOGOUT selected, the first page switch after login first hides the login
				// panel.
				m_nSelectedMenuIndex = (int)ENUM_MENU.LOGOUT;
			}

			// All pages share pnDetail and start hidden. Each Show method docks its page to Fill,
			// and each Hide method undocks it.
			pnDetail.Controls.Add(pnLogin);
			pnDetail.Controls.Add(pnDevice);
			pnDetail.Controls.Add(pnUser);
			pnDetail.Controls.Add(pnNetwork);
			pnDetail.Controls.Add(pnAlarmIn);
			pnDetail.Controls.Add(pnEventTrigger);

			pnLogin.Visible = false;
			pnDevice.Visible = false;
			pnUser.Visible = false;
			pnNetwork.Visible = false;
			pnAlarmIn.Visible = false;
			pnEventTrigger.Visible = false;

			
			// Prefills the login panel with the values from /s, /p and /u, which are empty or 0
			// when they are absent.
			pnLogin.ServerAddress = m_stStartParam.serveraddress;
			pnLogin.ServerPort = m_stStartParam.port;
			pnLogin.LoginUser = m_stStartParam.loginname;	
		}

		/// <summary>
		/// Public and callable again, but it only rewrites the title array and the Logout text.
		/// Labels already created keep the text they got earlier.
		/// </summary>
		public void LoadResources()
		{
			m_strMenuTitles[0] = DALBENOAppString.Device;
			m_strMenuTitles[1] = DALBENOAppString.User;
			m_strMenuTitles[2] = DALBENOAppString.AlarmIn;
			m_strMenuTitles[3] = DALBENOAppString.Event;
			m_strMenuTitles[4] = DALBENOAppString.Database;
			m_strMenuTitles[5] = DALBENOAppString.Network;

			btLogout.Text = DALBENOAppString.Logout;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Clicking the current page does nothing. If the page being left refuses, the button for
		/// the old selection is re-checked, so the radio group shows the page that stays open.
		/// </summary>
		private void rdMenuItem_Click(object sender, EventArgs e)
		{
			ImageRadioButton rd = (ImageRadioButton)sender;
			if (m_nSelectedMenuIndex == rd.Index) return;
			if (HideSelectedItem() == false)
				rdMenuItems[m_nSelectedMenuIndex].Checked = true;
			else
			{
				m_nSelectedMenuIndex = rd.Index;
				ShowSelectedItem();
			}
		}
		/// <summary>
		/// Any argument at all switches the mode from NORMAL to LOADFORCLIENT. /a and /b then
		/// override that mode, and whichever comes later wins.
		/// </summary>
		private bool ParseCommandLine()
		{
			string[] strArgs = Environment.GetCommandLineArgs();

			string strAddress = "";
			string strPort = "";
			string strUser = "";
			bool bParsed = false;

			m_stStartParam.startmode = ENUM_STARTMODE.NORMAL;

			if (strArgs.Length > 1)
			{
				m_stStartParam.startmode = ENUM_STARTMODE.LOADFORCLIENT;
				for (int i = 1; i < strArgs.Length; i++)
				{
					// Only the first two characters are compared, ignoring case, and the rest of
					// the argument is the value, so "/p8000" sets port text "8000" and
					// "/Uadmin%20two" sets user "admin two".
					if (String.Compare(strArgs[i], 0, "/s", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
					{
						strAddress = strArgs[i].Substring(2).Replace("%20", " ");
						bParsed = true;
						continue;
					}
					else if (String.Compare(strArgs[i], 0, "/p", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
					{
						strPort = strArgs[i].Substring(2);
						bParsed = true;
						continue;
					}
					else if (String.Compare(strArgs[i], 0, "/u", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
					{
						strUser = strArgs[i].Substring(2).Replace("%20", " ");
						bParsed = true;
						continue;
					}
					else if (String.Compare(strArgs[i], 0, "/a", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
					{
						m_stStartParam.startmode = ENUM_STARTMODE.LOADFORSERVERNETWORK;
						// /a ends parsing, so arguments after it are ignored. Its value is the
						// decimal window handle that OnUpdateNetwork later notifies, and with no
						// digits the handle is zero.
						m_stStartParam.serverhandle = (IntPtr)(strArgs[i].Substring(2).Length > 0 ? Convert.ToInt32(strArgs[i].Substring(2)) : 0);
						break;
					}
					else if (String.Compare(strArgs[i], 0, "/b", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
					{
						m_stStartParam.startmode = ENUM_STARTMODE.LOADFORSERVER;
						continue;
					}
				}
			}

			m_stStartParam.serveraddress = strAddress;
			// Convert.ToInt32 throws for text that is not a number, such as "/pabc".
			m_stStartParam.port = (strPort.Length > 0 ? Convert.ToInt32(strPort) : 0);
			m_stStartParam.loginname = strUser;
			return bParsed;
		}
		#endregion

		#region Form Events
		/// <summary>
		/// In the /a mode there is no login, and the window opens directly on the network page with
		/// values read from the saved setup file.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			if (m_stStartParam.startmode == ENUM_STARTMODE.LOADFORSERVERNETWORK)
			{
				Text = "Network Setup";
				this.Width = 500;
				this.Height = 350;
				this.FormBorderStyle = FormBorderStyle.FixedSingle;
				this.MinimizeBox = false;
				this.MaximizeBox = false;
				// No one logs in here: the saved ports are shown, and there is no session to leave.
				m_ConfServerSetup.ReadFromEncFile(null);
				btLogout.Visible = lblLoginName.Visible = false;
				ShowNetworkSetup();
			}
			else
			{
				this.Width = 800;
				this.Height = 600;
				// "1" marks that no session is open, so closing the form before any login skips
				// the logout question.
				btLogout.Tag = "1";
				LibDeviceSDK.DSDK_Initialize(null, null, null, null, null);
				ShowLogin();
			}
		}

		private void lstDevices_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		#endregion

		#region Show & Hide Pages
		/// <summary>
		/// Only the device page can refuse to be left. The other pages always hide and report true.
		/// </summary>
		private bool HideSelectedItem()
		{
			bool bResult = true;
			switch (m_nSelectedMenuIndex)
			{
				case (int)ENUM_MENU.DEVICE:
					bResult = HideDeviceSetup();
					break;
				case (int)ENUM_MENU.USER:
					HideUserSetup();
					break;
				case (int)ENUM_MENU.ALARMIN:
					HideAlarmInSetup();
					break;
				case (int)ENUM_MENU.EVENT:
					HideEventTriggerSetup();
					break;
				case (int)ENUM_MENU.NETWORK:
					HideNetworkSetup();
					break;
				case (int)ENUM_MENU.LOGOUT:
					HideLogin();
					break;

				default:
					break;
			}
			return bResult;
		}

		/// <summary>
		/// Selecting LOGOUT shows the login panel before OnLogout asks whether to restart the
		/// server.
		/// </summary>
		private void ShowSelectedItem()
		{
			switch (m_nSelectedMenuIndex)
			{
				case (int)ENUM_MENU.DEVICE:
					{
						ShowDeviceSetup();
						break;
					}
				case (int)ENUM_MENU.USER:
					{
						ShowUserSetup();
						break;
					}
				case (int)ENUM_MENU.ALARMIN:
					{
						ShowAlarmInSetup();
						break;
					}
				case (int)ENUM_MENU.EVENT:
					{
						ShowEventTriggerSetup();
						break;
					}
				case (int)ENUM_MENU.NETWORK:
					{
						ShowNetworkSetup();
						break;
					}
				case (int)ENUM_MENU.LOGOUT:
					{
						ShowLogin();
						OnLogout();
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Each Show method returns early if its menu value has no button slot, which leaves the
		/// selection and the visible page unchanged.
		/// </summary>
		private void ShowDeviceSetup()
		{
			int nIndex = GetMenuIndex(ENUM_MENU.DEVICE);
			if (nIndex < 0) return;

			m_nSelectedMenuIndex = (int)ENUM_MENU.DEVICE;
			rdMenuItems[nIndex].Checked = true;
			lblMenu.Text = lblMenuTitle[nIndex].Text;

			// The device page receives the saved time synch interval and reloads its data each
			// time it is shown.
			pnDevice.TimeSynchInterval = m_ConfServerSetup.DeviceETCValue.timesynchinterval;
            pnDevice.ReadDatabase();

			pnDevice.Visible = true;
			pnDevice.Dock = DockStyle.Fill;
		}

		private void ShowUserSetup()
		{
			int nIndex = GetMenuIndex(ENUM_MENU.USER);
			if (nIndex < 0) return;

			m_nSelectedMenuIndex = (int)ENUM_MENU.USER;
			rdMenuItems[nIndex].Checked = true;
			lblMenu.Text = lblMenuTitle[nIndex].Text;

            pnUser.ReadDatabase();

			pnUser.Visible = true;
			pnUser.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Asks the device page first, and on refusal leaves it visible and returns false so that
		/// callers keep it selected.
		/// </summary>
		private bool HideDeviceSetup()
		{
			if (pnDevice.CanLeasveThisPage() == false) return false;

			pnDevice.Visible = false;
			pnDevice.Dock = DockStyle.None;

			return true;
		}

		private void HideUserSetup()
		{
			pnUser.Visible = false;
			pnUser.Dock = DockStyle.None;
		}

		private void ShowNetworkSetup()
		{
			int nIndex = GetMenuIndex(ENUM_MENU.NETWORK);
			if (nIndex < 0) return;

			m_nSelectedMenuIndex = (int)ENUM_MENU.NETWORK;
			rdMenuItems[nIndex].Checked = true;
			lblMenu.Text = lblMenuTitle[nIndex].Text;


			pnNetwork.CommandPort = m_ConfServerSetup.NetworkValue.commandport;
			pnNetwork.EventPort = m_ConfServerSetup.NetworkValue.eventport;
			pnNetwork.StreamPort = m_ConfServerSetup.NetworkValue.streamport;
			pnNetwork.ControlPort = m_ConfServerSetup.NetworkValue.controlport;

			// A stored use flag greater than 0 counts as on, and a null address is shown as an
			// empty string.
			pnNetwork.FRServerUse = (m_ConfServerSetup.NetworkValue.frserver.use > 0 ? true : false);
			pnNetwork.FRServerAddress = m_ConfServerSetup.NetworkValue.frserver.address == null ? "" : m_ConfServerSetup.NetworkValue.frserver.address;
			pnNetwork.FRServerPort = m_ConfServerSetup.NetworkValue.frserver.port;

			pnNetwork.Visible = true;
			pnNetwork.Dock = DockStyle.Fill;
		}

		private void HideNetworkSetup()
		{
			pnNetwork.Visible = false;
			pnNetwork.Dock = DockStyle.None;
		}

		/// <summary>
		/// Disables every menu button and collapses the header row to zero height, so only the
		/// login panel can be used until OnLogin runs.
		/// </summary>
		private void ShowLogin()
		{
			m_nSelectedMenuIndex = (int)ENUM_MENU.LOGOUT;
			pnLogin.LoginPassword = "";
			pnLogin.Visible = true;
			pnLogin.Dock = DockStyle.Fill;
			pnLogin.SetControlEnabled(m_stStartParam.startmode);

			for (int i = 0; i < rdMenuItems.Length; i++)
			{
				rdMenuItems[i].Enabled = false;
			}
			tableLayoutPanel3.Visible = false;
			tableLayoutPanel2.RowStyles[0].Height = 0;
		}

		private void HideLogin()
		{
			pnLogin.Visible = false;
			pnLogin.Dock = DockStyle.None;

			// Restores the header row to 29, the height set in InitializeComponent.
			tableLayoutPanel2.RowStyles[0].Height = 29;
			tableLayoutPanel3.Visible = true;
		}

		private void ShowAlarmInSetup()
		{
			// pnAlarmIn.OnShow runs first, before the slot lookup and before the page becomes
			// visible.
			pnAlarmIn.OnShow();

			int nIndex = GetMenuIndex(ENUM_MENU.ALARMIN);
			if (nIndex < 0) return;

			m_nSelectedMenuIndex = (int)ENUM_MENU.ALARMIN;
			rdMenuItems[nIndex].Checked = true;
			lblMenu.Text = lblMenuTitle[nIndex].Text;

			pnAlarmIn.Visible = true;
			pnAlarmIn.Dock = DockStyle.Fill;
		}

		private void HideAlarmInSetup()
		{
			pnAlarmIn.Visible = false;
			pnAlarmIn.Dock = DockStyle.None;
		}

		private void ShowEventTriggerSetup()
		{
			int nIndex = GetMenuIndex(ENUM_MENU.EVENT);
			if (nIndex < 0) return;

			m_nSelectedMenuIndex = (int)ENUM_MENU.EVENT;
			rdMenuItems[nIndex].Checked = true;
			lblMenu.Text = lblMenuTitle[nIndex].Text;

			pnEventTrigger.FRServerUse = (m_ConfServerSetup.NetworkValue.frserver.use > 0 ? true : false);

			pnEventTrigger.Visible = true;
			pnEventTrigger.Dock = DockStyle.Fill;
		}

		private void HideEventTriggerSetup()
		{
			pnEventTrigger.Visible = false;
			pnEventTrigger.Dock = DockStyle.None;
		}
		#endregion

		#region Login & Logout
		/// <summary>
		/// Called with the user and password already in pnLogin. On success the login panel is
		/// hidden and the Tag is set to "0" to mark an open session.
		/// </summary>
		public bool OnLogin()
		{
			if (LoginToLocal() == false) //Login server DB
				return false;
			lblLoginName.Text = pnLogin.LoginUser;
			HideLogin();
			btLogout.Tag = "0";

			return true;
		}

		/// <summary>
		/// Checks the credentials against the local user setup, reloads the server setup file, and
		/// then opens the device page.
		/// </summary>
		private bool LoginToLocal()
		{
			ConfUserSetup confUserSetup = new ConfUserSetup();

			bool bUserAuthority = false;
			bool bEventAuthority = false;

			if (confUserSetup.CheckUserLogin(pnLogin.LoginUser, pnLogin.LoginPassword, ref bUserAuthority, ref bEventAuthority) == false)
			{
				Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgLoginError, DALBENOAppString.Error, "");
				return false;
			}

			m_ConfServerSetup.ReadFromEncFile(null);
			for (int i = 0; i < rdMenuItems.Length; i++)
			{
				rdMenuItems[i].Enabled = true;
			}
			// Slots 1 and 3 are the User and Event Trigger buttons, given in m_nMenuIndex, and
			// they are enabled only for users with the matching authority.
			rdMenuItems[1].Enabled = bUserAuthority;
			rdMenuItems[3].Enabled = bEventAuthority;
			ShowDeviceSetup();

			return true;
		}

		/// <summary>
		/// Returns false only when the device page refuses to be left. In every other case it
		/// returns true, and FormClosing relies on this.
		/// </summary>
		public bool OnLogout()
		{
			// With no open session there is nothing to leave, so closing before login or a second
			// logout asks nothing.
			if (btLogout.Tag != null && (string)btLogout.Tag == "1") return true;

			if (m_nSelectedMenuIndex == (int)ENUM_MENU.DEVICE)
			{
				if (pnDevice.CanLeasveThisPage() == false) return false;
			}

			if (m_stStartParam.startmode != ENUM_STARTMODE.LOADFORSERVERNETWORK)
			{
				bool bRet = false;
				if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, DALBENOAppString.MsgAskExitServerConfig, DALBENOAppString.ApplyChanges, "") == System.Windows.Forms.DialogResult.Yes)
				{
					bRet = true;
				}

				if (bRet == true)
				{
					IntPtr hWND = Win32API.FindWindow(null, "DALBENOServerHost");
					if (hWND != IntPtr.Zero)
					{
						// WM_USER_RESTARTSERVER goes to the server host window. It is the same code
						// OnUpdateNetwork sends to the handle passed with /a, and it is sent only
						// when the user answers Yes.
						Win32API.SendMessage(hWND, LibShareMemory.WM_USER_RESTARTSERVER, 0, 0);
					}
				}

			}
			// Marks the session closed so that the next OnLogout, for example from FormClosing,
			// returns at once.
			btLogout.Tag = "1";
			return true;
		}

		/// <summary>
		/// Saves the network values from pnNetwork to the setup file before confirming to the user.
		/// </summary>
		public void OnUpdateNetwork()
		{
			m_ConfServerSetup.UpdateNetworkValue(pnNetwork.CommandPort, pnNetwork.EventPort,
												 pnNetwork.StreamPort, pnNetwork.ControlPort,
												 pnNetwork.FRServerUse ? 1 : 0,
												 pnNetwork.FRServerAddress, pnNetwork.FRServerPort);
			m_ConfServerSetup.WriteToEncFile(null);

			Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, DALBENOAppString.MsgUpdateSuccess, DALBENOAppString.Information, "");

			// In the /a mode the server whose handle came with /a is told to restart, and the
			// window closes. OnLogout then asks nothing, because this mode skips the question.
			if (m_stStartParam.startmode == ENUM_STARTMODE.LOADFORSERVERNETWORK)
			{
				if (m_stStartParam.serverhandle != IntPtr.Zero)
					Win32API.SendMessage(m_stStartParam.serverhandle, LibShareMemory.WM_USER_RESTARTSERVER, 0, 0);
				this.Close();
			}
		}

		/// <summary>
		/// Only updates the in-memory setup value. Unlike OnUpdateNetwork, no file write happens
		/// here.
		/// </summary>
		public void OnUpdateDeviceTimeSynch(int timesynchinterval)
		{
			m_ConfServerSetup.UpdateDeviceETCValue(timesynchinterval);
			Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, DALBENOAppString.MsgUpdateSuccess, DALBENOAppString.Information, "");
		}
		#endregion

		#region Close
		/// <summary>
		/// Closing is cancelled while LockOperation is set or when the device page refuses to be
		/// left. The scan process is killed and the SDK is shut down only after both checks pass.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_bLockOperation)
			{
				e.Cancel = true;
				return;
			}

			if (OnLogout() == false)
			{
				e.Cancel = true;
				return;
			}

			DorreBex.Utils.KillProcess(Constants.strSanDevicesProcess);

            LibDeviceSDK.DSDK_Uninitialize();
		}
		#endregion

		#region WndProc Override
		/// <summary>
		/// Runs on the UI thread, as tmMessage_Tick does, so the queue is only touched from one
		/// thread.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == DorreBex.Win32API.WM_COPYDATA)
			{
				Console.WriteLine("Receive Copy DATA");
				Win32API.COPYDATASTRUCT cds = (Win32API.COPYDATASTRUCT)m.GetLParam(typeof(Win32API.COPYDATASTRUCT));
				// A message is queued only when dwData equals constMenuButtonHeight and cbData
				// equals the exact marshalled size of ST_SCANDEVICESHAREDATA. Every other message
				// goes straight to base.WndProc.
				if (cds.dwData == (IntPtr)MainForm.constMenuButtonHeight)
				{
					if (cds.cbData == Marshal.SizeOf(typeof(ST_SCANDEVICESHAREDATA)))
					{
						ST_SCANDEVICESHAREDATA stShareData = (ST_SCANDEVICESHAREDATA)Marshal.PtrToStructure(cds.lpData, typeof(ST_SCANDEVICESHAREDATA));

						m_queScanDeviceData.Enqueue(stShareData);
					}
				}
			}
			base.WndProc(ref m);
		}
		#endregion

		#region Internal Function
		/// <summary>
		/// A static AutoResetEvent that starts unsignalled and is shared by all instances.
		/// </summary>
		private static System.Threading.AutoResetEvent m_waitHandle = new System.Threading.AutoResetEvent(false);
		#endregion

		/// <summary>
		/// Does nothing when the device page refuses. Otherwise it hides the page, returns to the
		/// login panel, and asks about restarting the server.
		/// </summary>
		private void btLogout_Click(object sender, EventArgs e)
		{
			if (HideSelectedItem() == false)
				return;
			ShowLogin();
			OnLogout();
		}

		#region Menu Manage Functions
		/// <summary>
		/// Converts an ENUM_MENU value into a button slot by searching m_nMenuIndex. For example, a
		/// value of 5 gives slot 4, and a value that is not listed gives -1.
		/// </summary>
		private int GetMenuIndex(ENUM_MENU enum_menu)
		{
			for (int i = 0; i < m_nMenuIndex.Length; i++)
			{
				if (m_nMenuIndex[i] == (int)enum_menu) return i;
			}
			return -1;
		}
		#endregion

		/// <summary>
		/// Drains the whole queue into pnDevice. A failing item is logged and skipped, and the
		/// result is always true.
		/// </summary>
		public bool DoMessageWork()
		{
			while (m_queScanDeviceData.Count > 0)
			{
				try
				{
					ST_SCANDEVICESHAREDATA stShareData = m_queScanDeviceData.Dequeue();
					pnDevice.OnReceiveShareData(stShareData);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
				}
			}

			return true;
		}

		/// <summary>
		/// The designer leaves Interval at the Timer default of 100 ms, so queued scan data waits
		/// at most about that long.
		/// </summary>
		private void tmMessage_Tick(object sender, EventArgs e)
		{
			DoMessageWork();
		}

		private IntPtr GetProductVersion()
		{
			byte[] temp = new byte[4];

			string[] splitVersion = System.Windows.Forms.Application.ProductVersion.Split('.');
			int nIndex = 0;
			foreach (string v in splitVersion)
			{
				// Convert.ToByte throws for a part that is not a number or is above 255.
				temp[nIndex++] = Convert.ToByte(v);
				if (nIndex >= temp.Length) break;
			}

			// The buffer comes from AllocHGlobal, so whoever receives it must free it with
			// Marshal.FreeHGlobal.
			IntPtr pVersion = Marshal.AllocHGlobal(temp.Length);
			Marshal.Copy(temp, 0, pVersion, temp.Length);
			return pVersion;
		}

		#region Convert Function

		private void ConvertLoginInfoToSecureLoginInfo(ref ST_LOGIN_RESP stLoginResp, ref ST_SECURELOGIN_RESP stSecureLoginResp)
		{
			stSecureLoginResp.authority = stLoginResp.authority;
			stSecureLoginResp.disabledlength = stLoginResp.disabledlength;
			// The plain login response has no license, so the secure response gets an empty
			// default license, while authority, disabledlength and result are copied.
			stSecureLoginResp.license = default(ST_LICENSE);
			stSecureLoginResp.result = stLoginResp.result;
		}
		#endregion
	}
}
