/*
 * Lists the profiles of the ProfileManager held in UserViewClass and shows a check mark next to
 * the default one. Delete and Edit change profiles through that manager, reload the list, and set
 * Changed so the caller knows whether to refresh. UserViewClass must be set before the form is
 * shown, because Load reads it right away.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TelveTia;
using DorreBex;
using DorreBex.Resources;

namespace PriviNor
{
    public partial class EditProfilesForm : Form
    {
        public ProfileManager UserViewClass { get; set; }

        public EditProfilesForm()
        {
            InitializeComponent();
            InitializeDynamicComponent();
        }

        void InitializeDynamicComponent()
        {
            Text = DALBENOAppString.EditProfile;
            this.btDelete.Text = DALBENOAppString.Delete;
            this.btEdit.Text = DALBENOAppString.Edit;
            this.btClose.Text = DALBENOAppString.Close;
            
            this.chDefault.Text = DALBENOAppString.Default;
            this.chProfileName.Text = DALBENOAppString.Profile + " " + DALBENOAppString.Name;

            string strImageFolder = (Utils.BaseDirectory + "\\images\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
            try
            {
                // The field initializer at m_ImageList runs before the constructor, so the list
                // already exists here even though it is declared further down. A failed image load
                // is swallowed and the dialog still works, just without check marks.
                m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
                m_ImageList.ImageSize = new Size(24, 24);
                m_ImageList.Images.Add(Constants.strCheckMark, Image.FromFile(strImageFolder + Constants.strCheckMark + ".png"));
            }
            catch { }

            this.lstProfiles.SmallImageList = this.m_ImageList;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form; the result is OK whether or not anything
            // changed, so callers should read Changed instead.
            this.DialogResult = DialogResult.OK;
        }

        private ImageList m_ImageList = new ImageList();

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (lstProfiles.SelectedItems.Count == 0) return;

            ListViewItem lvitem = lstProfiles.SelectedItems[0];
            // SubItems[0] is the item's own text, which stays empty, so the profile name is in
            // SubItems[1].
            UserViewClass.DeleteProfile(lvitem.SubItems[1].Text, true);
            LoadProfiles();
            this.m_bChanged = true;
        }

        public bool Changed 
        {
            get
            {
                return this.m_bChanged;
            }
        }

        private bool m_bChanged = false;

        private void btEdit_Click(object sender, EventArgs e)
        {
            if (lstProfiles.SelectedItems.Count == 0) return;

            if (lstProfiles.SelectedItems[0].Tag != null)
            {
                ProfileInfoObject profileinfo = (ProfileInfoObject)lstProfiles.SelectedItems[0].Tag;

                ProfileForm profileDlg = new ProfileForm();
                profileDlg.ProfileName = profileinfo.name;
                profileDlg.Default = profileinfo.isdefault;
                if (profileDlg.ShowDialog() == DialogResult.OK)
                {
                    // A false result from SaveProfile is shown as a duplicate name, and the list
                    // is left as it was.
                    if (!UserViewClass.SaveProfile(profileDlg.ProfileName, profileDlg.Default, profileinfo.name, true))
                    {
                        TelveTia.Common.DisplayMessageBox(this, Common.dalbenoMessageBoxType.Error, DALBENOAppString.MsgDuplicate, DALBENOAppString.Error, "");
                        return;
                    }
                    LoadProfiles();
                    this.m_bChanged = true;
                }
            }
        }

        private void EditProfilesForm_Load(object sender, EventArgs e)
        {
            LoadProfiles();
        }

        void LoadProfiles()
        {
            lstProfiles.Items.Clear();

            ProfileInfoObjectList list = UserViewClass.GetCurrentProfileList();
            for (int inx = 0; inx < list.Count; inx++)
            {
                ListViewItem lvitem = new ListViewItem();
                if (list[inx].isdefault == true)
                {
                    // Index 0 is the check mark, the only image ever added; -1 shows no image.
                    lvitem.ImageIndex = 0;
                }
                else
                {
                    lvitem.ImageIndex = -1;
                }
                lvitem.SubItems.Add(list[inx].name);
                lvitem.Tag = list[inx];
                lstProfiles.Items.Add(lvitem);
            }
        }

        private void lstProfiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = lstProfiles.HitTest(e.Location);
            if (info.Item != null)
            {
                info.Item.Selected = true;
                // Selects the row under the cursor and reuses the Edit handler; the null EventArgs
                // is fine because that handler never reads it.
                btEdit_Click(this.btEdit, null);
            }
        }
    }
}
