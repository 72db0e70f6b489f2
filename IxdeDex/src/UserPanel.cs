/*
 * A page that lists groups and users read from ConfUserSetup. It edits the chosen entry's name,
 * password, description, group and rights, the rights through AuthorityPanel. m_selected holds the
 * entry being edited, and each list box clears the other's selection so only one entry is active.
 * New groups and users get their ids from ConfUserSetup but exist only in the list boxes until a
 * save. Save and Delete write both lists through SaveLists and then rebuild everything with
 * ReadDatabase. The constructor leaves the lists empty, so ReadDatabase must be called before the
 * page shows any data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;
using TelveTia;

namespace IxdeDex
{
    /// <summary>
    /// The user page: groups and users, and their rights in AuthorityPanel. A group has its own rights
    /// record; a user has one only where its rights differ from its group's, and may not exceed them.
    /// Save writes the selected entry and both lists.
    /// </summary>
    public class UserPanel : UserControl
    {
        private ListBox lstGroup = new ListBox { Location = new Point(10, 30), Size = new Size(200, 150) };
        private ListBox lstUser = new ListBox { Location = new Point(10, 210), Size = new Size(200, 180) };
        private TextBox txtName = new TextBox();
        private TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private TextBox txtDescription = new TextBox();
        private ComboBox cbGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private AuthorityPanel pnAuthority = new AuthorityPanel { Location = new Point(230, 130) };
        /// <summary>
        /// Holds a ConfGroupData, a ConfUserInfoData or null. It is the same object held in the
        /// list boxes, so Save changes the listed entry directly.
        /// </summary>
        private object m_selected;

        public UserPanel()
        {
            Controls.Add(new Label { Text = "Group", Location = new Point(10, 10), AutoSize = true });
            Controls.Add(new Label { Text = DALBENOAppString.User, Location = new Point(10, 190), AutoSize = true });
            Controls.Add(lstGroup);
            Controls.Add(lstUser);
            string[] strLabels = { DALBENOAppString.Name, DALBENOAppString.Password, "Description", "Group" };
            Control[] ctlFields = { txtName, txtPassword, txtDescription, cbGroup };
            for (int i = 0; i < ctlFields.Length; i++)
            {
                Controls.Add(new Label { Text = strLabels[i], Location = new Point(230, 13 + i * 28) });
                ctlFields[i].Location = new Point(340, 10 + i * 28);
                ctlFields[i].Width = 200;
                Controls.Add(ctlFields[i]);
            }
            Controls.Add(pnAuthority);
            string[] strButtons = { DALBENOAppString.NewGroup, DALBENOAppString.New + " " + DALBENOAppString.User, DALBENOAppString.Delete, DALBENOAppString.Save };
            EventHandler[] evClicks = { btNewGroup_Click, btNewUser_Click, btDelete_Click, btSave_Click };
            for (int i = 0; i < strButtons.Length; i++)
            {
                // Buttons step 105 pixels to the right; the fourth, Save, starts at x 325.
                Button bt = new Button { Text = strButtons[i], Location = new Point(10 + i * 105, 470), Size = new Size(100, 25) };
                bt.Click += evClicks[i];
                Controls.Add(bt);
            }
            // ClearSelected on the other list fires that list's handler with no selected item. The
            // null check stops that call from running ShowItem(null) and blanking the fields just
            // shown.
            lstGroup.SelectedIndexChanged += (s, e) => { if (lstGroup.SelectedItem != null) { lstUser.ClearSelected(); ShowItem(lstGroup.SelectedItem); } };
            lstUser.SelectedIndexChanged += (s, e) => { if (lstUser.SelectedItem != null) { lstGroup.ClearSelected(); ShowItem(lstUser.SelectedItem); } };
        }

        public void ReadDatabase()
        {
            ConfUserSetup conf = new ConfUserSetup();
            conf.ReadFromEncFile();
            lstGroup.Items.Clear();
            lstUser.Items.Clear();
            cbGroup.Items.Clear();
            foreach (ConfGroupData group in conf.GetGroupDataList())
            {
                // The same group object goes into both lstGroup and cbGroup. Because of that, one
                // reference can be removed from both, and FindGroup's result can be selected in
                // cbGroup.
                lstGroup.Items.Add(group);
                cbGroup.Items.Add(group);
            }
            foreach (ConfUserInfoData user in conf.GetUserinfoDataList())
            {
                lstUser.Items.Add(user);
            }
            pnAuthority.ReadXmlDatabase();
            ShowItem(null);
        }

        /// <summary>
        /// A linear search of lstGroup that returns the first group with a matching id, or null.
        /// </summary>
        private ConfGroupData FindGroup(int id)
        {
            foreach (ConfGroupData group in lstGroup.Items)
            {
                if (group.id == id) return group;
            }
            return null;
        }

        private void ShowItem(object item)
        {
            m_selected = item;
            ConfGroupData group = item as ConfGroupData;
            ConfUserInfoData user = item as ConfUserInfoData;
            // A user's values win, then a group's; with nothing selected the fields are cleared.
            txtName.Text = user != null ? user.name : group != null ? group.name : "";
            txtDescription.Text = user != null ? user.description : group != null ? group.description : "";
            txtPassword.Text = user != null ? user.password : "";
            // Password and group choice apply only to users, so both are disabled for a group or
            // an empty selection.
            txtPassword.Enabled = cbGroup.Enabled = user != null;
            pnAuthority.Visible = item != null;
            // Every child of the rights panel is re-enabled before the new entry is loaded, so
            // enabled states left by the previous entry do not carry over.
            foreach (Control control in pnAuthority.Controls)
            {
                control.Enabled = true;
            }
            pnAuthority.UncheckDisable = user != null;
            if (user != null)
            {
                cbGroup.SelectedItem = FindGroup(user.groupid);
                // Passes the group's rights record first, using 0 when the user's group is not
                // found, and the user's own record second. For a group, both arguments are the
                // group's record.
                pnAuthority.SetControlsByID(cbGroup.SelectedItem == null ? 0 : ((ConfGroupData)cbGroup.SelectedItem).authorityid, user.authorityid);
            }
            else if (group != null)
            {
                pnAuthority.SetControlsByID(group.authorityid, group.authorityid);
            }
        }

        private void btNewGroup_Click(object sender, EventArgs e)
        {
            // The id also numbers the default name; for example, id 3 gives "NewGroup3". Setting
            // lstGroup.SelectedIndex fires the selection handler, which shows the new group for
            // editing.
            int id = new ConfUserSetup().GetNextGroupIndexWithIncrease();
            ConfGroupData group = new ConfGroupData { id = id, name = string.Format(Constants.strDefaultGroupName, id), description = "" };
            cbGroup.Items.Add(group);
            lstGroup.SelectedIndex = lstGroup.Items.Add(group);
        }

        private void btNewUser_Click(object sender, EventArgs e)
        {
            int id = new ConfUserSetup().GetNextUserInfoIndexWithIncrease();
            // The new user joins the selected group, else the first listed group, else gets
            // groupid 0 when no group exists.
            ConfGroupData group = (ConfGroupData)(lstGroup.SelectedItem ?? (lstGroup.Items.Count > 0 ? lstGroup.Items[0] : null));
            ConfUserInfoData user = new ConfUserInfoData { id = id, name = string.Format(Constants.strDefaultUserName, id), groupid = group == null ? 0 : group.id };
            lstUser.SelectedIndex = lstUser.Items.Add(user);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (m_selected == null) return;
            if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, string.Format(DALBENOAppString.MsgAskSureWithArgument, DALBENOAppString.Delete.ToLower()), DALBENOAppString.Delete, "") != DialogResult.Yes) return;
            // m_selected is not null here, so it is either a group or a user.
            int authorityid = m_selected is ConfGroupData ? ((ConfGroupData)m_selected).authorityid : ((ConfUserInfoData)m_selected).authorityid;
            // An authorityid of 0 means the entry has no rights record of its own, so there is
            // nothing to delete.
            if (authorityid != 0) pnAuthority.DeleteXmlDatabase(authorityid);
            // ListBox removal does nothing when the object is absent, so all three calls run
            // whatever kind of entry is selected.
            lstGroup.Items.Remove(m_selected);
            cbGroup.Items.Remove(m_selected);
            lstUser.Items.Remove(m_selected);
            Constants.ShowUpdateResult(this, SaveLists());
            // The reload ends with ShowItem(null), which clears the detail fields after the entry
            // is gone.
            ReadDatabase();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            ConfGroupData group = m_selected as ConfGroupData;
            ConfUserInfoData user = m_selected as ConfUserInfoData;
            if (group != null)
            {
                group.name = txtName.Text;
                group.description = txtDescription.Text;
                // A group gets its rights record on its first save and updates that same record
                // afterwards.
                if (group.authorityid == 0) group.authorityid = pnAuthority.InsertXmlDatabase();
                else pnAuthority.UpdateXmlDatabase(group.authorityid);
            }
            else if (user != null)
            {
                user.name = txtName.Text;
                user.password = txtPassword.Text;
                user.description = txtDescription.Text;
                ConfGroupData usergroup = (ConfGroupData)cbGroup.SelectedItem;
                user.groupid = usergroup == null ? 0 : usergroup.id;
                // A user with its own record always updates it. Otherwise a record is created only
                // when the panel's rights differ from the group's; if they match, authorityid
                // stays 0 and the user follows its group.
                if (user.authorityid != 0) pnAuthority.UpdateXmlDatabase(user.authorityid);
                else if (pnAuthority.CheckEqual(usergroup == null ? 0 : usergroup.authorityid) == false) user.authorityid = pnAuthority.InsertXmlDatabase();
            }
            // Positions are captured before ReadDatabase clears the lists. Reselecting by position
            // assumes the reload returns the entries in the same order.
            int nGroupIndex = lstGroup.SelectedIndex, nUserIndex = lstUser.SelectedIndex;
            Constants.ShowUpdateResult(this, SaveLists());
            ReadDatabase();
            // Setting SelectedIndex fires the selection handler, which shows the entry again in
            // the detail area.
            if (nGroupIndex >= 0) lstGroup.SelectedIndex = nGroupIndex;
            if (nUserIndex >= 0) lstUser.SelectedIndex = nUserIndex;
        }

        private bool SaveLists()
        {
            ConfUserSetup conf = new ConfUserSetup();
            // The single & runs both saves even if the first fails, and the result is true only
            // when both succeed.
            return conf.SaveGroupToEncryptFileWithRecordList(lstGroup.Items) & conf.SaveUserinfoToEncryptFileWithRecordList(lstUser.Items);
        }
    }
}
