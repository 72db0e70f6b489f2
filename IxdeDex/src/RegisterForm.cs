/*
 * Edits one device record held in SelectedDeviceItem. On load, the record's fields are copied into
 * the text boxes and the device-type list is filled from ListDeviceType. When the record already
 * has channels, one camera checkbox and one motion checkbox are built per channel and ticked from
 * the stored lists. "Get camera information" opens an SDK handle, reads the channel, input and
 * output counts, rebuilds both checkbox panels and frees the handle. Done validates the input,
 * writes everything back, resizes the record's per-channel arrays and rebuilds the enabled lists.
 * m_nChannelCount, m_EnableCameras and m_EnableEvents are shared by these steps, and the panels
 * must be built before any handler that indexes the arrays runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using DorreBex;
using DorreBex.Resources;
using System.Threading.Tasks;

namespace IxdeDex
{
    public partial class RegisterForm : Form
    {
        /// <summary>
        /// Window height when only the device-info row and the button row are visible;
        /// ShowCameraPannels(false) uses it.
        /// </summary>
        private int m_nMinHeight;
        /// <summary>
        /// Window height with every layout row at its designer height; ShowCameraPannels(true) uses
        /// it, or 110 less when the motion row is hidden.
        /// </summary>
        private int m_nMaxHeight;
        /// <summary>
        /// Height of the title bar and border, so the row sums above can be turned into a full
        /// window height.
        /// </summary>
        private int m_nTitleHeight;

        /// <summary>
        /// Zero means no camera information is known yet, and Done refuses to save in that state.
        /// The count comes from the record on load or from the device in btTest_Click.
        /// </summary>
        private int m_nChannelCount = 0;
        private int m_nInputCount = 0;
        private int m_nOutputCount = 0;
        /// <summary>
        /// One checkbox per channel, where the array index and the checkbox Tag are the zero-based
        /// channel number. m_EnableEvents runs in parallel with it. Both stay null until
        /// LoadEnableCamerasPannel and LoadEnableEventsPannel run.
        /// </summary>
        CheckBox[] m_EnableCameras;
        CheckBox[] m_EnableEvents;

        /// <summary>
        /// Must be set before the form loads, because RegisterForm_Load reads it without a null
        /// check. Done writes the edits back into this same object rather than into a copy.
        /// </summary>
        public ConfDeviceInfoData SelectedDeviceItem { get; set; }

        /// <summary>
        /// Source for the device-type combo. Each entry's index is compared with the record's
        /// devicetype to pick the initial selection.
        /// </summary>
        public List<DeviceTypeListItem> ListDeviceType { get; set; }

        public int EditMode { get; set; }

        /// <summary>
        /// Write-only. The setter marshals onto the UI thread with Invoke, so it can be called from
        /// another thread, but the text box's window handle must already exist.
        /// </summary>
        public int Port
        {
            set
            {
                txtPort1.Invoke((Action)(() => {
                    this.txtPort1.Text = value.ToString();
                }));
            }
        }

        /// <summary>
        /// Same cross-thread pattern as Port; it sets the address box text.
        /// </summary>
        public string IPAddress
        {
            set
            {
                txtIPAddress.Invoke((Action)(() => {
                    this.txtIPAddress.Text = value.ToString();
                }));
            }
        }

        /// <summary>
        /// Same cross-thread pattern as Port; it sets the setup URL box text.
        /// </summary>
        public string SetupURL
        {
            set
            {
                txtSetupURL.Invoke((Action)(() => {
                    this.txtSetupURL.Text = value.ToString();
                }));
            }
        }

        /// <summary>
        /// Same cross-thread pattern as Port; it sets the username box text.
        /// </summary>
        public string Username
        {
            set
            {
                txtUsername.Invoke((Action)(() => {
                    this.txtUsername.Text = value.ToString();
                }));
            }
        }

        /// <summary>
        /// Sets the visible password text. txtPassword_TextChanged then copies it into the Tag,
        /// unless it equals the placeholder.
        /// </summary>
        public string Password
        {
            set
            {
                txtPassword.Invoke((Action)(() => {
                    this.txtPassword.Text = value.ToString();
                }));
            }
        }

        /// <summary>
        /// Shown in the password box in place of the stored password, while the real value lives in
        /// txtPassword.Tag. The TextChanged handler ignores this exact text, so typing it literally
        /// never changes the Tag.
        /// </summary>
        private string m_strDefaultPassword = "**************";

        public RegisterForm()
        {
            InitializeComponent();
            LoadResources();
            // Pins the layout table to the client origin so that the height sums below match what
            // is drawn.
            this.tlBase.Location = new System.Drawing.Point(0, 0);
            
            // Worked example using the designer rows 285/115/115/35/35: with a 30 px title height,
            // min = 285 + 35 + 30 = 350 and max = 285 + 115 + 115 + 35 + 35 + 30 = 615.
            this.m_nTitleHeight = Height - this.ClientRectangle.Height;
            this.m_nMinHeight = (int)tlBase.RowStyles[0].Height + (int)tlBase.RowStyles[4].Height + this.m_nTitleHeight;
            this.m_nMaxHeight = (int)tlBase.RowStyles[0].Height + (int)tlBase.RowStyles[1].Height + (int)tlBase.RowStyles[2].Height + (int)tlBase.RowStyles[3].Height + (int)tlBase.RowStyles[4].Height + this.m_nTitleHeight;
            
            // These stay hidden until a channel count is known. LoadEnableCamerasPannel makes them
            // visible.
            this.btSelectAllCameras.Visible = false;
            this.btSelectAllMotions.Visible = false;
            this.btEditCameraNames.Visible = false;
        }

        /// <summary>
        /// Replaces the designer's fixed texts with DALBENOAppString values. It must run after
        /// InitializeComponent or the designer texts would win. The port label gets a "(TCP)"
        /// suffix here, which cbDevicetype_SelectedIndexChanged may rewrite later.
        /// </summary>
        void LoadResources()
        {
            this.Text = DALBENOAppString.DeviceRegistration;
            this.lblName.Text = DALBENOAppString.Name;
            this.lblDevceType.Text = DALBENOAppString.DeviceType;
            this.lblIPAddress.Text = DALBENOAppString.IPAddress;
            this.lblPort.Text = DALBENOAppString.Port + "(TCP)";
            this.lblUser.Text = DALBENOAppString.User;
            this.lblPassword.Text = DALBENOAppString.Password;
            this.lblSetupURL.Text = DALBENOAppString.SetupURL;
            this.lblPort1.Text = DALBENOAppString.Live;
            this.lblPort2.Text = DALBENOAppString.Playback;

            this.gbEnableCameras.Text = DALBENOAppString.EnableCameras;
            this.gbEnableEvents.Text = DALBENOAppString.MonitorMotionDetection;

            this.btTest.Text = DALBENOAppString.GetCameraInformation;
            this.btSelectAllCameras.Text = DALBENOAppString.SelectAll;
            this.btDeselectAllCameras.Text = DALBENOAppString.DeselectAll;
            this.btSelectAllMotions.Text = DALBENOAppString.SelectAll;
            this.btDeselectAllMotions.Text = DALBENOAppString.DeselectAll;

            this.btEditCameraNames.Text = DALBENOAppString.EditCameraNames;

            this.btOK.Text = DALBENOAppString.Done;
            this.btCancel.Text = DALBENOAppString.Cancel;

            this.ckUseCameraNameFromDevice.Text = DALBENOAppString.ReadCameraName;
        }

        /// <summary>
        /// Fills the form from SelectedDeviceItem. The ports are written before the combo selection
        /// is set, because selecting an item raises cbDevicetype_SelectedIndexChanged, which fills
        /// in default ports only when a box is blank.
        /// </summary>
        private void RegisterForm_Load(object sender, EventArgs e)
        {
            int nDeviceType = 0;

            this.txtName.Text = SelectedDeviceItem.name;
            this.txtIPAddress.Text = SelectedDeviceItem.address;
            this.txtPort1.Text = SelectedDeviceItem.port.ToString();
            this.txtPort2.Text = SelectedDeviceItem.portex1.ToString();
            this.txtUsername.Text = SelectedDeviceItem.username;
            // The Text is set before the Tag. The TextChanged raised by the placeholder is
            // ignored, and then the Tag receives the stored password.
            this.txtPassword.Text = m_strDefaultPassword;
            this.txtPassword.Tag = SelectedDeviceItem.password;
            this.txtSetupURL.Text = SelectedDeviceItem.setupurl;

            nDeviceType = SelectedDeviceItem.devicetype;
            m_nChannelCount = SelectedDeviceItem.channels;
            m_nInputCount = SelectedDeviceItem.inputs;
            m_nOutputCount = SelectedDeviceItem.outputs;

            // Adding items does not raise SelectedIndexChanged, but setting SelectedIndex does. If
            // no entry's index matches the record's devicetype, the combo is left with no
            // selection.
            if (ListDeviceType != null)
            {
                for (int i = 0; i < ListDeviceType.Count; i++)
                {
                    this.cbDevicetype.Items.Add(ListDeviceType[i]);
                    if (nDeviceType == ListDeviceType[i].index)
                    {
                        cbDevicetype.SelectedIndex = i;
                    }
                }
            }

            // Set before the type check below, so that device type 1 can override it. Each change
            // also toggles btEditCameraNames through ckUseCameraNameFromDevice_CheckedChanged.
            this.ckUseCameraNameFromDevice.Checked = (SelectedDeviceItem.readnamefromcamera > 0);
            
            if (m_nChannelCount > 0)
            {
                // Same handling btTest_Click applies when the SDK reports type 1. Reading names
                // from the device is switched off and manual editing is allowed.
                if (nDeviceType == 1)
                {
                    ckUseCameraNameFromDevice.Enabled = false;
                    ckUseCameraNameFromDevice.Checked = false;
                    btEditCameraNames.Enabled = true;
                }
                // The checkbox arrays are created here, so they must exist before the stored lists
                // below tick them.
                LoadEnableCamerasPannel();
                LoadEnableEventsPannel();
                ShowCameraPannels(true);
                
                char[] c = new char[] { ',' };
                int nCh = 0;
                // "*" means every channel. Any other value is a comma-separated list of zero-based
                // indices, so "0,2" ticks the boxes labelled 1 and 3. Indices at or beyond the
                // channel count are skipped. Cameras are ticked before motions because each camera
                // tick enables its motion box through EnableCameras_CheckedChanged, and only
                // enabled motion boxes get ticked.
                if (SelectedDeviceItem.enabledchannels.Length > 0)
                {
                    if (SelectedDeviceItem.enabledchannels == "*")
                    {
                        for (int i = 0; i < this.m_EnableCameras.Length; i++)
                        {
                            m_EnableCameras[i].Checked = true;
                        }
                    }
                    else
                    {
                        string[] arrEnabledChannels = SelectedDeviceItem.enabledchannels.Split(c);
                        foreach (string s in arrEnabledChannels)
                        {
                            nCh = Convert.ToInt32(s);
                            if (nCh < m_EnableCameras.Length)
                            {
                                m_EnableCameras[nCh].Checked = true;
                            }
                        }
                    }
                }

                if (SelectedDeviceItem.enabledmotions != null && SelectedDeviceItem.enabledmotions.Length > 0)
                {
                    if (SelectedDeviceItem.enabledmotions == "*")
                    {
                        for (int i = 0; i < this.m_EnableEvents.Length; i++)
                        {
                            // Motion boxes whose camera is not ticked stay disabled and unticked,
                            // even under "*".
                            if (m_EnableEvents[i].Enabled)
                            {
                                m_EnableEvents[i].Checked = true;
                            }
                        }
                    }
                    else
                    {
                        string[] arrEnabledMotions = SelectedDeviceItem.enabledmotions.Split(c);
                        foreach (string s in arrEnabledMotions)
                        {
                            nCh = Convert.ToInt32(s);
                            if (nCh < m_EnableEvents.Length)
                            {
                                if (m_EnableEvents[nCh].Enabled)
                                {
                                    m_EnableEvents[nCh].Checked = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The record has no channels yet, so the camera and motion rows collapse to the
                // compact height.
                ShowCameraPannels(false);
            }
        }

        /// <summary>
        /// If camera handle is null then unable to connect camera
        /// </summary>
        private void btTest_Click(object sender, EventArgs e)
        {
            // The address, port and username are required, and the port must not be zero. The
            // KeyPress handlers let only digits and control keys into the port boxes.
            if (this.txtIPAddress.Text.Length == 0 || this.txtPort1.Text == null || this.txtPort1.Text.Length == 0 || System.Convert.ToInt32(this.txtPort1.Text) == 0 || this.txtUsername.Text.Length == 0)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.BUTTON_TYPE.YES_NO, DALBENOAppString.MsgMissedItem, DALBENOAppString.Warning, "");
                return;
            }

            System.Console.WriteLine("Begin btTest_Click");
            // Disabled while the blocking SDK calls run, and re-enabled on every return path
            // below.
            this.btTest.Enabled = false;

            IntPtr hDevice = IntPtr.Zero;

            DeviceTypeListItem deviceinfo = (DeviceTypeListItem)this.cbDevicetype.SelectedItem;
            // Uses the real password kept in the Tag, not the visible placeholder. A null Tag
            // becomes an empty string.
            string password = this.txtPassword.Tag == null ? "" : (string)this.txtPassword.Tag;

            
            // For connecttype 1 the call also passes a fixed service host, port 8800 and a fixed
            // query string. In that mode the combo handler relabels the address box "SN". Other
            // types pass empty or zero values there. An empty second port is sent as 0.
            if (deviceinfo.connecttype == 1)
            {
                hDevice = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)deviceinfo.protocol, 0, this.txtIPAddress.Text, (uint)System.Convert.ToInt32(this.txtPort1.Text), (uint)(txtPort2.Text.Length == 0 ? 0 : System.Convert.ToInt32(this.txtPort2.Text)), this.txtUsername.Text, password, 0, "p2p.service.example", 8800u, "QUERY_USER_PLACEHOLDER");
            }
            else
            {
                hDevice = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)deviceinfo.protocol, 0, this.txtIPAddress.Text, (uint)System.Convert.ToInt32(this.txtPort1.Text), (uint)(txtPort2.Text.Length == 0 ? 0 : System.Convert.ToInt32(this.txtPort2.Text)), this.txtUsername.Text, password, 0, "", 0u, "");
            }
            
            // A zero handle means the connection failed. The channel count is reset so Done will
            // refuse to save, and the camera rows are collapsed.
            if (hDevice == IntPtr.Zero)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.BUTTON_TYPE.OK_ONLY, string.Format(DALBENOAppString.MsgFailToConnectWithArgument, DALBENOAppString.Device.ToLower()), DALBENOAppString.Error, "");
                m_nChannelCount = 0;
                btSelectAllCameras.Visible = false;
                btSelectAllMotions.Visible = false;
                btEditCameraNames.Visible = false;
                ShowCameraPannels(false);
                this.btTest.Enabled = true;
                return;
            }

            // When zero channels come back, the handle is freed here because this path returns
            // before the cleanup at the end.
            m_nChannelCount = LibDeviceSDK.DSDK_GetChannelCountByDeviceHandle(hDevice);
            if (m_nChannelCount == 0)
            {
                LibDeviceSDK.DSDK_DeleteDeviceHandle(hDevice);
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.BUTTON_TYPE.OK_ONLY, string.Format(DALBENOAppString.MsgFailToWithArgument, DALBENOAppString.GetCameraInformation.ToLower()), DALBENOAppString.Error, "");
                btSelectAllCameras.Visible = false;
                btSelectAllMotions.Visible = false;
                btEditCameraNames.Visible = false;
                ShowCameraPannels(false);
                this.btTest.Enabled = true;
                return;
            }

            // For a type with connecttype 0 and protocol 0, the selection switches to the first
            // protocol-0 entry of the matching class. For example, a device reporting 4 channels
            // selects the first protocol-0 entry whose channels value is above 1. This raises the
            // combo handler, which fills only blank port boxes.
            if (deviceinfo.connecttype == 0 && deviceinfo.protocol == 0)
            {
                for (int i = 0; i < cbDevicetype.Items.Count; i++)
                {
                    DeviceTypeListItem deviceinfo_compare = (DeviceTypeListItem)this.cbDevicetype.Items[i];
                    if (deviceinfo_compare.protocol == 0)
                    {
                        if (deviceinfo_compare.channels == 1 && m_nChannelCount == 1)
                        {
                            cbDevicetype.SelectedIndex = i;
                            break;
                        }
                        else if (deviceinfo_compare.channels > 1 && m_nChannelCount > 1)
                        {
                            cbDevicetype.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            if (LibDeviceSDK.DSDK_GetDeviceTypeByDeviceHandle(hDevice) == 1)
            {
                ckUseCameraNameFromDevice.Enabled = false;
                ckUseCameraNameFromDevice.Checked = false;
                btEditCameraNames.Enabled = true;
            }

            // The worker task immediately calls Invoke back onto the UI thread. That thread is
            // busy in this handler, so the rebuild runs after the handler returns and uses the
            // m_nChannelCount set above. The new checkboxes start unticked, so earlier selections
            // are dropped.
            Task.Factory.StartNew(() => {
                System.Console.WriteLine("Begin Task.Factory.StartNew");
                this.Invoke((Action)(() =>
                {
                    LoadEnableCamerasPannel();
                    LoadEnableEventsPannel();
                    ShowCameraPannels(true);
                }));
                System.Console.WriteLine("End Task.Factory.StartNew");
            });

            // Always true at this point, since both failure paths have already returned. The input
            // and output counts are read before the handle is freed.
            if (hDevice != IntPtr.Zero)
            {
                m_nInputCount = LibDeviceSDK.DSDK_GetInputCountByDeviceHandle(hDevice);
                m_nOutputCount = LibDeviceSDK.DSDK_GetOutputCountByDeviceHandle(hDevice);

                LibDeviceSDK.DSDK_DeleteDeviceHandle(hDevice);
            }
            this.btTest.Enabled = true;
            System.Console.WriteLine("End btTest_Click");
        }

        /// <summary>
        /// Sets the heights of layout rows 1–3 and the window height together. Called after the
        /// Load…Pannel methods, so its fixed 110 px rows replace their computed heights. For
        /// example, 4 channels give a camera row of 90 px, which becomes 110 px here.
        /// </summary>
        private void ShowCameraPannels(bool show)
        {
            if (show)
            {
                DeviceTypeListItem item = (DeviceTypeListItem)this.cbDevicetype.SelectedItem;
                bool shows_event = true;

                if (item != null)
                {
                    // The motion row is hidden for protocols 6 and 4. With no combo selection it
                    // stays visible.
                    shows_event = (item.protocol != 6 && item.protocol != 4);
                }

                tlBase.RowStyles[1].Height = 110;
                if (shows_event)
                {
                    tlBase.RowStyles[2].Height = 110;
                }
                else
                {
                    tlBase.RowStyles[2].Height = 0;
                }
                tlBase.RowStyles[3].Height = 35;

                if (shows_event)
                {
                    this.Height = m_nMaxHeight;
                }
                else
                {
                    // Removes exactly the 110 px of the hidden motion row from the full height.
                    this.Height = m_nMaxHeight - 110;
                }
            }
            else
            {
                tlBase.RowStyles[1].Height = 0;
                tlBase.RowStyles[2].Height = 0;
                tlBase.RowStyles[3].Height = 0;
                // Rows 1–3 are zero, so only the device-info and button rows remain.
                this.Height = m_nMinHeight;
            }
        }

        /// <summary>
        /// Runs after both Done and Cancel. The cast requires Owner to be a MainForm, so a missing
        /// or different owner throws here.
        /// </summary>
        private void RegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((MainForm)Owner).pnDevice.OnClosingRegisterForm(this);
        }
        #region Close form buttons
        private void btOK_Click(object sender, EventArgs e)
        {
            // The placeholder counts as a non-empty password, so an untouched stored password
            // passes this check.
            if (this.txtIPAddress.TextLength == 0 || this.txtPort1.TextLength == 0 || this.txtUsername.TextLength == 0 || this.txtPassword.TextLength == 0)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.BUTTON_TYPE.YES_NO, DALBENOAppString.MsgMissedItem, DALBENOAppString.Warning, "");
                return;
            }
            // A channel count is required, either from the record or from "Get camera
            // information".
            if (m_nChannelCount == 0)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.Common.BUTTON_TYPE.YES_NO, DALBENOAppString.MsgClickGetCameraInformation, DALBENOAppString.Warning, "");
                return;
            }

            MainForm mdiForm = (MainForm)this.Owner;

            SelectedDeviceItem.name = this.txtName.Text;
            SelectedDeviceItem.address = this.txtIPAddress.Text;
            SelectedDeviceItem.port = Convert.ToInt32(this.txtPort1.Text);
            SelectedDeviceItem.portex1 = this.txtPort2.Text.Length==0?0:Convert.ToInt32(this.txtPort2.Text);
            SelectedDeviceItem.username = this.txtUsername.Text;
            // Saves the real password from the Tag, not the visible placeholder text.
            SelectedDeviceItem.password = (string)txtPassword.Tag;
            SelectedDeviceItem.setupurl = this.txtSetupURL.Text;

            DeviceTypeListItem devicetype = (DeviceTypeListItem)this.cbDevicetype.SelectedItem;
            SelectedDeviceItem.devicetype = devicetype.index;
            SelectedDeviceItem.protocoltype = devicetype.protocol;
            SelectedDeviceItem.channels = m_nChannelCount;
            SelectedDeviceItem.inputs = m_nInputCount;
            SelectedDeviceItem.outputs = m_nOutputCount;
            SelectedDeviceItem.readnamefromcamera = (this.ckUseCameraNameFromDevice.Checked ? 1 : 0);

            // Each array is resized to the new count while existing entries are kept up to the
            // shorter length. For example, 16 stored cameras with 8 channels now keep the first 8.
            // Going from 4 to 8 keeps 4 and leaves 4 null slots. Only camera slots are filled in
            // the loop below.
            if (SelectedDeviceItem.cameraarray == null)
            {
                SelectedDeviceItem.cameraarray = new ConfDeviceItemInfoData[m_nChannelCount];
            }
            else if (SelectedDeviceItem.cameraarray.Length != m_nChannelCount)
            {
                ConfDeviceItemInfoData[] tmpArr = SelectedDeviceItem.cameraarray;
                SelectedDeviceItem.cameraarray = new ConfDeviceItemInfoData[m_nChannelCount];
                Array.Copy(tmpArr, SelectedDeviceItem.cameraarray, Math.Min(tmpArr.Length, m_nChannelCount));
            }

            if (SelectedDeviceItem.inputarray == null)
            {
                SelectedDeviceItem.inputarray = new ConfDeviceItemInfoData[m_nInputCount];
            }
            else if (SelectedDeviceItem.inputarray.Length != m_nInputCount)
            {
                ConfDeviceItemInfoData[] tmpArr = SelectedDeviceItem.inputarray;
                SelectedDeviceItem.inputarray = new ConfDeviceItemInfoData[m_nInputCount];
                Array.Copy(tmpArr, SelectedDeviceItem.inputarray, Math.Min(tmpArr.Length, m_nInputCount));
            }

            if (SelectedDeviceItem.outputarray == null)
            {
                SelectedDeviceItem.outputarray = new ConfDeviceItemInfoData[m_nOutputCount];
            }
            else if (SelectedDeviceItem.outputarray.Length != m_nOutputCount)
            {
                ConfDeviceItemInfoData[] tmpArr = SelectedDeviceItem.outputarray;
                SelectedDeviceItem.outputarray = new ConfDeviceItemInfoData[m_nOutputCount];
                Array.Copy(tmpArr, SelectedDeviceItem.outputarray, Math.Min(tmpArr.Length, m_nOutputCount));
            }
            
            // Each flag becomes true as soon as one relevant box is unticked, which decides
            // whether "*" replaces the list.
            bool bNotSelectAll = false;
            bool bNotSelectAll_Motion = false;
            
            // Both lists are rebuilt from scratch on every save.
            SelectedDeviceItem.enabledchannels = "";
            SelectedDeviceItem.enabledmotions = "";

            // Runs only when the checkbox array matches the channel count. Otherwise both lists
            // stay empty and the camera entries are untouched.
            if (SelectedDeviceItem.channels > 0 && this.m_EnableCameras.Length == SelectedDeviceItem.channels)
            {
                for (int i = 0; i < m_EnableCameras.Length; i++)
                {
                    // Creates a missing entry and sets its id to the channel index.
                    if (SelectedDeviceItem.cameraarray[i] == null) SelectedDeviceItem.cameraarray[i] = new ConfDeviceItemInfoData();
                    SelectedDeviceItem.cameraarray[i].id = i;
                    
                    if (m_EnableCameras[i].Checked)
                    {
                        if (SelectedDeviceItem.enabledchannels.Length > 0)
                        {
                            SelectedDeviceItem.enabledchannels += ",";
                        }
                        SelectedDeviceItem.enabledchannels += i.ToString();
                        SelectedDeviceItem.cameraarray[i].enabled = true;
                    }
                    else
                    {
                        bNotSelectAll = true;
                        SelectedDeviceItem.cameraarray[i].enabled = false;
                    }

                    // Motion is recorded only for enabled cameras, and a disabled camera's motion
                    // setting neither counts against "*" nor changes. For example, with 4
                    // channels, cameras 0–2 ticked and all their motions ticked, the result is
                    // enabledchannels "0,1,2" and enabledmotions "*". With every camera unticked,
                    // the channels list is "" and the motions list is "*".
                    if (SelectedDeviceItem.cameraarray[i].enabled)
                    {
                        if (m_EnableEvents[i].Checked)
                        {
                            if (SelectedDeviceItem.enabledmotions.Length > 0)
                            {
                                SelectedDeviceItem.enabledmotions += ",";
                            }
                            SelectedDeviceItem.enabledmotions += i.ToString();
                            SelectedDeviceItem.cameraarray[i].motionenabled = true;
                        }
                        else
                        {
                            bNotSelectAll_Motion = true;
                            SelectedDeviceItem.cameraarray[i].motionenabled = false;
                        }
                    }
                }

                if (!bNotSelectAll)
                {
                    SelectedDeviceItem.enabledchannels = "*";
                }
                if (!bNotSelectAll_Motion)
                {
                    SelectedDeviceItem.enabledmotions = "*";
                }
            }

            // Signals the owner that the record holds edits. Close then raises FormClosed, which
            // notifies the owner's device panel.
            SelectedDeviceItem.changed = true;
            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The record's fields are not written back. Camera names changed through
        /// btEditCameraNames_Click stay in the record, because that dialog writes them immediately.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region LoadEnable controls
        /// <summary>
        /// Each box is (468 − 70) / 8 = 49 px wide. With the default 3 px margin on each side a box
        /// takes 55 px, so 8 fit in the 468 px panel and a 9th wraps. Up to 8 channels use one 30
        /// px line and a 90 px row; more channels use 55 px and a 115 px row. Lines beyond the
        /// visible area scroll because AutoScroll is on.
        /// </summary>
        private void LoadEnableCamerasPannel()
        {
            this.flLayoutCamera.SuspendLayout();
            
            int nWidth = (this.flLayoutCamera.Width - 70) / 8;
            int nHeight = 20;

            // Old boxes are unhooked before removal, so discarded boxes no longer drive the motion
            // array.
            while (flLayoutCamera.Controls.Count > 0)
            {
                CheckBox cb = (CheckBox)flLayoutCamera.Controls[0];
                cb.CheckedChanged -= new EventHandler(EnableCameras_CheckedChanged);
                flLayoutCamera.Controls.Remove(cb);
            }

            this.m_EnableCameras = new CheckBox[m_nChannelCount];
            for (int nCh = 0; nCh < m_nChannelCount; nCh++)
            {
                m_EnableCameras[nCh] = new CheckBox();
                m_EnableCameras[nCh].Text = (nCh + 1).ToString();
                m_EnableCameras[nCh].Width = nWidth;
                m_EnableCameras[nCh].Height = nHeight;
                m_EnableCameras[nCh].Enabled = true;
                // EnableCameras_CheckedChanged reads this Tag as the channel index.
                m_EnableCameras[nCh].Tag = nCh;
                m_EnableCameras[nCh].CheckedChanged += new EventHandler(EnableCameras_CheckedChanged);
                flLayoutCamera.Controls.Add(m_EnableCameras[nCh]);
            }

            TableLayoutRowStyleCollection collection = tlBase.RowStyles;
            if (m_nChannelCount == 0)
            {
                collection[1].Height = 0;
            }
            else
            {
                if (m_nChannelCount <= 8)
                {
                    this.flLayoutCamera.Height = nHeight + 10;
                    collection[1].Height = this.flLayoutCamera.Height + 60;
                }
                else
                {
                    this.flLayoutCamera.Height = nHeight * 2 + 15;
                    collection[1].Height = this.flLayoutCamera.Height + 60;
                }

                // Places the select and deselect buttons 5 px under the panel. With 8 or fewer
                // channels that is 19 + 30 + 5 = 54.
                this.btSelectAllCameras.Location = new Point(btSelectAllCameras.Left, flLayoutCamera.Top + flLayoutCamera.Height + 5);
                this.btSelectAllCameras.Visible = true;

                this.btDeselectAllCameras.Location = new Point(btDeselectAllCameras.Left, flLayoutCamera.Top + flLayoutCamera.Height + 5);
                this.btDeselectAllCameras.Visible = true;

                this.btEditCameraNames.Visible = true;

            }

            this.flLayoutCamera.ResumeLayout();
        }

        /// <summary>
        /// Mirrors LoadEnableCamerasPannel for motion monitoring. Boxes start disabled and get no
        /// handler; ticking the matching camera box enables them. The 469 px panel also gives 49 px
        /// boxes.
        /// </summary>
        private void LoadEnableEventsPannel()
        {
            this.flLayoutMotion.SuspendLayout();

            int nWidth = (this.flLayoutMotion.Width - 70) / 8;
            int nHeight = 20;


            while (flLayoutMotion.Controls.Count > 0)
            {
                flLayoutMotion.Controls.RemoveAt(0);
            }

            this.m_EnableEvents = new CheckBox[m_nChannelCount];
            for (int nCh = 0; nCh < m_nChannelCount; nCh++)
            {
                m_EnableEvents[nCh] = new CheckBox();
                m_EnableEvents[nCh].Text = (nCh + 1).ToString();
                m_EnableEvents[nCh].Width = nWidth;
                m_EnableEvents[nCh].Height = nHeight;
                m_EnableEvents[nCh].Enabled = false;
                flLayoutMotion.Controls.Add(m_EnableEvents[nCh]);
            }

            TableLayoutRowStyleCollection collection = tlBase.RowStyles;
            if (m_nChannelCount == 0)
            {
                collection[2].Height = 0;
            }
            else
            {
                if (m_nChannelCount <= 8)
                {
                    this.flLayoutMotion.Height = nHeight + 10;
                    collection[2].Height = this.flLayoutMotion.Height + 60;
                }
                else
                {
                    this.flLayoutMotion.Height = nHeight * 2 + 15;
                    collection[2].Height = this.flLayoutMotion.Height + 60;
                }
                this.btSelectAllMotions.Location = new Point(btSelectAllMotions.Left, flLayoutMotion.Top + flLayoutMotion.Height + 5);
                this.btSelectAllMotions.Visible = true;

                this.btDeselectAllMotions.Location = new Point(btDeselectAllMotions.Left, flLayoutMotion.Top + flLayoutMotion.Height + 5);
                this.btDeselectAllMotions.Visible = true;

            }
            this.flLayoutMotion.ResumeLayout();
        }
        #endregion

        /// <summary>
        /// Ties each motion box to its camera box. A motion box is enabled only while its camera is
        /// ticked, and unticking the camera also clears the motion tick. The length check skips
        /// channels that the motion array does not cover.
        /// </summary>
        private void EnableCameras_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            int nIdx = (int)cb.Tag;

            if (nIdx < this.m_EnableEvents.Length)
            {
                this.m_EnableEvents[nIdx].Enabled = cb.Checked;
                if (!this.m_EnableEvents[nIdx].Enabled)
                {
                    this.m_EnableEvents[nIdx].Checked = false;
                }
            }
        }

        /// <summary>
        /// Each tick raises EnableCameras_CheckedChanged, so every motion box becomes enabled as
        /// well.
        /// </summary>
        private void btSelectAllCameras_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_EnableCameras.Length; i++ )
            {
                m_EnableCameras[i].Checked = true;
            }
        }

        /// <summary>
        /// Any text other than the placeholder becomes the real password on each keystroke.
        /// Clearing the box stores "" in the Tag, and Done then rejects the empty field.
        /// </summary>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (this.txtPassword.Text != this.m_strDefaultPassword)
            {
                this.txtPassword.Tag = this.txtPassword.Text;
            }
        }

        /// <summary>
        /// Only digits and control keys such as Backspace are accepted, and MaxLength limits the
        /// box to 6 characters.
        /// </summary>
        private void txtPort1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        private void txtPort2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Locates the scan window through Utils.FindWindowHandle, with a command line carrying the
        /// owner's handle and a position just right of this form. It then sends the same values as
        /// an ST_SCANDEVICEOPENPARAM through LibShareMemory. For example, a form at X = 100 that is
        /// 495 px wide gives nX = 595. Nothing is sent when no window handle is found.
        /// </summary>
        private void btScan_Click(object sender, EventArgs e)
        {
            string strClassName = Constants.strSanDevicesTitle;
            string strProcessName = Constants.strSanDevicesExe;
            string strPath = Utils.BaseDirectory + @"\bin\";
            string strCmdLine = string.Format("/s /h{0} /x{1} /y{2}", Owner.Handle.ToString(), (Location.X + this.Width), Location.Y);
            ST_SCANDEVICEOPENPARAM st = new ST_SCANDEVICEOPENPARAM();

            st.hHandle = Owner.Handle.ToInt64();
            st.nX = Location.X + this.Width;
            st.nY = Location.Y;
            IntPtr pHandle = Utils.FindWindowHandle(strClassName, strProcessName, strPath, strCmdLine, 1);
            if (pHandle != IntPtr.Zero)
            {
                LibShareMemory.SendShareCommand(pHandle, 0, st, Marshal.SizeOf(typeof(ST_SCANDEVICEOPENPARAM)), (uint)(int)Owner.Handle);
            }
        }

        /// <summary>
        /// Ticks only enabled boxes, so motion stays off for cameras that are not ticked.
        /// </summary>
        private void btSelectAllMotions_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_EnableEvents.Length; i++)
            {
                if (m_EnableEvents[i].Enabled)
                {
                    m_EnableEvents[i].Checked = true;
                }
            }
        }

        /// <summary>
        /// Names go into the record as soon as the dialog returns OK, without waiting for Done.
        /// </summary>
        private void btEditCameraNames_Click(object sender, EventArgs e)
        {
            EditCameraNamesForm form = new EditCameraNamesForm();
            form.Icon = Owner.Icon;
            form.ChannelCount = m_nChannelCount;
            form.CameraNamesList = SelectedDeviceItem.cameranameslist;

            if (form.ShowDialog() == DialogResult.OK)
            {
                SelectedDeviceItem.cameranameslist = form.CameraNamesList;
            }
        }

        private void RegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        private void btDeselectAllCameras_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_EnableCameras.Length; i++)
            {
                m_EnableCameras[i].Checked = false;
            }
        }

        /// <summary>
        /// Unticks every motion box; the enabled states are left unchanged.
        /// </summary>
        private void btDeselectAllMotions_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_EnableEvents.Length; i++)
            {
                m_EnableEvents[i].Checked = false;
            }
        }

        /// <summary>
        /// Adjusts the address and port fields to the selected type. connecttype 1 relabels the
        /// address as "SN". Protocol 0 enables scanning and one TCP port. Protocol 1 shows separate
        /// live and playback ports. Every other protocol uses a single port. Default ports fill
        /// only blank boxes, so switching types keeps a port already entered.
        /// </summary>
        private void cbDevicetype_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeviceTypeListItem item = (DeviceTypeListItem) cbDevicetype.SelectedItem;
            Console.WriteLine(item.protocol);
            if(item.connecttype == 1)
            {
                btScan.Enabled = false;
                txtPort2.Visible = false;
                lblPort1.Visible = false;
                lblPort2.Visible = false;
                lblIPAddress.Text = "SN";
                lblPort.Text = DALBENOAppString.Port + "(TCP)";
                if(string.IsNullOrWhiteSpace(txtPort1.Text))
                    txtPort1.Text = item.defaultport1.ToString();
            }else
            {
                lblIPAddress.Text = DALBENOAppString.IPAddress;
                if (item.protocol == 0)
                {
                    btScan.Enabled = true;
                    txtPort2.Visible = false;
                    lblPort1.Visible = false;
                    lblPort2.Visible = false;
                    lblPort.Text = DALBENOAppString.Port + "(TCP)";
                    if (string.IsNullOrWhiteSpace(txtPort1.Text))
                        txtPort1.Text = item.defaultport1.ToString();
                }
                else if (item.protocol == 1)
                {
                    btScan.Enabled = false;
                    txtPort2.Visible = true;
                    lblPort1.Visible = true;
                    lblPort2.Visible = true;
                    lblPort.Text = DALBENOAppString.Port;
                    if (string.IsNullOrWhiteSpace(txtPort1.Text))
                        txtPort1.Text = item.defaultport1.ToString();
                    if (string.IsNullOrWhiteSpace(txtPort2.Text))
                        txtPort2.Text = item.defaultport2.ToString();
                }
                else
                {
                    btScan.Enabled = false;
                    txtPort2.Visible = false;
                    lblPort1.Visible = false;
                    lblPort2.Visible = false;
                    lblPort.Text = DALBENOAppString.Port;
                    if (string.IsNullOrWhiteSpace(txtPort1.Text))
                        txtPort1.Text = item.defaultport1.ToString();
                }
            }
        }

        /// <summary>
        /// While names are read from the device, manual name editing is disabled.
        /// </summary>
        private void ckUseCameraNameFromDevice_CheckedChanged(object sender, EventArgs e)
        {
            btEditCameraNames.Enabled = !ckUseCameraNameFromDevice.Checked;
        }
    }
}
