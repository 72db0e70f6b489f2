/*
 * Shows a login dialog that collects a user name and password and, in open type 0, a server picked
 * from the list kept by ConfServerRegister. The constructor sets the localized labels and loads
 * the server list; picking a server fills in its default user name, and the edit button opens
 * RegisterServerForm and then reloads the list with that form's selection. On a valid login in
 * open type 0, the chosen server info is copied into a field that the Server properties read, its
 * id is saved as the default, and the dialog closes with OK. In any other open type the server
 * controls are disabled and only the user name and password are checked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreBex;
using TelveTia;
using Resources = DorreBex.Resources;

namespace PriviNor
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// Filled only by btLogin_Click in open type 0. Until then it holds whatever value it was
        /// given at construction.
        /// </summary>
        ConfServerRegister.ST_SERVERINFO m_stServerInfo;
        int m_opentype;
        /// <summary>
        /// A setter only, meant to be used after construction. A nonzero value locks the server
        /// combo and edit button, but the list already loaded by the constructor stays in the
        /// combo.
        /// </summary>
        public int OpenType { set { m_opentype = value; this.cbServer.Enabled = value == 0; this.btEditServer.Enabled = value == 0; } }
        public string UserName { get { return this.txtUsername.Text; } set { this.txtUsername.Text = value; } }
        public string Password { get { return this.txtPassword.Text; } set { this.txtPassword.Text = value; } }

        /// <summary>
        /// These read m_stServerInfo, so they carry the chosen server only after the dialog closes
        /// with OK in open type 0.
        /// </summary>
        public string ServerAddress { get { return m_stServerInfo.address; } }
        public int ServerPort1 { get { return m_stServerInfo.port1; } }
        public int ServerPort2 { get { return m_stServerInfo.port2; } }
        public int ServerPort3 { get { return m_stServerInfo.port3; } }
        public int ServerID { get { return m_stServerInfo.id; } }
        public string ServerName { get { return m_stServerInfo.name; } }
        public bool AutoLogin { get { return this.ckAutoLogin.Checked; } }

        public LoginForm()
        {
            InitializeComponent();
            InitializeDynamicComponent();
        }

        void InitializeDynamicComponent()
        {
            this.lblServer.Text = Resources.DALBENOAppString.Server;
            this.lblUsername.Text = Resources.DALBENOAppString.User;
            this.lblPassword.Text = Resources.DALBENOAppString.Password;
            this.btLogin.Text = Resources.DALBENOAppString.Login;
            this.btCancel.Text = Resources.DALBENOAppString.Cancel;
            this.btEditServer.Text = Resources.DALBENOAppString.Edit;
            this.ckAutoLogin.Text = Resources.DALBENOAppString.SetAutoLogin;

            this.Text = Resources.DALBENOAppString.Login;

            // Reads m_opentype from the constructor, before OpenType can be set, so this branch
            // always sees 0 and loads the server list; the OpenType setter applies the other mode.
            if(m_opentype!=0)
            {
                this.cbServer.Enabled = false;
                this.btEditServer.Enabled = false;
            }else
            {
                this.cbServer.Enabled = true;
                this.btEditServer.Enabled = true;
                this.LoadServerList();
            }
            
        }


        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btLogin_Click(object sender, EventArgs e)
        {
            if(m_opentype==0)
            {
                // The empty-list placeholder counts as an item, so the null-tag check below is
                // what rejects it.
                if (this.cbServer.Items.Count == 0 || this.txtUsername.TextLength == 0 || this.txtPassword.TextLength == 0)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgInvalidArgument, Resources.DALBENOAppString.Warning, "");
                    return;
                }
                // In open type 0, LoadServerList always adds at least one item and sets
                // SelectedIndex, so an item is selected here.
                ItemKeyValue key = (ItemKeyValue)cbServer.SelectedItem;
                if (key.Tag == null)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgInvalidArgument, Resources.DALBENOAppString.Warning, "");
                    return;
                }
                // Copies the server info from the item's tag so the Server properties can return
                // it after the form closes.
                m_stServerInfo = (ConfServerRegister.ST_SERVERINFO)key.Tag;
            }else
            {
                if (this.txtUsername.TextLength == 0 || this.txtPassword.TextLength == 0)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgInvalidArgument, Resources.DALBENOAppString.Warning, "");
                    return;
                }
            }

            // In the other open type m_stServerInfo was never filled, so the default id is
            // only written for open type 0.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            if (m_opentype == 0)
                ConfServerRegister.WriteDefaultID(this.m_stServerInfo.id);
            this.Close();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            //포커스
            if (this.txtUsername.TextLength == 0)
            {
                this.txtUsername.Select();
            }
            else
            {
                this.txtPassword.Select();
            }

            // Load runs when the form is first shown. Unlike InitializeDynamicComponent, it
            // therefore sees an open type set after construction.
            if (m_opentype == ENUM_OPENTYPE.NOPEN_LOGOUT)
            {
                this.Text = Resources.DALBENOAppString.Logout;
                this.btLogin.Text = Resources.DALBENOAppString.Logout;
            }
            else
            {
                this.Text = Resources.DALBENOAppString.Login;
                this.btLogin.Text = Resources.DALBENOAppString.Login;
            }


            // Moves the layout panel to the origin and sizes the client area to match it, so the
            // window fits the flowed controls.
            this.flLayout.Location = new Point(0,0);
            this.ClientSize = this.flLayout.Size;
        }

        #region server
        /// <summary>
        /// Selects the item whose id matches id; with id 0 it falls back to the stored default id,
        /// otherwise to index 0.
        /// </summary>
        private void LoadServerList(int id=0)
        {
            // Cleared first so a reload after editing does not duplicate entries.
            this.cbServer.Items.Clear();

            ConfServerRegister cf = new ConfServerRegister();

            cf.Initialize();

            // Stays 0, the first item, when neither the requested id nor the default id matches
            // any server.
            int select = 0;

            if (cf.GetServerCount() > 0)
            {
                for (int i = 0; i < cf.GetServerCount();i++)
                {
                    ConfServerRegister.ST_SERVERINFO si = cf.GetServerByIndex(i);

                    int index = this.cbServer.Items.Add(new ItemKeyValue(si.id, si.name, si));

                    // Example: servers with ids 3, 5 and 7 and a default id of 5. With id 0, 5
                    // matches the default, so index 1 is chosen. With id 7, index 2 is chosen.
                    // With id 9 nothing matches and the default is ignored, so index 0 is chosen.
                    if (si.id == id)
                    {
                        select = index;
                    }else if(id == 0 && cf.DefaultID == si.id)
                    {
                        select = index;
                    }
                }
            }
            else
            {
                // Added only when no servers are stored. It has key 0 and a null tag, and the
                // login, selection and edit handlers all test for that null tag.
                this.cbServer.Items.Add(new ItemKeyValue(0, "[" + Resources.DALBENOAppString.Empty + "]", null));
            }

            // Setting the index fires SelectedIndexChanged, which fills the user name from the
            // chosen server.
            cbServer.SelectedIndex = select;
        }

        private void cbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            //선택한 서버의 기본 사용자 이름을 화면에 출력
            ItemKeyValue item = (ItemKeyValue)cbServer.SelectedItem;
            // The empty placeholder has no tag, so the user name is left unchanged.
            if (item.Tag != null)
            {
                ConfServerRegister.ST_SERVERINFO si = (ConfServerRegister.ST_SERVERINFO)item.Tag;
                // This overwrites anything the user has already typed, including a name set
                // through UserName before the dialog was shown.
                txtUsername.Text = si.defaultuser;
            }
        }
        #endregion

        private void btEditServer_Click(object sender, EventArgs e)
        {
            RegisterServerForm rf = new RegisterServerForm();

            ItemKeyValue item = (ItemKeyValue)cbServer.SelectedItem;
            if (item.Tag != null)
            {
                ConfServerRegister.ST_SERVERINFO si = (ConfServerRegister.ST_SERVERINFO)item.Tag;
                rf.SelectedID = si.id;
            }else
            {
                // -1 tells the register form that no real server is selected.
                rf.SelectedID = -1;
            }

            // The list is rebuilt only when the register form returns OK. Its SelectedID decides
            // which server gets selected; a value that matches no server falls back to index 0.
            if (rf.ShowDialog() == DialogResult.OK)
            {
                LoadServerList(rf.SelectedID);
            }
        }
    }

    /// <summary>
    /// Pairs an int key and display text with any tag object. The combo box shows an item through
    /// ToString, which returns Text, while the login code reads the server info from Tag.
    /// </summary>
    public class ItemKeyValue
    {
        int m_Key = 0;
        public int Key { get { return this.m_Key; } }
        string m_Text = "";
        public string Text { get { return this.m_Text; } }
        object m_Tag = null;
        public object Tag { get { return this.m_Tag; } }
        public ItemKeyValue(int key, string text, object tag)
        {
            this.m_Key = key;
            this.m_Text = text;
            this.m_Tag = tag;
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
