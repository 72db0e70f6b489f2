/*
 * A fixed-size dialog for the SMTP settings and the recipient list. On load it reads both from
 * ConfEventTriggerSetup's encrypted files into text fields and a grid; on Save it writes both
 * back. Loading and saving each use a fresh ConfEventTriggerSetup. The two reads are independent,
 * so one part can be filled while the other stays empty. The dialog closes with OK only when both
 * saves report success; otherwise the error message shows and the form stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;

namespace IxdeDex
{
    /// <summary>
    /// The mail server that sends the events' e-mails and the people they go to.
    /// </summary>
    public class EmailRecipientExForm : Form
    {
        private TextBox txtAddress = new TextBox();
        private TextBox txtPort = new TextBox { MaxLength = 5 };
        private ComboBox cbSecurity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private TextBox txtLogonName = new TextBox();
        private TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private TextBox txtSenderEmail = new TextBox();
        private TextBox txtSenderName = new TextBox();
        /// <summary>
        /// AllowUserToAddRows keeps its default here, so the grid always has a trailing placeholder
        /// row, which btOK_Click skips.
        /// </summary>
        private DataGridView gvRecipients = new DataGridView { Location = new Point(10, 220), Size = new Size(420, 180), AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public EmailRecipientExForm()
        {
            Text = DALBENOAppString.EmailSetup;
            ClientSize = new Size(440, 445);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // Labels and fields are paired by index. Row i puts its field at y 10 + 28i and its
            // label 3 pixels lower; for example, row 2, the security combo, sits at y 66 with its
            // label at 69.
            string[] strLabels = { "SMTP " + DALBENOAppString.Server, DALBENOAppString.Port, "Security", DALBENOAppString.User, DALBENOAppString.Password, DALBENOAppString.Email, DALBENOAppString.Name };
            Control[] ctlFields = { txtAddress, txtPort, cbSecurity, txtLogonName, txtPassword, txtSenderEmail, txtSenderName };
            for (int i = 0; i < ctlFields.Length; i++)
            {
                Controls.Add(new Label { Text = strLabels[i], Location = new Point(10, 13 + i * 28), Size = new Size(120, 20) });
                ctlFields[i].Location = new Point(130, 10 + i * 28);
                ctlFields[i].Width = 300;
                Controls.Add(ctlFields[i]);
            }
            // Enum.GetNames returns the names ordered by value, and the "SMTP_SECURITY_" prefix is
            // stripped for display. The selected index is what gets stored as securitytype, so it
            // means the enum member's position in that order.
            cbSecurity.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(LibSMTP.ENUM_SMTP_SECURITY)), name => name.Replace("SMTP_SECURITY_", "")));
            cbSecurity.SelectedIndex = 0;
            // Only digits and control keys such as Backspace are accepted. With MaxLength 5, the
            // largest typed port is 99999.
            txtPort.KeyPress += (s, e) => e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
            gvRecipients.Columns.Add("name", DALBENOAppString.Name);
            gvRecipients.Columns.Add("email", DALBENOAppString.Email);
            Controls.Add(gvRecipients);
            Button btOK = new Button { Text = DALBENOAppString.Save, Location = new Point(250, 410) };
            Button btCancel = new Button { Text = DALBENOAppString.Cancel, Location = new Point(340, 410), DialogResult = DialogResult.Cancel };
            btOK.Click += btOK_Click;
            Controls.Add(btOK);
            Controls.Add(btCancel);
            CancelButton = btCancel;
            Load += EmailRecipientExForm_Load;
        }

        private void EmailRecipientExForm_Load(object sender, EventArgs e)
        {
            ConfEventTriggerSetup conf = new ConfEventTriggerSetup();
            if (conf.ReadEmailSetupFromEncFile())
            {
                ConfEmailSetupData data = conf.GetEmailSetupData();
                txtAddress.Text = data.address;
                txtPort.Text = data.port.ToString();
                // The stored securitytype must lie within the combo's item range, because setting
                // SelectedIndex outside it throws ArgumentOutOfRangeException.
                cbSecurity.SelectedIndex = data.securitytype;
                txtLogonName.Text = data.logonname;
                txtPassword.Text = data.password;
                txtSenderEmail.Text = data.senderemail;
                txtSenderName.Text = data.sendername;
            }
            if (conf.ReadEmailRecipientFromEncFile())
            {
                foreach (ConfEmailRecipientData data in conf.GetEmailRecipientDataList())
                {
                    gvRecipients.Rows.Add(data.name, data.email);
                }
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            gvRecipients.EndEdit();
            // An empty port box is saved as 0.
            ConfEmailSetupData setup = new ConfEmailSetupData
            {
                address = txtAddress.Text,
                port = txtPort.TextLength > 0 ? Convert.ToInt32(txtPort.Text) : 0,
                securitytype = cbSecurity.SelectedIndex,
                logonname = txtLogonName.Text,
                password = txtPassword.Text,
                senderemail = txtSenderEmail.Text,
                sendername = txtSenderName.Text,
            };
            ConfEmailRecipientDataList recipients = new ConfEmailRecipientDataList();
            foreach (DataGridViewRow row in gvRecipients.Rows)
            {
                // Skips the grid's placeholder row for new entries so it is not saved as a blank
                // recipient.
                if (row.IsNewRow == false)
                    recipients.Add(new ConfEmailRecipientData { name = Convert.ToString(row.Cells[0].Value), email = Convert.ToString(row.Cells[1].Value) });
            }
            ConfEventTriggerSetup conf = new ConfEventTriggerSetup();
            // The single & evaluates both saves, so recipients are written even when the setup
            // save fails. bResult is true only if both succeed.
            bool bResult = conf.SaveEmailSetupToEncryptFileWithRecord(setup) & conf.SaveEmailRecipientToEncryptFileWithRecordList(recipients);
            Constants.ShowUpdateResult(this, bResult);
            // On failure DialogResult stays unset, so the dialog remains open with the user's
            // input intact.
            if (bResult) DialogResult = DialogResult.OK;
        }
    }
}
