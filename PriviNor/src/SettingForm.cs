/*
 * Edits the application's configuration record in a modal dialog. The caller sets
 * ConfigSettingValue; the constructor fills the combo lists, the Load handler copies the record's
 * fields into the controls, and Update validates the inputs, writes them into the record and
 * closes with OK. The auto-login link opens a nested dialog that writes user and password straight
 * into ConfigSettingValue, so those credentials stay there whether the form ends with OK or
 * Cancel. IsSkinThemeChanged and IsLanguageTypeChanged tell the caller whether skin or language
 * differ from the incoming values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreBex.Configs;
using DorreBex;
using DorreBex.Resources;
using DorreBex.Data;
using TelveTia;

namespace PriviNor
{
    public partial class SettingForm : Form
    {
        /// <summary>
        /// Gets or sets the config setting value.
        /// </summary>
        /// <value>
        /// The config setting value.
        /// </value>
        public ST_CONFIGSETTING ConfigSettingValue { get; set; }

        /// <summary>
        /// Gets whether the skin theme was changed.
        /// </summary>
        public bool IsSkinThemeChanged
        {
            // Set to true only in btUpdate_Click when the chosen skin id differs from the stored
            // skintype, and never reset to false.
            get { return m_bSkinThemeChanged; }
        }

        /// <summary>
        /// Gets whether the language type was changed.
        /// </summary>
        public bool IsLanguageTypeChanged
        {
            get { return m_bLanguageTypeChanged; }
        }

        /// <summary>
        /// False until SettingForm_Load finishes. ckAutoLogin_CheckedChanged checks it so that
        /// binding the saved autologin value does not pop up the credentials dialog.
        /// </summary>
        bool m_bLoaded;
        bool m_bSkinThemeChanged;
        bool m_bLanguageTypeChanged;
        #region Constructor
        public SettingForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it fills controls that method creates. It
            // must also run before Load, which looks items up by id.
            InitializeDynamicComponent();
        }
        public void InitializeDynamicComponent()
        {
            // Aligns the link with the left edge of the edit-server button, which is created
            // hidden. In the designer layout that edge is x 302.
            linkChange.Left = btEditServer.Left;

            tpGeneral.Text = DALBENOAppString.General;
            ckAutoLogin.Text = DALBENOAppString.AutoLogin;
            tpEvent.Text = DALBENOAppString.Event;
            lblMaxlineDisplay.Text = DALBENOAppString.MsgMaxlineDisplay;
            linkChange.Text = DALBENOAppString.Change;
            lblSwitchInterval.Text = DALBENOAppString.MsgSwitchInterval;
            lblSec.Text = DALBENOAppString.Sec;
            lblLanguage.Text = DALBENOAppString.Language;
            lblMaxAlertMessage.Text = DALBENOAppString.LableMaximumEventAlert;
            lblOpacityAlerMessage.Text = DALBENOAppString.LableOpacityAlerMessage;

            // The Professional page is dropped from the tabs. Its skin and alarm-center controls
            // still exist, and Load binds them and Update reads them back, so their stored values
            // pass through unchanged.
            tabControl1.TabPages.Remove(tpProfessional);

            btCancel.Text = DALBENOAppString.Cancel;
            btUpdate.Text = DALBENOAppString.Update;


            // Opacity
            int[] opacities = { 50, 60, 70, 80, 90, 100 };
            SimpleComboItem item;
            // Each item's id is the percent value, and its text reads like "80 %".
            for (int i = 0; i < opacities.Length; i++)
            {
                item = new SimpleComboItem(opacities[i], opacities[i] + " %", null);
                cbOpacityAlertMessage.Items.Add(item);
            }
            // Index 3 is the 80 % item, a default that SettingForm_Load replaces.
            cbOpacityAlertMessage.SelectedIndex = 3;

            // Switch Interval
            item = new SimpleComboItem(5, "5 " + DALBENOAppString.Sec, null);
            // Item ids are seconds, while the text switches to minutes from 60 on. For example, id
            // 60 shows "1 Min" and id 300 shows "5 Min".
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(10, "10 " + DALBENOAppString.Sec, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(15, "15 " + DALBENOAppString.Sec, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(30, "30 " + DALBENOAppString.Sec, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(60, "1 " + DALBENOAppString.Min, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(120, "2 " + DALBENOAppString.Min, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(180, "3 " + DALBENOAppString.Min, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(240, "4 " + DALBENOAppString.Min, null);
            cbInterval.Items.Add(item);

            item = new SimpleComboItem(300, "5 " + DALBENOAppString.Min, null);
            cbInterval.Items.Add(item);

            // Index 1 is the 10 second item, the default before Load binds the stored value.
            cbInterval.SelectedIndex = 1;

            // Skins 
            item = new SimpleComboItem(0, DALBENOAppString.Default, null);
            // The ids 0 and 1 are the values compared with and stored as skintype.
            cbSkins.Items.Add(item);
            item = new SimpleComboItem(1, "Gray theme", null);
            cbSkins.Items.Add(item);
            cbSkins.SelectedIndex = 0;

            // Update casts SelectedValue to int, so the Value member of this list must hold an
            // int.
            cbLanguage.DataSource = ConstantLists.constLanguageTypeList;
            cbLanguage.DisplayMember = "ValueString";
            cbLanguage.ValueMember = "Value";
        }
        #endregion

        #region Event handler
        /// <summary>
        /// All parsing and item reads sit inside the try. An empty or oversized max-alert text
        /// (FormatException or OverflowException from Convert.ToInt32), or a combo left with no
        /// selection (null cast), falls into the catch and shows the generic invalid-argument
        /// warning.
        /// </summary>
        private void btUpdate_Click(object sender, EventArgs e)
        {
            int iMaxEventLine = 0;
            int iMaxAlertMessage = 0;
            int iSwitchInterval = 0;
            int opacity = 0;
            int iSkinType = 0;
            int iLanguageType = 0;
            bool runWithAlarmCenter = false;

            try
            {
                // if no string : return
                if (txtMaxLine.Text == "" || cbInterval.Text == "")
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgFillArgument,
                        DALBENOAppString.Warning, "");
                    return;
                }
                iMaxEventLine = Convert.ToInt32(txtMaxLine.Text);
                // Inclusive range from 20 to 500, matching the hint label. "19" is rejected and
                // focus returns to the box, while "500" is accepted.
                if (iMaxEventLine < 20 || iMaxEventLine > 500)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING,
                        DALBENOAppString.MsgInvalidArgument, DALBENOAppString.Warning, "");
                    txtMaxLine.Focus();
                    return;
                }
                iMaxAlertMessage = Convert.ToInt32(txtMaxAlertMessage.Text);
                // Inclusive range from 5 to 20, matching its hint label.
                if (iMaxAlertMessage < 5 || iMaxAlertMessage > 20)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING,
                        DALBENOAppString.MsgInvalidArgument, DALBENOAppString.Warning, "");
                    txtMaxAlertMessage.Focus();
                    return;
                }
                opacity = ((SimpleComboItem)cbOpacityAlertMessage.SelectedItem).id;
                iSwitchInterval = ((SimpleComboItem)cbInterval.SelectedItem).id;
                iSkinType = ((SimpleComboItem)cbSkins.SelectedItem).id;
                iLanguageType = (int)cbLanguage.SelectedValue;
                runWithAlarmCenter = ckRunWithAlarmCenter.Checked;
            }
            catch
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgInvalidArgument,
                    DALBENOAppString.Warning, "");
                return;
            }

            // Starting from the current record keeps the fields this form does not edit, such as
            // user and password.
            ST_CONFIGSETTING newSetting = ConfigSettingValue;
            newSetting.autologin = ckAutoLogin.Checked;
            newSetting.maxeventline = iMaxEventLine;
            newSetting.switchinterval = iSwitchInterval;
            newSetting.maxalertmessage = iMaxAlertMessage;
            newSetting.opacityalertmessage = opacity;
            newSetting.runwithalarmcenter = runWithAlarmCenter;

            // The flag is raised only when the value really changes. Re-saving the same skin
            // leaves it false.
            if (newSetting.skintype != iSkinType)
            {
                newSetting.skintype = iSkinType;
                m_bSkinThemeChanged = true;
            }
            if (newSetting.languagetype != iLanguageType)
            {
                newSetting.languagetype = iLanguageType;
                m_bLanguageTypeChanged = true;
            }
            ConfigSettingValue = newSetting;
            // Setting DialogResult on a modal form closes it. The caller reads ConfigSettingValue
            // and the flags afterwards.
            DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// It auto change depending on check button status..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // The link is usable only while auto login is checked.
            Console.WriteLine("chAutoLogin_CheckedChanged");
            linkChange.Enabled = ckAutoLogin.Checked;
            // After Load, checking the box opens the credentials dialog at once. Unchecking it
            // only disables the link.
            if (m_bLoaded && ckAutoLogin.Checked)
            {
                // This is called directly with null event args, which the handler never reads.
                linkChange_LinkClicked(linkChange, null);
            }
        }

        private void linkChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AutologinForm userForm = new AutologinForm();
            userForm.Text = DALBENOAppString.AutoLogin;
            userForm.Icon = Icon;
            // The record is read into a local and assigned back only on OK, so cancelling the
            // nested dialog leaves the stored credentials as they were.
            ST_CONFIGSETTING newSetting = ConfigSettingValue;
            userForm.User = newSetting.user;
            userForm.Password = newSetting.password;
            if (userForm.ShowDialog() == DialogResult.OK)
            {
                newSetting.user = userForm.User;
                newSetting.password = userForm.Password;
                ConfigSettingValue = newSetting;
            }
        }
        /// <summary>
        /// SettingForm form open event process for binding of form data
        /// </summary>
        /// <param name="sender">event provider</param>
        /// <param name="e">none</param>
        private void SettingForm_Load(object sender, EventArgs e)
        {
            //Bind General tab
            ckAutoLogin.Checked = ConfigSettingValue.autologin;
            txtMaxLine.Text = ConfigSettingValue.maxeventline.ToString();
            txtMaxAlertMessage.Text = ConfigSettingValue.maxalertmessage.ToString();

            // FindIndex returns -1 when no item has the stored id. Assigning -1 clears the
            // selection, and Update then falls into its catch.
            var opacities = cbOpacityAlertMessage.Items.Cast<SimpleComboItem>().ToList();
            cbOpacityAlertMessage.SelectedIndex = opacities.FindIndex(x
               => x.id == ConfigSettingValue.opacityalertmessage);

            var intervals = cbInterval.Items.Cast<SimpleComboItem>().ToList();
            cbInterval.SelectedIndex = intervals.FindIndex(x
               => x.id == ConfigSettingValue.switchinterval);

            var skins = cbSkins.Items.Cast<SimpleComboItem>().ToList();
            cbSkins.SelectedIndex = skins.FindIndex(x
               => x.id == ConfigSettingValue.skintype);

            // This selects the list entry whose Value equals the stored language type.
            cbLanguage.SelectedValue = ConfigSettingValue.languagetype;

            ckRunWithAlarmCenter.Checked = ConfigSettingValue.runwithalarmcenter;

            // This is set last, so the CheckedChanged raised by binding ckAutoLogin above did not
            // open the credentials dialog.
            m_bLoaded = true;
        }
        /// <summary>
        /// TextBox 'Maximum lines of display' key press event, only enable key data '0' ~ '9'
        /// </summary>
        /// <param name="sender">event provide</param>
        /// <param name="e">check text box key press</param>
        private void txtMaxLine_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters pass so that Backspace still works. Only keystrokes are filtered,
            // so pasted text can still be non-numeric and is handled by Update's catch.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
        /// <summary>
        /// ComboBox 'Switch Interval' key press event, only enable key data '0' ~ '9'
        /// </summary>
        /// <param name="sender">event provide</param>
        /// <param name="e">check combo box key press</param>
        private void cbInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The combo is a DropDownList, so this only limits which keys reach its item
            // selection.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
        /// <summary>
        /// TextBox 'Maximum numbers of messages on Event Alert' key press event, only enable key data '0' ~ '9'
        /// </summary>
        /// <param name="sender">event provide</param>
        /// <param name="e">check text box key press</param>
        private void txtMaxAlertMessage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The filter is the same as for txtMaxLine. The 5 to 20 range is checked only in
            // Update.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
        /// <summary>
        /// Change server setting.
        /// </summary>
        /// <param name="sender">event provide</param>
        /// <param name="e">none</param>
        private void btEditServer_Click(object sender, EventArgs e)
        {
            // The button is created with Visible false. On OK a message is shown, and this form
            // changes no setting itself.
            RegisterServerForm serverForm = new RegisterServerForm();
            if (serverForm.ShowDialog() == DialogResult.OK)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, DALBENOAppString.MsgChangeServerInformation, DALBENOAppString.Information, "");
            }
        }
        #endregion
    }
}
