/*
 * On Load, the form loads the server register and fills six text boxes from the entry with
 * SelectedID. On OK, it copies the boxes back into that entry and writes the register. The layout
 * is built in code, with the i-th label and box on row i and rows 26 pixels apart. OK has no
 * DialogResult of its own, so the dialog stays open when a port is not a number or the write
 * fails. It closes with OK only after a successful write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;

namespace PriviNor
{
    /// <summary>
    /// Edits one entry of the server register (ConfServerRegister): the one with SelectedID, or a
    /// new one when SelectedID is -1. OK writes the register, and SelectedID is then the saved
    /// entry's id.
    /// </summary>
    public class RegisterServerForm : Form
    {
        private ConfServerRegister m_confServerRegister = new ConfServerRegister();
        /// <summary>
        /// Order matters here: indexes 0 to 5 hold the name, the address, the three ports and the
        /// user, matching the labels and values arrays.
        /// </summary>
        private TextBox[] m_txtFields = new TextBox[6];
        private Button btOK = new Button();
        private Button btCancel = new Button();

        public int SelectedID { get; set; }

        public RegisterServerForm()
        {
            string[] labels = { DALBENOAppString.Name, DALBENOAppString.IPAddress, DALBENOAppString.CommandPort,
                DALBENOAppString.EventPort, DALBENOAppString.Port, DALBENOAppString.User };
            Text = DALBENOAppString.EditServer;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 205);
            for (int i = 0; i < m_txtFields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Bounds = new Rectangle(10, 12 + i * 26, 110, 20) });
                // For i = 5 the last box sits at Y 140, above the buttons at 172.
                m_txtFields[i] = new TextBox { Bounds = new Rectangle(120, 10 + i * 26, 170, 20) };
                Controls.Add(m_txtFields[i]);
            }
            btOK.SetBounds(130, 172, 75, 23);
            btOK.Text = DALBENOAppString.OK;
            btOK.Click += btOK_Click;
            btCancel.SetBounds(215, 172, 75, 23);
            btCancel.Text = DALBENOAppString.Cancel;
            btCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
            Load += RegisterServerForm_Load;
        }

        private void RegisterServerForm_Load(object sender, EventArgs e)
        {
            ConfServerRegister.ST_SERVERINFO si = new ConfServerRegister.ST_SERVERINFO();
            // The register is initialized here, once per showing, and btOK_Click later uses the
            // same object.
            m_confServerRegister.Initialize();
            m_confServerRegister.GetServerByID(SelectedID, ref si);
            string[] values = { si.name, si.address, si.port1.ToString(), si.port2.ToString(), si.port3.ToString(), si.defaultuser };
            for (int i = 0; i < m_txtFields.Length; i++)
                m_txtFields[i].Text = values[i];
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            ConfServerRegister.ST_SERVERINFO si = new ConfServerRegister.ST_SERVERINFO();
            int port1, port2, port3;
            // All three ports are parsed before anything is changed. A bad entry such as "80a"
            // therefore leaves the register untouched and keeps the dialog open.
            if (!int.TryParse(m_txtFields[2].Text, out port1) || !int.TryParse(m_txtFields[3].Text, out port2) || !int.TryParse(m_txtFields[4].Text, out port3))
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgInvalidArgument, DALBENOAppString.Warning, "");
                return;
            }
            // The stored entry is read first so that fields the dialog does not show keep their
            // values; only the id and the six edited fields are overwritten.
            m_confServerRegister.GetServerByID(SelectedID, ref si);
            si.id = SelectedID;
            si.name = m_txtFields[0].Text;
            si.address = m_txtFields[1].Text;
            si.port1 = port1;
            si.port2 = port2;
            si.port3 = port3;
            si.defaultuser = m_txtFields[5].Text;
            // SelectedID takes UpdateServer's result before Write runs.
            SelectedID = m_confServerRegister.UpdateServer(si);
            if (!m_confServerRegister.Write())
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgFailWithArgument, DALBENOAppString.Error, DALBENOAppString.Save);
                return;
            }
            // Setting DialogResult here closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
